using System;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Interop.Main
{
  /// <summary>
  /// Summary description for IEditorControllerInterop.
  /// </summary>
  [Guid("A721DDDC-61AF-4441-8E87-C56FB6613539")]
  public interface IEditorControllerInterop : IHYCrossPlatformInterface
  {
    #region Interface Definitions
    /// <summary>
    /// Saves the active WorkItem.
    /// </summary>
    /// <param name="option">Describes what we want to do with the active WorkItem.</param>
    /// <returns>Declares whether the save operation was successfull or not.</returns>
    bool Save(SaveOption option);

    /// <summary>
    /// Selects the parties for the new work.
    /// </summary>
    void SelectParties();

    /// <summary>
    /// Selects the products for the work.
    /// </summary>
    void SelectProducts();

    /// <summary>
    /// Generate the reports, register and activate the presenters.
    /// </summary>
    void ProcessReports();

    /// <summary>
    /// Gets the active WorkItem
    /// </summary>
    IWorkItemInterop WorkItem { get; }

    /// <summary>
    /// Activates (and brings up in focus) the active editor.
    /// </summary>
    void Activate();

    /// <summary>
    /// The root node for this work item.
    /// </summary>
    IPresentationNode RootNode { get ; }
    #endregion
  } // IEditorControllerInterop
} // EvvaRex.SalesGear.Interop.Main
