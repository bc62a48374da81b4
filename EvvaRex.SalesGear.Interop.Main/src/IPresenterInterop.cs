/*
 * Contract a plugin module implements for the host: caption text and image index, checks asked
 * before disposal or deactivation, activation, deactivation, disposal and refresh calls, and
 * notices when a hooked ribbon item or gallery item is clicked or a logged message is activated.
 * Host is settable so an IModuleHost can be assigned to it.
 */
using System;

using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("aa700eae-1a46-442e-9f32-a4f2a16a752c")]
  /// <summary>
  /// Summary description for ModuleInterop.
  /// </summary>
  public interface IPresenterInterop : IHYCrossPlatformInterface
  {
    #region Methods
    bool PreferHideOverClose();
    string Text { get;}
    int ImageIndex { get; }
    bool CanDispose();
    bool CanDeactivate();
    void RefreshModule();
    void Dispose();
    void Deactivate();
    void Activate();
    IModuleHost Host { get; set;}
    void ItemClicked(string name, int data);
    void GalleryItemClicked(string name, int id);
    void RefreshGallery(string name);
    void ActivateMessage(int messageId);
    bool CacheRibbonItems { get; }
    #endregion
  } // IPresenterInterop
} // EvvaRex.SalesGear.Interop.Main
