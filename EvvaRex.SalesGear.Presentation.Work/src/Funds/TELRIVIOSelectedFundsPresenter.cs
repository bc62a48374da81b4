/*
 * Shows and edits the funds chosen for one agreement, and drives the ribbon commands that change
 * them. Activate(subject) subscribes to the agreement's property changes, so a new investment
 * strategy rebuilds the core fund list and a change to Funds refreshes the view's match flag.
 * getCoreFunds picks the strategy's core funds by rating and can rewrite the agreement's funds
 * with shares from CoreFundShare. FundsMatchProfile compares those shares with the current funds.
 * ToggleRibbonState enables Select, SplitEqual, Reset, Clear and Copy only while the agreement is
 * included, the presenter is active and the Funds rule is not read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Validation;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public class TELRIVIOSelectedFundsPresenter : SubjectPresenter<IOMINVSelectedFundsView, Agreement>
    {
        readonly IUIContext _uiContext;
        public TELRIVIOSelectedFundsPresenter(IOMINVSelectedFundsView view, IUIContext uiContext)
            : base(view)
        {
            _uiContext = uiContext;
        }

        /// <summary>
        /// Handles change events from the agreement subscribed in Activate(subject). Only three
        /// property names get a response, and any other name is ignored.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Included")
            {
                ToggleRibbonState(IsActive && Subject != null && Subject.Included);
            }
            else if (e.PropertyName == "EvvaRexInvStrategy")
            {
                // A new strategy replaces the agreement's funds with its core funds at their
                // computed shares (getCoreFunds(true)). A strategy cleared to null leaves both the
                // funds and the view unchanged.
                if (Subject.EvvaRexInvStrategy != null)
                {
                    IList<CoreFundSelection> funds = getCoreFunds(true);
                    View.CoreFunds = funds;
                }

            }
            else if(e.PropertyName == "Funds")
            {
                View.FundsMatchProfile = FundsMatchProfile();
            }
        }

        /// <summary>
        /// Builds the Copy menu from the other included agreements of the same parent product. Each
        /// one gives two entries, one to copy into it and one to copy from it, so one other
        /// agreement yields 2 items.
        /// </summary>
        private IEnumerable<AgreementCopyMenu> GetAgreements()
        {
            Product product = Subject.GetParent<Product>();
            var menu = new List<AgreementCopyMenu>();
            foreach (var agreement in product.Agreements.Where(a => a != Subject && a.Included))
            {
                menu.Add(new AgreementCopyMenu(agreement, false));
                menu.Add(new AgreementCopyMenu(agreement, true));
            }

            return menu;
        }

        /// <summary>
        /// Without a ribbon state object there is nothing to update, so the method returns early.
        /// </summary>
        private void ToggleRibbonState(bool activate)
        {
            if (State == null)
                return;

            var rule = new PropertyStateInfo();
            // With no subject the rule keeps its default state, so only a read-only Funds rule
            // blocks enabling.
            if (Subject != null)
                Subject.Rules.GetPropertyInfo("Funds", rule);

            if (activate && rule.State != EvvaRex.SalesGear.Core.State.ReadOnly)
            {
                State.Enable("Commands.Funds.Select", SelectFunds);
                State.Enable("Commands.Funds.SplitEqual", SplitEqually);
                State.Enable("Commands.Funds.Reset", Reset);
                State.Enable("Commands.Funds.Clear", Clear);

                IEnumerable<AgreementCopyMenu> agreements = GetAgreements();
                // Each other agreement adds two entries, so a count above 1 means at least one
                // other included agreement exists. When the count is 0, Copy is left as it was and
                // is not explicitly disabled.
                if (agreements.Count() > 1)
                {
                    State.Enable("Commands.Funds.Copy", agreements, Copy);
                }
            }
            else
            {
                State.Disable(new string[]
                              {
                                  "Commands.Funds.Select", "Commands.Funds.SplitEqual", "Commands.Funds.Reset",
                                  "Commands.Funds.Clear", "Commands.Funds.Copy"
                              });
            }
            State.RefreshRibbon();
        }

        /// <summary>
        /// Subscribes to property changes before base.Activate. A null FundSplitDecimals gives the
        /// view a split precision of 0.
        /// </summary>
        public override void Activate(Agreement subject)
        {
            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += PropertyChanged;
            View.SplitPrecision = subject.Info.FundSplitDecimals ?? 0;
            base.Activate(subject);
            this.View.InvestmentStrategies = TELRIVIOStrategies.Items;
            View.FundsMatchProfile = FundsMatchProfile();
        }

        /// <summary>
        /// Returns true only when every core fund of the strategy holds exactly the share that
        /// getCoreFunds gives it.
        /// </summary>
        public bool FundsMatchProfile()
        {
            if (Subject.EvvaRexInvStrategy == null)
                return false;

            // Passing false only reads the core funds and leaves the agreement's Funds untouched.
            IList<CoreFundSelection> funds = getCoreFunds(false);
            bool correctSelection = false;
            foreach (CoreFundSelection corefnd in funds)
            {
                // With no funds selected the loop never sets the flag, so the result stays false.
                if (Subject.Funds.Count > 0)
                {
                    Fund fund = Subject.Funds.FirstOrDefault(fnd => fnd.Info.Id == corefnd.InnerFund.Id);
                    // With no core funds the loop body never runs, so there is no division by zero.
                    decimal amount = CoreFundShare(funds, corefnd);
                    // Every core fund must be present with a non-null Split equal to its computed
                    // share. The first mismatch stops the loop and the result is false.
                    correctSelection = fund != null && fund.Split == amount && fund.Split != null;
                    if (!correctSelection)
                    {
                        break;
                    }
                }
            }
            return correctSelection;
        }

        /// <summary>
        /// Shows the strategy's core funds without rewriting the agreement's funds, unlike a
        /// strategy change or Reset.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            if (Subject.EvvaRexInvStrategy != null)
            {
                View.CoreFunds = getCoreFunds(false);
            }
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);

            ToggleRibbonState(Subject.Included && IsActive);

        }

        /// <summary>
        /// Lets the user pick funds in a modal selection dialog and applies the selection to the
        /// agreement. Cancelling leaves the funds unchanged.
        /// </summary>
        public void SelectFunds()
        {
            View.PostCurrentEditor();
            SimpleItemSelectionController<CoreFundSelection> controller;
            // The waiter is started with 2 steps, one for each Step call below.
            using (var waiter = WaitingService.Start(2))
            {
                // Candidates come from the agreement's normal funds for the current intermediary's
                // profile, filtered by the agreement's green-only setting.
                var fs = Subject.Info.GetNormalFunds(_uiContext.GetContext<Domain.Intermediary.Intermediary>().Profile, Subject.GetOnlyGreenFunds());
                waiter.Step();
                controller = new SimpleItemSelectionController<CoreFundSelection>(fs, true, true);
                // Adds the funds already on the agreement to the controller, so the dialog opens
                // with them.
                foreach (Fund fund in Subject.Funds)
                {
                    controller.AddItem(new FundSelection(fund.Info));
                }
                controller.AllowSearch = true;
                waiter.Step();
            }
            bool ok = ApplicationController.RunModal<SelectItemsPresenter<CoreFundSelection>, IItemSelectionController<CoreFundSelection>>(controller);
            if (!ok)
                return;
            // The selection is copied into a new list before it is passed to the agreement.
            Subject.UpdateSelectedFunds(new List<CoreFundSelection>(controller.SelectedItems));


        }
        /// <summary>
        /// Gets the IAT funds for the current intermediary's profile and keeps those whose rating
        /// matching the strategy Id equals 1. For example, strategy 3 checks Rating3. An Id outside
        /// 1 to 6 keeps no funds.
        /// </summary>
        private IList<CoreFundSelection> getCoreFunds(bool updateFundsCollection)
        {
            IEnumerable<CoreFundSelection> coreFunds = Subject.Info.GetIATFunds(
                                                           null, _uiContext.GetContext<Domain.Intermediary.Intermediary>().Profile, false, false);
            var funds = new List<CoreFundSelection>();
            foreach (CoreFundSelection corefnd in coreFunds)
            {
                switch (Subject.EvvaRexInvStrategy.Id)
                {
                    case 1:
                        if (corefnd.InnerFund.IATFundInfo.Rating1 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                    case 2:
                        if (corefnd.InnerFund.IATFundInfo.Rating2 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                    case 3:
                        if (corefnd.InnerFund.IATFundInfo.Rating3 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                    case 4:
                        if (corefnd.InnerFund.IATFundInfo.Rating4 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                    case 5:
                        if (corefnd.InnerFund.IATFundInfo.Rating5 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                    case 6:
                        if (corefnd.InnerFund.IATFundInfo.Rating6 == 1)
                        {
                            funds.Add(corefnd);
                        }
                        break;

                }
            }
            // When asked, replaces the agreement's funds with a new Fund per core fund, each
            // resolved from the container and given its CoreFundShare. If no fund matched, the
            // agreement ends with no funds.
            if (updateFundsCollection)
            {
                Subject.Funds.Clear();
                foreach (CoreFundSelection fund in funds)
                {
                    Fund f = IocContainer.Resolve<Fund>();
                    f.Info = fund.InnerFund;
                    f.Split = CoreFundShare(funds, fund);
                    Subject.Funds.Add(f);
                }
            }

            return funds;
        }

        /// <summary>
        /// The integer split gives every core fund the same whole share and the last fund the
        /// remainder too, so 3 funds get 33, 33 and 34, which totals 100.
        /// </summary>
        private static int CoreFundShare(IList<CoreFundSelection> funds, CoreFundSelection fund)
        {
            // For example, 6 core funds give 100 / 6 = 16 each, and the last also gets 100 % 6 =
            // 4, so 16 × 5 + 20 = 100.
            return 100 / funds.Count + (fund == funds[funds.Count - 1] ? 100 % funds.Count : 0);
        }

        /// <summary>
        /// Splits must be set first, because the amounts are calculated from them.
        /// </summary>
        public void SplitEqually()
        {
            View.PostCurrentEditor();
            Subject.SplitFundsEqually();
            Subject.CalculateFundAmountsFromSplits();
        }

        /// <summary>
        /// Puts the agreement's funds back to the strategy's core funds and shares and shows the
        /// list. This reads the strategy Id, so a strategy must be set.
        /// </summary>
        public void Reset()
        {
            View.PostCurrentEditor();
            View.CoreFunds = getCoreFunds(true);
        }

        public void Clear()
        {
            View.PostCurrentEditor();
            // After the funds are cleared the match flag is recomputed, so it becomes false.
            Subject.ClearFunds();
            View.FundsMatchProfile = FundsMatchProfile();
        }

        /// <summary>
        /// Copies funds between this agreement and the menu item's agreement, in the direction
        /// chosen by From. The target's funds are cleared first.
        /// </summary>
        public void Copy(int index, AgreementCopyMenu item)
        {
            View.PostCurrentEditor();
            var from = item.From ? item.Agreement : Subject;
            var to = item.From ? Subject : item.Agreement;

            to.Funds.Clear();
            foreach (Fund fund in from.Funds)
            {
                // Source funds are matched to the target by ContractGroupFundInfo among the
                // target's allowed funds. A fund with no match is dropped, and a null split is
                // copied as 0.
                FundAgreementInfo newFundInfo = to.Info.AllowedFunds.FirstOrDefault(f => f.ContractGroupFundInfo == fund.Info.ContractGroupFundInfo);
                if (newFundInfo != null)
                {
                    to.SelectFund(newFundInfo, fund.Split ?? 0);
                }
            }

        }

        /// <summary>
        /// Uses the territory symbol of the parent contract, and falls back to the current thread
        /// culture's currency symbol when there is no subject or contract.
        /// </summary>
        public string GetCurrencyString()
        {
            if (Subject != null)
            {
                Domain.Work.Contracts.Contract c = Subject.GetParent<Domain.Work.Contracts.Contract>();
                if (c != null)
                {
                    return c.Info.Territory.Symbol;
                }
            }
            return System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
        }

        /// <summary>
        /// One Copy menu entry. From true means copy from Agreement into the current agreement, and
        /// false means copy into Agreement.
        /// </summary>
        public class AgreementCopyMenu
        {
            internal AgreementCopyMenu(Agreement agreement, bool from)
            {
                Agreement = agreement;
                From = from;
            }

            public Agreement Agreement { get; set; }
            public bool From { get; set; }

            /// <summary>
            /// Gives the menu label, for example "From " followed by the agreement's string form.
            /// </summary>
            public override string ToString()
            {
                return (From ? "From " : "To ") + Agreement;
            }
        }
    }
}
