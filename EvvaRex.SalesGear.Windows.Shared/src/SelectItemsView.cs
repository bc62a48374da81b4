/*
 * Lets the user pick items from a tree of available entries and put them into a selected list.
 * Each pick and each removal is reported through the AddItem and RemoveItem callbacks. Setting
 * Available stores the items and calls BuildTree, which rebuilds the tree from _available.
 * BuildTree keeps only items whose Description contains _searchString, ignoring case, and nests
 * each one under its Groups path, or only under its first group when _alphaMode is set. In single
 * mode a click on a leaf replaces _selection; otherwise a double-click or Add appends the leaf to
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public partial class SelectItemsView : SelectItemsViewGen, ISelectItemsView
    {
        /// <summary>
        /// Current pick in single mode; null after clicking a group node.
        /// </summary>
        private ISelectionItem _selection;
        private bool _singleMode;
        private IWaitingService _waitingService;
        /// <summary>
        /// BuildTree reads this sequence, so Available must be assigned before any rebuild.
        /// </summary>
        private IEnumerable<ISelectionItem> _available;
        private string _searchString = string.Empty;
        /// <summary>
        /// When true, items sit under their first group only and the tree is sorted with
        /// NodeSorted.
        /// </summary>
        private bool _alphaMode = false;

        public SelectItemsView(IWaitingService waitingService)
        {
            InitializeComponent();
            _waitingService = waitingService;
        }

        /// <summary>
        /// Ignores null and group nodes. Only adds to the list when AddItem is set and returns
        /// true, so the callback can reject a pick.
        /// </summary>
        private void InternalSelectItem(TreeNode node)
        {
            if (node == null || node.Nodes.Count != 0)
                return;

            var selection = (ISelectionItem)node.Tag;
            if (AddItem == null || ! AddItem(selection))
                return;

            var item = new DevExpress.XtraEditors.Controls.ImageListBoxItem(selection, 1);
            ilbSelected.Items.Add(item);
        }

        /// <summary>
        /// Finds a node at this level whose text equals groups[0], or adds one with image 0, then
        /// recurses into it with that name removed. For example, ["A","B"] returns B under A. Alpha
        /// mode stops at the first level. groups needs at least one entry and is consumed by this
        /// call.
        /// </summary>
        private TreeNode FindOrAddGroups(TreeNodeCollection currentRoot, List<string> groups, bool alphaMode)
        {
            TreeNode cnode = null;
            foreach (TreeNode n in currentRoot)
            {
                if (n.Text != groups[0])
                    continue;

                cnode = n;
                break;
            }

            if (cnode == null)
            {
                cnode = currentRoot.Add(groups[0]);
                cnode.ImageIndex = 0;
                cnode.SelectedImageIndex = 0;
            }

            if (groups.Count > 1 && ! alphaMode)
            {
                groups.RemoveAt(0);
                return FindOrAddGroups(cnode.Nodes, groups, alphaMode);
            }
            return cnode;
        }

        private void BuildTree()
        {
            // The finally block makes sure EndUpdate runs even if the rebuild throws.
            tvAvailable.BeginUpdate();
            try
            {
                tvAvailable.Nodes.Clear();

                using (var waitingInfo = _waitingService.Start(2))
                {
                    foreach (var item in _available)
                    {
                        if (item.Description.ToUpperInvariant().Contains(_searchString.ToUpperInvariant()))
                        {
                            // A copy is passed because FindOrAddGroups removes entries from the
                            // list it receives.
                            var node = FindOrAddGroups(tvAvailable.Nodes, new List<string>(item.Groups), _alphaMode);
                            var itemnode = node.Nodes.Add(item.Description);
                            itemnode.Tag = item;
                            itemnode.ImageIndex = item.ImageIndex;
                            itemnode.SelectedImageIndex = item.ImageIndex;
                        }
                    }
                    waitingInfo.Step();
                    // Expands all nodes only when the root level has at most five nodes; for
                    // example, six groups stay collapsed.
                    if (tvAvailable.Nodes.Count <= 5)
                        tvAvailable.ExpandAll();
                    waitingInfo.Step();
                }
            }
            finally
            {
                tvAvailable.EndUpdate();
            }
        }

        #region ISelectItemsView Members
        /// <summary>
        /// In multi mode, returning false keeps the item out of the list; in single mode the result
        /// is ignored.
        /// </summary>
        public Func<ISelectionItem, bool> AddItem { get; set; }

        public Action<ISelectionItem> RemoveItem { get; set; }

        /// <summary>
        /// Every assignment triggers a full rebuild; search reuses this by reassigning the same
        /// sequence.
        /// </summary>
        public IEnumerable<ISelectionItem> Available
        {
            set
            {
                _available = value;
                BuildTree();
            }
        }

        public void RefreshAvailable()
        {
            BuildTree();
        }

        /// <summary>
        /// Appends entries without calling AddItem and without clearing the existing ones.
        /// </summary>
        public IEnumerable<ISelectionItem> Selected
        {
            set
            {
                foreach (ISelectionItem item in value)
                {
                    var lbItem = new DevExpress.XtraEditors.Controls.ImageListBoxItem(item, 1);

                    ilbSelected.Items.Add(lbItem);
                }
            }
        }

        /// <summary>
        /// Hides the selected-list panel and disables the list buttons, since picks then come from
        /// clicks on the tree.
        /// </summary>
        public bool SingleMode
        {
            set
            {
                _singleMode = value;
                sccItems.PanelVisibility = (value ? DevExpress.XtraEditors.SplitPanelVisibility.Panel1 : DevExpress.XtraEditors.SplitPanelVisibility.Both);
                bbiAdd.Enabled = ! value;
                bbiRemove.Enabled = ! value;
                bbiClearAll.Enabled = ! value;
            }
        }

        public bool AllowSearch
        {
            set
            {
                pnlSearch.Visible = value;
                bbiAlpha.Visibility = (value ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            }
        }
        #endregion

        /// <summary>
        /// RemoveItem is called before the entry is dropped. If no callback is set, the entry
        /// stays. The Remove button also calls this handler, with null arguments.
        /// </summary>
        private void ilbSelected_DoubleClick(object sender, EventArgs e)
        {
            if (ilbSelected.SelectedItem == null)
                return;

            var selection = (ISelectionItem)ilbSelected.SelectedItem.Value;
            if (selection == null || RemoveItem == null)
                return;

            RemoveItem(selection);
            ilbSelected.Items.Remove(ilbSelected.SelectedItem);
        }

        /// <summary>
        /// Any click first removes and clears the previous pick, so clicking a group node leaves
        /// nothing picked.
        /// </summary>
        private void tvAvailable_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (! _singleMode)
                return;

            if (_selection != null && RemoveItem != null)
                RemoveItem(_selection);

            _selection = null;

            if (e.Node.Nodes.Count != 0)
                return;

            _selection = (ISelectionItem)e.Node.Tag;
            if (AddItem != null)
                AddItem(_selection);
        }

        private void bbiAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InternalSelectItem(tvAvailable.SelectedNode);
        }

        private void bbiRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ilbSelected_DoubleClick(null, null);
        }

        /// <summary>
        /// Removes entries from the front, calling RemoveItem for each one. It stops at the first
        /// null value, or right away when no callback is set, and leaves the rest in place.
        /// </summary>
        private void bbiClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            while (ilbSelected.ItemCount > 0)
            {
                var item = ilbSelected.Items[0];
                var selection = (ISelectionItem)item.Value;

                if (selection == null || RemoveItem == null)
                    return;

                RemoveItem(selection);
                ilbSelected.Items.Remove(item);
            }
        }

        private void bbiExpand_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (tvAvailable.SelectedNode != null)
                tvAvailable.SelectedNode.Expand();
        }

        private void bbiCollapse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (tvAvailable.SelectedNode != null)
                tvAvailable.SelectedNode.Collapse();
        }

        private void beSearch_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A null edit value becomes empty; reassigning Available rebuilds the tree with the
            // new filter.
            _searchString = (string)beSearch.EditValue ?? string.Empty;
            Available = _available;
        }

        private void SelectItemsView_Resize(object sender, EventArgs e)
        {
            // Gives the tree five sevenths of the height; for example, 380 px gives 1900 / 7 =
            // 271.
            sccItems.SplitterPosition = sccItems.Height * 5 / 7;
        }

        private void tvAvailable_DoubleClick(object sender, EventArgs e)
        {
            // Single mode picks through NodeMouseClick instead.
            if (_singleMode)
                return;

            if (tvAvailable.SelectedNode == null)
                return;

            TreeNode node = tvAvailable.SelectedNode;

            if (node.Nodes.Count > 0)
                return;

            InternalSelectItem(node);
        }

        private void bbiAlpha_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The caption names the mode that the next click switches to. The rebuild is needed
            // because the grouping depth changes.
            _alphaMode = bbiAlpha.Down;
            bbiAlpha.Caption = (bbiAlpha.Down ? "Category" : "Alpha");
            if (_alphaMode)
            {
                tvAvailable.TreeViewNodeSorter = new NodeSorted();
                tvAvailable.Sorted = true;
            }
            else
            {
                tvAvailable.TreeViewNodeSorter = null;
                tvAvailable.Sorted = false;
            }
            BuildTree();
        }
    }
}
