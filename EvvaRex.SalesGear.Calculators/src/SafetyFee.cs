/*
 * Computes a safety fee percentage as the split-weighted average of per-fund fees. Each fee is
 * looked up by age, gender, annuity guarantee type, escalation rate and the fund's risk category.
 * The percentage is then applied monthly to the gross value net of asset management fees. Only the
 * Standard fund group with the annuity product code checked below gets a non-zero percentage, and
 * any other case leaves it at 0. The lookup helper is a static field created on first use and
 * shared by all instances.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using System.Collections.Generic;
using System;

namespace EvvaRex.SalesGear.Calculators
{
    public class SafetyFee 
    {
        protected FundGroups _fundGroup;
        protected IDictionary<IFund, decimal> _applicableFunds;
        protected IProductCode _productCode;
        protected int _ageLastBirthday;
        protected Gender _gender;
        protected int _escalationRate;
        protected GuaranteedAnnuityType _guarType;
        private static SafetyIncomeCodeHelper _safetyIncomeCode;
        
        protected decimal _safetyFeePercentage;
    
        public decimal SafetyFeePercentage
        {
            get{return _safetyFeePercentage;}
        }

        public SafetyFee(FundGroups fundGroup, IDictionary<IFund, decimal> applicableFunds, IProductCode productCode, GuaranteedAnnuityType guarType, int escalationRate, int ageLastBirthday, Gender gender)
        {
            _fundGroup = fundGroup;
            _applicableFunds = applicableFunds;
            _productCode = productCode;
            _ageLastBirthday = ageLastBirthday;
            _gender = gender;
            _guarType = guarType;
            _escalationRate = escalationRate;

            CalcWeightedSafetyFeePerc();
        }

        private void CalcWeightedSafetyFeePerc()
        {
            var totalSplit = 0m;
            _safetyFeePercentage = 0m;

            if (_safetyIncomeCode == null)
            {
                _safetyIncomeCode = new SafetyIncomeCodeHelper();
            }

            // Because _productCode.Id is read here, the product code must be non-null whenever
            // funds are given and the group is Standard.
            if (_applicableFunds != null && (_fundGroup == FundGroups.Standard && _productCode.Id == ProductCodes.SA_LISP_ISP01_ANNUITY.Id))
            {
                foreach (var applFund in _applicableFunds)
                {
                        var safetyFee = _safetyIncomeCode.GetSafetyFee(
                        _ageLastBirthday, 
                        _gender, 
                        _guarType, 
                        _escalationRate, 
                        applFund.Key.CoreFundInfo.RiskCategory);

                        // A fund whose fee lookup returns null still adds to the total split,
                        // which lowers the average.
                        totalSplit += applFund.Value;
                        
                        if (safetyFee != null)
                            _safetyFeePercentage += ((applFund.Value / 100) * Convert.ToDecimal(safetyFee));
                }
                // normalize
                if (totalSplit > 0)
                    _safetyFeePercentage = _safetyFeePercentage/totalSplit;

                // Dividing by the total split after weighting by split/100 leaves the average a
                // hundredth of its size, and multiplying by 100 restores it. For example, splits
                // 50 and 50 with fees 1.0 and 2.0 give 1.5.
                _safetyFeePercentage = _safetyFeePercentage * 100;
            }
        }

        public decimal CalcSafetyFeeAmount(decimal grossFundValueBeforeFeesAmount, decimal assetManagementFeeAmount)
        {
            // The annual percentage is applied to the value after the asset management fee, in
            // twelfths. For example, 1.5 on 100,000 less 1,000 gives 99,000 × 0.015 / 12 = 123.75.
            if (_fundGroup == FundGroups.Standard)
                return (grossFundValueBeforeFeesAmount - assetManagementFeeAmount)*(_safetyFeePercentage/100)/12;
            return 0;
        }
    }
}
