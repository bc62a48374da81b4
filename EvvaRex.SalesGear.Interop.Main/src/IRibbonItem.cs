/*
 * Ribbon item a plugin gets from IModuleHost.HookItem; name and caption are read-only, while
 * enabled state, item list and edit value can be changed.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("bd987063-9f21-4696-812e-7b9f0e4f1905")]
  /// <summary>
  /// Summary description for IRibbonItem.
  /// </summary>
  public interface IRibbonItem : IHYCrossPlatformInterface
  {
    string Name { get; }
    string Caption { get; }
    bool Enabled { get; set; }
    string[] Items { get; set; }
    int EditValue { get; set; }
  } // IRibbonItem
} // EvvaRex.SalesGear.Interop.Main
