/*
 * A presentation node is a tree element with text, an image index, an optional presenter and a
 * settable parent. Its children are read through a read-only collection and changed through
 * AddChild, InsertChild, RemoveChild and Clear. ChildAdded, ChildRemoved and TextChanged events
 * sit beside these members.
 */
using System;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IPresentationNode
    {
        event EventHandler<PresenterNodeEventArgs> ChildAdded;
        event EventHandler<PresenterNodeEventArgs> ChildRemoved;
        event EventHandler TextChanged;
        string Text { get; }
        int ImageIndex { get; }
        IPresentationNode Parent { get; set; }
        bool ContainsPresenter(IPresenter presenter);
        bool PresenterAssigned { get; }
        IPresenter Presenter { get; }
        void ClearPresenter();
        void AddChild(IPresentationNode child);
        void InsertChild(int index,IPresentationNode child);
        void RemoveChild(IPresentationNode child);
        void Clear();
        /// <summary>
        /// Looks up a node by entity, optionally through descendants, and returns the concrete
        /// PresentationNode type rather than the interface.
        /// </summary>
        PresentationNode FindNode(EntityCore entity, bool recursive);
        ReadOnlyCollection<IPresentationNode> Children { get; }

    }

}
