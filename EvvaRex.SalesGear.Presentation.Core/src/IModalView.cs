/*
 * A disposable view that is shown modally and returns a bool from Execute.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IModalView : IView, IDisposable
    {
        bool Execute();
    }
}
