/*
 * Works out the upfront administration fee for one month of an investment. The constructor stores
 * the product, brand, discount and consolidation settings and builds GrossInvestmentAmount helpers
 * over the agreements. CalcUpfrontAdminFeeAmount adds the month's fund, bond and existing values
 * into one total and checks it against a territory cutoff. It then prices the fee from the
 * "UpfrontAdminFeeAmt" limits in CalcDatabase through ExpenseCharges.CalculateTotalCharge, either
 * discounted or in full. For a consolidation, the fee is further limited by a VAT-inclusive
 * percentage charge.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    public class GalaxyUpfrontAdminFee
    {
        private decimal _existingFundValue;
        private IProductCode _productCode;
        private string _brandCode = string.Empty;
        private bool _adminFeeDiscountRequested;
        private decimal _adminFeeDiscount;
        private bool _isConsolidation;
        private IEnumerable<CalcAgreementDetails> _listOfAgreements;
        private decimal _currentMonthTotalGrossInvestmentAmount;
        
        private FundGroups _fundGroup;
        private GrossInvestmentAmount _grossInvestmentAmountAcrossAllAgreements;
        private GrossInvestmentAmount _grossInvestmentAmountAllFunds;
        private GrossInvestmentAmount _recurringGrossInvestment;
        private GrossInvestmentAmount _singleGrossInvestment;

        public GalaxyUpfrontAdminFee(FundGroups fundGroup, decimal existingFundValue, 
            IProductCode productCode, string brandCode, bool adminFeeDiscountRequested, decimal adminFeeDiscount, bool isConsolidation, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _fundGroup = fundGroup;
            _existingFundValue = existingFundValue;
            _productCode = productCode;
            _brandCode = brandCode;
            _adminFeeDiscount = adminFeeDiscount;
            _adminFeeDiscountRequested = adminFeeDiscountRequested;
            _isConsolidation = isConsolidation;
            _listOfAgreements = listOfAgreements;
            _grossInvestmentAmountAcrossAllAgreements = new GrossInvestmentAmount(_listOfAgreements, fundGroup);
            _grossInvestmentAmountAllFunds = new GrossInvestmentAmount(_listOfAgreements, FundGroups.All);
            _recurringGrossInvestment = new GrossInvestmentAmount(_listOfAgreements, _fundGroup);
            _singleGrossInvestment = new GrossInvestmentAmount(_listOfAgreements, _fundGroup);
        }

        public decimal CalcUpfrontAdminFeeAmount(int month, decimal currentMonthStandardFundsGrossInvestmentAmount, decimal currentMonthEliteFundsGrossInvestmentAmount
                                                        , decimal previousMonthStandardFundsMonthNettFundValueAfterFeesAmount, decimal previousMonthEliteFundsMonthNettFundValueAfterFeesAmount, decimal currentMonthBondsGrossValue, decimal previousMonthBondsValue )
        {   
            decimal upfrontAdminFeeAmount = 0;

            // Only fund values go into this field, not bonds or existing value; it is overwritten
            // on every call, so it reflects the latest month computed.
            _currentMonthTotalGrossInvestmentAmount = currentMonthEliteFundsGrossInvestmentAmount
                + previousMonthEliteFundsMonthNettFundValueAfterFeesAmount
                + currentMonthStandardFundsGrossInvestmentAmount
                + previousMonthStandardFundsMonthNettFundValueAfterFeesAmount;

            // Example: elite 1000 + previous elite 5000 + standard 2000 + previous standard 8000 =
            // 16000, plus bonds 3000, previous bonds 1000 and existing 10000, gives 30000 for the
            // cutoff test and the fee.
            decimal totalInvestmentAmount = _currentMonthTotalGrossInvestmentAmount
                + currentMonthBondsGrossValue
                + previousMonthBondsValue
                + _existingFundValue;

            // A consolidation is only honoured when the fund-group helper reports a positive
            // amount for CalculateGrossInvestmentAmountForSingleInvestment(1); otherwise the flag
            // passed in is ignored.
            decimal netGrossAmnt = _grossInvestmentAmountAcrossAllAgreements.CalculateGrossInvestmentAmountForSingleInvestment(1);
            bool isConsolidation = _isConsolidation && netGrossAmnt > 0;
            decimal cappedUpfrontAdminFeeAmount = 0;

            // At or above the territory cutoff no fee applies, and the method falls through to
            // return 0.
            if (IsAdminstrationFeeApplicable(totalInvestmentAmount))
            {
                decimal discountedAdminFee = 0;
                decimal normalAdmFee = 0;
                decimal preCapUpfrontAdminFeeAmnt = 0;
                if (isConsolidation)
                {
                    // The consolidation charge is the constant percentage of the total, rounded
                    // up, then grossed up by VAT for the product's territory; it stays 0 when not
                    // a consolidation, but is only read in that case.
                    preCapUpfrontAdminFeeAmnt = CalcRounding.DefaultRoundUp(totalInvestmentAmount * (CalculatorConstants.CONSOLIDATION_CHARGE_PERCENTAGE / 100));
                    preCapUpfrontAdminFeeAmnt = CalcUtilities.AddVATToValue(_productCode.Territory, preCapUpfrontAdminFeeAmnt);
                }

                if (_adminFeeDiscountRequested)
                {
                    // A discount of 100 or more leaves discountedAdminFee at 0, so the fee becomes
                    // 0, or Math.Min of the consolidation charge and 0 for a consolidation.
                    if (_adminFeeDiscount < 100)
                    {
                        discountedAdminFee = CalculateDiscountedUpfrontAdminFee(totalInvestmentAmount);
                    }

                    // For a consolidation the smaller of the two wins: a consolidation charge of
                    // 450 against a discounted fee of 300 gives 300.
                    cappedUpfrontAdminFeeAmount = isConsolidation ? Math.Min(preCapUpfrontAdminFeeAmnt, discountedAdminFee) : discountedAdminFee;
                }
                else
                {
                    normalAdmFee = CalculateNormalUpfrontAdminFee(totalInvestmentAmount);
                    cappedUpfrontAdminFeeAmount = isConsolidation ? Math.Min(preCapUpfrontAdminFeeAmnt, normalAdmFee) : normalAdmFee;                
                }

                return cappedUpfrontAdminFeeAmount;
            }

            return upfrontAdminFeeAmount;
        }



        /// <summary>
        /// South Africa and Namibia each use a strict cutoff, so a total exactly equal to the
        /// cutoff pays no fee; any other territory always pays.
        /// </summary>
        private bool IsAdminstrationFeeApplicable(decimal totalInvestmentAmount)
        {
            if (_productCode.Territory == Territories.SouthAfrica)
            {
                return totalInvestmentAmount < CalculatorConstants.SA_UPFRONT_ADMIN_FEE_CUTTOFF;
            }
            else if (_productCode.Territory == Territories.Namibia)
            {
                return totalInvestmentAmount < CalculatorConstants.NAM_UPFRONT_ADMIN_FEE_CUTTOFF;
            }

            return true;
        }

        /// <summary>
        /// The limits are looked up for the given amount, and the discount is passed as the extra
        /// argument to CalculateTotalCharge; a discount of 100 or more returns 0 without a lookup.
        /// </summary>
        private decimal CalculateDiscountedUpfrontAdminFee(decimal grossInvestmentAmount)
        {
            decimal calculatedAdminFee = 0;
          
            if (_adminFeeDiscount < 100)
            {
                List<Limit<decimal>> limits = CalcDatabase.Instance.GetLimitsBasedOnAmount("UpfrontAdminFeeAmt", _productCode, _brandCode, grossInvestmentAmount, false);

                calculatedAdminFee = ExpenseCharges.CalculateTotalCharge(grossInvestmentAmount, limits, _adminFeeDiscount);
            }
            
            return calculatedAdminFee;
        }

        /// <summary>
        /// The same limits lookup as the discounted path, but CalculateTotalCharge is called
        /// without a discount.
        /// </summary>
        private decimal CalculateNormalUpfrontAdminFee(decimal grossInvestmentAmount)
        {
            decimal calculatedAdminFee = 0;
           
            List <Limit<decimal>> limits = CalcDatabase.Instance.GetLimitsBasedOnAmount("UpfrontAdminFeeAmt", _productCode, _brandCode, grossInvestmentAmount, false);
            calculatedAdminFee = ExpenseCharges.CalculateTotalCharge(grossInvestmentAmount, limits);

            return calculatedAdminFee;
        }
    }
}
