namespace EvvaRex.SalesGear.Calculators
{
    public class GrossFundValueBeforeFeesAmount
    {
        private decimal _grossMonthlyPercentage;

        /// <summary>
        /// Initializes a new instance of the <see cref="GrossFundValueBeforeFeesAmount"/> class.
        /// </summary>
        /// <param name="grossMonthlyPercentage">The gross monthly percentage.</param>
        public GrossFundValueBeforeFeesAmount(decimal grossMonthlyPercentage)
        {
            _grossMonthlyPercentage = grossMonthlyPercentage;
        }

        /// <summary>
        /// Calculates the gross fund valuet andis given by taking the montly percentage 
        /// (perviously calculated with InterestRate.CalculateMonthlyPercentage) and multiplying 
        /// it by the sum of the Nett_Investment_Amount and Nett_Fund_Value_After_Fees_Amount for 
        /// the previous month. So
        /// 
        /// PeGFV = (NIA_Cm + NFVafA_Pm)(1+p-Gm)
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="nettFundValueAfterFeesForPreviousMonthAmount">The nett fund value after fees for previous month amount.</param>
        /// <returns></returns>
        public decimal CalculateValue(decimal nettInvestmentAmount, decimal nettFundValueAfterFeesForPreviousMonthAmount)
        {
            // Growth applies to this month's nett investment plus last month's closing value. For
            // example, (1000 + 9000) * (1 + 0.5 / 100) gives 10050.
            return (nettInvestmentAmount + nettFundValueAfterFeesForPreviousMonthAmount) 
                * (1 + (_grossMonthlyPercentage / 100));
        }
    }
}
