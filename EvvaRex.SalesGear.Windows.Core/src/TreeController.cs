/*
 * Ties a TreeView of presenter nodes to a container control. Selecting a node first lets the
 * current presenter veto or deactivate. The new presenter's view is then added to the container
 * and activated within a waiting scope, and PresenterChanged is raised. Nodes with an ImageIndex
 * of -1 cannot be selected and are skipped by navigation. Navigation gives the selected presenter
 * the first try when it is an INavigator, and moves between tree nodes when it cannot.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.TaskDialog;
using Unity;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class TreeController : ITreeController
    {
        private readonly TreeView _treeView;
        private readonly Control _container;
        private IPresentationNode _rootNode;
        private readonly IWaitingService _waitingService;
        private readonly IApplicationController _applicationController;

        public TreeController(TreeView treeView, Control container, IWaitingService waitingService, IApplicationController appController)
        {
            _treeView = treeView;
            _treeView.AfterSelect += AfterSelect;
            _treeView.BeforeSelect += BeforeSelect;
            _container = container;
            _waitingService = waitingService;
            _applicationController = appController;
        }

        public event EventHandler PresenterChanged;
        public IPresenter RootPresenter
        {
            get;
            set;
        }

        private PresenterTreeNode Find(IView view)
        {
            // Walks visible nodes from the first root in display order, so nodes under collapsed
            // parents are never matched. Views are compared by reference, and the tree must hold
            // at least one node.
            for (PresenterTreeNode node = (PresenterTreeNode)_treeView.Nodes[0]; node != null; node = (PresenterTreeNode)node.NextVisibleNode)
            {
                var p = node.Presenter.Presenter;
                if (p.View == view)
                    return node;
            }
            return null;
        }

        public void ActivateMessage(IMessage message)
        {
            var ctrls = _applicationController.FindPresenters(message.Origin);
            if(ctrls == null) return;
            // Each presenter showing the message's origin is asked for its control bound to the
            // origin property; presenters without one are dropped.
            var dataControls = ctrls.Select(pres => ((Control)pres.View).SelectDataBoundControl(message.Origin, message.OriginPropertyName))
                 .Where(ctrl => ctrl != null);
            foreach (var originCtrl in dataControls)
            {
                var curr = originCtrl;
                // Climbs to the container's direct child, bringing each nested control in front of
                // its siblings on the way. A chain that ends without reaching the container is
                // skipped.
                while (curr.Parent != null && curr.Parent != _container)
                {
                    curr.BringToFront();
                    curr = curr.Parent;
                }
                if (curr.Parent == null)
                    continue;
                // The container's direct child is treated as a view. Selecting its node runs
                // BeforeSelect and AfterSelect, which activate that presenter, and then the origin
                // control gets focus. Only the first match is used.
                PresenterTreeNode tn = Find((IView)curr);
                if (tn == null)
                    continue;
                _treeView.SelectedNode = tn;
                originCtrl.Select();
                return;
            }
        }

        public void DisposeAll(bool allowHide)
        {
            foreach (PresenterTreeNode node in _treeView.Nodes)
                node.Dispose();
        }

        public IMessagePresenter MessagePresenter
        {
            get;
            set;
        }

        private void AfterSelect(object sender, TreeViewEventArgs e)
        {
            IPresentationNode pr = ((PresenterTreeNode)_treeView.SelectedNode).Presenter;
            // A presenter with an ImageIndex of -1 or below neither activates nor raises
            // PresenterChanged.
            if(pr.ImageIndex <= -1) return;
            using(_waitingService.Start())
                Activate(pr.Presenter);
            if(PresenterChanged != null)
                PresenterChanged(this, new EventArgs());
        }

    	private void BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A presenter with ImageIndex -1 cannot be selected. Otherwise the current presenter
            // may veto the move; if it does not, it is deactivated here, before AfterSelect
            // activates the new one.
            if (((PresenterTreeNode)e.Node).Presenter.ImageIndex == -1)
            {
                e.Cancel = true;
                return;
            }
            IPresenter active = ActivePresenter;
            if (active == null)
                return;
            e.Cancel = !active.CanDeactivate();
            if (!e.Cancel)
                Deactivate(active);
        }

        public void Deactivate(IPresenter presenter)
        {
            if (presenter != null)
                presenter.Deactivate();
        }

        public IPresentationNode RootNode
        {
            set
            {
                // The old root's presenter is cleared before the tree's nodes are emptied and a
                // PresenterTreeNodeRoot is built for the new root with the tree view.
                if (_rootNode != null)
                    _rootNode.ClearPresenter();
                _rootNode = value;
                _treeView.Nodes.Clear();
                var tmp = new PresenterTreeNodeRoot(value, _treeView);
            }
        }

        public IPresenter ActivePresenter
        {
            get
            {
                return _treeView.SelectedNode == null ? null : ((PresenterTreeNode)_treeView.SelectedNode).Presenter.Presenter;
            }
        }

        private IPresentationNode FindNode(ISubjectPresenter presenter, IPresentationNode rootNode)
        {
            // Depth-first, parent before children; returns the first node holding the presenter,
            // or null.
            if (rootNode.ContainsPresenter(presenter))
                return rootNode;
            foreach (IPresentationNode child in rootNode.Children)
            {
                IPresentationNode found = FindNode(presenter, child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void RemovePresenter(ISubjectPresenter presenter)
        {
            IPresentationNode node = FindNode(presenter, _rootNode);
            if (node != null)
                node.ClearPresenter();
        }

        public void Activate(IPresenter presenter)
        {
            // Contains also matches nested controls, so a view is added to the container only if
            // it is not already inside it.
            if (!_container.Contains((Control)presenter.View))
                _container.Controls.Add((Control)presenter.View);
            presenter.Activate();
        }

        public bool CanDispose(bool dispose)
        {
            return false;
        }

        public void Dispose(IPresenter presenter)
        {
            presenter.Dispose();
        }

        #region INavigator Members

        public INavigator GetChild()
        {
            // Requires a selected node; returns null when the selected presenter is not an
            // INavigator.
            PresenterTreeNode tn = (PresenterTreeNode)_treeView.SelectedNode;
            IPresenter pres = tn.Presenter.Presenter;
            return pres as INavigator;
        }

        public NavigationState Status
        {
            get
            {
                // An empty tree reports None. A child navigator with both Previous and Next set is
                // still mid-way and decides alone. Otherwise the tree position decides, with Last
                // checked before First, so a tree with one selectable node reports Last.
                if (_treeView.Nodes.Count == 0)
                    return NavigationState.None;
                INavigator ch = ((PresenterTreeNode)_treeView.SelectedNode).Presenter.Presenter as INavigator;
                if (ch != null)
                {
                    NavigationState ret = ch.Status;
                    if((ret & NavigationState.Previous) == NavigationState.Previous && (ret & NavigationState.Next) == NavigationState.Next)
                        return ret;
                }
                if (NextNode() == null)
                    return NavigationState.Last;
                if (PrevNode() == null)
                    return NavigationState.First;
                return NavigationState.All;
            }
        }
        private bool Navigate(Func<INavigator, bool> action)
        {
            INavigator pres = GetChild();
            return pres != null && action(pres);
        }

        /// <summary>
        /// Steps through visible nodes, skipping those whose own ImageIndex is -1, and returns null
        /// past the end; PrevNode does the same backwards.
        /// </summary>
        private PresenterTreeNode NextNode()
        {
            var ctrl = (PresenterTreeNode)_treeView.SelectedNode;
            do
            {
                ctrl = (PresenterTreeNode)ctrl.NextVisibleNode;
            } while (ctrl != null && ctrl.ImageIndex == -1);
            return ctrl;
        }

        private PresenterTreeNode PrevNode()
        {
            var ctrl = (PresenterTreeNode)_treeView.SelectedNode;
            do
            {
                ctrl = (PresenterTreeNode)ctrl.PrevVisibleNode;
            } while (ctrl != null && ctrl.ImageIndex == -1);
            return ctrl;
        }

        public bool First()
        {
            if (_treeView.Nodes.Count == 0)
                return false;
            // Only one unselectable first node is skipped. Selecting goes through BeforeSelect and
            // AfterSelect, and the result is false when the node's presenter is not an INavigator.
            var node = (PresenterTreeNode)_treeView.Nodes[0];
            if ((node).Presenter.ImageIndex == -1)
                node = (PresenterTreeNode)node.NextVisibleNode;
            _treeView.SelectedNode = (node);
            return Navigate(c => c.First());
        }

        public bool Previous()
        {
            // If the child moved, the result says whether an earlier node exists. Otherwise the
            // earlier node is selected and asked for its Last. For example, with nodes A, B and C,
            // C selected and no navigators, B is selected and the result is true because A lies
            // before it.
            PresenterTreeNode prev = PrevNode();
            bool done = Navigate(c => c.Previous());
            if (done)
                return prev != null;
            if (prev == null)
                return false;
            _treeView.SelectedNode = (prev);
            var nav = prev.Presenter.Presenter as INavigator;
            if (nav != null)
                if (nav.Last())
                    return true;
            return PrevNode() != null;
        }

        public bool Next()
        {
            // Mirrors Previous. After a move inside the child, the result says whether a later
            // node exists, and a newly selected node is asked for its First.
            PresenterTreeNode next = NextNode();
            bool done = Navigate(c => c.Next());
            if (done)
                return next != null;
            if (next == null)
                return false;
            _treeView.SelectedNode = (next);
            var nav = next.Presenter.Presenter as INavigator;
            if (nav != null)
                if (nav.First())
                    return true;
            return NextNode() != null;
        }

        public bool Last()
        {
            return false;
        }

        public bool NavigationEnabled
        { 
            get
            { 
                return true;
            } 
            set
            {
            }
        }

        public void Refresh(bool activate)
        {
        }
        #endregion
    }
}
