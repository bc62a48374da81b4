/*
 * Finds by bisection the growth rate at which a projection run with a chosen EACExpenseTypes value
 * ends on the same net investment as a target projection. The target is run at the given rate with
 * EACExpenseTypes.None, and the result is the given rate minus the found rate. Projections come
 * from Expenses through GetProjections, and the search assumes the final net investment rises with
 * the rate. CalculateReductionInYield does this once over the illustrative term with
 * EACExpenseTypes.All, or hands over to CalculateEAC, which repeats it for each term and expense
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;


namespace EvvaRex.SalesGear.Calculators
{
    public class MaxReductionInYieldStrategy
    {
        #region Fields

        private Channel _channel;

        private IEnumerable<CalcAgreementDetails> _agreements;

        #endregion

        #region Constructor init

        /// <summary>
        /// Stores the agreements used by every later projection. The EAC path reads the first one,
        /// so the list must not be empty there.
        /// </summary>
        public MaxReductionInYieldStrategy(Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _channel = channel;
            _agreements = listOfAgreements;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes the call to Expenses.CalcExpensesAndNettInvestment, casting the rate to decimal.
        /// Callers read entry term - 1 for a given term and Last() for the final entry.
        /// </summary>
        public IList<InvestmentAndFees> GetProjections(int numberOfMonths, double annualProjectionRate, EACExpenseTypes excludedExpense, decimal? overrideInvestment, decimal flexibleAUM, bool solvingEAC)
        {
            var monthlyProjections = Expenses.CalcExpensesAndNettInvestment(_agreements, (decimal)annualProjectionRate, excludedExpense, numberOfMonths, overrideInvestment, flexibleAUM, solvingEAC);
            return monthlyProjections;
        }

        public ReductionInYieldResult CalculateReductionInYield(decimal annualProjectionRate, decimal flexibleAUM, bool solvingEAC)
        {
            ReductionInYieldResult result;
            if (solvingEAC)
            {
                result = CalculateEAC(annualProjectionRate, flexibleAUM, solvingEAC);
                return result;
            }
            else
            {
                int numberOfIllustrativeMonths = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS * 12;

                // Only Namibian agreements change the month count. For them a scheduled input's
                // IllustrativeTerm is used, and later agreements overwrite earlier ones. Meeting
                // the transfer RA product id sets the months and stops the scan.
                foreach (CalcAgreementDetails calcAgreement in _agreements)
                {
                    var calcInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;

                    if (calcAgreement.InputParameters.ProductCode.Territory == Territories.Namibia)
                    {

                        if (calcAgreement.InputParameters.ProductCode.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
                        {
                            if (calcInput != null)
                            {
                                numberOfIllustrativeMonths = calcInput.IllustrativeTerm * 12;
                            }
                            else
                            {
                                // Without scheduled input, the term is capped by the years left to
                                // age 70. At age next birthday 65 that is at most 5 years, or 60
                                // months.
                                numberOfIllustrativeMonths = Math.Min(CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS, (70 - calcAgreement.InputParameters.AgeNextBirthday)) * 12;
                            }
                            break;
                        }
                        else
                        {
                            if (calcInput != null)
                            {
                                numberOfIllustrativeMonths = calcInput.IllustrativeTerm * 12;
                            }
                        }
                    }
                }

                EACExpenseTypes expense = EACExpenseTypes.None;
                EACExpenseTypes totalExpense = EACExpenseTypes.All;

                IList<InvestmentAndFees> targetProjections = GetProjections(numberOfIllustrativeMonths, (double)annualProjectionRate, expense, null, flexibleAUM, solvingEAC);

                // The search starts on 0 to 50 and halves until the width is under 1e-11. That
                // takes 43 projections, since 50 / 2^43 is about 5.7e-12.
                double rateUpperBound = 50;
                double rateLowerBound = 0;
                double rateDiff = rateUpperBound - rateLowerBound;

                double CAGR = 0;
                IList<InvestmentAndFees> projections = null;

                double targetNetInvestment = targetProjections.Last().NettInvestment;
                int loopCount = 0;
                do
                {
                    CAGR = rateLowerBound + (rateUpperBound - rateLowerBound) / 2;

                    projections = GetProjections(numberOfIllustrativeMonths, CAGR,
                                                 totalExpense, null, flexibleAUM, solvingEAC);

                    // Negative net investment is clamped to zero before comparing. A final value
                    // below the target means the trial rate is too low, so the lower bound moves
                    // up.
                    double calculatedNetInvestment = Math.Max(0, projections.Last().NettInvestment);

                    if (calculatedNetInvestment < targetNetInvestment)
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
                while (rateDiff >= 0.00000000001);

                // RIY is the given rate minus the found rate; for example, 10 minus 8.25 gives
                // 1.75. Both projection lists are returned, with no EAC results and an IMC result
                // of 0.
                return new ReductionInYieldResult(annualProjectionRate, annualProjectionRate - (decimal)CAGR, targetProjections, projections,
                                                  null, 0);
            }
        }





        /// <summary>
        /// Runs a separate bisection for each term and each of the three expense types. It stores
        /// the rounded gap for each type and their sum for each term. Only the first agreement
        /// decides the terms.
        /// </summary>
        public ReductionInYieldResult CalculateEAC(decimal annualProjectionRate, decimal flexibleAUM, bool solvingEAC)
        {
            int numberOfIllustrativeMonths = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS * 12;
            CalcAgreementDetails calcAgreement = _agreements.First();
            int[] terms;

            if (calcAgreement.InputParameters.ProductCode.SellType == SellType.SaverRetirement)
            {
                // Saver retirement projects to age 55, with at least 10 years. Age next birthday
                // 40 gives 15 years, or 180 months, so the terms are 12, 36, 60 and 180.
                numberOfIllustrativeMonths = Math.Max(10, (55 - calcAgreement.InputParameters.AgeNextBirthday)) * 12;
                terms = new int[] { 12, 36, 60, numberOfIllustrativeMonths };
            }
            else
            {
                terms = new int[] { 12, 36, 60, 120 };
            }
            var EACResults = new List<EACResult>();
            EACExpenseTypes expense = EACExpenseTypes.None;
            // The target is projected once and read at each term, so it must hold at least term
            // entries; otherwise indexing throws ArgumentOutOfRangeException.
            IList<InvestmentAndFees> targetProjection = GetProjections(numberOfIllustrativeMonths, (double)annualProjectionRate, expense, null, flexibleAUM, solvingEAC);

            EACExpenseTypes[] expenses = new EACExpenseTypes[] { EACExpenseTypes.AdviceCharges, EACExpenseTypes.AdminCharges, EACExpenseTypes.OtherCharges };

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

                // Bounds are reset for every expense type so each search stands alone. Each search
                // runs over -20 to 10 until the width is below 0.0001, which takes 19 projections
                // (30 / 2^19 is about 5.7e-5).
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
                                                     itemType, null, flexibleAUM, solvingEAC);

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




                    // The gap is rounded to one decimal, with halves going away from zero, so 0.25
                    // becomes 0.3. The ContainsKey check keeps the first value for a type.
                    decimal calcResult = Math.Round((annualProjectionRate - (decimal)CAGR), 1, MidpointRounding.AwayFromZero);

                    if (!result.ContainsKey(itemType))
                    {
                        result.Add(itemType, calcResult);
                    }
                    resultItem.TotalEAC += calcResult;
                }
                resultItem.EACExpenseList = result;
                EACResults.Add(resultItem);
            }

            // The reported RIY is the last term's total, and the target projection fills both
            // projection slots.
            return new ReductionInYieldResult(annualProjectionRate, EACResults.Last().TotalEAC, targetProjection, targetProjection,
                                              EACResults, 0);


        }



        #endregion

    }
}
