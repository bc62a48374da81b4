/*
 * Wraps an IWaitingService as an IStatusManager using a stack of busy indicators so nested Start
 * and Stop calls unwind in order. Start always pushes a new indicator and returns true, Step
 * advances the newest, and Stop pops and disposes it.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Interop.Main
{
  internal class StatusManager : IStatusManager
  {
    private readonly IWaitingService _service;
    private Stack<IBusyWaiting> _busy = new Stack<IBusyWaiting>();
    bool IStatusManager.Start(int count)
    {
      IBusyWaiting busyWaiting = _service.Start(count);
      _busy.Push(busyWaiting);
      return true;
    } // Start

    void IStatusManager.Step()
    {
      // Step and Stop do nothing on an empty stack, so unmatched calls are ignored.
      if (_busy.Count > 0)
      {
        _busy.Peek().Step();
      }
    } // Step

    void IStatusManager.Stop()
    {
      if (_busy.Count > 0)
      {
        IBusyWaiting busyWaiting = _busy.Pop();
        busyWaiting.Dispose();
      }
    } // Stop

    /// <summary>
    /// StopAll tells the service to stop everything and then empties the stack without disposing
    /// each entry.
    /// </summary>
    void IStatusManager.StopAll()
    {
      _service.StopAll();
      _busy.Clear();
    } // StopAll

    #region firm code
    public StatusManager(IWaitingService service)
    {
      _service = service;
    }
    #endregion
  } // StatusManager
} // EvvaRex.SalesGear.Interop.Main
