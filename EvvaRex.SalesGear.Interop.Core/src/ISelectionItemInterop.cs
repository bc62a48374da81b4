/*
 * A COM-visible, IUnknown-based view of one selectable item, read through SelectionItem to fill
 * ItemSelectionController.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// An interop item for use in controllers
    /// </summary>
    [ComImport, Guid("6B51C0D1-49E2-470f-AD37-EE8E2248B45A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectionItemInterop : IHYCrossPlatformInterface
    {
        /// <summary>
        /// Declaration order fixes the COM vtable slots, so reordering or inserting members breaks
        /// existing callers.
        /// </summary>
        string Group { get; }

        string Description { get; }

        string SelectedDescription { get; }

        int Data { get; }

        Boolean Available { get; }
    }

}
