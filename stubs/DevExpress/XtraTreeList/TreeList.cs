// Stands in for DevExpress.XtraTreeList (no package is served): a tree of the data source's rows, linked by
// KeyFieldName and ParentFieldName, over a WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of the tree; Id is its index in the data source.</summary>
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(int id) { Id = id; }
        public int Id { get; private set; }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private int _visibleIndex = -1;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value; Visible = value >= 0; } }
    }

    public class TreeListColumnCollection : DXCollection<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
        public void AddRange(TreeListColumn[] columns) { base.AddRange(columns); }
    }
}

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// Editable is only stored, and nodes are never edited in place here. With Editable true, the
    /// library lets the user edit cell values in place.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }

    /// <summary>
    /// These switches are only stored, and the TreeView draws no column headers, grid lines or
    /// indicator. The library shows these by default.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object _dataSource;
        private object _selectImageList;
        private TreeListNode _focused;
        private int _initCount;

        public TreeList() { Columns = new TreeListColumnCollection(); HideSelection = false; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListColumnCollection Columns { get; private set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ImageIndexFieldName { get; set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public object SelectImageList { get { return _selectImageList; } set { _selectImageList = value; ImageList = ImageCollection.ToImageList(value); } }
        public object DataSource { get { return _dataSource; } set { Unbind(); _dataSource = value; Bind(); RefreshDataSource(); } }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (--_initCount == 0) RefreshDataSource(); }

        private void Bind() { var list = ListBindingHelper.GetList(_dataSource) as IBindingList; if (list != null) list.ListChanged += OnListChanged; }
        private void Unbind() { var list = ListBindingHelper.GetList(_dataSource) as IBindingList; if (list != null) list.ListChanged -= OnListChanged; }
        private void OnListChanged(object sender, ListChangedEventArgs e) { RefreshDataSource(); }

        /// <summary>Builds the nodes again: each row under the row whose key is its parent value.</summary>
        public void RefreshDataSource()
        {
            if (_initCount > 0) return;
            var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IList;
            BeginUpdate();
            Nodes.Clear();
            if (list != null)
            {
                var properties = DevExpress.Data.ListProperties.Of(_dataSource);
                Func<object, string, object> read = (row, name) => { var p = string.IsNullOrEmpty(name) ? null : properties.Find(name, true); return p == null ? null : p.GetValue(row); };
                // Only this one column's value becomes the node text, because a TreeView has no
                // columns. The library shows every visible column side by side under headers.
                var textColumn = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault() ?? Columns.FirstOrDefault();
                var byKey = new Dictionary<object, TreeListNode>();
                var nodes = new List<Tuple<TreeListNode, object>>();
                for (var i = 0; i < list.Count; i++)
                {
                    var row = list[i];
                    var node = new TreeListNode(i) { Text = Convert.ToString(textColumn == null ? row : read(row, textColumn.FieldName)) };
                    var image = read(row, ImageIndexFieldName);
                    if (image != null) node.ImageIndex = node.SelectedImageIndex = Convert.ToInt32(image);
                    var key = read(row, KeyFieldName);
                    if (key != null) byKey[key] = node;
                    nodes.Add(Tuple.Create(node, read(row, ParentFieldName)));
                }
                foreach (var pair in nodes)
                {
                    TreeListNode parent;
                    if (pair.Item2 != null && byKey.TryGetValue(pair.Item2, out parent) && parent != pair.Item1) parent.Nodes.Add(pair.Item1);
                    else Nodes.Add(pair.Item1);
                }
            }
            EndUpdate();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var previous = _focused;
            _focused = e.Node as TreeListNode;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(previous, _focused));
        }
    }
}
