/*
 * COM callback contract with a fixed GUID, through which an implementer is told that the editor
 * for the item with the given id was disposed, and whether its work item was valid.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("44664D21-2CED-4501-9EC3-F9201DFCA487")]
  /// <summary>
  /// Summary description for IEditorCallback.
  /// </summary>
  public interface IEditorCallback : IHYCrossPlatformInterface
  {
    #region Interface Defintions
    void Disposed(string id, bool isWorkItemValid);
    #endregion
  } // IEditorCallback
} // EvvaRex.SalesGear.Interop.Main
