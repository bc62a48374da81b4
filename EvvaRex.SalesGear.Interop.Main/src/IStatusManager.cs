using System;

using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// Each Start should be paired with one Stop; bars nest, and Step acts on the most recent.
  /// </summary>
  [Guid("86b42425-f2dd-4dc1-b943-f3d54c9f63f7")]
  /// <summary>
  /// IStatusManager allows plugins to use the client network traffic progress indicators.
  /// </summary>
  public interface IStatusManager : IHYCrossPlatformInterface
  {
    /// <summary>
    /// Start displaying bar.
    /// </summary>
    /// <param name="count">Number of steps to traverse.</param>
    /// <returns>True if the bar is displayed, false otherwise.</returns>
    bool Start(int count);

    /// <summary>
    /// Takes the bar one step forward.
    /// </summary>
    void Step();

    /// <summary>
    /// Stop the bar.
    /// </summary>
    void Stop();
    /// <summary>
    /// Ends every open bar at once, unlike Stop, which ends only the latest.
    /// </summary>
    void StopAll();
  } // IStatusManager
} // EvvaRex.SalesGear.Interop.Main
