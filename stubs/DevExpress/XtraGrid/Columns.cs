// Stands in for DevExpress.XtraGrid and DevExpress.XtraGrid.Columns (no package is served): columns, their
// options, filters, sort infos, summaries and format conditions.
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText, Hour, Minute }
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>A summary over a column's values: sum, count, min, max, average or one the view's handlers compute.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { SummaryType = SummaryItemType.None; }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public IFormatProvider Format { get; set; }
        public object Tag { get; set; }

        public string GetDisplayText(object value)
        {
            if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToString(value);
            return DisplayFormat.IndexOf('{') >= 0 ? string.Format(Format, DisplayFormat, value) : DisplayFormat;
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem { }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat, object tag)
            : this(summaryType, fieldName, showInGroupColumnFooter, displayFormat) { Tag = tag; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : DXCollection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
    }

    /// <summary>Styles the cells (or rows) whose column value meets the condition.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { Appearance = new AppearanceObject(); }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) : this()
        {
            Condition = condition; Column = column; Tag = tag; Value1 = value1;
        }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow)
            : this(condition, column, tag, value1) { Value2 = value2; ApplyToRow = applyToRow; }

        public AppearanceObject Appearance { get; private set; }
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;

        public bool Fits(object value)
        {
            if (!Enabled) return false;
            var c1 = Compare(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c1 == 0;
                case FormatConditionEnum.NotEqual: return c1 != 0;
                case FormatConditionEnum.Less: return c1 < 0;
                case FormatConditionEnum.Greater: return c1 > 0;
                case FormatConditionEnum.LessOrEqual: return c1 <= 0;
                case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
                case FormatConditionEnum.Between: return c1 >= 0 && Compare(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return c1 < 0 || Compare(value, Value2) > 0;
                // An Expression condition never fits in this stub, while in DevExpress it fits
                // when the condition's Expression text evaluates to true.
                default: return false;
            }
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null) return Equals(a, b) ? 0 : a == null ? -1 : 1;
            if (a.GetType() != b.GetType())
                try { b = Convert.ChangeType(b, a.GetType()); }
                catch (Exception) { return string.CompareOrdinal(a.ToString(), b.ToString()); }
            var comparable = a as IComparable;
            return comparable != null ? comparable.CompareTo(b) : Equals(a, b) ? 0 : 1;
        }
    }

    public class StyleFormatConditionCollection : DXCollection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions) { base.AddRange(conditions); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using DevExpress.Data.Filtering;

    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt }
    public enum AutoFilterCondition { Default, Like, Equals, Contains }
    public enum FixedStyle { None, Left, Right }

    /// <summary>A column's filter, as criteria text.</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(string filterString) { FilterString = filterString; }
        public ColumnFilterInfo(string filterString, string displayText) { FilterString = filterString; DisplayText = displayText; }
        public ColumnFilterInfo(GridColumn column, object value, string displayText)
        {
            Value = value;
            FilterString = string.Format("[{0}] = '{1}'", column.FieldName, Convert.ToString(value).Replace("'", "''"));
            DisplayText = displayText;
        }
        public string FilterString { get; private set; }
        public string DisplayText { get; private set; }
        public object Value { get; private set; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    /// <summary>A grid column: which field it shows, how, where and in what order.</summary>
    public class GridColumn
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private string _caption;
        private ColumnSortOrder _sortOrder;
        private ColumnFilterInfo _filterInfo = new ColumnFilterInfo();

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            GroupFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            SummaryItem = new GridColumnSummaryItem();
            GroupIndex = -1;
            ImageIndex = -1;
        }

        public ColumnView View { get; internal set; }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string FieldNameSortGroup { get; set; }
        public string Caption { get { return _caption ?? FieldName; } set { _caption = value; Changed(); } }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo GroupFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public GridColumnSummaryItem SummaryItem { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public FixedStyle Fixed { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public int ImageIndex { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; } = 20;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Setting GroupIndex in this stub only stores the number and tells the view nothing,
        /// unlike SortOrder and Width below, while in DevExpress it regroups the view's rows at
        /// once.
        /// </summary>
        public int GroupIndex { get; set; }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        public ColumnSortOrder SortOrder { get { return _sortOrder; } set { _sortOrder = value; if (View != null) View.RefreshData(); } }
        public ColumnFilterInfo FilterInfo { get { return _filterInfo; } set { _filterInfo = value ?? new ColumnFilterInfo(); if (View != null) View.RefreshData(); } }

        public bool Visible
        {
            get { return _visible; }
            set { if (_visible == value) return; _visible = value; if (value && _visibleIndex < 0) _visibleIndex = int.MaxValue; if (!value) _visibleIndex = -1; Changed(); }
        }

        /// <summary>The column's place among the shown columns; -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            // The number is stored as given and other columns keep their indexes, so two columns
            // can share one and gaps can remain, while DevExpress renumbers the shown columns so
            // they stay consecutive.
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }

        internal void SortOrderInternal(ColumnSortOrder order) { _sortOrder = order; }

        public void ClearFilter() { FilterInfo = null; }

        internal bool FitsFilter(Func<string, object> getValue) { return CriteriaText.Fits(_filterInfo.FilterString, getValue); }

        private void Changed() { if (View != null) View.OnColumnsChanged(); }

        public override string ToString() { return Caption ?? Name ?? string.Empty; }
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        private readonly ColumnView _view;

        public GridColumnCollection(ColumnView view) { _view = view; }

        /// <summary>The column of the field name, or null.</summary>
        public GridColumn this[string fieldName] { get { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; } }

        public void AddRange(GridColumn[] columns) { base.AddRange(columns); }

        public GridColumn ColumnByName(string name) { foreach (var c in this) if (c.Name == name) return c; return null; }

        protected override void OnItemAdded(GridColumn item) { item.View = _view; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : DXCollection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos) { base.AddRange(infos); }
        public void AddRange(GridColumnSortInfo[] infos, int groupCount)
        {
            GroupCount = groupCount;
            base.AddRange(infos);
        }
        /// <summary>How many of the first sort infos group the rows, those added after it is set among them (the designer sets it first).</summary>
        internal int GroupCount { get; set; }
        protected override void OnItemAdded(GridColumnSortInfo item)
        {
            if (IndexOf(item) < GroupCount) item.Column.GroupIndex = IndexOf(item);
            item.Column.SortOrder = item.SortOrder;
        }
    }
}
