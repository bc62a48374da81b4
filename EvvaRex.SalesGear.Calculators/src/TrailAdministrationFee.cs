/*
 * Works out the monthly trail administration fee for a fund group. For EliteOrAllInFee, the
 * four-argument constructor precomputes an annual percentage weighted across the applicable funds,
 * and the fee is that percentage of the gross value divided by 12. For other groups, the annual
 * amount comes from Expenses.CalcTrailAdminFeeAmount and is apportioned to this fund's share
 * before dividing by 12. Built with the three-argument constructor, an EliteOrAllInFee instance
 * keeps a percentage of 0 and so charges nothing.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class TrailAdministrationFee
    {
        private FundGroups _fundGroup;
        private IProductCode _productCode;

        private string _brandCode = string.Empty;
        protected ApplicableFunds _applicableFunds;
        protected decimal _trailAdministrationFeePercentage;
        public decimal TrailAdministrationFeePercentage
        {
            get { return _trailAdministrationFeePercentage; }
        }

        /// <summary>
        /// Leaves the weighted percentage at 0 and ApplicableFunds null.
        /// </summary>
        public TrailAdministrationFee(FundGroups fundGroup, IProductCode productCode, string brandCode)
        {
            _fundGroup = fundGroup;
            _productCode = productCode;
            _brandCode = brandCode;
        }

        public TrailAdministrationFee(FundGroups fundGroup, IProductCode productCode, string brandCode, ApplicableFunds applicableFunds)
        {
            _fundGroup = fundGroup;
            _productCode = productCode;
            _brandCode = brandCode;
            _applicableFunds = applicableFunds;

            if (_fundGroup == FundGroups.EliteOrAllInFee)
            {
                CalcWeightedTrailAdministrationFeePerc();
            }
        }


        /// <summary>
        /// Computes a weighted average of the per-fund-type rate constants, using each fund's Value
        /// as its weight. Funds in the Matador group are split into SouthCityAllanGray,
        /// SouthCityMatador or other, and all the rest use the standard rate. Weights 60 and 40 on
        /// rates a and b give (0.6a + 0.4b) / 100 / 100 * 100 = 0.6a + 0.4b, and weights 30 and 20
        /// give the same.
        /// </summary>
        private void CalcWeightedTrailAdministrationFeePerc()
        {
            decimal totalPercent = 0;
            _trailAdministrationFeePercentage = 0;
            // With no ApplicableFunds the percentage ends as 0.
            if (_applicableFunds != null && _fundGroup == FundGroups.EliteOrAllInFee)
            {
                foreach (KeyValuePair<IFund, decimal> balance in _applicableFunds.ApplicableFundList)
                {
                    totalPercent += balance.Value;

                    if (_applicableFunds.IsFundApplicable(balance.Key, FundGroups.Matador))
                    {
                        if (_applicableFunds.IsFundApplicable(balance.Key, FundGroups.SouthCityAllanGray))
                        {
                            _trailAdministrationFeePercentage += ((balance.Value / 100) * CalculatorConstants.SOUTHCITY_ALLANGRAY_ADMIN_FEE_PERC);
                        }
                        else if (_applicableFunds.IsFundApplicable(balance.Key, FundGroups.SouthCityMatador))
                        {
                            _trailAdministrationFeePercentage += ((balance.Value / 100) * CalculatorConstants.SOUTHCITY_MATADOR_ADMIN_FEE_PERC);
                        }
                        else
                        {
                            _trailAdministrationFeePercentage += ((balance.Value / 100) * CalculatorConstants.SOUTHCITY_OTHER_ADMIN_FEE_PERC);
                        }
                    }
                    else
                    {
                        _trailAdministrationFeePercentage += ((balance.Value / 100) * CalculatorConstants.STANDARD_ADMIN_FEE_PERC);
                    }
                }
            }

            // Dividing by the total weight makes the result independent of whether the weights add
            // up to 100; a total of 0 skips the division and leaves 0.
            if (totalPercent > 0)
            {
                _trailAdministrationFeePercentage /= totalPercent;
            }

            _trailAdministrationFeePercentage *= 100;
        }

        public decimal CalculateTrailAdminFeeAmount(decimal grossFundValueBeforeFeesAmount, decimal grossOtherFundValue
            , decimal existingFundValue, decimal assetManagementFeeAmount)
        {
            if (_fundGroup == FundGroups.EliteOrAllInFee)
            {
                // Example: a gross value of 120000 at 1.2% gives 120000 * 1.2 / 100 / 12 = 120 for
                // the month.
                return grossFundValueBeforeFeesAmount * _trailAdministrationFeePercentage / 100 / 12;
            }
            else
            {
                // The annual fee is priced on this fund's value after asset management plus the
                // other funds' value, together with the existing value. This fund then bears its
                // share of that fee. Example: gross 51000, fee 1000, other 25000, existing 25000
                // gives 75000. With an annual fee of 1200, the share is 50000 / 100000, giving
                // 1200 * 0.5 / 12 = 50.
                decimal tcommAmount = grossFundValueBeforeFeesAmount - assetManagementFeeAmount + grossOtherFundValue;
                
                decimal annualAdminFeeAmount = Expenses.CalcTrailAdminFeeAmount(tcommAmount, existingFundValue, _productCode, _brandCode);
                // The annual amount is computed first, but a non-positive base returns 0 instead
                // of apportioning it.
                if (tcommAmount > 0)
                {
                    return annualAdminFeeAmount * ((grossFundValueBeforeFeesAmount - assetManagementFeeAmount) / (tcommAmount + existingFundValue)) / 12;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
