/*
 * Two modal presenter contracts: one executes with loose parameters, the other takes its result by
 * ref so the run can update it.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IModalPresenter : IPresenter, IDisposable
    {
        bool Execute(params object[] parameters);
    }

    public interface IModalPresenter<TResult> : IPresenter, IDisposable
    {
        bool Execute(ref TResult result);
    }
}
