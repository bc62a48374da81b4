// Stands in for DevExpress.XtraPivotGrid (no package is served): a pivot table of the data source (rows by the
// row-area fields, columns by the column-area fields, cells summing the data field) over a DataGridView, whose
// cells can be edited through the rows behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
    public enum PivotTotalsLocation { Near, Far }
    public enum PivotTotalsVisibility { AutomaticTotals, CustomTotals, None }

    public class PivotGridFieldOptions
    {
        public bool AllowEdit { get; set; } = true;
        public bool ShowCustomTotals { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
    }

    public class PivotGridFieldAppearances { public AppearanceObject Header { get; } = new AppearanceObject(); public AppearanceObject Value { get; } = new AppearanceObject(); }

    public class PivotGridField
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public int Width { get; set; } = 100;
        public RepositoryItem FieldEdit { get; set; }
        public PivotTotalsVisibility TotalsVisibility { get; set; }
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();
    }

    public class PivotGridFieldCollection : DXCollection<PivotGridField>
    {
        public PivotGridField this[string fieldName] { get { return this.FirstOrDefault(f => f.FieldName == fieldName); } }
        public void AddRange(PivotGridField[] fields) { base.AddRange(fields); }
    }

    /// <summary>The source rows behind one cell.</summary>
    public class PivotDrillDownDataSource
    {
        private readonly IList _list;
        private readonly List<int> _rows;
        internal PivotDrillDownDataSource(IList list, List<int> rows) { _list = list; _rows = rows; }
        public int RowCount { get { return _rows.Count; } }
        public object GetRow(int index) { return _list[_rows[index]]; }

        /// <summary>Writes a field of the row (converted to the property's type).</summary>
        public void SetValue(int rowIndex, PivotGridField field, object value)
        {
            var row = _list[_rows[rowIndex]];
            var property = TypeDescriptor.GetProperties(row).Find(field.FieldName, true);
            if (property == null) return;
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(row, value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
        }
    }

    public class EditValueChangedEventArgs : EventArgs
    {
        private readonly Func<PivotDrillDownDataSource> _drillDown;
        internal EditValueChangedEventArgs(PivotGridField dataField, BaseEdit editor, Func<PivotDrillDownDataSource> drillDown) { DataField = dataField; Editor = editor; _drillDown = drillDown; }
        public PivotGridField DataField { get; private set; }
        public BaseEdit Editor { get; private set; }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return _drillDown(); }
    }
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class CancelPivotCellEditEventArgs : CancelEventArgs
    {
        public CancelPivotCellEditEventArgs(PivotGridField dataField, object value, PivotGridValueType rowValueType) { DataField = dataField; Value = value; RowValueType = rowValueType; }
        public PivotGridField DataField { get; private set; }
        public object Value { get; private set; }
        public PivotGridValueType RowValueType { get; private set; }
    }

    public class PivotCustomAppearanceEventArgs : EventArgs
    {
        public PivotCustomAppearanceEventArgs(PivotGridField dataField, object value, PivotGridValueType rowValueType, AppearanceObject appearance) { DataField = dataField; Value = value; RowValueType = rowValueType; Appearance = appearance; }
        public PivotGridField DataField { get; private set; }
        public object Value { get; private set; }
        public PivotGridValueType RowValueType { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void PivotCustomAppearanceEventHandler(object sender, PivotCustomAppearanceEventArgs e);

    /// <summary>
    /// These switches are only stored, since RefreshData never reads them. The library shows row
    /// and column totals and grand totals by default, but this stub draws no total or grand-total
    /// rows or columns.
    /// </summary>
    public class PivotGridOptionsView
    {
        public bool GroupFieldsInCustomizationWindow { get; set; }
        public bool ShowColumnGrandTotalHeader { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowFilterSeparatorBar { get; set; } = true;
        public bool ShowRowGrandTotalHeader { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public PivotTotalsLocation TotalsLocation { get; set; }
    }

    public class PivotGridOptionsBehavior { public EditorShowMode EditorShowMode { get; set; } }
    public class PivotGridOptionsCustomization { public bool AllowFilter { get; set; } = true; }

    public class PivotGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 140, BackgroundColor = SystemColors.Window };
        private object _dataSource;
        private IList _list = new object[0];
        private List<string> _rowKeys = new List<string>(), _columnKeys = new List<string>();
        private readonly Dictionary<Tuple<string, string>, List<int>> _cells = new Dictionary<Tuple<string, string>, List<int>>();
        private bool _filling;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection();
            RepositoryItems = new RepositoryItemCollection();
            Controls.Add(_grid);
            _grid.CellBeginEdit += OnCellBeginEdit;
            _grid.CellEndEdit += OnCellEndEdit;
            _grid.CellFormatting += OnCellFormatting;
            _grid.DataError += (s, e) => e.ThrowException = false;
        }

        public event PivotCustomAppearanceEventHandler CustomAppearance;
        public event EditValueChangedEventHandler EditValueChanged;
        public event EventHandler<CancelPivotCellEditEventArgs> ShowingEditor;

        public PivotGridFieldCollection Fields { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = ListBindingHelper.GetList(_dataSource) as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _dataSource = value;
                var list = ListBindingHelper.GetList(value) as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                RefreshData();
            }
        }

        /// <summary>
        /// Only the first data-area field by AreaIndex is summed and shown. The library shows a set
        /// of value cells for each data-area field.
        /// </summary>
        private PivotGridField DataField { get { return Fields.Where(f => f.Area == PivotArea.DataArea).OrderBy(f => f.AreaIndex).FirstOrDefault(); } }

        public void BeginInit() { }
        public void EndInit() { RefreshData(); }

        private void OnListChanged(object sender, ListChangedEventArgs e) { if (!_filling) RefreshData(); }

        private string Key(object row, PivotArea area)
        {
            // A row's key joins its area fields' values with " | " into one flat header text; for
            // example, Year 2020 and Region North give "2020 | North". The library instead nests
            // one header level per field.
            return string.Join(" | ", Fields.Where(f => f.Area == area).OrderBy(f => f.AreaIndex).Select(f => Convert.ToString(Read(row, f))));
        }

        private static object Read(object row, PivotGridField field)
        {
            var property = TypeDescriptor.GetProperties(row).Find(field.FieldName, true);
            return property == null ? null : property.GetValue(row);
        }

        /// <summary>Groups the rows into cells and shows them.</summary>
        public void RefreshData()
        {
            _list = _dataSource == null ? new object[0] : ListBindingHelper.GetList(_dataSource) as IList ?? new object[0];
            _cells.Clear();
            for (var i = 0; i < _list.Count; i++)
            {
                var key = Tuple.Create(Key(_list[i], PivotArea.RowArea), Key(_list[i], PivotArea.ColumnArea));
                List<int> rows;
                if (!_cells.TryGetValue(key, out rows)) _cells[key] = rows = new List<int>();
                rows.Add(i);
            }
            // Keys come in the dictionary's enumeration order and are not sorted, whereas the
            // library sorts field values ascending by default.
            _rowKeys = _cells.Keys.Select(k => k.Item1).Distinct().ToList();
            _columnKeys = _cells.Keys.Select(k => k.Item2).Distinct().ToList();
            _filling = true;
            try
            {
                _grid.Columns.Clear();
                var columnField = Fields.FirstOrDefault(f => f.Area == PivotArea.ColumnArea);
                foreach (var column in _columnKeys)
                    _grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column, Width = columnField != null ? columnField.Width : 100, SortMode = DataGridViewColumnSortMode.NotSortable });
                _grid.RowCount = _columnKeys.Count == 0 ? 0 : _rowKeys.Count;
                for (var r = 0; r < _grid.RowCount; r++)
                {
                    _grid.Rows[r].HeaderCell.Value = _rowKeys[r];
                    for (var c = 0; c < _columnKeys.Count; c++) _grid.Rows[r].Cells[c].Value = CellValue(r, c);
                }
            }
            finally { _filling = false; }
        }

        private List<int> CellRows(int row, int column)
        {
            List<int> rows;
            return _cells.TryGetValue(Tuple.Create(_rowKeys[row], _columnKeys[column]), out rows) ? rows : new List<int>();
        }

        /// <summary>The sum of the data field over the cell's rows; null for an empty cell.</summary>
        private object CellValue(int row, int column)
        {
            var rows = CellRows(row, column);
            var field = DataField;
            if (rows.Count == 0 || field == null) return null;
            if (rows.Count == 1) return Read(_list[rows[0]], field);
            return rows.Sum(i => Convert.ToDecimal(Read(_list[i], field) ?? 0m));
        }

        /// <summary>
        /// Cells always edit through the grid's own text box, and FieldEdit is never used. The
        /// library opens the field's repository item editor instead.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var field = DataField;
            var args = new CancelPivotCellEditEventArgs(field, CellValue(e.RowIndex, e.ColumnIndex), PivotGridValueType.Value);
            args.Cancel = field == null || !field.Options.AllowEdit;
            if (ShowingEditor != null) ShowingEditor(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling) return;
            var rows = CellRows(e.RowIndex, e.ColumnIndex);
            var text = Convert.ToString(_grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            decimal number;
            var editor = new TextEdit { EditValue = decimal.TryParse(text, out number) ? (object)number : text };
            _filling = true;
            try { if (EditValueChanged != null) EditValueChanged(this, new EditValueChangedEventArgs(DataField, editor, () => new PivotDrillDownDataSource(_list, rows))); }
            finally { _filling = false; editor.Dispose(); }
            RefreshData();
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomAppearance == null) return;
            var appearance = new AppearanceObject();
            CustomAppearance(this, new PivotCustomAppearanceEventArgs(DataField, e.Value, PivotGridValueType.Value, appearance));
            appearance.ApplyTo(e.CellStyle);
        }
    }
}

namespace DevExpress.XtraPivotGrid.Selection
{
    /// <summary>The cell a pivot grid's cursor is on.</summary>
    public struct PivotCellPosition
    {
        public PivotCellPosition(int column, int row) : this() { Column = column; Row = row; }
        public int Column { get; private set; }
        public int Row { get; private set; }
    }
}
