// Stands in for DevExpress.Data (no package is served): the grid's data controller, summaries and sort/unbound kinds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(int rowHandle, object fieldValue, CustomSummaryProcess process, bool isTotal, object item)
        {
            RowHandle = rowHandle; FieldValue = fieldValue; SummaryProcess = process; IsTotalSummary = isTotal; Item = item;
        }
        public int RowHandle { get; private set; }
        public object FieldValue { get; private set; }
        public CustomSummaryProcess SummaryProcess { get; private set; }
        public bool IsTotalSummary { get; private set; }
        public object Item { get; private set; }
        public object TotalValue { get; set; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>One column the controller knows: its name and whether the data source has it.</summary>
    public class DataColumnInfo
    {
        public DataColumnInfo(string name, PropertyDescriptor descriptor) { Name = name; PropertyDescriptor = descriptor; }
        public string Name { get; private set; }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public bool Unbound { get { return PropertyDescriptor == null; } }
    }

    /// <summary>Reads rows of the bound list.</summary>
    public class DataHelper
    {
        private readonly BaseGridController _controller;
        internal DataHelper(BaseGridController controller) { _controller = controller; }
        public object GetRow(int controllerRow) { return _controller.GetRow(controllerRow); }
    }

    /// <summary>The properties of a data source's items (Mono has no ListBindingHelper.GetListItemProperties with accessors).</summary>
    internal static class ListProperties
    {
        public static PropertyDescriptorCollection Of(object dataSource, string dataMember = "")
        {
            if (dataSource == null) return new PropertyDescriptorCollection(null);
            var typed = System.Windows.Forms.ListBindingHelper.GetList(dataSource, dataMember ?? "") as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            var type = System.Windows.Forms.ListBindingHelper.GetListItemType(dataSource, dataMember ?? "");
            return type == null ? new PropertyDescriptorCollection(null) : TypeDescriptor.GetProperties(type);
        }

        /// <summary>The field of the name; a dotted name ("WorkItem.Description") is a field of a field, as the library binds it.</summary>
        public static PropertyDescriptor Find(PropertyDescriptorCollection properties, string name)
        {
            var property = properties.Find(name, false);
            var dot = name.IndexOf('.');
            if (property != null || dot < 0) return property;
            var owner = properties.Find(name.Substring(0, dot), false);
            var nested = owner == null ? null : Find(TypeDescriptor.GetProperties(owner.PropertyType), name.Substring(dot + 1));
            return nested == null ? null : new NestedPropertyDescriptor(name, owner, nested);
        }
    }

    /// <summary>A field of a field: null when the field holding it is null.</summary>
    internal sealed class NestedPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _owner;
        private readonly PropertyDescriptor _property;

        public NestedPropertyDescriptor(string name, PropertyDescriptor owner, PropertyDescriptor property) : base(name, null) { _owner = owner; _property = property; }

        public override Type ComponentType { get { return _owner.ComponentType; } }
        public override bool IsReadOnly { get { return _property.IsReadOnly; } }
        public override Type PropertyType { get { return _property.PropertyType; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        public override object GetValue(object component)
        {
            var owner = _owner.GetValue(component);
            return owner == null ? null : _property.GetValue(owner);
        }

        public override void SetValue(object component, object value)
        {
            var owner = _owner.GetValue(component);
            if (owner != null) _property.SetValue(owner, value);
        }
    }

    /// <summary>Holds the list a view shows, the columns it knows and each row's error info.</summary>
    public class BaseGridController
    {
        private IList _list = new object[0];
        private readonly List<DataColumnInfo> _columns = new List<DataColumnInfo>();

        public BaseGridController() { Helper = new DataHelper(this); }

        public DataHelper Helper { get; private set; }
        public List<DataColumnInfo> Columns { get { return _columns; } }
        internal IList List { get { return _list; } }
        internal int ListSourceRowCount { get { return _list.Count; } }

        /// <summary>Binds the controller to a data source and the named columns of its item type.</summary>
        internal void SetDataSource(object dataSource, string dataMember, IEnumerable<string> fieldNames)
        {
            _list = dataSource == null ? new object[0] : System.Windows.Forms.ListBindingHelper.GetList(dataSource, dataMember) as IList ?? new object[0];
            var properties = ListProperties.Of(dataSource, dataMember);
            _columns.Clear();
            foreach (var name in fieldNames)
                _columns.Add(new DataColumnInfo(name, string.IsNullOrEmpty(name) ? null : ListProperties.Find(properties, name)));
        }

        internal object GetRow(int controllerRow) { return controllerRow >= 0 && controllerRow < _list.Count ? _list[controllerRow] : null; }

        internal object GetValue(int controllerRow, string fieldName)
        {
            var row = GetRow(controllerRow);
            var column = _columns.Find(c => c.Name == fieldName);
            return row == null || column == null || column.Unbound ? null : column.PropertyDescriptor.GetValue(row);
        }

        internal void SetValue(int controllerRow, string fieldName, object value)
        {
            var row = GetRow(controllerRow);
            var column = _columns.Find(c => c.Name == fieldName);
            if (row != null && column != null && !column.Unbound && !column.PropertyDescriptor.IsReadOnly)
                column.PropertyDescriptor.SetValue(row, value);
        }

        /// <summary>The row's own error, from IDataErrorInfo.</summary>
        public virtual ErrorInfo GetErrorInfo(int controllerRow)
        {
            // Errors come only from IDataErrorInfo and are always given ErrorType.Default. The
            // DevExpress controller also reads IDXDataErrorInfo, whose error types this stub never
            // reports.
            var info = GetRow(controllerRow) as IDataErrorInfo;
            return new ErrorInfo(info == null ? null : info.Error, ErrorType.Default);
        }

        /// <summary>A cell's error, from IDataErrorInfo.</summary>
        public virtual ErrorInfo GetErrorInfo(int controllerRow, int column)
        {
            var info = GetRow(controllerRow) as IDataErrorInfo;
            var text = info != null && column >= 0 && column < _columns.Count && !_columns[column].Unbound ? info[_columns[column].Name] : null;
            return new ErrorInfo(text, ErrorType.Default);
        }
    }

    /// <summary>The controller of a grid bound through a currency manager.</summary>
    public class CurrencyDataController : BaseGridController { }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter written as text: [Field] = 'value' terms joined by OR/AND.</summary>
    public static class CriteriaText
    {
        public static bool Fits(string criteria, Func<string, object> getValue)
        {
            if (string.IsNullOrEmpty(criteria)) return true;
            foreach (var orPart in System.Text.RegularExpressions.Regex.Split(criteria, @"\s+OR\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                var all = true;
                foreach (var term in System.Text.RegularExpressions.Regex.Split(orPart, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    var m = System.Text.RegularExpressions.Regex.Match(term.Trim(' ', '(', ')'), @"^\[(.+?)\]\s*(=|<>|Like)\s*'(.*)'$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // A term that is not of the [Field] op 'value' form is skipped and counts as
                    // fitting, so a filter made only of such terms fits every row. DevExpress
                    // criteria parsing rejects text it cannot parse.
                    if (!m.Success) continue;
                    var text = Convert.ToString(getValue(m.Groups[1].Value));
                    var expected = m.Groups[3].Value.Replace("''", "'");
                    var op = m.Groups[2].Value.ToUpperInvariant();
                    var fits = op == "=" ? text == expected : op == "<>" ? text != expected
                        : text.IndexOf(expected.Trim('%'), StringComparison.OrdinalIgnoreCase) >= 0;
                    if (!fits) { all = false; break; }
                }
                if (all) return true;
            }
            return false;
        }
    }
}
