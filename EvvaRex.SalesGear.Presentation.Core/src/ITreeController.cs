/*
 * A tree controller combines presenter control with navigation, takes a root node and a root
 * presenter, raises PresenterChanged and activates messages.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ITreeController : IPresenterController<IPresenter>, INavigator
    {
        event EventHandler PresenterChanged;
        IPresentationNode RootNode { set; }
        IPresenter RootPresenter { get;set; }
        void ActivateMessage(IMessage messages);
    }
}
