/*
 * Builds a tree of nodes, each tied to one entity. A node's presenter is created on first access
 * and forgotten when that presenter is disposed. A node's text follows its entity: any property
 * change raises TextChanged. AddChild, InsertChild and RemoveChild keep each child's Parent in
 * step with the child lists and raise ChildAdded or ChildRemoved. FindNode searches the children
 * depth-first, and ClearPresenter and Clear recurse through the whole subtree.
 * PresenterNodeEventArgs says whether a child was appended or inserted at an index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public class PresenterNodeEventArgs : EventArgs
    {
        public IPresentationNode Presenter { get; set; }
        public Location Location { get; set; }
        public int Index { get; set; }

        public PresenterNodeEventArgs(IPresentationNode presenter)
        {
            Presenter = presenter;
            // Appended children report Location.Add and keep Index 0.
            Location = Presentation.Core.Location.Add;
        }

        public PresenterNodeEventArgs(IPresentationNode presenter, int index)
        {
            Presenter = presenter;
            Location = Presentation.Core.Location.Insert;
            Index = index;
        }
    }

    public abstract class PresentationNode : IPresentationNode
    {
        private readonly List<IPresentationNode> _children = new List<IPresentationNode>();
        private readonly EvvaRex.SalesGear.Core.EntityCore _entity;
        private IPresenter _presenter;
        private readonly string _text;

        protected PresentationNode(EvvaRex.SalesGear.Core.EntityCore entity)
        {
            _entity = entity;
            ((INotifyPropertyChanged)entity).PropertyChanged += PropertyChanged;
        }

        protected PresentationNode(EvvaRex.SalesGear.Core.EntityCore entity, string text) : this(entity)
        {
            _text = text;
        }

        private void PresenterDisposed(object sender, EventArgs e)
        {
            _presenter = null;
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised for every property change of the entity, with the entity as sender, because
            // Text may come from its ToString.
            if(TextChanged != null)
            {
                TextChanged(sender, EventArgs.Empty);
            }
        }

        public abstract int ImageIndex { get; }

        public string Text
        {
            // Fixed text given to the constructor wins; without it the entity's current ToString
            // is used.
            get { return _text ?? Entity.ToString(); }
        }

        public IPresentationNode Parent { get; set; }

        public EntityCore Entity
        {
            get { return _entity; }
        }

        public event EventHandler<PresenterNodeEventArgs> ChildAdded;
        public event EventHandler<PresenterNodeEventArgs> ChildRemoved;

        public event EventHandler TextChanged;

        public PresentationNode FindNode(EntityCore entity, bool recursive)
        {
            

            // Each child must be a PresentationNode, or the Cast throws. Each child is checked
            // before the search goes into its branch, so the first match in depth-first order is
            // returned.
            foreach (var child in _children.Cast<PresentationNode>())
            {
                if (child.Entity == entity)
                {
                    return child;
                }

                if (recursive)
                {
                    // Child branch.
                    var node = child.FindNode(entity, true);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }

            // Not found.
            return null;
        }

        #region IPresentationNode Members


        /// <summary>
        /// method to check if the current node/presenter has an assigned presenter (result of editing)
        /// </summary>
        public bool ContainsPresenter(IPresenter presenter)
        {
            // Compares only with a presenter that has already been resolved and never starts
            // resolution.
            return _presenter != null && _presenter == presenter;
        }

        public void ClearPresenter()
        {
            if (_presenter != null)
            {
                // The presenter is deactivated, not disposed, and the node drops it so the next
                // access resolves a new one.
                _presenter.Deactivate();
                _presenter = null;
            }

            foreach (var child in _children)
            {
                child.ClearPresenter();
            }
        }

        public bool PresenterAssigned
        {
            get { return _presenter != null; }
        }

        private bool isResolving;

        public IPresenter Presenter
        {
            get
            {
                // The flag stops ResolvePresenter from reaching this getter again and recursing;
                // such a nested call gets null.
                if (_presenter == null && !isResolving)
                {
                    isResolving = true;
                    _presenter = ResolvePresenter();
                    // When the presenter is disposed, the node forgets it, so the next access
                    // resolves a new one.
                    _presenter.Disposed += PresenterDisposed;
                    isResolving = false;
                }

                return _presenter;
            }
        }

        public void AddChild(IPresentationNode child)
        {
            // Any previous parent.
            if (child.Parent != null)
            {
                // If this node is already the parent, the child is removed here, its Parent
                // becomes null, and it is appended again at the end. Both ChildRemoved and
                // ChildAdded are raised.
                child.Parent.RemoveChild(child);
            }

            // Circular parent.
            if (child.Parent == this)
            {
                return;
            }

            // Add and set parent.
            _children.Add(child);
            child.Parent = this;

            // Notify.
            if (ChildAdded != null)
            {
                ChildAdded(this, new PresenterNodeEventArgs(child));
            }
        }

        public void InsertChild(int index, IPresentationNode child)
        {
            // Previous or circular parent.
            if (child.Parent == this)
            {
                return;
            }

            // Add and set parent.
            _children.Insert(index, child);
            child.Parent = this;

            // Notify.
            if (ChildAdded != null)
            {
                ChildAdded(this, new PresenterNodeEventArgs(child, index));
            }
        }

        public void RemoveChild(IPresentationNode child)
        {
            // ChildRemoved is raised even when the child was not in the list; a null child is
            // reported as well.
            _children.Remove(child);

            if (child != null)
                child.Parent = null;

            // Notify.
            if (ChildRemoved != null)
            {
                ChildRemoved(this, new PresenterNodeEventArgs(child));
            }
        }

        /// <summary>
        /// Remove all children.
        /// </summary>
        public void Clear()
        {
            if (_children == null) return;
            // Each child's subtree is emptied before the child is detached. Index 0 is always
            // taken because RemoveChild shifts the rest down.
            while (_children.Count > 0)
            {
                var child = _children[0];
                child.Clear();
                RemoveChild(child);
            }
        }
        /// <summary>
        /// Get all children, readonly.
        /// </summary>
        public ReadOnlyCollection<IPresentationNode> Children
        {
            // The wrapper reflects later changes to the list but cannot change it.
            get { return _children.AsReadOnly(); }
        }

        protected abstract IPresenter ResolvePresenter();

        #endregion
    }
}
