/*
 * Gallery returned by IModuleHost.HookGallery; it has a name, can be cleared, and creates
 * captioned IGalleryItemGroup instances through AddGroup.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("669161CC-0A7D-4cf2-A968-19C7F1C6CE84")]
  /// <summary>
  /// Summary description for IGallery.
  /// </summary>
  public interface IGallery : IHYCrossPlatformInterface
  {
    string Name { get; }
    void Clear();
    IGalleryItemGroup AddGroup(string caption);
  } // IGallery
}
