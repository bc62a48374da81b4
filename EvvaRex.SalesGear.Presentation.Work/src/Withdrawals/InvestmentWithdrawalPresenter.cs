/*
 * Presents an investment withdrawal and keeps the view's fund amount and fund split columns in
 * step with the allocation type. Changes come either from the view's callback or from the
 * subject's PropertyChanged event. Activate decides whether the withdrawal is compulsory from the
 * parent product's source of money, and that choice also picks which allocation types are offered.
 * GetCurrencyString uses the contract territory's symbol and falls back to the thread culture's
 * symbol.
 */
using System;
using System.ComponentModel;
using System.Linq; 
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Properties;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public class InvestmentWithdrawalPresenter : SubjectPresenter<IInvestmentWithdrawalView, InvestmentWithdrawal>
    {
        public InvestmentWithdrawalPresenter(IInvestmentWithdrawalView view)
            : base(view)
        {
            // The view reports allocation-type and CMA edits through these callbacks.
            view.AllocationTypeChanged = AllocationTypeChanged;
            view.CMAChanged = CMAChanged;
        }

        public override void Activate(InvestmentWithdrawal subject)
        {
            base.Activate(subject);

            // Syncs the columns and the CMA note with the stored values before the subject's
            // change events are hooked.
            AllocationTypeChanged();
            CMAChanged();

            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += WithdrawalChanged;

            var product = subject.GetParent<InvestmentProduct>();

            if (product != null)
            {

                // Takes the first recurring or transfer agreement; without one the included text
                // is left unset.
                var agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring || agr.Info.Type == AgreementType.Transfer);
                if (agreement != null)
                    View.IncludedText = @" " + subject.Info.DomainName + Resources.RequiredText + "  (" + (string)agreement.Info.PaymentName + Resources.OnlyText + ")";
            }

            
            //Is not compulsary if it is not a compulsary work type
            bool mustLoadCommision = product != null && !(product.SourceOfMoney == SourceOfMonies.Voluntary);

            // Compulsory only when a product is found and its source of money is not Voluntary; a
            // missing product makes it optional.
            View.IsCompulsory = mustLoadCommision;

            View.AmountDecimals = subject.Info.AmountDecimals;
            View.PercentageDecimals = subject.Info.PercentageDecimals;

            View.Frequencies = Subject.Info.AllowedFrequencies;

            // Compulsory withdrawals offer annual income amount or percent; optional ones offer
            // amount per frequency or percentage of fund.
            if (mustLoadCommision)
            {
                View.AllocationTypes = new[] { AllocationTypes.AnnualIncomeAmount,  AllocationTypes.AnnualIncomePercent };
            }
            else
            {
               View.AllocationTypes = new[] { AllocationTypes.AmountPerFrequency, AllocationTypes.PercentageOfFund };
            }
            
            View.Modes = Subject.Info.AllowedModes;
            View.FundAllocationTypes = Subject.Info.AllowedFundAllocationTypes;

            View.FundAmountDecimals = subject.Info.FundAmountDecimals;
            View.FundSplitDecimals = subject.Info.FundSplitDecimals;
        }

        /// <summary>
        /// Only an AllocationType change is acted on; other property changes are ignored.
        /// </summary>
        private void WithdrawalChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AllocationType")
            {
                AllocationTypeChanged();
            }
        }

        private void AllocationTypeChanged()
        {
            // Exactly one column shows: fund amount when the type allows it and the allocation
            // type is amount-based, fund split otherwise. PercentageOfFund, for example, always
            // shows the split column.
            var showFundAmount = Subject.Info.AllowFundAmountAllocation &&
              (Subject.AllocationType == AllocationTypes.AmountPerFrequency ||
              Subject.AllocationType == AllocationTypes.AnnualIncomeAmount);
            View.ShowFundAmountColumn = showFundAmount;
            View.ShowFundSplitColumn = !showFundAmount;
        }

        private void CMAChanged()
        {
            // The top-up note follows the subject's UseCMA flag.
            View.ShowCMATopUpNote = Subject.UseCMA;
        }

        public String GetCurrencyString()
        {
            if (Subject != null)
            {
                var contract = Subject.GetParent<Domain.Work.Contracts.Contract>();

                if (contract != null)
                {
                    // The contract's territory symbol takes precedence over the machine's culture.
                    return contract.Info.Territory.Symbol;
                }
            }

            // Used when there is no subject or no parent contract.
            return System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
        }
    }
}
