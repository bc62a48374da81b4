namespace EvvaRex.SalesGear.Calculators
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Calculators.Interfaces;
    using EvvaRex.SalesGear.Reference.Shared;

    /// <summary>
    /// Calculates Term Bonus for Elites.
    /// </summary>
    public class EliteTermBonus
    {
        private decimal _percentageOfEliteAndAllInFeeWhichIsElite;
        private IProductCode _productCode;
        private string _brandCode = string.Empty;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EliteTermBonus"/> class.
        /// </summary>
        /// <param name="listOfAgreements">The list of agreements.</param>
        public EliteTermBonus(IProductCode productCode, string brandCode, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            this._productCode = productCode;
            this._brandCode = brandCode;

            // This object will allow to determine which percentage of the Agreements
            // That are Elite or All Fee is Elite
            ApplicableFunds applicableFunds = new ApplicableFunds(listOfAgreements);

            // Both shares come from the same ApplicableFunds instance, so the ratio compares like
            // with like across all agreements.
            decimal percentageOfEliteAndAllInFee = applicableFunds.GetApplicablePercentage(FundGroups.EliteOrAllInFee);
            decimal percentageOfElite = applicableFunds.GetApplicablePercentage(FundGroups.Elite);
            // With no Elite or All-In Fee share the ratio stays at its default of zero, which
            // avoids a division by zero and makes every term bonus zero.
            if (percentageOfEliteAndAllInFee > 0)
            {
                // Elite share of the combined group, as a percentage. For example, 20 out of 80
                // gives 25.
                _percentageOfEliteAndAllInFeeWhichIsElite = (percentageOfElite / percentageOfEliteAndAllInFee) * 100;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Calculates the elite term bonus amount.
        /// </summary>
        /// <param name="month">Month on which the TermBonus needs to be calculated</param>
        /// <param name="previousMonthTermBonusAmount">The previous month term bonus amount.</param>
        /// <param name="grossFundValueBeforeFeesAmount">The gross fund value before fees amount.</param>
        /// <param name="incomeAmount">The income amount.</param>
        /// <param name="totalExpensesAmount">The total expenses amount.</param>
        /// <returns></returns>
        public decimal CalculateEliteTermBonusAmount(int month, decimal previousMonthTermBonusAmount, decimal grossFundValueBeforeFeesAmount, decimal incomeAmount, decimal totalExpensesAmount)
        {
            // Monthly rate as a fraction, which depends on the month because the duration
            // percentage is looked up per month.
            decimal trailDurationPercent = DetermineTrailDurationPercent(month);

            // Base is the fund value after income and expenses, scaled to the Elite share. For
            // example, a 1.2% annual rate gives 0.001 a month, and a base of 8000 gives 8.
            decimal termBonusAmount = trailDurationPercent * ((grossFundValueBeforeFeesAmount - incomeAmount - totalExpensesAmount)
                * (_percentageOfEliteAndAllInFeeWhichIsElite / 100));

            // Up to and including TERM_BONUS_ADD_MONTH the bonus accumulates month on month. After
            // that month each month stands alone, because the nett fund value calculation adds the
            // bonus from that month on.
            if (month <= CalculatorConstants.TERM_BONUS_ADD_MONTH)
            {
                termBonusAmount += previousMonthTermBonusAmount;
            }

            return termBonusAmount;
        }

        private decimal DetermineTrailDurationPercent(int month)
        {
            // Retrieve the annual trail duration bonus percentage
            // It is a monthly bonus so will have to divide the annual percentage by 12
            return Expenses.CalcTrailDurationBonusPercentage(_brandCode, _productCode,month) / 100 / 12;
        }

        #endregion
    }
}
