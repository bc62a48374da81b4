/*
 * Computes a capital charge percentage for one fund group from the funds that ApplicableFunds
 * selects for trail-charge averaging. Each fund's guarantee rate is weighted by its split,
 * normalised by the total split and scaled by 1.1. The constructor does all the work, so the
 * property only reads the stored result.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class CapitalCharge  
    {
        protected FundGroups _fundGroup;
        protected IDictionary<IFund, decimal> _applicableFunds;
        protected decimal _capitalChargePercentage;
   
        public decimal CapitalChargePercentage
        {
            get{return _capitalChargePercentage;}
        }

        public CapitalCharge(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _fundGroup = fundGroup;
            var funds = new ApplicableFunds(listOfAgreements);
            funds.ExtractApplicableFundsForAveragingTrailCharges(_fundGroup);
            _applicableFunds = funds.ApplicableFundList;
            CalcWeightedCapitalChargePerc();
        }

        private void CalcWeightedCapitalChargePerc()
        {
            var totalSplit = 0m;
            _capitalChargePercentage = 0m;
            foreach (var applFund in _applicableFunds)
            {
                totalSplit += applFund.Value;
                // Each rate is weighted by split/100, and the later division by the total split
                // divides by 100 once more. Example: splits 60 and 40 with rates 2 and 3 give (1.2
                // + 1.2) / 100 = 0.024, and times 1.1 that is 0.0264.
                _capitalChargePercentage += ((applFund.Value / 100) * applFund.Key.ContractFundInfo.GuaranteeRate);
            }
            // normalize
            if (totalSplit>0)
                _capitalChargePercentage = _capitalChargePercentage/totalSplit;
            
            // With no applicable funds the sum stays 0, so the result is 0.
            _capitalChargePercentage = _capitalChargePercentage * 1.1m;
        }
    }
}
