namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvvaRex.SalesGear.Reference.Shared;

    public class IncomeAmount
    {
        private Frequency _incomeFrequency;
        private decimal _incomePercentage;
        private FundGroups _fundGroup;
        private decimal _newIncomeAmount;
        private decimal _newIncomePercentage;
        bool _useWithdrawalAmount = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="IncomeAmount"/> class.
        /// </summary>
        /// <param name="incomeFrequency">The income frequency.</param>
        /// <param name="incomePercentage">The income percentage.</param>
        /// <param name="listOfAgreements">The list of agreements.</param>
        /// <param name="fundGroup">The fund group.</param>
        public IncomeAmount(Frequency incomeFrequency, decimal incomePercentage, IEnumerable<CalcAgreementDetails> listOfAgreements,
                            FundGroups fundGroup)
        {
            this._incomeFrequency = incomeFrequency;
            this._incomePercentage = incomePercentage;
            this._fundGroup = fundGroup;

            if (listOfAgreements != null)
            {
                ApplicableWithdrawalFunds awFunds = new ApplicableWithdrawalFunds(listOfAgreements);

                // These are computed only when agreements are supplied. Otherwise the amount stays
                // zero and the withdrawal path is never taken.
                this._newIncomeAmount = awFunds.CalcWithDrawalAmount(this._fundGroup);
                this._newIncomePercentage = awFunds.CalcWithDrawalPercentage(this._fundGroup);
                // Determine weather or not we should use the withdrawal amount, this will only be relevant for once off withdrawals, 
                // not schedule amount withdrawals.
                this._useWithdrawalAmount = this.UseWithdrawalAmount(listOfAgreements);
            }
        }
        
        /// <summary>
        /// Determines if the system should use the withdrawal amount.
        /// </summary>
        /// <param name="listOfAgreements">The list of agreements.</param>
        /// <returns></returns>
        private bool UseWithdrawalAmount(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            foreach (CalcAgreementDetails calcAgreement in listOfAgreements)
            {
                // The first non-scheduled agreement decides the flag, and any later ones are
                // ignored.
                if (!(calcAgreement.InputParameters is ScheduledInvestmentInputParameters))
                {
                    return calcAgreement.InputParameters.UseWithdrawalAmount;
                }
            }

            return false;
        }

        /// <summary>
        /// Calculates the income amount paid from a product. The formula for the
        /// income is:
        /// 
        /// Ipm = (NIA_Cm *I_p)/F (where m is current month, p is the previous month
        /// so
        /// Ipm = (NFVaf_pm * I_p)/F)
        /// 
        /// provision is made that:
        /// if the Income_Frequency is 0 then there is no multuple or divisor.
        /// 
        /// Also plan has been intructed to pay the income for x number of times
        /// this means that in the light of a grace mnoth (2months) for income, 
        /// PrO2 (Profession Invest extra), project income for 25 years but plan 
        /// income for 24.5 years (with 6 months paid in advance) - income will need
        /// to be nil for the last 3 months - in effect income has been planned 
        /// so the income gets multiplied by 13/12 (all sub calcs).
        /// 
        /// </summary>
        /// <param name="month">The month for which the calc is done.</param>
        /// <param name="currentMonthNettInvestmentAmount">The current month nett investment.</param>
        /// <param name="previousMonthNettFundValueAfterFeesAmount">The nett fund value before fees previous month.</param>
        /// <param name="previousIncomeAmount">The income amount of the previous month.</param>
        /// <returns></returns>
        public decimal CalculateIncomeAmount(int month,
                                             decimal currentMonthNettInvestmentAmount,
                                             decimal previousMonthNettFundValueAfterFeesAmount,
                                             decimal previousIncomeAmount)
        {
            // When this value is zero _incomeFrequency will not exist.
            decimal incomeAmount = 0;

            // If we have a value, determine the income amount in the manner where a direct new figure is provided.
            if (this._useWithdrawalAmount && _incomeFrequency != null)
            {
                // A fixed withdrawal amount overrides the percentage calculation only in months
                // when payment is due. In other months the code falls through to the percentage
                // path.
                if (PayIncomeForThisMonth(month))
                {
                    return this._newIncomeAmount;
                }
            }

            // The amount is taken as a percentage. For example, 6 becomes 0.06.
            decimal incomePercentageDecimal = this._incomePercentage / 100;
            
            // Exit condition
            if (_incomeFrequency != null && incomePercentageDecimal > 0
                && PayIncomeForThisMonth(month))
            {
                // If the month = current month then the previous amount will have the sum provided
                // through FundGroups. 
                if (month == 1)
                {
                    // In effect PreviousNettFundValueAfterFees will very rarely be set on the first
                    // run so we can improve in this method and check the relevant components.
                    // This will require a bit of a stacked if.
                    incomeAmount = (currentMonthNettInvestmentAmount * incomePercentageDecimal)
                        / _incomeFrequency.Multiplier;
                }
                else if (PayTheSameAmountAsPreviously(month))
                {
                    // This check determines if awefully close :) to one year has elapsed
                    incomeAmount = previousIncomeAmount;
                }
                // Normal calculation.
                else
                {
                    // For example, a fund value of 100000 at 6% with a Multiplier of 12 gives 500
                    // a month.
                    incomeAmount = (previousMonthNettFundValueAfterFeesAmount * incomePercentageDecimal)
                        / (decimal)_incomeFrequency.Multiplier;
                }
            }
            return incomeAmount;
        }

        #region Private methods

        /// <summary>
        /// Determines the pay the same amount as previously if it has been a year since
        /// last auctioned investment.
        /// </summary>
        /// <param name="month">The month.</param>
        /// <returns></returns>
        private bool PayTheSameAmountAsPreviously(int month)
        {
            int modulus = 0;
            // divisor is the count of full years before this month. The expression is true once
            // the month is past that year's first payment month. For example, with a Divider of 3,
            // month 15 is past 12 + 3, so the previous amount is repeated.
            int divisor = Math.DivRem(month-1, 12, out modulus);
            return (month - ((12 * divisor) + (int)_incomeFrequency.Divider)) > 0;
        }

        /// <summary>
        /// Determines whether to pay income for this month.
        /// </summary>
        /// <param name="month">The month.</param>
        /// <returns>
        ///   <c>true</c> if [pay income for this month]; otherwise, <c>false</c>.
        /// </returns>
        private bool PayIncomeForThisMonth(int month)
        {
            int modulus = 0;
            // No divisor needed and as such no assignment.
            Math.DivRem(month, (int)_incomeFrequency.Divider, out modulus);
            return modulus == 0;
        }
        #endregion
    }
}
