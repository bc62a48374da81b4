/*
 * A modal container runs a presenter together with a caller-supplied action and returns a bool;
 * accept and cancel are assigned as bool-returning callbacks.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IModalContainer
    {
        bool Execute<TPresenter>(TPresenter presenter, Action<TPresenter> action) where TPresenter : IPresenter;
        Func<bool> AcceptAction { set; }
        Func<bool> CancelAction { set; }
    }
}
