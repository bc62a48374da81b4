namespace EvvaRex.SalesGear.Calculators
{
    public class NettFundValueAfterFeesAmount
    {
        private FundGroups _fundGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="NettFundValueAfterFeesAmount"/> class.
        /// </summary>
        /// <param name="fundGroup">The fund group.</param>
        public NettFundValueAfterFeesAmount(FundGroups fundGroup)
        {
            this._fundGroup = fundGroup;
        }

        /// <summary>
        /// Calculates the standard nett fund value after fees amount. 
        /// This is calculated by first determining if the total expenses amount is 
        /// greater than zero. 
        /// If it is then the Nett_Fund_Value_After_Fees_Amount is calculated as:
        /// 
        /// NFVafA = PeGFV - TOTAL_EXPm - I_m
        /// 
        /// Where PeGFV is the Gross_Fund_Value_Before_Fees_Amount, I is 
        /// the income for the month, m means the current month.
        /// 
        /// If there are no fees for the current calc (TOTEXP=0) then the 
        /// Nett_Fund_Value_After_Fees_Amount is computed as 
        /// 
        /// NFVafA_m = (NIA_Cm + NFVafA_Pm - I_m)(1 + p - Gm)
        /// 
        /// </summary>
        /// <param name="month">The month.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="grossFundValueBeforeFeesAmount">The gross fund value before fees amount.</param>
        /// <param name="totalExpensesAmount">The total expenses amount.</param>
        /// <param name="incomeAmount">The income amount.</param>
        /// <param name="previousMonthNettFundValueAfterFeesAmount">The nett fund value before fees amount.</param>
        /// <param name="grossMonthlyPercentage">The gross monthly percentage.</param>
        /// <returns></returns>
        public decimal CalculateStandardNettFundValueAfterFeesAmount(int month,
                                                                    decimal nettInvestmentAmount,
                                                                    decimal grossFundValueBeforeFeesAmount,
                                                                    decimal totalExpensesAmount,
                                                                    decimal incomeAmount,
                                                                    decimal previousMonthNettFundValueAfterFeesAmount,
                                                                    decimal grossMonthlyPercentage)
        {
            // The standard calculation is the elite one with both bonuses set to zero.
            return this.CalculateEliteNettFundValueAfterFeesAmount(month,
                                                                   nettInvestmentAmount,
                                                                   grossFundValueBeforeFeesAmount,
                                                                   totalExpensesAmount,
                                                                   incomeAmount,
                                                                   previousMonthNettFundValueAfterFeesAmount,
                                                                   grossMonthlyPercentage,
                                                                   0,
                                                                   0);
        }

        /// <summary>
        /// Calculates the elite nett fund value after fees amount.
        /// This is calculated by first determining if the total expenses amount is 
        /// greater than zero. 
        /// If it is then the Nett_Fund_Value_After_Fees_Amount is calculated as:
        /// 
        /// NFVafA = PeGFV - TOTAL_EXPm - I_m
        /// 
        /// Where PeGFV is the Gross_Fund_Value_Before_Fees_Amount, I is 
        /// the income for the month, m means the current month.
        /// 
        /// If there are no fees for the current calc (TOTEXP=0) then the 
        /// Nett_Fund_Value_After_Fees_Amount is computed as 
        /// 
        /// NFVafA_m = (NIA_Cm + NFVafA_Pm - I_m)(1 + p - Gm)
        /// 
        /// </summary>
        /// <param name="month">The month.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="grossFundValueBeforeFeesAmount">The gross fund value before fees amount.</param>
        /// <param name="totalExpensesAmount">The total expenses amount.</param>
        /// <param name="incomeAmount">The income amount.</param>
        /// <param name="previousMonthNettFundValueAfterFeesAmount">The nett fund value before fees amount.</param>
        /// <param name="grossMonthlyPercentage">The gross monthly percentage.</param>
        /// <returns></returns>
        public decimal CalculateEliteNettFundValueAfterFeesAmount(int month,
                                                                  decimal nettInvestmentAmount,
                                                                  decimal grossFundValueBeforeFeesAmount,
                                                                  decimal totalExpensesAmount,
                                                                  decimal incomeAmount,
                                                                  decimal previousMonthNettFundValueAfterFeesAmount,
                                                                  decimal grossMonthlyPercentage,
                                                                  decimal eliteSizeBonus,
                                                                  decimal eliteTermBonus)
        {
            // Any positive expense switches to subtracting from the precomputed gross value. Zero
            // or negative expenses recompute growth from the nett figures instead.
            if (totalExpensesAmount > 0)
            {
                // The size bonus is added in every month that has expenses.
                decimal netFundVal = grossFundValueBeforeFeesAmount - totalExpensesAmount - incomeAmount + eliteSizeBonus;

                // The term bonus is added only from TERM_BONUS_ADD_MONTH, matching the
                // accumulation that stops at that month in EliteTermBonus.
                if (eliteTermBonus > 0 && month >= CalculatorConstants.TERM_BONUS_ADD_MONTH)
                {
                    netFundVal += eliteTermBonus;
                }

                return netFundVal;
            }
            else
            {
                // Income is deducted before growth on this path, unlike the expense path. For
                // example, (0 + 10000 - 100) * 1.005 gives 9949.5.
                return (nettInvestmentAmount + previousMonthNettFundValueAfterFeesAmount - incomeAmount)
                    * (1 + (grossMonthlyPercentage / 100));
            }
        }
    }
}
