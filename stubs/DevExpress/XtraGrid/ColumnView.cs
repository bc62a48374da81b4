// Stands in for DevExpress.XtraGrid.Views.Base (no package is served): a view that filters, sorts and groups
// the rows of its grid's data source, shows them in the grid's DataGridView, edits cells with in-place editors
// and raises the events its handlers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, int rowHandle, object value, bool isGetData)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; RowHandle = rowHandle; Value = value; IsGetData = isGetData;
        }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public int RowHandle { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string displayText)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; DisplayText = displayText;
        }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; SortOrder = sortOrder;
        }
        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string displayText)
        {
            Graphics = graphics; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = value; DisplayText = displayText;
        }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    /// <summary>Draws a view's rows; the grid asks it for each row it paints.</summary>
    public class BaseViewPainter
    {
        public BaseViewPainter(BaseView view) { BaseView = view; }
        public BaseView BaseView { get; private set; }
    }

    /// <summary>A way of showing the rows of a grid control.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { OnDataSourceChanged(); }

        private GridControl _gridControl;

        public BaseView() { Appearance = new Grid.GridViewAppearances(); }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set { _gridControl = value; }
        }

        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public Grid.GridViewAppearances Appearance { get; private set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get { return _gridControl != null ? _gridControl.LookAndFeel : UserLookAndFeel.Default; } }
        public bool IsLoading { get { return _gridControl == null; } }
        internal GridInfoRegistrator Registrator { get; set; }
        protected virtual string ViewName { get { return "BaseView"; } }

        internal virtual void Attach(GridControl grid) { _gridControl = grid; }
        internal virtual void Detach() { }
        internal virtual void OnDataSourceChanged() { }
        public virtual void Refresh() { }

        public void SaveLayoutToStream(Stream stream) { SaveLayoutToStream(stream, null); }
        public void RestoreLayoutFromStream(Stream stream) { RestoreLayoutFromStream(stream, null); }
        public virtual void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) { }
        public virtual void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) { }
    }

    /// <summary>A view of rows and columns.</summary>
    public class ColumnView : BaseView
    {
        /// <summary>One shown row: a data row (Handle >= 0) or a group row (Handle < 0).</summary>
        protected class RowEntry
        {
            public int Handle;
            public int Level;
            public object GroupValue;
            public GridColumn GroupColumn;
            public List<int> DataHandles;
        }

        private readonly List<int> _dataRows = new List<int>();
        private readonly List<RowEntry> _shown = new List<RowEntry>();
        private readonly HashSet<object> _collapsed = new HashSet<object>();
        private readonly HashSet<int> _selected = new HashSet<int>();
        private readonly Dictionary<int, RowEntry> _groups = new Dictionary<int, RowEntry>();
        private BaseGridController _dataController;
        private DataGridView _dgv;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private bool _syncing;
        private bool _columnsDirty = true;
        private string _activeFilterString;
        private IBindingList _bindingList;
        private BaseViewPainter _painter;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            Columns.Changed += (s, e) => OnColumnsChanged();
            SortInfo = new GridColumnSortInfoCollection();
            FormatConditions = new StyleFormatConditionCollection();
            GroupSummary = new GridGroupSummaryItemCollection();
        }

        public ColumnView(GridControl grid) : this() { GridControl = grid; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler EndSorting;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; private set; }
        public Grid.OptionsBehavior OptionsBehavior { get; } = new Grid.OptionsBehavior();
        public Grid.OptionsSelection OptionsSelection { get; } = new Grid.OptionsSelection();
        public Grid.OptionsView OptionsView { get; } = new Grid.OptionsView();
        public BaseEdit ActiveEditor { get; private set; }
        public string GroupFormat { get; set; }
        public int RowCount { get { return _shown.Count; } }
        public int DataRowCount { get { return _dataRows.Count; } }
        public int SelectedRowsCount { get { return _selected.Count; } }
        /// <summary>How many columns (those of the first sort infos) the rows are grouped by.</summary>
        public int GroupCount
        {
            get { return GroupColumns.Count; }
            set
            {
                SortInfo.GroupCount = value;
                foreach (var c in Columns) c.GroupIndex = -1;
                for (var i = 0; i < value && i < SortInfo.Count; i++) SortInfo[i].Column.GroupIndex = i;
                OnColumnsChanged();
            }
        }
        public BaseGridController DataController { get { return _dataController ?? (_dataController = CreateDataController()); } }

        protected BaseViewPainter Painter { get { return _painter ?? (_painter = Registrator != null ? Registrator.CreatePainter(this) : CreatePainter()); } }

        internal virtual BaseViewPainter CreatePainter() { return new BaseViewPainter(this); }

        protected virtual BaseGridController CreateDataController() { return new CurrencyDataController(); }

        protected override string ViewName { get { return "ColumnView"; } }

        public string ActiveFilterString
        {
            get { return _activeFilterString ?? string.Empty; }
            set { _activeFilterString = value; RefreshData(); }
        }

        private List<GridColumn> GroupColumns { get { return Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList(); } }

        #region data

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            _dgv = grid.Grid;
            _dgv.CellValueNeeded += OnCellValueNeeded;
            _dgv.CellFormatting += OnCellFormatting;
            _dgv.CellPainting += OnCellPainting;
            _dgv.RowPostPaint += OnRowPostPaint;
            _dgv.CurrentCellChanged += OnCurrentCellChanged;
            _dgv.SelectionChanged += OnDgvSelectionChanged;
            _dgv.CellMouseDown += OnCellMouseDown;
            _dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && _shown[e.RowIndex].Handle < 0) ToggleGroup(_shown[e.RowIndex].Handle); };
            _dgv.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            _dgv.ColumnDisplayIndexChanged += (s, e) => { if (!_syncing) ((GridColumn)e.Column.Tag).VisibleIndex = e.Column.DisplayIndex; };
            _dgv.ColumnWidthChanged += (s, e) => { if (!_syncing) ((GridColumn)e.Column.Tag).Width = e.Column.Width; };
            _dgv.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            _dgv.Click += (s, e) => { if (Click != null) Click(this, e); };
            _dgv.MouseDown += (s, e) => OnGridMouseDown(e);
            _dgv.KeyDown += OnDgvKeyDown;
            _dgv.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar) && ShowEditor()) { ActiveEditor.TypeKey(e.KeyChar); e.Handled = true; } };
            _dgv.Scroll += (s, e) => CloseEditor();
            _dgv.DataError += (s, e) => e.ThrowException = false;
            _dgv.Paint += (s, e) => { if (_footerPending) ShowFooter(); };
            OnDataSourceChanged();
        }

        internal override void Detach()
        {
            if (_dgv == null) return;
            _dgv.CellValueNeeded -= OnCellValueNeeded;
            _dgv.CellFormatting -= OnCellFormatting;
            _dgv.CellPainting -= OnCellPainting;
            _dgv.RowPostPaint -= OnRowPostPaint;
            _dgv.CurrentCellChanged -= OnCurrentCellChanged;
            _dgv.SelectionChanged -= OnDgvSelectionChanged;
            _dgv.CellMouseDown -= OnCellMouseDown;
            _dgv.ColumnHeaderMouseClick -= OnColumnHeaderMouseClick;
            _dgv.KeyDown -= OnDgvKeyDown;
            _dgv = null;
        }

        internal override void OnDataSourceChanged()
        {
            if (GridControl == null) return;
            if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
            DataController.SetDataSource(GridControl.DataSource, GridControl.DataMember, Columns.Select(c => c.FieldName));
            _bindingList = ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember) as IBindingList;
            if (_bindingList != null) _bindingList.ListChanged += OnListChanged;
            var bindingSource = GridControl.DataSource as BindingSource;
            if (bindingSource != null) bindingSource.CurrentChanged -= OnSourceCurrentChanged;
            if (bindingSource != null) bindingSource.CurrentChanged += OnSourceCurrentChanged;
            RefreshData();
        }

        private void OnSourceCurrentChanged(object sender, EventArgs e)
        {
            var source = (BindingSource)sender;
            var handle = GetRowHandle(source.Position);
            if (!_syncing && handle >= 0) FocusedRowHandle = handle;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                OnDataSourceChanged();
            else if (e.ListChangedType == ListChangedType.ItemChanged && _dgv != null) _dgv.Invalidate();
            else RefreshData();
        }

        internal void OnColumnsChanged()
        {
            _columnsDirty = true;
            if (GridControl != null && _dgv != null) RefreshData();
        }

        /// <summary>Reads the data source again: filters, sorts and groups its rows and shows them.</summary>
        public void RefreshData()
        {
            if (_dgv == null) return;
            CloseEditor();
            if (DataController.Columns.Count != Columns.Count || DataController.Columns.Select(c => c.Name).Except(Columns.Select(c => c.FieldName)).Any())
                DataController.SetDataSource(GridControl.DataSource, GridControl.DataMember, Columns.Select(c => c.FieldName));
            var focusedRow = GetRow(_focusedRowHandle);
            var selectedRows = _selected.Select(GetRow).ToList();
            _dataRows.Clear();
            for (var i = 0; i < DataController.ListSourceRowCount; i++)
                if (FitsFilter(i)) _dataRows.Add(i);
            var sortColumns = GroupColumns.Concat(Columns.Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)).ToList();
            if (sortColumns.Count > 0)
            {
                var sorted = _dataRows.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(sortColumns, a, b))).ToList();
                _dataRows.Clear();
                _dataRows.AddRange(sorted);
            }
            BuildShownRows();
            _selected.Clear();
            foreach (var row in selectedRows) { var h = GetRowHandle(DataController.List.IndexOf(row)); if (h >= 0) _selected.Add(h); }
            if (sortColumns.Count > 0 && EndSorting != null) EndSorting(this, EventArgs.Empty);
            ShowRows();
            var handle = focusedRow != null ? GetRowHandle(DataController.List.IndexOf(focusedRow)) : GridControl.InvalidRowHandle;
            SetFocusedRow(handle >= 0 || _shown.Count == 0 ? handle : _shown[0].Handle, true);
        }

        private bool FitsFilter(int listIndex)
        {
            Func<string, object> value = field => GetListValue(listIndex, Columns[field], field);
            var visible = CriteriaFits(ActiveFilterString, value) && Columns.All(c => c.FitsFilter(value));
            var e = new RowFilterEventArgs(listIndex, visible);
            if (CustomRowFilter != null) CustomRowFilter(this, e);
            return e.Handled ? e.Visible : visible;
        }

        private static bool CriteriaFits(string criteria, Func<string, object> value) { return Data.Filtering.CriteriaText.Fits(criteria, value); }

        private int CompareRows(List<GridColumn> columns, int a, int b)
        {
            // A column grouped by an interval orders the groups by their intervals, and the rows within a group by its values
            // after the other sorted columns.
            var intervals = columns.Where(c => c.GroupIndex >= 0 && c.GroupInterval > ColumnGroupInterval.Value).ToList();
            var index = 0;
            foreach (var column in columns.Concat(intervals))
            {
                var order = column.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
                if (index++ < columns.Count && intervals.Contains(column))
                {
                    var group = Comparer.Default.Compare(GroupValue(a, column), GroupValue(b, column));
                    if (group != 0) return group * order;
                    continue;
                }
                var v1 = GetListValue(a, column, column.FieldNameSortGroup ?? column.FieldName);
                var v2 = GetListValue(b, column, column.FieldNameSortGroup ?? column.FieldName);
                int result;
                var e = new CustomColumnSortEventArgs(column, v1, v2, a, b, column.SortOrder);
                if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null) CustomColumnSort(this, e);
                if (e.Handled) result = e.Result;
                else if (column.SortMode == ColumnSortMode.DisplayText) result = string.Compare(GetDisplayText(a, column, v1), GetDisplayText(b, column, v2), StringComparison.CurrentCulture);
                else result = Comparer.Default.Compare(v1 is IComparable ? v1 : Convert.ToString(v1), v2 is IComparable ? v2 : Convert.ToString(v2));
                if (result != 0) return result * order;
            }
            return a.CompareTo(b);
        }

        private void BuildShownRows()
        {
            _shown.Clear();
            _groups.Clear();
            var groupColumns = GroupColumns;
            var handles = Enumerable.Range(0, _dataRows.Count).ToList();
            AddRows(handles, groupColumns, 0, "");
        }

        private void AddRows(List<int> handles, List<GridColumn> groupColumns, int level, string path)
        {
            if (level >= groupColumns.Count)
            {
                foreach (var h in handles) _shown.Add(new RowEntry { Handle = h, Level = level });
                return;
            }
            var column = groupColumns[level];
            foreach (var group in handles.GroupBy(h => GroupValue(_dataRows[h], column)))
            {
                var entry = new RowEntry { Handle = -(_groups.Count + 1), Level = level, GroupValue = group.Key, GroupColumn = column, DataHandles = group.ToList() };
                _groups[entry.Handle] = entry;
                _shown.Add(entry);
                var key = path + "/" + Convert.ToString(group.Key);
                if (!_collapsed.Contains(key))
                    AddRows(entry.DataHandles, groupColumns, level + 1, key);
            }
        }

        /// <summary>The value a list row is grouped by: its column's value, or the interval of it the column's GroupInterval names.</summary>
        private object GroupValue(int listIndex, GridColumn column)
        {
            var value = GetListValue(listIndex, column, column.FieldName);
            var text = column.GroupInterval == ColumnGroupInterval.DisplayText || column.GroupInterval == ColumnGroupInterval.Alphabetical ? GetDisplayText(listIndex, column, value) ?? "" : null;
            switch (column.GroupInterval)
            {
                case ColumnGroupInterval.DisplayText: return text;
                case ColumnGroupInterval.Alphabetical: return text.Length == 0 ? text : text.Substring(0, 1).ToUpper();
                case ColumnGroupInterval.Minute: return value is DateTime ? ((DateTime)value).AddTicks(-((DateTime)value).Ticks % TimeSpan.TicksPerMinute) : value;
                case ColumnGroupInterval.DateRange: return value is DateTime ? DateRange.Of((DateTime)value) : value;
                default: return value;
            }
        }

        /// <summary>A range of dates counted back from today (today, yesterday, earlier this week ... older), ordered as its dates.</summary>
        private sealed class DateRange : IComparable
        {
            private static readonly string[] Names = { "Beyond Today", "Today", "Yesterday", "Earlier this Week", "Last Week", "Earlier this Month", "Last Month", "Earlier this Year", "Older" };
            private readonly int _index;

            private DateRange(int index) { _index = index; }

            public static DateRange Of(DateTime date)
            {
                var today = DateTime.Today;
                var week = today.AddDays(-(((int)today.DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
                var month = today.AddDays(1 - today.Day);
                // Each range's first day, latest first: the first a date isn't before is its range.
                var starts = new[] { today.AddDays(1), today, today.AddDays(-1), week, week.AddDays(-7), month, month.AddMonths(-1), month.AddMonths(1 - today.Month), DateTime.MinValue };
                return new DateRange(Array.FindIndex(starts, start => date >= start));
            }

            public int CompareTo(object other) { return ((DateRange)other)._index.CompareTo(_index); }
            public override bool Equals(object other) { return other is DateRange && ((DateRange)other)._index == _index; }
            public override int GetHashCode() { return _index; }
            public override string ToString() { return Names[_index]; }
        }

        private string GroupKey(RowEntry group)
        {
            var key = "/" + Convert.ToString(group.GroupValue);
            var parent = _groups.Values.Where(g => g.Level == group.Level - 1 && g.DataHandles.Contains(group.DataHandles[0])).FirstOrDefault();
            return parent == null ? key : GroupKey(parent) + key;
        }

        private void ShowRows()
        {
            _syncing = true;
            try
            {
                if (_columnsDirty) BuildColumns();
                _dgv.RowCount = 0;
                _dgv.RowCount = _shown.Count;
                _dgv.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                _dgv.RowHeadersVisible = OptionsView.ShowIndicator;
                _dgv.MultiSelect = OptionsSelection.MultiSelect;
                _dgv.CellBorderStyle = OptionsView.ShowHorzLines && OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single
                    : OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal : OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
                _dgv.ClearSelection();
                for (var i = 0; i < _shown.Count; i++) if (_selected.Contains(_shown[i].Handle)) _dgv.Rows[i].Selected = true;
                ShowFooter();
            }
            finally { _syncing = false; }
        }

        private void BuildColumns()
        {
            _columnsDirty = false;
            _dgv.Columns.Clear();
            foreach (var column in Columns.Where(c => c.Visible && c.GroupIndex < 0 || c.Visible && OptionsView.ShowGroupedColumns).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn dgvColumn;
                if (column.ColumnEdit is RepositoryItemCheckEdit) dgvColumn = new DataGridViewCheckBoxColumn { ThreeState = true };
                else if (column.ColumnEdit is RepositoryItemPictureEdit) dgvColumn = new DataGridViewImageColumn();
                else dgvColumn = new DataGridViewTextBoxColumn();
                dgvColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                dgvColumn.Name = column.Name ?? column.FieldName;
                dgvColumn.Width = Math.Max(column.MinWidth, column.Width);
                dgvColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                dgvColumn.Frozen = column.Fixed == FixedStyle.Left;
                dgvColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                dgvColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                dgvColumn.Tag = column;
                column.AppearanceHeader.ApplyTo(dgvColumn.HeaderCell.Style);
                _dgv.Columns.Add(dgvColumn);
            }
            if (OptionsView.ColumnAutoWidth) _dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        #endregion

        #region rows and values

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < _dataRows.Count; }
        public bool IsGroupRow(int rowHandle) { return _groups.ContainsKey(rowHandle); }
        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle) || IsGroupRow(rowHandle); }

        /// <summary>The handle of the row at the data source index, or InvalidRowHandle.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            var handle = _dataRows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle) { return IsDataRow(rowHandle) ? _dataRows[rowHandle] : -1; }

        /// <summary>The row object of a data row; null for group rows and invalid handles.</summary>
        public object GetRow(int rowHandle) { return IsDataRow(rowHandle) ? DataController.GetRow(_dataRows[rowHandle]) : null; }

        public object GetFocusedRow() { return GetRow(_focusedRowHandle); }

        public object GetGroupRowValue(int rowHandle) { RowEntry group; return _groups.TryGetValue(rowHandle, out group) ? group.GroupValue : null; }

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(_focusedRowHandle) ? new[] { _focusedRowHandle } : new int[0];
            return _selected.OrderBy(h => h).ToArray();
        }

        public void UnselectRow(int rowHandle) { _selected.Remove(rowHandle); ShowSelection(); }

        private void ShowSelection()
        {
            if (_dgv == null) return;
            _syncing = true;
            try { for (var i = 0; i < _shown.Count; i++) _dgv.Rows[i].Selected = _selected.Contains(_shown[i].Handle); }
            finally { _syncing = false; }
            RaiseSelectionChanged();
        }

        internal object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (!IsDataRow(rowHandle) || column == null) return null;
            return GetListValue(_dataRows[rowHandle], column, column.FieldName);
        }

        /// <summary>The value of a list row's field; unbound columns ask CustomUnboundColumnData. A column whose field the
        /// row has (through its own type descriptor too) is bound to it whatever its UnboundType, as in the library.</summary>
        private object GetListValue(int listIndex, GridColumn column, string fieldName)
        {
            var row = DataController.GetRow(listIndex);
            var property = row == null || string.IsNullOrEmpty(fieldName) ? null : ListProperties.Find(TypeDescriptor.GetProperties(row), fieldName);
            if (column == null || property != null || column.UnboundType == UnboundColumnType.Bound && !IsUnbound(column))
                return property == null ? null : property.GetValue(row);
            var e = new CustomColumnDataEventArgs(column, listIndex, GetRowHandle(listIndex), null, true);
            if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
            return e.Value;
        }

        private bool IsUnbound(GridColumn column)
        {
            var info = DataController.Columns.FirstOrDefault(c => c.Name == column.FieldName);
            return info == null || info.Unbound;
        }

        /// <summary>Writes a cell's value to the row (or to CustomUnboundColumnData for unbound columns).</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsDataRow(rowHandle) || column == null) return;
            var listIndex = _dataRows[rowHandle];
            var row = DataController.GetRow(listIndex);
            var property = row == null || string.IsNullOrEmpty(column.FieldName) ? null : ListProperties.Find(TypeDescriptor.GetProperties(row), column.FieldName);
            if (property == null && (column.UnboundType != UnboundColumnType.Bound || IsUnbound(column)))
            {
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, listIndex, rowHandle, value, false));
            }
            else
            {
                if (property == null || property.IsReadOnly) return;
                if (value != null && !property.PropertyType.IsInstanceOfType(value))
                {
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    try { value = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type); }
                    catch (Exception) { return; }
                }
                property.SetValue(row, value);
            }
            if (_dgv != null) _dgv.Invalidate();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName], value); }

        /// <summary>A cell's text: the column's editor or display format, then CustomColumnDisplayText.</summary>
        private string GetDisplayText(int listIndex, GridColumn column, object value)
        {
            string text;
            if (column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit)) text = column.ColumnEdit.GetDisplayText(value);
            else text = column.DisplayFormat.GetDisplayText(value);
            var e = new CustomColumnDisplayTextEventArgs(column, listIndex, value, text);
            if (CustomColumnDisplayText != null) CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        #endregion

        #region groups

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            RowEntry group;
            if (!_groups.TryGetValue(rowHandle, out group)) return;
            var key = GroupKey(group);
            if (expanded) _collapsed.Remove(key); else _collapsed.Add(key);
            RefreshGroups();
        }

        public void ExpandGroupRow(int rowHandle) { SetRowExpanded(rowHandle, true); }
        private bool GetRowExpanded(int rowHandle) { RowEntry group; return _groups.TryGetValue(rowHandle, out group) && !_collapsed.Contains(GroupKey(group)); }
        public void ExpandAllGroups() { _collapsed.Clear(); RefreshGroups(); }
        public void CollapseAllGroups() { foreach (var g in _groups.Values.ToList()) _collapsed.Add(GroupKey(g)); RefreshGroups(); }

        private void ToggleGroup(int rowHandle) { SetRowExpanded(rowHandle, !GetRowExpanded(rowHandle)); }

        private void RefreshGroups()
        {
            if (_dgv == null) return;
            BuildShownRows();
            ShowRows();
        }

        #endregion

        #region focus

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set { SetFocusedRow(value, false); }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn ?? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault(); }
            set
            {
                if (_focusedColumn == value) return;
                CloseEditor();
                var previous = _focusedColumn;
                _focusedColumn = value;
                ShowCurrentCell();
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(previous, value));
            }
        }

        private void SetFocusedRow(int rowHandle, bool force)
        {
            if (rowHandle == _focusedRowHandle && !force) return;
            if (rowHandle != _focusedRowHandle && !AllowLeaveRow(_focusedRowHandle)) { ShowCurrentCell(); return; }
            CloseEditor();
            var previous = _focusedRowHandle;
            _focusedRowHandle = rowHandle;
            ShowCurrentCell();
            var bindingSource = GridControl == null ? null : GridControl.DataSource as BindingSource;
            if (bindingSource != null && IsDataRow(rowHandle) && !_syncing)
            {
                _syncing = true;
                try { bindingSource.Position = _dataRows[rowHandle]; }
                finally { _syncing = false; }
            }
            if (previous == rowHandle) return;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, rowHandle));
            if (!OptionsSelection.MultiSelect) RaiseSelectionChanged();
        }

        internal virtual bool AllowLeaveRow(int rowHandle) { return true; }

        private void ShowCurrentCell()
        {
            if (_dgv == null) return;
            var rowIndex = _shown.FindIndex(r => r.Handle == _focusedRowHandle);
            var column = _dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == _focusedColumn) ?? _dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            var wasSyncing = _syncing;
            _syncing = true;
            try
            {
                if (rowIndex < 0 || column == null) _dgv.CurrentCell = null;
                else if (_dgv.CurrentCell == null || _dgv.CurrentCell.RowIndex != rowIndex || _dgv.CurrentCell.ColumnIndex != column.Index) _dgv.CurrentCell = _dgv.Rows[rowIndex].Cells[column.Index];
            }
            catch (InvalidOperationException) { }
            // Mono's grid, showing no whole row (no height), fails scrolling to a row below the first.
            catch (ArgumentOutOfRangeException) { }
            finally { _syncing = wasSyncing; }
            if (OptionsSelection.MultiSelect) TakeGridSelection();
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing || _dgv.CurrentCell == null) return;
            var entry = _shown[_dgv.CurrentCell.RowIndex];
            var column = (GridColumn)_dgv.Columns[_dgv.CurrentCell.ColumnIndex].Tag;
            if (column != _focusedColumn) FocusedColumn = column;
            SetFocusedRow(entry.Handle, false);
        }

        private void OnDgvSelectionChanged(object sender, EventArgs e)
        {
            if (_syncing || !OptionsSelection.MultiSelect || !TakeGridSelection()) return;
            RaiseSelectionChanged();
        }

        /// <summary>Takes the rows the grid shows selected; false when they are the ones already kept.</summary>
        private bool TakeGridSelection()
        {
            var selected = new HashSet<int>(_dgv.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < _shown.Count).Select(r => _shown[r.Index].Handle));
            if (selected.SetEquals(_selected)) return false;
            _selected.Clear();
            _selected.UnionWith(selected);
            return true;
        }

        private void RaiseSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        #endregion

        #region editing

        /// <summary>Opens an in-place editor made from the focused column's repository item over the focused cell.</summary>
        public bool ShowEditor()
        {
            if (_dgv == null || ActiveEditor != null || !IsDataRow(_focusedRowHandle) || _focusedColumn == null) return false;
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !_focusedColumn.OptionsColumn.AllowEdit || _focusedColumn.OptionsColumn.ReadOnly) return false;
            var cancel = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, cancel);
            if (cancel.Cancel) return false;
            var item = GetRowCellEditor(_focusedRowHandle, _focusedColumn);
            var info = EditorRegistrationInfo.Default.Editors[item != null ? item.EditorTypeName : "TextEdit"];
            if (info == null) return false;
            var editor = (BaseEdit)Activator.CreateInstance(info.EditorType);
            if (item != null) editor.UseProperties(item);
            var rowIndex = _shown.FindIndex(r => r.Handle == _focusedRowHandle);
            var cell = _dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == _focusedColumn);
            if (rowIndex < 0 || cell == null) return false;
            editor.Bounds = _dgv.GetCellDisplayRectangle(cell.Index, rowIndex, false);
            editor.EditValue = GetRowCellValue(_focusedRowHandle, _focusedColumn);
            editor.IsModified = false;
            editor.KeyDown += OnEditorKeyDown;
            // Enter and Escape typed in the editor's parts are its keys, not the form's dialog keys (OnEditorKeyDown).
            foreach (var part in editor.Controls.Cast<Control>().Concat(new[] { editor })) part.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            editor.Leave += (s, e) => CloseEditor();
            ActiveEditor = editor;
            _dgv.Controls.Add(editor);
            editor.Focus();
            RaiseShownEditor();
            return true;
        }

        internal virtual RepositoryItem GetRowCellEditor(int rowHandle, GridColumn column) { return column.ColumnEdit; }

        protected virtual void RaiseShownEditor() { }

        /// <summary>Writes the active editor's value (its typed text validated) to the focused cell.</summary>
        public bool PostEditor()
        {
            if (ActiveEditor == null) return false;
            if (ActiveEditor.DoValidate() && ActiveEditor.IsModified) SetRowCellValue(_focusedRowHandle, _focusedColumn, ActiveEditor.EditValue);
            // This stub returns true even when DoValidate fails and nothing is written; the
            // library's PostEditor returns false when the value could not be saved.
            return true;
        }

        public void CloseEditor() { if (ActiveEditor != null) { PostEditor(); HideEditor(); } }

        public void HideEditor()
        {
            var editor = ActiveEditor;
            if (editor == null) return;
            ActiveEditor = null;
            if (_dgv != null) { _dgv.Controls.Remove(editor); _dgv.Focus(); }
            editor.Dispose();
        }

        /// <summary>
        /// This stub only drops the open editor, and values already written to the row stay; the
        /// library's CancelUpdateCurrentRow also cancels the edits made to the focused row's cells.
        /// </summary>
        public void CancelUpdateCurrentRow() { HideEditor(); if (_dgv != null) _dgv.Invalidate(); }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) HideEditor();
            else if (e.KeyCode == Keys.Enter) CloseEditor();
        }

        #endregion

        #region grid events

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= _shown.Count) return;
            var entry = _shown[e.RowIndex];
            var column = (GridColumn)_dgv.Columns[e.ColumnIndex].Tag;
            if (entry.Handle < 0)
            {
                // The group's text is the first text column's value (an image or check column can't hold it; the row paints it across
                // its cells: OnRowPostPaint); an image column holds a blank image (with none, the grid's image cell paints its missing-image cross).
                e.Value = _dgv.Columns[e.ColumnIndex] == _dgv.Columns.OfType<DataGridViewTextBoxColumn>().FirstOrDefault() ? (object)GroupText(entry)
                    : _dgv.Columns[e.ColumnIndex] is DataGridViewImageColumn ? Blank : null;
                return;
            }
            var value = GetRowCellValue(entry.Handle, column);
            var check = column.ColumnEdit as RepositoryItemCheckEdit;
            if (check != null) e.Value = check.GetCheckState(value) == CheckState.Checked ? true : check.GetCheckState(value) == CheckState.Unchecked ? (object)false : null;
            else if (_dgv.Columns[e.ColumnIndex] is DataGridViewImageColumn) e.Value = value as Image;
            else e.Value = GetDisplayText(_dataRows[entry.Handle], column, value);
        }

        private static readonly Image Blank = new Bitmap(1, 1);

        private string GroupText(RowEntry entry)
        {
            var value = entry.GroupColumn.GroupFormat.GetDisplayText(entry.GroupValue);
            var summary = GroupSummaryText(entry);
            var text = string.IsNullOrEmpty(GroupFormat) ? entry.GroupColumn.Caption + ": " + value + " " + summary
                : string.Format(GroupFormat.Replace("[#image]", ""), entry.GroupColumn.Caption, value, summary);
            return new string(' ', entry.Level * 4) + (GetRowExpanded(entry.Handle) ? "\u25BE " : "\u25B8 ") + text.TrimEnd();
        }

        // The summaries' texts as their display formats write them (the program's bring their own brackets).
        private string GroupSummaryText(RowEntry entry)
        {
            return string.Join(", ", GroupSummary.Where(s => s.SummaryType != SummaryItemType.None)
                .Select(s => s.GetDisplayText(Summarize(s, entry.DataHandles, false))));
        }

        /// <summary>Computes a summary over the data rows; Custom summaries ask CustomSummaryCalculate.</summary>
        internal object Summarize(GridSummaryItem item, IList<int> handles, bool isTotal)
        {
            var column = Columns[item.FieldName];
            var values = handles.Select(h => GetRowCellValue(h, column)).Where(v => v != null).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Count: return handles.Count;
                case SummaryItemType.Sum: return values.Sum(v => Convert.ToDecimal(v));
                case SummaryItemType.Average: return values.Count == 0 ? 0m : values.Average(v => Convert.ToDecimal(v));
                case SummaryItemType.Min: return values.Count == 0 ? null : values.Min();
                case SummaryItemType.Max: return values.Count == 0 ? null : values.Max();
                case SummaryItemType.Custom:
                    var start = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, CustomSummaryProcess.Start, isTotal, item);
                    if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, start);
                    var total = start.TotalValue;
                    foreach (var h in handles)
                    {
                        var e = new CustomSummaryEventArgs(h, GetRowCellValue(h, column), CustomSummaryProcess.Calculate, isTotal, item) { TotalValue = total };
                        if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, e);
                        total = e.TotalValue;
                    }
                    var end = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, CustomSummaryProcess.Finalize, isTotal, item) { TotalValue = total };
                    if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, end);
                    return end.TotalValue;
                default: return null;
            }
        }

        private Label _footer;
        private bool _footerPending;
        private Font _boldFont;

        /// <summary>Shows the columns' summaries in a footer line below the rows.</summary>
        private void ShowFooter()
        {
            var items = Columns.Where(c => c.Visible && c.SummaryItem.SummaryType != SummaryItemType.None).ToList();
            if (!OptionsView.ShowFooter || items.Count == 0) { if (_footer != null) _footer.Visible = false; return; }
            // The library works the summaries out once the grid is shown on a form (it loads its data then): the
            // grid's first paint does it (see Attach).
            _footerPending = GridControl.FindForm() == null;
            if (_footerPending) return;
            if (_footer == null)
            {
                _footer = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
                GridControl.Controls.Add(_footer);
            }
            var all = Enumerable.Range(0, _dataRows.Count).ToList();
            _footer.Text = string.Join("    ", items.Select(c => c.Caption + ": " + c.SummaryItem.GetDisplayText(Summarize(AsFieldItem(c), all, true))));
            _footer.Visible = true;
        }

        private static GridSummaryItem AsFieldItem(GridColumn column)
        {
            var item = column.SummaryItem;
            if (string.IsNullOrEmpty(item.FieldName)) item.FieldName = column.FieldName;
            return item;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _shown.Count) return;
            var entry = _shown[e.RowIndex];
            if (entry.Handle < 0)
            {
                e.CellStyle.Font = _boldFont ?? (_boldFont = new Font(_dgv.Font, FontStyle.Bold));
                e.CellStyle.WrapMode = DataGridViewTriState.False;
                return;
            }
            var column = (GridColumn)_dgv.Columns[e.ColumnIndex].Tag;
            var appearance = new AppearanceObject();
            Appearance.Row.ApplyTo(e.CellStyle);
            column.AppearanceCell.ApplyTo(e.CellStyle);
            var value = GetRowCellValue(entry.Handle, column);
            foreach (var condition in FormatConditions)
            {
                var target = condition.Column ?? column;
                if ((condition.ApplyToRow || condition.Column == null || condition.Column == column) && condition.Fits(GetRowCellValue(entry.Handle, target)))
                    condition.Appearance.ApplyTo(e.CellStyle);
            }
            OnRowCellStyle(entry.Handle, column, appearance);
            appearance.ApplyTo(e.CellStyle);
            var h = column.AppearanceCell.TextOptions.HAlignment;
            if (h != HorzAlignment.Default) e.CellStyle.Alignment = h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            var error = DataController.GetErrorInfo(_dataRows[entry.Handle], DataController.Columns.FindIndex(c => c.Name == column.FieldName));
            _dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = error == null || error.ErrorType == XtraEditors.DXErrorProvider.ErrorType.None ? string.Empty : (error.ErrorText ?? string.Empty).Trim();
        }

        internal virtual void OnRowCellStyle(int rowHandle, GridColumn column, AppearanceObject appearance) { }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= _shown.Count) return;
            var entry = _shown[e.RowIndex];
            if (entry.Handle < 0)
            {
                // A group row is one band, as the library draws it: its cells paint their background alone.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                e.Handled = true;
                return;
            }
            if (CustomDrawCell == null) return;
            var column = (GridColumn)_dgv.Columns[e.ColumnIndex].Tag;
            var args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, new AppearanceObject(), entry.Handle, column, GetRowCellValue(entry.Handle, column), Convert.ToString(e.FormattedValue));
            CustomDrawCell(this, args);
            e.Handled = args.Handled;
        }

        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex >= _shown.Count) return;
            var entry = _shown[e.RowIndex];
            if (entry.Handle >= 0) { OnRowPainted(e.Graphics, entry.Handle, e.RowBounds); return; }
            // The group's text across the row's cells (the library draws it across the row, not in the first column), with the row's line.
            var start = e.RowBounds.Left + (_dgv.RowHeadersVisible ? _dgv.RowHeadersWidth : 0);
            var left = start - _dgv.HorizontalScrollingOffset;
            var right = Math.Min(left + _dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width), e.RowBounds.Right);
            var band = Rectangle.FromLTRB(left, e.RowBounds.Top, right, e.RowBounds.Bottom);
            var state = e.Graphics.Save();
            e.Graphics.SetClip(Rectangle.FromLTRB(start, band.Top, right, band.Bottom));
            var selected = (e.State & DataGridViewElementStates.Selected) != 0;
            TextRenderer.DrawText(e.Graphics, GroupText(entry), _boldFont ?? (_boldFont = new Font(_dgv.Font, FontStyle.Bold)), band,
                selected ? _dgv.DefaultCellStyle.SelectionForeColor : _dgv.DefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            if (_dgv.CellBorderStyle == DataGridViewCellBorderStyle.Single || _dgv.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal)
                using (var pen = new Pen(_dgv.GridColor)) e.Graphics.DrawLine(pen, start, band.Bottom - 1, right - 1, band.Bottom - 1);
            e.Graphics.Restore(state);
        }

        internal virtual void OnRowPainted(Graphics graphics, int rowHandle, Rectangle bounds) { }

        private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left || e.RowIndex >= _shown.Count) return;
            var entry = _shown[e.RowIndex];
            var column = (GridColumn)_dgv.Columns[e.ColumnIndex].Tag;
            if (entry.Handle < 0) return;
            var check = column.ColumnEdit as RepositoryItemCheckEdit;
            if (check != null && OptionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && !check.ReadOnly)
            {
                var state = check.GetCheckState(GetRowCellValue(entry.Handle, column));
                var args = new XtraEditors.Controls.ChangingEventArgs(check.GetValue(state), check.GetValue(state == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked));
                if (check.RaiseEditValueChanging(this, args)) { SetRowCellValue(entry.Handle, column, args.NewValue); check.RaiseEditValueChanged(this); }
            }
            else if (entry.Handle == _focusedRowHandle && column == _focusedColumn) BeginInvokeShowEditor();
        }

        private void BeginInvokeShowEditor()
        {
            if (_dgv.IsHandleCreated) _dgv.BeginInvoke((MethodInvoker)(() => ShowEditor()));
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = (GridColumn)_dgv.Columns[e.ColumnIndex].Tag;
            // A Ctrl-click here sorts like a plain click; in the library a Ctrl-click on a header
            // removes that column's sort.
            if (e.Button != MouseButtons.Left || column.OptionsColumn.AllowSort == DefaultBoolean.False || !OptionsCustomizationAllowSort) return;
            var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (var other in Columns) if (other.GroupIndex < 0 && ModifierKeys != Keys.Shift) other.SortOrderInternal(ColumnSortOrder.None);
            column.SortOrderInternal(order);
            _columnsDirty = true;
            RefreshData();
        }

        private static Keys ModifierKeys { get { return Control.ModifierKeys; } }

        internal virtual bool OptionsCustomizationAllowSort { get { return true; } }

        private void OnDgvKeyDown(object sender, KeyEventArgs e)
        {
            if (GridControl.RaiseProcessGridKey(e)) return;
            if (KeyDown != null) KeyDown(this, e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F2) { e.Handled = ShowEditor(); return; }
            if (_dgv.CurrentCell == null) return;
            var entry = _shown[_dgv.CurrentCell.RowIndex];
            if (entry.Handle < 0 && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Enter))
            {
                SetRowExpanded(entry.Handle, e.KeyCode == Keys.Right || e.KeyCode == Keys.Enter && !GetRowExpanded(entry.Handle));
                e.Handled = true;
            }
        }

        private void OnGridMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null) MouseDown(this, e);
            OnMouseDown(e);
        }

        internal virtual void OnMouseDown(MouseEventArgs e) { }

        /// <summary>The row, column and cell under a point of the grid control.</summary>
        protected void HitTest(Point point, out int rowHandle, out GridColumn column, out bool inRow, out bool inCell)
        {
            rowHandle = GridControl.InvalidRowHandle; column = null; inRow = false; inCell = false;
            if (_dgv == null) return;
            var dgvPoint = _dgv.PointToClient(GridControl.PointToScreen(point));
            var hit = _dgv.HitTest(dgvPoint.X, dgvPoint.Y);
            if (hit.RowIndex >= 0 && hit.RowIndex < _shown.Count)
            {
                rowHandle = _shown[hit.RowIndex].Handle;
                inRow = true;
                inCell = hit.Type == DataGridViewHitTestType.Cell && rowHandle >= 0;
            }
            if (hit.ColumnIndex >= 0) column = (GridColumn)_dgv.Columns[hit.ColumnIndex].Tag;
        }

        #endregion

        #region layout

        public override void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) { Layout.ColumnLayout.Save(Columns, LayoutVersion(options), stream); }

        /// <summary>Reads a saved layout back; one saved under another layout version is ignored.</summary>
        public override void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            if (!Layout.ColumnLayout.Restore(Columns, LayoutVersion(options), stream)) return;
            _columnsDirty = true;
            RefreshData();
        }

        internal virtual string LayoutVersion(OptionsLayoutBase options) { return options != null ? options.LayoutVersion : null; }

        public override void Refresh() { if (_dgv != null) _dgv.Invalidate(); }

        #endregion
    }
}
