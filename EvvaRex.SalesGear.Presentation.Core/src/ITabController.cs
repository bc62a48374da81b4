/*
 * A tab controller is a presenter controller over IPresenter that can find a presenter by type,
 * list the current ones and try to dispose the active one. It raises Added, Activated,
 * Deactivating and Disposed events carrying PresenterEventArgs.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ITabController : IPresenterController<IPresenter>
    {
        T FindPresenter<T>() where T : IPresenter;
        void TryDisposeActivePresenter();
        IEnumerable<IPresenter> CurrentPresenters();
        event EventHandler<PresenterEventArgs> Disposed;
        event EventHandler<PresenterEventArgs> Deactivating;
        event EventHandler<PresenterEventArgs> Added;
        event EventHandler<PresenterEventArgs> Activated;
    }
}
