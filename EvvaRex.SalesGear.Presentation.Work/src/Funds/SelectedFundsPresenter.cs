/*
 * Presents and edits the fund selection of one Agreement, and keeps the view's fund grid,
 * investment-limit figures and ribbon commands in step with it. Activate(subject) subscribes to
 * the agreement's property changes, passes display flags from its Info to the view and fills in
 * the limit figures. After that, an "Included" change decides again which fund commands the ribbon
 * offers, and a change to any property whose name contains "Funds" refreshes the grid and the
 * limits. Every ribbon command first posts the view's pending edit and then changes the agreement.
 * Copy transfers a fund selection between this agreement and a sibling under the same product.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Validation;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public class SelectedFundsPresenter : SubjectPresenter<ISelectedFundsView, Agreement>
    {
        /// <summary>
        /// Entry in the copy menu. From true copies funds from Agreement into the current subject,
        /// and false copies from the subject into Agreement. ToString builds the label, for example
        /// "From " followed by the agreement's own text.
        /// </summary>
        public class AgreementCopyMenu
        {
            internal AgreementCopyMenu(Agreement agreement, bool from)
            {
                Agreement = agreement;
                From = from;
            }
            public Agreement Agreement{ get; set;}
            public bool From { get; set; }

            public override string ToString()
            {
                return (From ? "From " : "To ") + Agreement;
            }
        }

        private readonly IUIContext _uiContext;

        public SelectedFundsPresenter(ISelectedFundsView view, IUIContext uiContext)
            : base(view)
        {
            _uiContext = uiContext;

            // Gives the view a callback, so the view can open the modal asset-allocation dialog
            // for one fund through the application controller.
            View.ShowAssetAllocationGraph = ShowAssetAllocationGraph;
        }

        private void ShowAssetAllocationGraph(CoreFundInfo coreFundInfo)
        {
            ApplicationController.RunModal<FundAssetInfoPresenter, CoreFundInfo>(coreFundInfo);
        }

        /// <summary>
        /// Attached to the agreement in Activate(subject). The "Funds" test uses IndexOf, so any
        /// property name containing that text counts while the presenter is active. The view then
        /// receives an empty FundsChanging true/false pair, and the limit figures are recalculated.
        /// </summary>
        void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Included")
            {
                // Fund commands stay on only while the presenter is active and the agreement is
                // included.
                ToggleRibbonState((IsActive) && Subject != null && Subject.Included);
            }
            else if (IsActive && e.PropertyName.IndexOf("Funds") > -1)
            {
                View.FundsChanging(true);
                View.FundsChanging(false);
                SetIMLInfo();
            }
        }

        /// <summary>
        /// Lists the parent product's other included agreements, each as a "To" entry followed by a
        /// "From" entry. Two such agreements therefore give four menu entries.
        /// </summary>
        private IEnumerable<AgreementCopyMenu> GetAgreements()
        {
            var parent = Subject.GetParent<Domain.Work.Products.Product>();
            var menu = new List<AgreementCopyMenu>();
            foreach (var agreement in parent.Agreements.Where(a => a != Subject && a.Included))
            {
                menu.Add(new AgreementCopyMenu(agreement, false));
                menu.Add(new AgreementCopyMenu(agreement, true));
            }
            return menu;
        }

        /// <summary>
        /// Does nothing until ribbon state exists. The agreement's rules for "Funds" can overrule
        /// activate: a Deactivated state takes the else branch and disables all five commands.
        /// </summary>
        private void ToggleRibbonState(bool activate)
        {
            if (State == null) return;
            var state = new PropertyStateInfo();
            if (Subject != null)
            {
                Subject.Rules.GetPropertyInfo("Funds", state);
            }
            
            if (activate && state.State != EvvaRex.SalesGear.Core.State.Deactivated)
            {
                State.Enable("Commands.Funds.Select", SelectFunds);
                State.Enable("Commands.Funds.SplitEqual", SplitEqually);
                State.Enable("Commands.Funds.Reset", Reset);
                State.Enable("Commands.Funds.Clear", Clear);

                var range = GetAgreements();

                // Each sibling adds two entries, so more than one entry means at least one other
                // included agreement to copy to or from.
                if (range.Count() > 1)
                {
                    State.Enable("Commands.Funds.Copy", range, Copy);
                }
            }
            else
            {
                State.Disable("Commands.Funds.Select", "Commands.Funds.SplitEqual", "Commands.Funds.Reset", "Commands.Funds.Clear", "Commands.Funds.Copy");
            }

            State.RefreshRibbon();


        }

        /// <summary>
        /// Shows the summed equity, property and offshore figures and asks the agreement whether
        /// each maximum is exceeded. With no funds, every figure shows 0 and no flag is set.
        /// </summary>
        public void SetIMLInfo()
        { 
            
            if (Subject.Funds.Count > 0)
            {

                var alloc = Subject.SumAllocations(false);

                View.IMLEquity = alloc.IMLEquity;
                View.IMLProperty = alloc.IMLProperty;
                View.IMLOffshore = alloc.IMLOffshore;

                bool equityExceeded = Subject.IMLEquityMaxExceeded();
                bool propertyExceeded = Subject.IMLPropertyMaxExceeded();
                bool offshoreExceeded = Subject.IMLOffshoreMaxExceeded();

                View.IMLEquityExceeded = equityExceeded;
                View.IMLPropertyExceeded = propertyExceeded;
                View.IMLOffshoreExceeded = offshoreExceeded;
            }
            else
            {
                View.IMLEquityExceeded = false;
                View.IMLPropertyExceeded = false;
                View.IMLOffshoreExceeded = false;
                View.IMLEquity = 0;
                View.IMLProperty = 0;
                View.IMLOffshore = 0;
            }
        }

        /// <summary>
        /// The event subscription and the view flags are set before base.Activate. The limit maxima
        /// and SetIMLInfo run after it, so the figures are calculated for the newly set subject.
        /// </summary>
        public override void Activate(Agreement subject)
        {
            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += PropertyChanged;
            View.AssetAllocationGraphApplicable = subject.Info.StateAssetAllocationGraph == EvvaRex.SalesGear.Core.State.Active;
            View.AssetAllocationPerFundApplicable = subject.Info.StateAssetAllocationEllipse == EvvaRex.SalesGear.Core.State.Active;
            // A null FundSplitDecimals means splits are shown with zero decimal places.
            View.SplitPrecision = subject.Info.FundSplitDecimals ?? 0;
            // Passed as a method group, so the view calls Allocations whenever it needs the
            // current list instead of receiving one fixed copy.
            View.AssetAllocations = Allocations;
            View.ShowFundAmountInGrid = subject.Info.StateFundAmountInGrid == EvvaRex.SalesGear.Core.State.Active;
            View.ShowReg28Text = subject.Info.StateReg28Text == EvvaRex.SalesGear.Core.State.Active;
            base.Activate(subject);

            View.IMLMaxEquity = 75;
            View.IMLMaxProperty = 25;
            View.IMLMaxOffshore = 25;
            SetIMLInfo();
            View.FundsChanging(false);
        }
        
        /// <summary>
        /// Reactivates an agreement that is already set. Subject must not be null here, because
        /// ShowIMLs is read from its Info.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            View.FundsChanging(false);
            View.ShowIMLs = Subject.Info.IMLSApplicable;           
        }

        /// <summary>
        /// Returns null when there is no subject or the subject has no allocations.
        /// </summary>
        private IList<ChartPoint> Allocations()
        {
            return (Subject != null && Subject.AssetAllocations != null) ? Subject.AssetAllocations.AsList() : null;
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            // Subject.Included is read directly, so a subject must be set before the ribbon is
            // configured.
            ToggleRibbonState(Subject.Included && IsActive);
        }

        /// <summary>
        /// Builds the picker from the normal funds that the current intermediary's profile allows,
        /// limited by the agreement's green-only setting, and preselects the agreement's current
        /// funds. The waiting service is started with 2 steps, matching the two Step calls. On
        /// confirm, the chosen list replaces the agreement's selection.
        /// </summary>
        public void SelectFunds()
        {
            View.PostCurrentEditor();
            SimpleItemSelectionController<CoreFundSelection> selector;
            using (var waiter = WaitingService.Start(2))
            {
                var info = Subject.Info;
                var onlyGreen = Subject.GetOnlyGreenFunds();
                var items = info.GetNormalFunds(_uiContext.GetContext<Domain.Intermediary.Intermediary>().Profile, onlyGreen);
                waiter.Step();
                selector = new SimpleItemSelectionController<CoreFundSelection>(items, true, true) {AllowSearch = true};
                foreach (var fund in Subject.Funds)
                {
                    selector.AddItem(new FundSelection(fund.Info));
                }
                waiter.Step();
            }

            var result = ApplicationController.RunModal<SelectItemsPresenter<CoreFundSelection>, IItemSelectionController<CoreFundSelection>>(selector);
            // If the dialog is cancelled, the agreement keeps its current funds.
            if (!result) return;
            View.FundsChanging(true);
            Subject.UpdateSelectedFunds(new List<CoreFundSelection>(selector.SelectedItems));
            View.FundsChanging(false);
        }

        public void SplitEqually()
        {
            View.PostCurrentEditor();
            View.FundsChanging(true);
            // Splits are set first, because amounts are derived from them. In the reverse order
            // the amounts would come from the old splits.
            Subject.SplitFundsEqually();
            Subject.CalculateFundAmountsFromSplits();
            View.FundsChanging(false);
        }

        public void Reset()
        {
            View.PostCurrentEditor();
            View.FundsChanging(true);
            Subject.ResetSplits();
            View.FundsChanging(false);
        }

        /// <summary>
        /// Unlike the other commands, this does not wrap the change in FundsChanging; it clears the
        /// chart directly.
        /// </summary>
        public void Clear()
        {
            View.PostCurrentEditor();
            Subject.ClearFunds();
            View.ClearChart();
        }

        /// <summary>
        /// The direction comes from item.From. The target's funds are cleared first, and then each
        /// source fund is matched on ContractGroupFundInfo against the target's allowed funds.
        /// Unmatched funds are dropped, and a null split copies as 0. Example: a source with A at
        /// 40 and B at 60, and a target that allows only A, leaves the target with A at 40.
        /// </summary>
        public void Copy(int index, AgreementCopyMenu item)
        {  
            View.PostCurrentEditor();
            var from = item.From ? item.Agreement : Subject;
            var to = item.From ? Subject : item.Agreement;
           
            to.Funds.Clear();
            foreach (var fund in from.Funds)
            {
                var infoTo = to.Info.AllowedFunds.FirstOrDefault(f => f.ContractGroupFundInfo == fund.Info.ContractGroupFundInfo);
                if (infoTo != null)
                {
                    to.SelectFund(infoTo, fund.Split ?? 0);
                }
            }
        }

        /// <summary>
        /// Uses the territory symbol of the owning contract. Without a subject or a contract, it
        /// falls back to the current thread culture's currency symbol.
        /// </summary>
        public string GetCurrencyString()
        {
            if (Subject != null)
            {
                var contract = Subject.GetParent<Domain.Work.Contracts.Contract>();
                if (contract != null)
                {   
                    return contract.Info.Territory.Symbol;
                }
            }
            return System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
        }
    }
}
