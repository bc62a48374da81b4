using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Handle of one <see cref="IWaitingService.Start(int)"/>: Step advances the progress and
    /// Dispose ends the wait.
    /// </summary>
    public interface IBusyWaiting : IDisposable
    {
        void Step();
    }
}
