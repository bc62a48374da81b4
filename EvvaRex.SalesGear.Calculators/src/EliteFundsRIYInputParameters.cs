/*
 * Extends the standard funds input parameters with calculators for the elite size bonus and term
 * bonus. Both are built from the same product code, brand code and agreements as the base. A
 * caller gets a month's size and term bonus first. It then passes both amounts into the elite nett
 * fund value method, which also uses the base's monthly growth rate. The term bonus takes the
 * previous month's term bonus, so months must be worked out in order, with each result fed into
 * the next.
 */
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Calculators
{
    public class EliteFundsRIYInputParameters
        : FundsRIYInputParameters
    {
        #region Calculator Output Properties

        #region EliteSizeBonus
        /// <summary>
        /// Created once in the constructor and reused for every month's size bonus.
        /// </summary>
        protected EliteSizeBonus _eliteSizeBonus;
        #endregion

        #region EliteTermBonus
        /// <summary>
        /// Created once in the constructor. It gets its running total through the previous-month
        /// argument of GetTermBonusAmount, not from this field.
        /// </summary>
        protected EliteTermBonus _eliteTermBonus;
        #endregion

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EliteFundsRIYInputParameters"/> class.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="listOfAgreements">The list of agreements.</param>
        public EliteFundsRIYInputParameters(FundGroups fundGroup, IProductCode productCode, string brandCode, Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements,
                                            Frequency withdrawFrequency, decimal withdrawPercent, decimal existingFundValue, bool adminFeeDiscountRequested, decimal adminFeeDiscount,
                                            bool isConsolidation, decimal startGrossAnnualGrowthRatePercent, GuaranteedAnnuityType guarType, int guarEscRate)
            : base(fundGroup, productCode, brandCode, channel, listOfAgreements,
                    withdrawFrequency, withdrawPercent,  existingFundValue, adminFeeDiscountRequested, adminFeeDiscount,
                                            isConsolidation, startGrossAnnualGrowthRatePercent, guarType, guarEscRate)
        {
            // The base constructor has already run, so _productCode and _brandCode hold the values
            // passed in and can be given to the bonus calculators.
            this._eliteSizeBonus = new EliteSizeBonus(this._productCode, this._brandCode, listOfAgreements);
            this._eliteTermBonus = new EliteTermBonus(this._productCode, this._brandCode, listOfAgreements);
        }

        public decimal GetSizeBonusAmount(decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthAssetManagementFeeAmount) 
        {
            // Sends this month's gross fund value before fees and its asset management fee
            // straight on to the size bonus calculator.
            return this._eliteSizeBonus.CalculateEliteSizeBonusAmount(currentMonthGrossFundValueBeforeFeesAmount, currentMonthAssetManagementFeeAmount);
        }

        public decimal GetTermBonusAmount(int month, decimal previousMonthTermBonusAmount, decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthGrossIncomeAmount, decimal currentMonthTotalExpensesAmount) 
        {
            // Last month's term bonus goes in, so the result for one month becomes the
            // previousMonthTermBonusAmount argument for the next.
            return this._eliteTermBonus.CalculateEliteTermBonusAmount(month, previousMonthTermBonusAmount, currentMonthGrossFundValueBeforeFeesAmount, currentMonthGrossIncomeAmount, currentMonthTotalExpensesAmount);
        }

        public decimal GetNettFundValueAfterFeesAmountForEliteFunds(int month, decimal currentMonthNettInvestmentAmount, decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthTotalExpenses,
                                                                    decimal currentMonthGrossIncomeAmount, decimal previousMonthNettFundValueAfterFeesAmount, decimal currentMonthSizeBonusAmount, decimal currentMonthTermBonusAmount)
        {
            // Adds the base's _grossMonthlyPercent to the caller's values. That field was set once
            // from the starting annual growth rate when the object was built.
            return this._nettFundValueAfterFeesAmount.CalculateEliteNettFundValueAfterFeesAmount(month, currentMonthNettInvestmentAmount, currentMonthGrossFundValueBeforeFeesAmount,
                                                                                                currentMonthTotalExpenses, currentMonthGrossIncomeAmount, previousMonthNettFundValueAfterFeesAmount, this._grossMonthlyPercent, currentMonthSizeBonusAmount, currentMonthTermBonusAmount);
        }
    }
}
