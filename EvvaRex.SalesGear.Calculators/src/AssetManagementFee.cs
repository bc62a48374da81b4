/*
 * Computes a split-weighted asset management fee percentage once, during construction, and turns
 * it into a monthly fee amount on request. One constructor pulls the funds out of agreements
 * through ApplicableFunds; the other takes the fund-to-split map as given. Both then run the same
 * weighting step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class AssetManagementFee
    {
        protected FundGroups _fundGroup;

        /// <summary>
        /// Maps each fund to its split percentage. Every key must be an ICoreFund, because the
        /// weighting casts to it and would otherwise throw InvalidCastException.
        /// </summary>
        protected IDictionary<IFund, decimal> _applicableFunds;

        protected decimal _assetManagementFeePercentage;

        public decimal AssetManagementFeePercentage
        {
            get { return _assetManagementFeePercentage; }
        }

        public AssetManagementFee(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _fundGroup = fundGroup;

            var applFunds = new ApplicableFunds(listOfAgreements);
            applFunds.ExtractApplicableFundsForAveragingTrailCharges(_fundGroup);
            _applicableFunds = applFunds.ApplicableFundList;

            CalcWeightedAssetManagerFeePerc();
        }

        public AssetManagementFee(FundGroups fundGroup, IDictionary<IFund, decimal> applicableFunds)
        {
            _fundGroup = fundGroup;
            _applicableFunds = applicableFunds;
            CalcWeightedAssetManagerFeePerc();
        }

        /// <summary>
        /// Sums each split divided by 100 times the fund's asset management fee plus its underlying
        /// FOF fee, divides by the split total, then multiplies by 100. Example: 60% at 1.0 and 40%
        /// at 2.0 give 0.6 + 0.8 = 1.4, then 0.014, then 1.4. An empty map skips the division and
        /// leaves 0.
        /// </summary>
        private void CalcWeightedAssetManagerFeePerc()
        {
            decimal totalSplitPercentages = 0;

            _assetManagementFeePercentage = 0;
            foreach (KeyValuePair<IFund, decimal> fund in _applicableFunds)
            {
                totalSplitPercentages += fund.Value;
                _assetManagementFeePercentage += fund.Value / 100 * (((ICoreFund)fund.Key).CoreFundInfo.AssetManagementFee + ((ICoreFund)fund.Key).CoreFundInfo.UnderlyingFOFFee);
            }

            if (totalSplitPercentages > 0)
            {
                _assetManagementFeePercentage /= totalSplitPercentages;
            }

            _assetManagementFeePercentage *= 100;
        }

        public decimal CalcAssetManagementFeeAmount(decimal grossFundValueBeforeFeesAmount, decimal trailAdministrationFeePercentage, decimal trailRemunerationFeePercentage)
        {
            decimal totalAnnualFeePercNoFOF = 0;

            // For this group, the trail administration and remuneration percentages come off the
            // weighted fee first, floored at zero. For example, 1.5 - 0.5 - 0.25 = 0.75 gives an
            // annual factor of 0.9925.
            if(_fundGroup == FundGroups.EliteOrAllInFee)
            {
                totalAnnualFeePercNoFOF = 1.0M - (Math.Max(0, (_assetManagementFeePercentage - trailAdministrationFeePercentage - trailRemunerationFeePercentage)) / 100);
            }else{
                totalAnnualFeePercNoFOF = 1.0M - _assetManagementFeePercentage / 100;
            }

            decimal monthlyFeePerc = decimal.Divide(1, 12);

            CalcUtilities.RaiseDecimalToPower(totalAnnualFeePercNoFOF, monthlyFeePerc);

            // One minus the annual factor raised to 1/12 is the monthly fee fraction, which is
            // applied to the gross value.
            decimal monthlyCombinedFeePerc = 1.0M - CalcUtilities.RaiseDecimalToPower(totalAnnualFeePercNoFOF, monthlyFeePerc);

            return monthlyCombinedFeePerc * grossFundValueBeforeFeesAmount;
        }

    }
}
