using System;

using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// The host drives each plug-in through this interface: Idle for background work, Close to allow
  /// or veto shutdown, Login per user, and LoadWork, CreateBuilder and UseDriver for work items.
  /// The Guid must match on both sides of the Hydra boundary.
  /// </summary>
  [ComImport, Guid("dd66ab62-21b0-4b66-943a-f81f01a063d7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  /// <summary>
  /// Summary description for FrontOfficePlugin.
  /// </summary>
  public interface IFrontOfficePlugin : IHYCrossPlatformInterface
  {
    #region methods
    /// <summary>
    /// Gives idle time to the plugin.
    /// </summary>
    void Idle ();

    /// <summary>
    /// Saves the current work item and provides the opportunity for saving
    /// and effecting data hygene before the client closes the system.
    /// Returns true to confirm that the close operation may proceed.
    /// </summary>
    bool Close ();

    /// <summary>
    /// Used to login the current user to the plugin.
    /// Returns true when the current user validates.
    /// </summary>
    /// <param name="intermediary"></param>
    /// <param name="userMode"></param>
    /// <param name="submitMethod"></param>
    /// <param name="adminMode"></param>
    bool Login(IIntermediaryInterop intermediary, short userMode, short submitMethod, bool adminMode);

    /// <summary>
    /// Notification sent to the plugin to notify it of a new work item being loaded.
    /// </summary>
    bool LoadWork (IWorkItemInterop work);

    /// <summary>
    /// Used to create a work item builder for the plugin.
    /// </summary>
    /// <param name="category"></param>
    /// <param name="template"></param>
    IWorkItemBuilderInterop CreateBuilder(ICategory category, bool template);

    /// <summary>
    /// Use the specified driver with the specified parameter in the specified work item.
    /// </summary>
    /// <param name="driver"></param>
    /// <param name="parameter"></param>
    /// <param name="workItem"></param>
    bool UseDriver(string driver, string parameter, IWorkItemInterop workItem);

    IRiskContract CreateRiskContract(bool sa);
    #endregion
  } // IFrontOfficePlugin
} // EvvaRex.SalesGear.Interop.Main
