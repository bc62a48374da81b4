/*
 * Mirrors a presentation node's children as the top-level nodes of a TreeView and keeps them in
 * step through the presenter's ChildAdded and ChildRemoved events. A dictionary maps each child
 * presenter to its tree node so the node can be removed later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class PresenterTreeNodeRoot
    {
        private readonly IPresentationNode _presenter;

        public PresenterTreeNodeRoot(IPresentationNode presenter, TreeView treeView)
        {
            // The tree view is assigned before subscribing and populating, because ChildAdded uses
            // it.
            _treeView = treeView;
            _presenter = presenter;
            _presenter.ChildAdded += ChildAdded;
            _presenter.ChildRemoved += ChildRemoved;
            PopulateNode();
        }

        Dictionary<IPresentationNode, PresenterTreeNode> _children = null;
        TreeView _treeView;

        private Dictionary<IPresentationNode, PresenterTreeNode> GetChildren()
        {
            if (_children == null) _children = new Dictionary<IPresentationNode, PresenterTreeNode>();
            return _children;
        }

        private void PopulateNode()
        {
            foreach (var item in _presenter.Children)
            {
                // Children that already exist are replayed through the same handler that live
                // additions use.
                ChildAdded(this, new PresenterNodeEventArgs(item));
            }
        }

        void ChildAdded(object sender, PresenterNodeEventArgs e)
        {
            PresenterTreeNode treeNode = new PresenterTreeNode(e.Presenter);

            // Location.Last appends the node; any other location inserts it at e.Index.
            if (e.Location == Location.Last)
                _treeView.Nodes.Add(treeNode);
            else
                _treeView.Nodes.Insert(e.Index, treeNode);

            // Adding a presenter that is already mapped throws ArgumentException, after its node
            // has already been placed in the tree.
            GetChildren().Add(e.Presenter, treeNode);
            treeNode.PopulateNode();
            // The first node added becomes selected when the tree has no selection.
            if (treeNode.TreeView.SelectedNode == null)
                treeNode.TreeView.SelectedNode = treeNode;
        }

        void ChildRemoved(object sender, PresenterNodeEventArgs e)
        {
            // Presenters that are unknown, or removals after the tree is disposed, are ignored.
            if (!_treeView.IsDisposed && GetChildren().ContainsKey(e.Presenter))
            {
                var treeNode = GetChildren()[e.Presenter];
                GetChildren().Remove(e.Presenter);
                _treeView.Nodes.Remove(treeNode);
            }
        }

        public IPresentationNode Presenter
        {
            get { return _presenter; }
        }
    }
}
