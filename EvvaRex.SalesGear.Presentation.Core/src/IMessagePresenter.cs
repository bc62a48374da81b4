/*
 * A presenter that also acts as a messaging service and tracks a settable current presenter.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IMessagePresenter : IPresenter, IDisposable, IMessagingService
    {
        IPresenter CurrentPresenter { get; set; }
    }
}
