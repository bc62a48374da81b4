/*
 * Computes per-term expense-type gaps by bisection, as the EAC path of MaxReductionInYieldStrategy
 * does. It works through Expenses.CalcTELRIVIOExpensesAndNettInvestment, with extra recurring, AUM
 * and other-product inputs and a list of overhead refunds. A target projection at the given rate
 * with EACExpenseTypes.None runs first. Its monthly refunds are then handed to every trial
 * projection, so the target must be projected before any search starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;


namespace EvvaRex.SalesGear.Calculators
{
    public class TELRIVIOReductionInYieldStrategy
    {
        #region Fields

        private Channel _channel;

        private IEnumerable<CalcAgreementDetails> _agreements;

        #endregion

        #region Constructor init

        public TELRIVIOReductionInYieldStrategy(Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _channel = channel;
            _agreements = listOfAgreements;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes the call through, casting the rate to decimal and forwarding
        /// overheadRefundResult.
        /// </summary>
        public IList<InvestmentAndFees> GetProjections(int numberOfMonths, double annualProjectionRate, EACExpenseTypes excludedExpense, decimal? overrideInvestment, decimal flexibleAUM, bool hasAnyRecurring, decimal regularAUM, decimal netLSOtherProducts, decimal netRecurringOtherProduct, IList<double> overheadRefundResult)
        {
            var monthlyProjections = Expenses.CalcTELRIVIOExpensesAndNettInvestment(_agreements, (decimal)annualProjectionRate, excludedExpense, numberOfMonths, overrideInvestment, flexibleAUM, hasAnyRecurring, regularAUM, netLSOtherProducts, netRecurringOtherProduct, overheadRefundResult);
            return monthlyProjections;
        }

        /// <summary>
        /// Terms are fixed at 1, 3, 5 and 10 years, so the target projection must hold at least 120
        /// entries; otherwise indexing throws ArgumentOutOfRangeException.
        /// </summary>
        public ReductionInYieldResult CalculateReductionInYield(decimal annualProjectionRate, decimal flexibleAUM, bool hasAnyRecurring, decimal regularAUM, decimal netLSOtherProducts, decimal netRecurringOtherProduct)
        {
            int[] terms = new int[] { 12, 36, 60, 120 };
            var EACResult = new List<EACResult>();
            double projectionRate;
            projectionRate = Math.Pow(1 + (double)annualProjectionRate / 100, 1.0 / 12) - 1;
            int numberOfIllustrativeMonths = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS * 12;
            EACExpenseTypes[] expenses;
            EACExpenseTypes expense = EACExpenseTypes.None;
            IList<double> ovehRefundResult = new List<double>();
            // The refund list is still empty at this call and is filled only after it returns.
            IList<InvestmentAndFees> targetProjection = GetProjections(numberOfIllustrativeMonths, (double)annualProjectionRate, expense, null, flexibleAUM, hasAnyRecurring, regularAUM, netLSOtherProducts, netRecurringOtherProduct, ovehRefundResult);
            // Collects one refund for each target entry before any bisection, so every trial
            // projection gets the target's refunds.
            foreach (InvestmentAndFees item in targetProjection) { ovehRefundResult.Add(item.OverheadsRefund); }
            expenses = new EACExpenseTypes[] { EACExpenseTypes.AdviceCharges, EACExpenseTypes.AdminCharges, EACExpenseTypes.OtherCharges };
            foreach (int term in terms)
            {
                numberOfIllustrativeMonths = term;
                double targetNettInvestment = targetProjection[term - 1].NettInvestment;
                EACResult resultItem = new EACResult();
                IDictionary<EACExpenseTypes, decimal> result = new Dictionary<EACExpenseTypes, decimal>();
                resultItem.Term = term / 12;
                resultItem.TotalEAC = 0;
                double rateUpperBound = 10;
                double rateLowerBound = -20;
                double rateDiff = rateUpperBound - rateLowerBound;
                double CAGR = 0;
                IList<InvestmentAndFees> projections = null;
                int loopCount = 0;
                // Each expense type gets its own search on -20 to 10, halved until the width is
                // under 0.0001. That is 19 projections for each type and term.
                foreach (EACExpenseTypes itemType in expenses)
                {
                    rateUpperBound = 10;
                    rateLowerBound = -20;
                    rateDiff = rateUpperBound - rateLowerBound;
                    CAGR = 0;
                    projections = null;
                    loopCount = 0;
                    do
                    {
                        CAGR = rateLowerBound + (rateUpperBound - rateLowerBound) / 2;
                        projections = GetProjections(numberOfIllustrativeMonths, CAGR,
                                                     itemType, null, flexibleAUM, hasAnyRecurring, regularAUM, netLSOtherProducts, netRecurringOtherProduct, ovehRefundResult);
                        // Clamped at zero. A value below the target means the trial rate is too
                        // low, so the lower bound rises.
                        double calculatedNetInvestment = Math.Max(0, projections[numberOfIllustrativeMonths - 1].NettInvestment);
                        if (calculatedNetInvestment < targetNettInvestment)
                        {
                            rateLowerBound = CAGR;
                        }
                        else
                        {
                            rateUpperBound = CAGR;
                        }
                        rateDiff = rateUpperBound - rateLowerBound;
                        loopCount += 1;
                    }
                    while (rateDiff >= 0.0001);
                    // The gap is rounded to one decimal, halves away from zero, and added to the
                    // term total; for example, gaps of 0.6, 0.4 and 0.3 give 1.3.
                    decimal calcResult = Math.Round((annualProjectionRate - (decimal)CAGR), 1, MidpointRounding.AwayFromZero);
                    if (!result.ContainsKey(itemType))
                    {
                        result.Add(itemType, calcResult);
                    }
                    resultItem.TotalEAC += calcResult;
                }
                resultItem.EACExpenseList = result;
                EACResult.Add(resultItem);
            }
            // The 10-year total becomes the RIY, and the target projection fills both projection
            // slots.
            return new ReductionInYieldResult(annualProjectionRate, EACResult.Last().TotalEAC, targetProjection, targetProjection,
                                              EACResult, 0);
        }
        #endregion
    }
}
