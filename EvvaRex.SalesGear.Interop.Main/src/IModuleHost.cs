/*
 * Lets a presenter plugin drive the main window: read the active module, set two header lines,
 * activate, deactivate or dispose itself, hook and unhook ribbon items and galleries by name,
 * switch pages, and post, remove or clear its logged messages. Most methods take the calling
 * IPresenterInterop, which in turn exposes this host through its Host property.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("3125bfbd-02a4-4a36-8b7d-874e583eeb2b")]
  /// <summary>
  /// IModuleHost allows plugins to interact with the main window behaviour.
  /// </summary>
  public interface IModuleHost : IHYCrossPlatformInterface
  {
    #region interface members
    string ActiveModule { get; }
    string Header1 { get; set;}
    string Header2 { get; set;}
    void Dispose(IPresenterInterop plugin);
    void Deactivate(IPresenterInterop plugin);
    void Activate(IPresenterInterop plugin);
    IRibbonItem HookItem(IPresenterInterop plugin, string name, bool enabled, string[] items);
    IGallery HookGallery(IPresenterInterop plugin, string name);
    void UnhookGallery(IPresenterInterop plugin, string name);
    void UnhookItem(IPresenterInterop plugin, string name); 
    void SetActivePage(IPresenterInterop plugin, string category, string page);
    void ProcessLoggedMessage(IPresenterInterop plugin, int messageId, string title, string description, bool error);
    void RemoveLoggedMessage(IPresenterInterop plugin, int messageId);
    /// <summary>
    /// Registers the IModuleCallback that receives deactivation and disposal notices.
    /// </summary>
    void SetCallback(IModuleCallback callback);
    void ClearLoggedMessages(IPresenterInterop plugin);
    /// <summary>
    /// Takes only a work item id, with no plugin argument.
    /// </summary>
    void QueueWebSubmission(string workItemId);
    #endregion
  } // IModuleHost
} // EvvaRex.SalesGear.Interop.Main
