/*
 * Sums the fund splits of one agreement's withdrawal funds, either as percentages or as amounts,
 * for a chosen fund group. The constructor picks the list once, from the first agreement whose
 * input parameters are not scheduled-investment parameters. Both sum methods filter that list
 * through IsFundApplicable and add each matching fund's split value, counting a missing value as
 * zero. When no such agreement exists, the list stays null and both sums return 0.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class ApplicableWithdrawalFunds
    {
        /// <summary>
        /// Stays null when the agreement list is empty or holds only scheduled agreements; both sum
        /// methods check for this before looping.
        /// </summary>
        private IEnumerable<IFund> _withdrawalFunds = null;

        public ApplicableWithdrawalFunds(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            foreach (var agreement in listOfAgreements)
            {
                var scheduledFundInvestmentInputParameters = agreement.InputParameters as ScheduledInvestmentInputParameters;

                if (scheduledFundInvestmentInputParameters==null)
                {
                    // Only the first non-scheduled agreement counts, because the break stops later
                    // agreements from replacing its funds.
                    _withdrawalFunds = agreement.InputParameters.WithdrawalFunds;
                    break;
                }
            }
        }

        private bool IsFundApplicable(IFund fund, FundGroups fundGroup)
        {
            switch (fundGroup)
            {
                case FundGroups.Standard:
                    // Standard means none of the three flags is set, so a fund with only Matador
                    // set matches no group except All.
                    return !fund.ContractFundInfo.Elite && !fund.ContractFundInfo.ExclusiveAllIn && !fund.ContractFundInfo.Matador;
                case FundGroups.Elite:
                    return fund.ContractFundInfo.Elite;
                case FundGroups.AllInFee:
                    return fund.ContractFundInfo.ExclusiveAllIn;
                case FundGroups.EliteOrAllInFee:
                    return fund.ContractFundInfo.Elite || fund.ContractFundInfo.ExclusiveAllIn;
                case FundGroups.All:
                    return true;
                // Any other group value matches no fund, so the sums come out 0.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Example: an Elite fund with split 40 and a plain fund with split 60 give 60 for
        /// Standard, 40 for Elite and 100 for All.
        /// </summary>
        public decimal CalcWithDrawalPercentage(FundGroups fundGroup)
        {
            var withdrawalPercentage = 0m;
            if (_withdrawalFunds != null)
            {
                foreach (var fund in _withdrawalFunds)
                {
                    if (IsFundApplicable(fund, fundGroup))
                        withdrawalPercentage = withdrawalPercentage + (fund.FundSplit.Split ?? 0);
                }
            }
            return withdrawalPercentage;
        }

        /// <summary>
        /// Runs the same loop as CalcWithDrawalPercentage but adds FundSplit.Amount. For example,
        /// applicable amounts 1000, null and 500 give 1500.
        /// </summary>
        public decimal CalcWithDrawalAmount(FundGroups fundGroup)
        {
            var withdrawalPercentage = 0m;
            if (_withdrawalFunds != null)
            {
                foreach (var fund in _withdrawalFunds)
                {
                    if (IsFundApplicable(fund, fundGroup))
                        withdrawalPercentage = withdrawalPercentage + (fund.FundSplit.Amount ?? 0);
                }
            }
            return withdrawalPercentage;
        }
    }
}
