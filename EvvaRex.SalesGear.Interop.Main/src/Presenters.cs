/*
 * Exposes desktop UI operations to an interop caller: editing parties and intermediaries, picking
 * parties, funds or generic items, listing reports, opening the funds utility or the contract
 * editor in a tab, and closing or deactivating tabs by their text. Each public method unwraps
 * interop arguments through IInterop.Class into domain objects and hands them to the application
 * controller, which shows them modally or in a tab. Results go back through return values, ref
 * parameters or caller-supplied callback objects. The injected controller, Unity container, UI
 * context and messaging service are only read after construction.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Presentation.FundsUtility;
using Unity;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Interop.Main
{
  internal class Presenters : IPresenters, BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
  {
    private const string ReportPrefix = @"Id==";

    private readonly IUIContext _uiContext;
    private readonly IMessagingService _messagingService;
    private readonly IApplicationController _applicationController;
    private readonly IUnityContainer _iocContainer;

    /// <summary>
    /// Keeps the controller, container, UI context and messaging service for later calls;
    /// workService is accepted but not stored.
    /// </summary>
    public Presenters(IApplicationController applicationController, IWorkService workService, IUnityContainer iocContainer, IUIContext uiContext, IMessagingService messagingService)
    {
      _applicationController = applicationController;
      _iocContainer = iocContainer;
      _uiContext = uiContext;
      _messagingService = messagingService;
    }

    // Gets a presenter with the given description
    private IPresenter PresenterByText(string text)
    {
      // Null or empty text returns null without scanning the tabs; otherwise the first open
      // presenter whose Text matches exactly wins, so duplicate titles resolve to whichever comes
      // first in CurrentPresenters.
      if (string.IsNullOrEmpty(text))
        return null;
      foreach (IPresenter presenter in _applicationController.TabController.CurrentPresenters())
        if (presenter.Text == text)
          return presenter;
      return null;
    }

    public bool EditParty(IPartyCoreInterop party)
    {
      // A direct cast, so a wrapped object that is not a PartyCore throws InvalidCastException;
      // the bool from the modal run is passed straight back.
      var partyCore = (PartyCore)((IInterop)party).Class;
      return _applicationController.RunModal(partyCore);
    }

    public void ProcessReports(string[] reportDescriptions, string[] reportPresenters, IWorkItemInterop workItemInterop, IReportCallback callback, bool enableLanguage)
    {
      // FirstOrDefault yields null when the configured language name matches no entry.
      var language = Languages.Items.FirstOrDefault(lng => lng.Name == Properties.Settings.Default.Language); // locale on which app is running
      // Casting a null interop to IInterop stays null, so the test is a plain null check; a
      // non-null wrapper whose Class is not a BaseWorkItem throws here.
      var baseWorkItem = ((IInterop)workItemInterop != null) ? (BaseWorkItem)((IInterop)workItemInterop).Class : null;

      var p = baseWorkItem as LegacySubmission;
      if (p != null)
      {
        /* if we are reprint the work item, we need to print the reports
         * according to the GenData property.
         * AF AFRIKAANS
         * EN (ENGLISH) or leave empty */
        language = Languages.ENG;
        // The comparison is exact and case-sensitive, so GenData "AF" picks Afrikaans while "af",
        // "EN" or an empty value all leave English.
        if (p.GenData == "AF")
          language = Languages.AFR;
      }

      var parameters = new EvvaRex.SalesGear.Presentation.Shared.ReportListParameters
      {
        EnableLanguage = enableLanguage,
        SpecifiedLanguage = language
      };

      // add standard reports, execute on client
      for (var i = 0; i < reportDescriptions.Length; i++)
      {
        // reportPresenters is indexed in step with reportDescriptions, so it must be at least as
        // long or this throws; the position i is passed along with the shared callback.
        var interopReport = new InteropReport(reportDescriptions[i], PresenterByText(reportPresenters[i]), i, callback);
        // Entries whose InteropReport ends up with a null Description are left out of the list.
        if (interopReport.Description != null)
          parameters.Reports.Add(interopReport);
      }

      // add some more reports for the selected quote
      if ((IInterop)workItemInterop != null)
      {
        // The as-cast skips the contract reports when the wrapped object is some other
        // BaseWorkItem.
        var workItem = ((IInterop)workItemInterop).Class as WorkItem;
        if (workItem != null)
        {
          // Builds one generator per pair of contract and allowed report, lazily as the loop
          // enumerates; two contracts with 3 and 2 allowed reports give 5 generators.
          var allowedReports = workItem.Contracts.SelectMany(contract => contract.Info.AllowedReports, (contract, repInfo) => new ReportGenerator(repInfo, workItem, contract, null));
          foreach (var reportGenerator in allowedReports)
          {
            // Unity's BuildUp injects dependencies into the already constructed generator, which
            // was built with new rather than resolved, before it joins the list.
            _iocContainer.BuildUp(reportGenerator);
            parameters.Reports.Add(reportGenerator);
          }
        }
      }
      // The modal result is not examined; the method returns nothing either way.
      _applicationController.RunModal<ReportListPresenter, EvvaRex.SalesGear.Presentation.Shared.ReportListParameters>(ref parameters, false);
    }

    public bool GetSaveFileName(ref string fileName, string filter, string defaultExt)
    {
      var fileDialog = new SaveFileDialog
      {
        FileName = fileName,
        Filter = filter,
        DefaultExt = defaultExt
      };
      // fileName is overwritten only when the user confirms; on cancel it keeps the caller's value
      // and false is returned.
      if (fileDialog.ShowDialog() == DialogResult.OK)
      {
        fileName = fileDialog.FileName;
        return true;
      }
      return false;
    }

    public string[] SelectParties(IWorkItemInterop workItemInterop, bool excludeInstitutions, bool skipRelationships)
    {
      var workItem = (WorkItem)((IInterop)workItemInterop).Class;

      // For this category the third flag is forced to false whatever excludeInstitutions says; in
      // the other branch it is the inverse of excludeInstitutions.
      if (workItem.Category.Description == "Investment Analysis Tool")
      {
        WorkCommand.ExecuteHelper<SelectPartiesCommand>(delegate() { return new SelectPartiesCommand(workItem, true, false, skipRelationships); }, _iocContainer);
      }
      else {
         WorkCommand.ExecuteHelper<SelectPartiesCommand>(delegate() { return new SelectPartiesCommand(workItem, true, !excludeInstitutions, skipRelationships); }, _iocContainer);
      }
      // Reads every party on the work item after the command, not just newly chosen ones,
      // formatted with "B" so each id is wrapped in braces.
      var result = workItem.Parties.Select(party => party.Id.ToString("B")).ToList();
      return result.ToArray();
    }

    /// <summary>
    /// core selects between the IAT fund list and the normal fund list; the two public wrappers
    /// differ only in this flag.
    /// </summary>
    private bool SelectFunds(ref int[] fundIds, int productId, bool core, int profile, bool excludePigs, bool excludeNonGreen)
    {
      // prof is null when no profile has the given id, and that null is passed on to the fund
      // queries and selections.
      var prof = InvestmentObjectiveProfiles.Items.FirstOrDefault(p => p.Id == profile);
      var repository = _iocContainer.Resolve<IRepository<AgreementInfo, int>>();
      var agreement = repository.GetById(productId, false);
      IEnumerable<CoreFundSelection> availableFunds = core
                                        ? (IEnumerable<CoreFundSelection>)agreement.GetIATFunds(prof, _uiContext.GetContext<Domain.Intermediary.Intermediary>().Profile, excludePigs, excludeNonGreen)
                                        : (IEnumerable<CoreFundSelection>)agreement.GetNormalFunds(prof, _uiContext.GetContext<Domain.Intermediary.Intermediary>().Profile, excludePigs, excludeNonGreen);
      var controller = new SimpleItemSelectionController<CoreFundSelection>(availableFunds, true, true) { AllowSearch = true };

      if (core)
      {
        // Pre-selects each incoming id by looking it up through FindByCoreFundId before the dialog
        // opens.
        Array.ForEach(fundIds, id =>
        {
          controller.AddItem(new IATFundSelection(agreement.FindByCoreFundId(id), prof));
        });
      }
      else {
        Array.ForEach(fundIds, id =>
        {
          controller.AddItem(new FundSelection(agreement.FindByCoreFundId(id), prof));
        });
      }

      var result = _applicationController.RunModal<SelectItemsPresenter<CoreFundSelection>, IItemSelectionController<CoreFundSelection>>(controller);
      // fundIds is replaced with the controller's selection whether or not the dialog reports
      // success, so a cancelled run still returns the pre-added items.
      fundIds = new int[controller.SelectedItems.Count];
      for (var i = 0; i < controller.SelectedItems.Count; i++)
      {
        // Output ids are taken from each selected fund's ContractGroupFundInfo.Id.
        fundIds[i] = controller.SelectedItems[i].InnerFund.ContractGroupFundInfo.Id;
      }
      // The caller sees the modal result, separately from the ids written back.
      return result;
    }

    public bool SelectFunds(int productId, int profile, bool excludePigs, bool excludeNonGreen, ref int[] fundIds)
    {
      // Public entry for normal funds; moves the ref array last for the interop signature.
      return SelectFunds(ref fundIds, productId, false, profile, excludePigs, excludeNonGreen);
    }

    public bool SelectCoreFunds(int productId, int profile, bool excludePigs, bool excludeNonGreen, ref int[] fundIds)
    {
      // Same as SelectFunds but with core set, so the IAT list and IATFundSelection items are
      // used.
      return SelectFunds(ref fundIds, productId, true, profile, excludePigs, excludeNonGreen);
    }

    public ISelectionItemInterop[] SelectItems(ISelectionItemInterop[] availableItems, bool allowMultiple)
    {
      // allowMultiple is handed to the controller; the selection is returned regardless of how the
      // dialog closed.
      var controller = new ItemSelectionController<SelectionItem>(availableItems, allowMultiple);
      _applicationController.RunModal<SelectItemsPresenter<SelectionItem>, IItemSelectionController<SelectionItem>>(controller);
      return controller.SelectedInteropItems;
    }

    public bool SelectParty(PartyKind partyKind, ref string partyId)
    {
      // Starts from an empty party list; the two trailing flags are set from partyKind, so Person
      // sets only the first and Institution only the second.
      var parameters = new PartySelectParameters(new List<PartyCore>(), false, partyKind == PartyKind.Person, partyKind == PartyKind.Institution) { SkipRelationships = true };
      // Only the first selected party is used even when several are chosen; on failure or an empty
      // selection partyId is left unchanged.
      if (_applicationController.RunModal<PartySelectPresenter, PartySelectParameters>(parameters)
        && parameters.Selected.Count > 0)
      {
        partyId = parameters.Selected[0].Id.ToString("B");
        return true;
      }
      return false;
    }
    private void AddFund(IFund fund, FundsUtilityCore utility, AgreementInfo agreement, StringBuilder message)
    {
      // Null entries in the funds array are skipped quietly.
      if (fund == null)
        return;
      // The lookup runs before the split check, so it is also done for funds whose Split is zero
      // or negative.
      var coreFund = agreement.FindByCoreFundId(fund.FundId).ContractGroupFundInfo.CoreFund;

      // Funds with no positive split are dropped without being reported; only funds the utility
      // refuses add their name, one per line.
      if ((fund != null) && (fund.Split > 0) && (!utility.AddFund(coreFund, fund.Split)))
        message.AppendLine(coreFund.Name);
    }
    public void ShowFundsUtility(int productId, int riskRating, IFund[] funds, bool showRecommendedAllocations, bool showTop20, bool showInReport, int period, bool compView, bool showSAMoney, bool showSAFixed, bool showSAEquity, bool showSAProperty, bool showForEquity, bool showForAAFI, bool showCPI, bool showPortfolio, bool isOptimal, bool isTELRIVIO, int cpiPlus, bool showIMLs, float IMLEquity, float IMLProperty, float IMLOffshore, string messageExcludeFromPortfolioTool, string messageNoReturns, string messageNotEnoughReturns, string messageNotUnitTrustFund, string messageLessThan20, string messageNoSecurities, IFundUtilityCallback callback)
    {
      var repository = _iocContainer.Resolve<IRepository<AgreementInfo, int>>();
      var agreement = repository.GetById(productId, false);
      var message = new StringBuilder();

      // Every argument is then copied onto this utility object before any fund is added.
      var utility = _iocContainer.Resolve<FundsUtilityCore>();
      utility.ShowInReport = showInReport;
      utility.ComprehensiveView = compView;
      // Period is null when no return period has the given id.
      utility.Period = AssetReturnPeriods.Items.FirstOrDefault(p => p.Id == period);
      utility.ShowTop20Grid = showTop20;
      utility.ShowRecommendedAssetAllocations = showRecommendedAllocations;
      utility.ShowSAMoney = showSAMoney;
      utility.ShowSAFixed = showSAFixed;
      utility.ShowSAEquity = showSAEquity;
      utility.ShowSAProperty = showSAProperty;
      utility.ShowForeignEquity = showForEquity;
      utility.ShowForeignAAFI = showForAAFI;
      utility.ShowCPI = showCPI;
      utility.ShowIMLs = showIMLs;
      utility.ShowPortfolio = showPortfolio;
      utility.IsOptimal = isOptimal;
      utility.IsTELRIVIO = isTELRIVIO;
      utility.CPIPlus = cpiPlus;
      utility.IMLEquity = IMLEquity;
      utility.IMLProperty = IMLProperty;
      utility.IMLOffshore = IMLOffshore;
      utility.MessageExcludedFromPortfolioRule = messageExcludeFromPortfolioTool;
      utility.MessageNoQuarterlyReturnsRule = messageNoReturns;
      utility.MessageNotEnoughQuarterlyReturnsRule = messageNotEnoughReturns;
      utility.MessageNoSecuritiesPerFundRule = messageNoSecurities;
      utility.MessageLessThan20SecuritiesRule = messageLessThan20;
      utility.MessageUnitTrustRule = messageNotUnitTrustFund;
      // The same riskRating id is looked up in both the normal and the optimal profile lists.
      utility.InvestmentObjectiveProfile = InvestmentObjectiveProfiles.Items.FirstOrDefault(prof => prof.Id == riskRating);
      utility.OptInvestmentObjectiveProfile = OptInvestmentObjectiveProfiles.Items.FirstOrDefault(prof => prof.Id == riskRating);
      Array.ForEach(funds, fnd => AddFund(fnd, utility, agreement, message));
      // When no fund was accepted the user is told and the method ends, so no tab opens and no
      // callback is hooked up.
      if (utility.FundSelection.Count == 0)
      {
        _messagingService.Show(Properties.Resources.NoFunds);
        return;
      }
      if (message.Length > 0)
      {
        // The collected names are formatted into the resource text only when at least one fund was
        // refused.
        _messagingService.Show(string.Format(Properties.Resources.ExcludedFunds, message));
      }
      // The tab opens before the handler is attached, so changes raised while it opens do not
      // reach the callback.
      _applicationController.RunInTab<FundsUtilityPresenter, FundsUtilityCore>(utility);
      ((System.ComponentModel.INotifyPropertyChanged)utility).PropertyChanged += delegate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
        // Captures the utility for the handler so each notification reads its current values.
        FundsUtilityCore util = utility;
        // Only these property names trigger the callback; changes to IsOptimal, IsTELRIVIO or
        // ShowRecommendedAssetAllocations do not, and those values are not part of what is sent
        // back.
        if (e.PropertyName == "Period" || e.PropertyName == "ShowInReport" ||
            e.PropertyName == "ComprehensiveView" || e.PropertyName == "ShowSAMoney" ||
            e.PropertyName == "ShowSAFixed" || e.PropertyName == "ShowSAEquity" ||
            e.PropertyName == "ShowSAProperty" || e.PropertyName == "ShowForeignEquity" ||
            e.PropertyName == "ShowForeignAAFI" || e.PropertyName == "ShowCPI" ||
            e.PropertyName == "ShowIMLs" || e.PropertyName == "ShowPortfolio" ||
            e.PropertyName == "CPIPlus" || e.PropertyName == "ShowTop20Grid" ||

            e.PropertyName == "MessageExcludedFromPortfolioRule" || e.PropertyName == "MessageNoQuarterlyReturnsRule" ||
            e.PropertyName == "MessageNotEnoughQuarterlyReturnsRule" || e.PropertyName == "MessageUnitTrustRule" ||
            e.PropertyName == "MessageNoSecuritiesPerFundRule" || e.PropertyName == "MessageLessThan20SecuritiesRule" ||

            e.PropertyName == "IMLEquity" || e.PropertyName == "IMLProperty" || e.PropertyName == "IMLOffshore")
        {
          // Sends a full snapshot of all tracked settings on every matching change, passing the
          // period by its Id.
          callback.UpdateFundUtilParams(util.ShowInReport, util.Period.Id, util.ComprehensiveView,
            util.ShowSAMoney, util.ShowSAFixed, util.ShowSAEquity, util.ShowSAProperty, util.ShowForeignEquity,
            util.ShowForeignAAFI, util.ShowCPI, util.ShowPortfolio, util.CPIPlus, util.ShowTop20Grid,
            util.ShowIMLs, util.IMLEquity, util.IMLProperty, util.IMLOffshore, util.MessageExcludedFromPortfolioRule,
            util.MessageNoQuarterlyReturnsRule, util.MessageNotEnoughQuarterlyReturnsRule, util.MessageUnitTrustRule,
            util.MessageNoSecuritiesPerFundRule, util.MessageLessThan20SecuritiesRule);
        }
      };
      // Force these messages
      utility.OnPropertyChanged("MessageExcludedFromPortfolioRule");
      // Each raise runs the handler just attached, so the caller receives six full snapshots right
      // away; raising them earlier would send nothing.
      utility.OnPropertyChanged("MessageNoQuarterlyReturnsRule");
      utility.OnPropertyChanged("MessageNotEnoughQuarterlyReturnsRule");
      utility.OnPropertyChanged("MessageUnitTrustRule");
      utility.OnPropertyChanged("MessageNoSecuritiesPerFundRule");
      utility.OnPropertyChanged("MessageLessThan20SecuritiesRule");
    }

    public bool EditIntermediary(IIntermediaryInterop intermediary)
    {
      // Direct cast of the wrapped object; the modal result is returned as is.
      var intermediaryCore = (Domain.Intermediary.Intermediary)((IInterop)intermediary).Class;
      return _applicationController.RunModal<IntermediaryPresenter, Domain.Intermediary.Intermediary>(intermediaryCore);
    }

    public void ShowEditor(IWorkItemInfoInterop workItemInfo, IEditorCallback callback, bool allowAdditionalProducts)
    {
      // Cast to the concrete class, so another IWorkItemInfoInterop implementation throws here.
      var workInfo = (WorkItemInfoInterop)workItemInfo;
      var contracts = workInfo.CreateWork(_iocContainer, allowAdditionalProducts);

      // The controller gets the work item and contracts before RunInTab hands it to the presenter.
      var editorController = _iocContainer.Resolve<EditorController>();
      editorController.WorkItem = workInfo.WorkItem;
      editorController.Contracts = contracts;
      EditorPresenter editorPresenter = _applicationController.RunInTab<EditorPresenter, IEditorController>(editorController);

      editorPresenter.IntegratedSession = true;
      editorPresenter.AllowAdditionalProducts = allowAdditionalProducts;
      editorPresenter.Disposed += delegate(object sender, EventArgs e)
      {
        // Reads WorkItem when the tab is disposed, not when the editor opened.
        var workItem = workInfo.WorkItem;

        // Contracts whose Info.Id is 9 are not reported to the callback.
        foreach (var contract in contracts.Where(cn => cn.Info.Id != 9))
        {
          // tell PA Gear to get rid of this product
          callback.Disposed(contract.UniqueId, contracts.All(c => c.IsValid()));
        }
        // Runs only after every remaining contract has been reported.
        workInfo.WorkItemDisposed(workItem);
      };

      // Activated only after the flags and the dispose handler are in place.
      editorPresenter.Activate();
    }

    public void DisposeByName(string moduleName)
    {
      // Acts on the first presenter whose Text matches exactly; with no match nothing happens.
      foreach (var presenter in _applicationController.TabController.CurrentPresenters().Where(item => item.Text == moduleName))
      {
        // The break limits disposal to that first match even if several tabs share the name.
        _applicationController.TabController.Dispose(presenter);
        break;
      }
    }

    public void DeactivateByName(string moduleName)
    {
      foreach (var presenter in _applicationController.TabController.CurrentPresenters().Where(item => item.Text == moduleName))
      {
        // As with DisposeByName, only the first tab with a matching Text is deactivated.
        _applicationController.TabController.Deactivate(presenter);
        break;
      }
    }
  }
}
