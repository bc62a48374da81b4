/*
 * Captioned group within an IGallery that can be shown or hidden, emptied with Clear, and filled
 * through AddItem with items keyed by integer id.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("F310A184-CDE2-45a1-924A-5980E46C8C6C")]
  /// <summary>
  /// Summary description for IGalleryItemGroup.
  /// </summary>
  public interface IGalleryItemGroup : IHYCrossPlatformInterface
  {
    void Clear();
    string Caption { get; set; }
    bool Visible { get; set; }
    IGalleryItem AddItem(int id);

  } // IGalleryItemGroup
}
