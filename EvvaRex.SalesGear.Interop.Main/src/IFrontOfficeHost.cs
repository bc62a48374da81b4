/*
 * Host contract a plugin receives to reach the front office application. It exposes progress
 * status, module and main-window control, the application window handle and system path, the fund,
 * party, intermediary and work services, shared helpers and the host's presenters.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;

using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Interop.Main;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// ComImport with InterfaceIsIUnknown makes this an IUnknown-based COM interface called by vtable
  /// slot, so reordering or inserting members changes the layout existing callers use.
  /// </summary>
  [ComImport, Guid("9F46F1B7-722D-417d-9FD3-A8CDC6280A7A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  /// <summary>
  /// Summary description for IFrontOfficeHost.
  /// </summary>
  public interface IFrontOfficeHost : IHYCrossPlatformHost
  {
    #region Methods
    IStatusManager StatusManager { get; }
    IModuleHost ModuleHost { get;  }
    int ApplicationHandle { get; }
    string SystemPath { get; }
    IFundServiceInterop FundService { get; }
    IPartyServiceInterop PartyService { get; }
    IIntermediaryServiceInterop IntermediaryService { get; }
    IWorkServiceInterop WorkService { get; }
    IInteropHelpers InteropHelpers { get; }
    IPresenters Presenters { get; }
    #endregion
  } // IFrontOfficeHost
} // EvvaRex.SalesGear.Interop.Main
