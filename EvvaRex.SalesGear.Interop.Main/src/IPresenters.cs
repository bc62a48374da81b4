/*
 * Host-side dialogs and presenters a plugin can open: report processing for a work item, party and
 * intermediary editing, a save file name prompt, party, fund and item selection, the funds
 * utility, the work item editor, and disposing or deactivating modules by name. ShowFundsUtility
 * takes the current fund utility settings plus an IFundUtilityCallback whose UpdateFundUtilParams
 * carries a matching set of settings back.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BranoMex.Hydra.CrossPlatform;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Main
{
  [Guid("43BAB59F-D52D-40b2-AE29-DB7F7FCA6E61")]
  /// <summary>
  /// Summary description for IPresenters.
  /// </summary>
  public interface IPresenters : IHYCrossPlatformInterface
  {
    #region Interface Methods
    /// <summary>
    /// The IReportCallback passed here addresses reports by integer index, with a language number
    /// and a colour flag for report data.
    /// </summary>
    void ProcessReports(string[] reportDescriptions, string[] reportPresenters, IWorkItemInterop workItemInterop, IReportCallback callback, bool enableLanguage);

    bool EditParty(IPartyCoreInterop party);

    /// <summary>
    /// fileName is passed by ref, so the caller's variable carries the starting name in and the
    /// chosen name back out.
    /// </summary>
    bool GetSaveFileName(ref string fileName, string filter, string defaultExt);

    string[] SelectParties(IWorkItemInterop workItemInterop, bool excludeInstitutions, bool skipRelationships);

    /// <summary>
    /// fundIds is passed by ref, so the selected ids come back through the caller's variable, which
    /// may end up pointing at a different array.
    /// </summary>
    bool SelectFunds(int productId, int profile, bool excludePigs, bool excludeNonGreen, ref int[] fundIds);

    /// <summary>
    /// Same signature as SelectFunds, with fundIds again returned by ref.
    /// </summary>
    bool SelectCoreFunds(int productId, int profile, bool excludePigs, bool excludeNonGreen, ref int[] fundIds);

    ISelectionItemInterop[] SelectItems(ISelectionItemInterop[] availableItems, bool allowMultiple);

    /// <summary>
    /// partyId is passed by ref and carries the selected party id back to the caller.
    /// </summary>
    bool SelectParty(PartyKind partyKind, ref string partyId);

    /// <summary>
    /// Shows the funds utility. This method is here to work around remoting issues where object are marshalled
    /// as a proxy by default (not STALL). (Visio does this for instance)
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="riskRating"></param>
    void ShowFundsUtility (int productId, int riskRating, IFund[] funds, bool showRecommendedAllocations, bool showTop20, 
                           bool showInReport, int period, bool compView, bool showSAMoney, bool showSAFixed, 
                           bool showSAEquity, bool showSAProperty, bool showForEquity, bool showForAAFI, bool showCPI, 
                           bool showPortfolio, bool isOptimal, bool isTELRIVIO, int cpiPlus, bool showIMLs, float IMLEquity, 
                           float IMLProperty, float IMLOffshore, string messageExcludeFromPortfolioTool, 
                           string messageNoReturns, string messageNotEnoughReturns, string messageNotUnitTrustFund, 
                           string messageNoSecurities, string messageLessThan20, IFundUtilityCallback callback);

    bool EditIntermediary(IIntermediaryInterop intermediary);

    /// <summary>
    /// The IEditorCallback receives the item id and a validity flag when the editor is disposed.
    /// </summary>
    void ShowEditor(IWorkItemInfoInterop workItemInfo, IEditorCallback callback, bool allowAdditionalProducts);

    /// <summary>
    /// Name-based counterparts of IModuleHost.Dispose and Deactivate, which take the presenter
    /// object itself.
    /// </summary>
    void DisposeByName(string moduleName);

    void DeactivateByName(string moduleName);
    #endregion Interface Methods
  } // IPresenters
} // EvvaRex.SalesGear.Interop.Main
