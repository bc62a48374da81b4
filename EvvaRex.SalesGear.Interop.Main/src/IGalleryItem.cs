/*
 * Single gallery entry created by IGalleryItemGroup.AddItem, with a caption, checked state and
 * description that callers can read and change.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("BEAEA42E-CB90-4d21-9AFC-04571800F9F3")]
  /// <summary>
  /// Summary description for IGalleryItem.
  /// </summary>
  public interface IGalleryItem : IHYCrossPlatformInterface
  {
    string Caption { get; set; }
    bool Checked { get; set; }
    string Description { get; set; }

  }
}
