/*
 * Callback registered through IModuleHost.SetCallback; it is told, by plugin text, that a module
 * is deactivating or has been disposed.
 */
using System;

using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("55D96526-A462-481d-87DC-301F20ADD5D2")]
  /// <summary>
  /// Summary description for IModuleCallback.
  /// </summary>
  public interface IModuleCallback : IHYCrossPlatformInterface
  {
    void ModuleDisposed(string pluginText);
    void ModuleDeactivating(string pluginText);
  } // IModuleCallback
} // EvvaRex.SalesGear.Interop.Main
