/*
 * Editable variant of the risk solution presenter. It reads each recommendation's current
 * agreement instead of the proposed one and adds contract views with the flag set to false. While
 * the presenter is active, it enables a Calculate ribbon command that recalculates every contract,
 * re-evaluates product premiums and then refreshes the totals once.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
    public class NeedRiskWhatIfPresenter<TModel> : NeedRiskSolutionPresenter<TModel> where TModel : BusinessRiskNeed
    {
        public NeedRiskWhatIfPresenter(INeedRiskSolutionView view)
            : base(view)
        {
            View.ReadOnly = false;
        }
        
        protected override Agreement GetAgreement(Recommendation recommendation)
        {
            return recommendation.Agreement;
        }

        protected override void AddContractView(NeedRiskContractPresenter presenter, int numRows)
        {
            View.AddContractControl(presenter, numRows, false);
        }

        #region Command Methods

        private void ToggleRibbonState()
        {
            // Calculate is enabled only while the presenter is active and disabled otherwise; the
            // ribbon is refreshed in both cases.
            if (IsActive) State.Enable("Commands.Editor.Calculate", CalculateContracts);
            else State.Disable("Commands.Editor.Calculate");
            State.RefreshRibbon();
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            ToggleRibbonState();
        }
        #endregion
        
        /// <summary>
        /// Progress uses 3 + contract-count steps: one before the loop, one per contract and two
        /// after it. For example, 4 contracts give 7 steps. Totals stay suppressed while premiums
        /// change and are summed once at the end.
        /// </summary>
        private void CalculateContracts()
        {
            using(var busy = WaitingService.Start(3 + contracts.Count))
            {
                // set this flag before the loop so we can calculate using their new premiums
                AllowCalculateTotals = false;
                busy.Step();
                foreach (var contractData in contracts)
                {
                    // Contracts that are not GreenlightContract skip Calculate, but their
                    // products' premium changes are still evaluated.
                    var contract = contractData.Contract as GreenlightContract;
                    if(contract != null)
                        contract.Calculate();
                    foreach (var item in contractData.ContractItems)
                        item.Product.EvaluatePremiumChange();
                    busy.Step();
                }
                AllowCalculateTotals = true;
                busy.Step();
                CalculateTotals();
                busy.Step();
            }
        }
    }
}
