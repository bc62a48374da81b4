/*
 * Projects investment values month by month and derives figures from those projections.
 * CalcProjection grows a lump sum at a monthly rate converted from an annual percentage and takes
 * periodic withdrawals. CalcMaxProjection searches downward for the highest growth rate whose
 * final projected value does not exceed a target. The remaining methods pass brand-specific
 * reduction-in-yield and return-in-yield work to strategy classes, split an annuity value using a
 * static factor table, and build illustrative values through Expenses. Both projection methods
 * also write their results to a CSV file in a local folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Calculators
{

    /// <summary>
    /// Stateless apart from the read-only annuity factor table, so any method can be called in any
    /// order.
    /// </summary>
    public static class Projections
    {

        /// <summary>
        /// Converts an annual growth rate to a monthly growth rate, both expressed in percentage
        /// </summary>
        /// <param name="annualGrowthRatePerc">Expressed in percentage</param>
        public static decimal CalcGrossMonthlyGrowthRate(decimal annualGrowthRatePerc)
        {
            // Turns the percentage into a fraction. For example, 12 becomes 0.12, so the monthly
            // rate is (1.12^(1/12) − 1) × 100 ≈ 0.9489 percent.
            decimal grossAnnualGrowthRatePerc = annualGrowthRatePerc / 100;
            // The cast is needed because 1 / 12 in integer arithmetic would give 0, which would
            // make every monthly rate 0.
            decimal raisedToThis = 1 / (decimal)12; //**1=1 month, 12 = 1 year */
            return (CalcUtilities.RaiseDecimalToPower(1 + grossAnnualGrowthRatePerc, raisedToThis) - 1) * 100;
        }
        
        public static IList<Projection> CalcProjection(decimal grossInvestmentAmt,
            decimal annualInterestPerc, decimal taxRatePerc, int numberOfMonths, Frequency withdrawalFrequency
            , decimal withdrawalPercent )
        {
            // Kept in percent, so every use below divides it by 100 again.
            decimal grossMonthlyGrowthRate = CalcGrossMonthlyGrowthRate(annualInterestPerc);

            // Starts at 0, so the first withdrawal falls in the very first month.
            int nextMonthToWithdraw = 0;
            // With a null frequency both values are null, and the lifted comparisons against 0
            // below evaluate to false.
            int? frequency = withdrawalFrequency?.Divider;
            int? roundFrequency = withdrawalFrequency?.Multiplier;

            IList<Projection> projections = new List<Projection>();
            Projection op;
            for (int i = 0; i < numberOfMonths; i++)
            {
                op = new Projection();
                op.GrossIncomeAmount = 0; 

                // Withdrawals happen only when both Divider and Multiplier are above zero, so not
                // for NA or no frequency. They fall in months 0, Divider, 2 × Divider and so on.
                if (frequency > 0 && roundFrequency > 0 && (i == nextMonthToWithdraw))
                {
                    decimal prevProjectedAmt = 0;
                    int remainder = 0;
                    // prevMonth is the first month of the current projection year. For i = 15,
                    // DivRem gives 1 remainder 3, so prevMonth is 12 and the withdrawal base is
                    // row 11's balance. For i below 12 it is 0 and the original investment is used
                    // instead. This keeps every withdrawal in a year equal to the others.
                    int prevMonth = Math.DivRem(i, 12, out remainder) * 12;
                    if (prevMonth > 0)
                        prevProjectedAmt = projections[prevMonth - 1].ProjectedAmount;
                    else if (remainder > 0)
                        prevProjectedAmt = grossInvestmentAmt;
                    else
                        prevProjectedAmt = grossInvestmentAmt;

                    // The yearly withdrawal percentage is spread across Multiplier payments. A
                    // base of 100000 at 6 percent with Multiplier 12 gives 500 per withdrawal.
                    op.GrossIncomeAmount = prevProjectedAmt * (withdrawalPercent / 100) / ((decimal)roundFrequency);

                    // The cast cannot fail here because the guard above already proved the value
                    // non-null and positive.
                    nextMonthToWithdraw = nextMonthToWithdraw + (int)frequency;
                }

                // Rounding happens before tax, so both the net amount and the balance reduction
                // use the rounded gross figure.
                op.GrossIncomeAmount = CalcRounding.DefaultRoundUp(op.GrossIncomeAmount);

                decimal taxAmount = 0;
                // A zero or negative tax rate leaves tax at 0, so net equals gross.
                if (taxRatePerc > 0)
                {
                    taxAmount = op.GrossIncomeAmount * (taxRatePerc / 100);                    
                }
                op.NettIncomeAmount = CalcRounding.DefaultRoundUp(op.GrossIncomeAmount - taxAmount);

                if (i == 0) //first
                {
                    // Month 0 compounds the opening investment once and then deducts the
                    // withdrawal. With 100000 at a 0.9489 percent monthly rate and a 500
                    // withdrawal, this gives about 100448.90 before rounding.
                    op.ProjectedAmount = grossInvestmentAmt * (1 + (grossMonthlyGrowthRate / 100)) - op.GrossIncomeAmount;
                }
                else
                {
                    // Builds on the previous row's already rounded balance, so rounding carries
                    // forward from month to month.
                    Projection prevProj = projections.ElementAt(i - 1);

                    if (prevProj != null)
                    {
                        op.ProjectedAmount = prevProj.ProjectedAmount * (1 + (grossMonthlyGrowthRate / 100)) - op.GrossIncomeAmount;
                    }
                }

                // This rounded value is what the next month compounds and what later years read as
                // their withdrawal base.
                op.ProjectedAmount = CalcRounding.DefaultRoundUp(op.ProjectedAmount);

            
                projections.Add(op);
            }

            //print to file for testing
            try
            {
            string dir = @"C:\ToDelete\CalcTests\Projections";
            // Every call writes a CSV of the inputs and rows to this local folder and creates the
            // folder if needed. A file with the same name is replaced. A folder that cannot be
            // created or written is passed over, as in CalcMaxProjection.
            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);
            // Combines the amount, the rate and a timestamp down to milliseconds, so repeated
            // calls normally produce separate files.
            string filename = "Projections_" + grossInvestmentAmt.ToString() + "_"
                        + annualInterestPerc.ToString()
                        + "_" + DateTime.Now.ToString("ddMMMyyyy_hhmmssfff") + ".csv";

            string path = System.IO.Path.Combine(dir, filename);
            if (File.Exists(path))
                File.Delete(path);
            using (StreamWriter file = new StreamWriter(path))
            {
                file.WriteLine("GrossInvestmentAmt, Annual Interest Perc, TaxPerc, Number of Months, Withdrawal Freq, Withdrawal Perc");
                file.WriteLine(grossInvestmentAmt.ToString() + "," + annualInterestPerc.ToString() + ","
                    + taxRatePerc.ToString()
                    + "," + numberOfMonths.ToString()
                    + "," + withdrawalFrequency?.Id.ToString() + ","
                    + withdrawalPercent.ToString());

                file.WriteLine("Projected Amount, Gross Income Amt, Nett Income Amt");
                foreach (Projection proj in projections)
                {
                    file.WriteLine(proj.ProjectedAmount.ToString() + "," + proj.GrossIncomeAmount.ToString()
                        + "," + proj.NettIncomeAmount.ToString());
                }

                file.Close();
            }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            // Holds one row per month. A numberOfMonths of zero or less returns an empty list, and
            // the CSV is still written with headers only.
            return projections;
        }

        #region TransposeSalesGear
        
        /// <summary>
        /// Unlike CalcGrossMonthlyGrowthRate, this works in fractions rather than percentages: 0.12
        /// gives about 0.009489.
        /// </summary>
        private static decimal CalcGrossMaxMonthlyGrowthRate(decimal annualGrowthRatePerc)
        {
            decimal monthExponent = (decimal)1 / (decimal)12; //1=1 month.  12 - 1 year
            return CalcUtilities.RaiseDecimalToPower(1 + (annualGrowthRatePerc), monthExponent) - 1;
        }

        private static decimal CalcGrossAnnualGrowthRate(decimal annualGrowthRatePerc)
        {
            // Reverses the monthly conversion by compounding a monthly fraction over 12 months
            // back to an annual fraction.
            return CalcUtilities.RaiseDecimalToPower(1 + (annualGrowthRatePerc), 12) - 1;
        }

        private static decimal ReduceGrossAnnualGrowthRate(decimal annualGrowthRatePerc)
        {
            // Lowers an annual fraction by 0.0001, which is one hundredth of a percentage point.
            return annualGrowthRatePerc - (decimal)(0.0001); //reduced growth rate by 0.01cent
        }

        /// <summary>
        /// Counts calendar-month steps only and ignores the day. From month 11 to month 2 of the
        /// next year it gives (2 − 11) + 12 = 3, and an earlier apiDate gives a negative count.
        /// </summary>
        private static int calcMonthsTillApi(DateTime startDate, DateTime apiDate)
        {
            int yearsDifference = apiDate.Year - startDate.Year;
            int answer = (apiDate.Month - startDate.Month) + (12 * yearsDifference);
            return answer;
        }

        public static IList<Projection> CalcMaxProjection(TransferInvestmentInputParameters transferInputDetails
           , ScheduledInvestmentInputParameters scheduledInputDetails, InvestmentInputParameters singleInputDetails
           , decimal annualInterestPerc, int numberOfMonths, decimal targetValue)
        {

            decimal percToDecimal = annualInterestPerc / 100;

            decimal startingAmount = 0;

            // A non-positive scheduled amount switches off scheduled contributions and escalation
            // entirely.
            decimal scheduledVar = scheduledInputDetails.InvestmentAmount;

            bool isScheduled = (scheduledVar > 0);
            int apiMonth = 0;
            decimal apiRate = scheduledInputDetails.APIRate;
            DateTime entryDate = transferInputDetails.DateOfEntry ?? DateTime.Today;
            // When either date is missing it falls back to today, so if both are missing the
            // months-till-escalation count is 0.
            DateTime apiDate = scheduledInputDetails.APIDate ?? DateTime.Today;

            decimal transferAmount = transferInputDetails.InvestmentAmount;

            decimal singleInvestmentAmount = scheduledInputDetails.InvestmentAmount;

            Frequency frequency = scheduledInputDetails.Frequency;

            // The first trial rate is the input annual rate minus 0.0001, converted to monthly. An
            // input of 10 becomes 0.0999 annually before conversion.
            decimal growthRate = ReduceGrossAnnualGrowthRate(percToDecimal);
            growthRate = CalcGrossMaxMonthlyGrowthRate(growthRate);

            // Each trial appends numberOfMonths rows without clearing earlier ones. The last row
            // is therefore always the current trial's final month, and the returned list contains
            // every trial's rows.
            IList<Projection> projections = new List<Projection>();

            // Caps the search at 2499 trials. If no trial reaches the target, all appended rows
            // are returned and no file is written.
            for (int i = 1; i < 2500; i++) //a massing number to assume there's no loop!!
            {

                apiMonth = 0;
                // Resetting here makes escalation start again from the original scheduled amount
                // on every trial.
                singleInvestmentAmount = scheduledInputDetails.InvestmentAmount;
                decimal projectedAmount = 0;

                if (scheduledVar > 0)
                    apiMonth = calcMonthsTillApi(entryDate, apiDate);

                for (int j = 1; j <= numberOfMonths; j++)
                {
                    if (j == 1)
                        projectedAmount = startingAmount + transferAmount + scheduledVar;

                    if (isScheduled)
                    {
                        //do an api
                        if ((j > apiMonth) && (scheduledVar > 0))
                        {
                            //applies the api, and the next api month
                            singleInvestmentAmount = CalcRounding.RoundToNearerCent(singleInvestmentAmount * (1 + (apiRate / 100)));
                            // Once month j passes apiMonth, the contribution grows by apiRate
                            // percent (1000 at 5 becomes 1050) and the next escalation is set 12
                            // months later. An apiMonth of 0 or less escalates in month 1.
                            apiMonth = apiMonth + 12;
                        }

                        int remainder;
                        int mod = (j - 1);
                        // When contributions are scheduled, Frequency must be non-null with a
                        // non-zero Divider; a zero Divider makes DivRem throw
                        // DivideByZeroException.
                        Math.DivRem(mod, frequency.Divider, out remainder);

                        // Month 1's contribution is already in the opening amount, so further ones
                        // fall in months 1 + Divider, 1 + 2 × Divider and so on. A Divider of 3
                        // gives months 4, 7 and 10.
                        bool addScheduled = (remainder == 0) & (j != 1);
                        if (addScheduled)
                            projectedAmount = projectedAmount + singleInvestmentAmount;
                    }
                        // Despite its indentation, this line sits outside the isScheduled block,
                        // so growth is applied every month, after that month's contribution.
                        projectedAmount = projectedAmount * (1 + (growthRate ));

                    Projection op = new Projection();
                    op.ProjectedAmount = projectedAmount;
                    projections.Add(op);

                } //months

                // The first trial whose final value is at or below the target ends the search.
                // Because rates only decrease, this is the highest rate tried that meets it.
                if (projections[projections.Count - 1].ProjectedAmount <= targetValue)
                {

                    // Converts the found monthly rate back to annual and adds back the 0.0001
                    // deducted before conversion. For an input of 10 with a found 0.0950, this
                    // gives 9.51 percent and a riyRate of 0.49. riyRate appears only in the CSV.
                    decimal grossAnnualRate = CalcGrossAnnualGrowthRate(growthRate);
                    grossAnnualRate = (grossAnnualRate + (decimal)(0.0001)) * 100; //0.01cent added back
                    decimal riyRate = annualInterestPerc - grossAnnualRate;

                    // only for testing
                    //print to file for testing
                    try
                    {
                    string dir = @"C:\ToDelete\CalcTests\Projections";
                    if (!System.IO.Directory.Exists(dir))
                        System.IO.Directory.CreateDirectory(dir);
                    string filename = "Projections_" + "_"
                                + annualInterestPerc.ToString()
                                + "_" + DateTime.Now.ToString("ddMMMyyyy_hhmmssfff") + ".csv";

                    string path = System.IO.Path.Combine(dir, filename);
                    if (File.Exists(path))
                        File.Delete(path);
                    using (StreamWriter file = new StreamWriter(path))
                    {
                        file.WriteLine("GrossInvestmentAmt, Annual Interest Perc, Number of Months, RIRRate");
                        file.WriteLine(projections[projections.Count - 1].ProjectedAmount.ToString() + "," + annualInterestPerc.ToString()                            
                            + "," + numberOfMonths.ToString()
                            + "," + (riyRate.ToString()));

                        file.WriteLine("Projected Amount, Gross Income Amt, Nett Income Amt, Monthly Growth Rate");
                        foreach (Projection proj in projections)
                        {
                            file.WriteLine(proj.ProjectedAmount.ToString() + "," + proj.GrossIncomeAmount.ToString()
                                + "," + proj.NettIncomeAmount.ToString() + "," + growthRate.ToString());
                        }

                        file.Close();
                    }
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    //only for testing

                    break;
                }
                else
                {
                    // Each failed trial steps through annual, reduces by 0.0001, and returns to
                    // monthly, so every trial lowers the annual rate by 0.01 percentage points.
                    // 2499 trials span roughly 25 points.
                    growthRate = CalcGrossAnnualGrowthRate(growthRate);
                    growthRate = ReduceGrossAnnualGrowthRate(growthRate);
                    growthRate = CalcGrossMaxMonthlyGrowthRate(growthRate);
                }

            }//for loop


            return projections;
        }

        #endregion

        public static ReductionInYieldResult CalcReductionInYield(
            string brandCode, IProductCode prodCode, Channel channel, IEnumerable<CalcAgreementDetails> agreements,
            decimal annualProjectionRate, decimal flexibleAUM, Boolean hasAnyRecurring,
            decimal regularAUM, decimal netLSOtherProducts, decimal netRecurringOtherProduct,
             bool solvingEAC)
        {                        
            // The MAX brands use only the projection rate, flexible AUM and solvingEAC. The
            // TELRIVIO brands also use the recurring and other-product figures. Any other brand
            // code returns null.
            switch (brandCode)
            {
                case "MAX_SA":
                case "MAX_NAM":
                    MaxReductionInYieldStrategy maxRiyStrategy = null;
                    maxRiyStrategy = new MaxReductionInYieldStrategy(channel, agreements);
                    if (maxRiyStrategy != null)
                        return maxRiyStrategy.CalculateReductionInYield(annualProjectionRate, flexibleAUM, 
                            solvingEAC);
                    break;
                case "TELRIVIO_SA":
                case "TELRIVIO_SA_TRF":
                    TELRIVIOReductionInYieldStrategy telrivioRiyStrategy = null;
                    telrivioRiyStrategy = new TELRIVIOReductionInYieldStrategy(channel, agreements);
                    if (telrivioRiyStrategy != null)
                        return telrivioRiyStrategy.CalculateReductionInYield(
                            annualProjectionRate, flexibleAUM, hasAnyRecurring, regularAUM, netLSOtherProducts, 
                            netRecurringOtherProduct);
                    break;
            }

            return null;
        }

        /// <summary>
        /// This code is to calculate the annual payout amount for Max RA Retirement annuities, it breaks the annuity down into the part that 
        /// will pay out one-third of the value as a lumpsum and the part that will pay the full monthly income from day one
        /// </summary>
        public static AnnuitySplits CalcAnnuitySplitsNamRA(int ageNextBirthday, IList<InvestmentAndFees> projections)
        {
            AnnuitySplits splits = new AnnuitySplits();
            // age is 25 plus ageNextBirthday, so CeaseAge becomes 56 only when ageNextBirthday is
            // below 31, and 70 otherwise.
            int age = 25 + (ageNextBirthday);
            
            splits.CeaseAge = 70;
            if (age < 56)
            {
                splits.CeaseAge = 56;
            }

            // Requires ageNextBirthday below CeaseAge and at least this many projection rows. With
            // ageNextBirthday 40, CeaseAge is 70 and row 359 is read.
            int monthPositionForSalesAge = (splits.CeaseAge - ageNextBirthday) * 12;
            double FlexAmountContribution = projections[monthPositionForSalesAge - 1].NettInvestment;

            //Split into two sections to get the full monthly income amount & an extra lump sum cash amount
            splits.FullMonthlyAnnuity = (decimal)((FlexAmountContribution * (double)cAnnuityFactorsMaxNamRA[splits.CeaseAge - 17]) / (100 * 100)); //full monthly income value
            splits.Cash = (decimal)(FlexAmountContribution / 3);//The lump sum amount is two-thirds of the total so half of the two would give a third of the FlexAmountContribution
            //A one-third lump sum amount is added to the annuity to give a reduced monthly income amount
            splits.ReducedMonthlyAnnuity = (decimal)(((FlexAmountContribution - (double)splits.Cash) * (double)cAnnuityFactorsMaxNamRA[splits.CeaseAge - 17]) / (100 * 100));

            return splits;
        }

        public static IList<InvestmentAndFees> CalcIllustrativeValues(IProductCode product,
            IEnumerable<CalcAgreementDetails> agreements, decimal growthRate)
        {
            // The default horizon is 360 months. For the transfer RA product it instead runs until
            // the youngest agreement holder reaches 70, and never below 0 months.
            int noMonths = 360;
            const int upperLimit = int.MaxValue;
            int minAge = upperLimit;
            foreach (CalcAgreementDetails agreement in agreements)
            {
                if (agreement.InputParameters.AgeNextBirthday < minAge)
                    minAge = agreement.InputParameters.AgeNextBirthday;
            }

            if (product.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
            {
                noMonths = Math.Max(0, (70 - minAge) * 12);
            }


            // Illustrative values include every expense type, apply no admin fee and are not
            // solving EAC, with null passed in the fifth argument position.
            EACExpenseTypes expType = EACExpenseTypes.All;
            const decimal cAdminFeePercentage = 0;
            const bool cSolvingEAC = false;
            return Expenses.CalcExpensesAndNettInvestment(agreements, growthRate, expType,
                noMonths, null, cAdminFeePercentage, cSolvingEAC);
        }

        #region new RateSalesGear for RIY
        /// <summary>
        /// Read only by CalcAnnuitySplitsNamRA, indexed by CeaseAge − 17.
        /// </summary>
        private static decimal[] cAnnuityFactorsMaxNamRA = { 30.4M, 30.59M, 30.78M, 30.98M, 31.19M, 31.41M, 31.64M, 31.89M, 32.14M,
                    32.41M, 32.70M, 32.99M, 33.31M, 33.64M, 33.99M, 34.36M, 34.75M, 35.15M, 35.58M, 36.03M, 36.51M, 37.00M, 37.53M, 38.09M, 38.67M,
                    39.27M, 39.92M, 40.60M, 41.31M, 42.06M, 42.85M, 43.67M, 44.54M, 45.45M, 46.39M, 47.38M, 48.41M, 49.48M, 50.59M, 51.75M, 52.95M,
                    54.17M, 55.45M, 56.76M, 58.12M, 59.52M, 60.97M, 62.48M, 64.02M, 65.60M, 67.21M, 68.86M, 70.53M, 72.21M, 73.90M, 75.59M, 77.28M,
                    78.92M, 80.55M, 82.12M, 83.65M, 85.10M, 86.48M, 87.77M, 88.95M, 90.05M, 91.04M, 91.93M, 92.72M, 93.39M, 93.99M, 94.48M, 94.90M,
                    95.23M, 95.51M, 95.73M, 95.90M, 96.03M, 96.13M, 96.21M, 96.26M, 96.30M, 96.32M, 96.34M, 96.35M, 96.36M, 96.36M, 96.36M, 96.36M,
                    96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M, 96.36M
                };

        #endregion
        public static ReturnInYieldResult CalcRIY(string brandCode, IProductCode productCode, Channel channel,
            decimal existingFundValue, bool adminFeeDiscountRequested, decimal adminFeeDiscount,
            bool isConsolidation, Frequency withdrawalFrequency,
            decimal? withdrawalPercentage, IEnumerable<CalcAgreementDetails> listOfAgreements,
            decimal startGrossAnnualGrowthRatePerc, Bond bondCode, BondExtra bondCodeExtraRate, bool adjustGrossRate,
            bool isInstitution, InstitutionType institutionType, GuaranteedAnnuityType guarType, int guarEscRate)
        {            
            BaseReturnInYieldStrategy riyStrategy = null;            
            // All three brands use the Galaxy strategy and differ only in expense types: GLX_SA
            // adds SafetyFee to the GLX_NAM set, and UT_QUOTE_SA keeps just asset management and
            // remuneration fees.
            switch (brandCode)
            {
                case "GLX_NAM":
                    {
                        ExpenseTypes[] eT = { ExpenseTypes.AssetManagementFee, ExpenseTypes.RemunerationFee, ExpenseTypes.AdministrationFee };
                        riyStrategy = new GalaxyReturnInYieldStrategy(eT, productCode, brandCode, channel, listOfAgreements);
                    }
                    break;
                case "GLX_SA":
                    {
                        ExpenseTypes[] eT = { ExpenseTypes.AssetManagementFee, ExpenseTypes.RemunerationFee, ExpenseTypes.AdministrationFee,
                                            ExpenseTypes.SafetyFee };
                        riyStrategy = new GalaxyReturnInYieldStrategy(eT, productCode, brandCode, channel, listOfAgreements);
                    }
                    break;
                case "UT_QUOTE_SA":
                    {
                        ExpenseTypes[] eT = { ExpenseTypes.AssetManagementFee, ExpenseTypes.RemunerationFee };
                        riyStrategy = new GalaxyReturnInYieldStrategy(eT, productCode, brandCode, channel, listOfAgreements);
                    }
                    break;
            }

            if (riyStrategy != null)
                return riyStrategy.CalculateReturnInYield(existingFundValue, adminFeeDiscountRequested, adminFeeDiscount,
            isConsolidation, withdrawalFrequency, withdrawalPercentage, startGrossAnnualGrowthRatePerc, bondCode, 
            bondCodeExtraRate, adjustGrossRate, isInstitution, institutionType, guarType, guarEscRate);

            // Reached only for brand codes not listed above.
            return null;
        }
    }
}
