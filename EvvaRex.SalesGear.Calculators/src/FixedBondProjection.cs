/*
 * Projects a fixed-rate bond from its parameters in two forms: one row for each remaining weekday
 * of the entry week, and one maturity value for each month of the projection term. Both forms
 * start from a gross rate looked up by client tax status and term. Both also use a net investment
 * equal to the gross investment less the upfront remuneration. The weekly rows lower the rate by a
 * size-based adjustment, move maturity off weekends and add an IRR on the gross amount. The
 * monthly rows compound the rate from the entry date to successive first-of-month dates.
 * PerformFixedBondProjectionPerMonth writes a default projection term back into the shared
 * parameters object.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class FixedBondProjection
    {
        private FixedBondParameters _bondParameters;

        public FixedBondProjection(FixedBondParameters bondParameters)
        {
            _bondParameters = bondParameters;
        }


// ReSharper disable InconsistentNaming
        private static decimal CalcUpfrontRemunerationAmount(decimal UpfrontRemunerationPercentage, decimal GrossInvestmentIntoBond)
// ReSharper restore InconsistentNaming
        {
            return Expenses.CalcUpfrontRemunerationAmountForGuaranteedFundsOrBonds(UpfrontRemunerationPercentage, GrossInvestmentIntoBond);
        }


// ReSharper disable InconsistentNaming
        public static decimal CalcNettInvestmentAmount(decimal UpfrontRemunerationPercentage, decimal GrossInvestmentIntoBond)
// ReSharper restore InconsistentNaming
        {
            
            // The net amount is the gross amount less the remuneration that Expenses computes for
            // the same percentage and gross amount.
            return GrossInvestmentIntoBond - CalcUpfrontRemunerationAmount(UpfrontRemunerationPercentage, GrossInvestmentIntoBond);
        }

        public virtual IList<FixedBondProjectionItemForWeek> PerformFixedBondProjectionForWeek()
        {
            DateTime guarDate;
            double guarRate = 0;

            var grossRate = CalcGrossRate();

            var risUpFrontRemunerationAmount = CalcUpfrontRemunerationAmount(_bondParameters.UpfrontRemunerationPercentage, _bondParameters.GrossInvestmentIntoBond);
            var nettInvestment = CalcNettInvestmentAmount(_bondParameters.UpfrontRemunerationPercentage, _bondParameters.GrossInvestmentIntoBond);

            var remainingDaysInWeek = CalcRemainingDaysForWeek(_bondParameters.AgreementDateOfEntry);
            var projectionItems = new List<FixedBondProjectionItemForWeek>();

            // AgreementDateOfEntry.Value is read for each row, so the entry date must be set here.
            // Example: a Wednesday entry gives three rows, dated Wednesday, Thursday and Friday.
            for (var i = 1; i <= remainingDaysInWeek; i++)
            {
                var projectionItem = new FixedBondProjectionItemForWeek();

                projectionItem.DateOfEntry = _bondParameters.AgreementDateOfEntry.Value.AddDays(i - 1);
                projectionItem.GrossInvestment = (double)(decimal)_bondParameters.GrossInvestmentIntoBond;
                projectionItem.PercentSplit = (double)(decimal)_bondParameters.PercentageSplitIntoBond;

                projectionItem.AdviserFeeAmount = risUpFrontRemunerationAmount;
                projectionItem.NettInvestment = (double)(decimal)nettInvestment;

                // The adjustment is subtracted in percentage points, so a larger net investment
                // gives a smaller cut.
                projectionItem.AdjustedGrossRate = grossRate - CalcFixedRateAdjustment(projectionItem.NettInvestment);

                guarDate = CalcGuaranteedDate(projectionItem.DateOfEntry, _bondParameters.Term);

                projectionItem.GuaranteedDate = guarDate;

                // guarRate is a growth factor, not a percentage. The maturity value uses the
                // unrounded factor, and the stored GuaranteedRate is rounded to two decimals
                // afterwards.
                guarRate = CalcGuaranteedRate(projectionItem.DateOfEntry, guarDate, projectionItem.AdjustedGrossRate);

                projectionItem.MaturityValue = CalcMaturityValue(projectionItem.NettInvestment, guarRate);
                // IRR is measured against the gross investment, so the upfront remuneration pulls
                // it below the adjusted gross rate.
                projectionItem.IRR = CalcIRR(projectionItem.DateOfEntry, guarDate, projectionItem.MaturityValue, projectionItem.GrossInvestment);

                projectionItem.GuaranteedRate = (double)(decimal)CalcRounding.RoundToNearerTwoDecimals((decimal)guarRate);

                projectionItems.Add(projectionItem);
            }

            return projectionItems;
        }

        public virtual IList<FixedBondProjectionItemPerMonth> PerformFixedBondProjectionPerMonth()
        {
            var nettInvestment = CalcNettInvestmentAmount(_bondParameters.UpfrontRemunerationPercentage, _bondParameters.GrossInvestmentIntoBond);
            double guarRate;

            var grossRate = CalcGrossRate();

            // A zero term is replaced inside the shared parameters object, so later calls see the
            // default term.
            if(_bondParameters.ProjectionTerm == 0)
                _bondParameters.ProjectionTerm = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS;

            var totalNumberOfMonths = _bondParameters.ProjectionTerm*12;

            var projectionItems = new List<FixedBondProjectionItemPerMonth>();
            var projectionItem = new FixedBondProjectionItemPerMonth();

            var dateOfEntry = _bondParameters.AgreementDateOfEntry;

            DateTime guarDate;
            // An entry on the 1st gives the 1st of the next month as the first date; any other day
            // gives the 1st of the month after next. For example, 15 March gives 1 May.
            if (dateOfEntry.Value.Day == 1)
                guarDate = new DateTime(dateOfEntry.Value.Year, dateOfEntry.Value.Month, dateOfEntry.Value.Day).AddMonths(1);
            else
                guarDate = new DateTime(dateOfEntry.Value.Year, dateOfEntry.Value.Month, 1).AddMonths(2);

            guarRate = CalcGuaranteedRate(dateOfEntry, guarDate, grossRate);

            projectionItem.Month = 1;
            projectionItem.MaturityValue = CalcMaturityValue((double)nettInvestment, guarRate);

            projectionItems.Add(projectionItem);

            // Month 1 is added above the loop. Each later month moves the date on by one month and
            // compounds again from the original entry date, so a 1-year term gives 12 items.
            for (var i = 2;  i <= totalNumberOfMonths; i++)
            {
                projectionItem = new FixedBondProjectionItemPerMonth();

                guarDate = guarDate.AddMonths(1);

                guarRate = CalcGuaranteedRate(dateOfEntry, guarDate, grossRate);

                projectionItem.Month = i;
                projectionItem.MaturityValue = CalcMaturityValue((double)nettInvestment, guarRate);

                projectionItems.Add(projectionItem);
            }

            return projectionItems;
        }

        private double CalcGrossRate()
        {
            var clientTaxStatus = General.GetClientTaxStatus(_bondParameters.ProductSellType, _bondParameters.IsInstitution, _bondParameters.InstitutionType);
            // The rate is indexed by tax status and term in years.
            var grossRate = _bondParameters.BondCode[clientTaxStatus, _bondParameters.Term];
            // When AdjustGrossRate is set, the extra rate is added in percentage points.
            if (_bondParameters.AdjustGrossRate) return (double)(grossRate + _bondParameters.BondCodeExtraRate.Rate);

            return (double)grossRate;
        }

        private int CalcRemainingDaysForWeek(DateTime? dateOfEntry)
        {
            var remainingDaysInWeek = 1;
            // The time of day is dropped, and a missing date means today.
            var startDate = dateOfEntry.HasValue ? new DateTime(dateOfEntry.Value.Year, dateOfEntry.Value.Month, dateOfEntry.Value.Day) : DateTime.Today;

            switch (startDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    remainingDaysInWeek = 5;
                    break;
                case DayOfWeek.Tuesday:
                    remainingDaysInWeek = 4;
                    break;
                case DayOfWeek.Wednesday:
                    remainingDaysInWeek = 3;
                    break;
                case DayOfWeek.Thursday:
                    remainingDaysInWeek = 2;
                    break;
                // Friday, Saturday and Sunday each give a single row.
                default:
                    remainingDaysInWeek = 1;
                    break;
            }

            return remainingDaysInWeek;
        }

        private DateTime CalcGuaranteedDate(DateTime? dateOfEntry, int bondTerm)
        {
            if (dateOfEntry == null)
                return DateTime.Today.AddYears(_bondParameters.Term);

            DateTime maturityDate;

            // Maturity falls the term in years after the entry month's 1st when entry is on the
            // 1st, and otherwise after the next month's 1st. For example, 15 March with a 5-year
            // term gives 1 April five years later.
            if (dateOfEntry.Value.Day == 1)
                maturityDate = new DateTime(dateOfEntry.Value.Year, dateOfEntry.Value.Month, dateOfEntry.Value.Day).AddYears(bondTerm);
            else
                maturityDate = new DateTime(dateOfEntry.Value.Year, dateOfEntry.Value.Month, 1).AddMonths(1).AddYears(bondTerm);

// ReSharper disable SwitchStatementMissingSomeCases
            switch (maturityDate.DayOfWeek)
            {
                // A Sunday maturity moves to Monday, and a Saturday maturity moves two days on to
                // Monday.
                case DayOfWeek.Sunday:
                    maturityDate = maturityDate.AddDays(1);
                    break;
                case DayOfWeek.Saturday:
                    maturityDate = maturityDate.AddDays(2);
                    break;
            }
// ReSharper restore SwitchStatementMissingSomeCases
            return maturityDate;
        }

        private double CalcGuaranteedRate(DateTime? dateOfEntry, DateTime? guarDate, double grossRate)
        {
            var days = guarDate - dateOfEntry;
            // Returns the factor (1 + rate/100)^(days/365). For example, 10% over 730 days gives
            // 1.21.
            var guarInterestFactor = Math.Exp((days.Value.Days / 365.0) * Math.Log(1.0 + (grossRate / 100.0)));
            return guarInterestFactor;

        }

        private double CalcMaturityValue(double netInvestment, double guaranteedRate)
        {
            var maturityValue = netInvestment * guaranteedRate;
            // The value is rounded to the cent through decimal and then returned as a double.
            return (double)(decimal)CalcRounding.RoundToNearerCent((decimal)maturityValue);
        }

        private double CalcIRR(DateTime? dateOfEntry, DateTime? guarDate, double maturityValue, double grossInvestment)
        {
            var days = guarDate - dateOfEntry;
            // Gives the annualised return (maturity/gross)^(365/days) - 1 in percent. For example,
            // 1210 from 1000 over 730 days gives 10.00.
            var guarAmount = (Math.Pow(maturityValue / grossInvestment, 1 / (days.Value.Days / 365.0)) - 1.0) * 100;
            return (double)(decimal)CalcRounding.RoundToNearerTwoDecimals((decimal)guarAmount);

        }

        private double CalcFixedRateAdjustment(double nettInvestment)
        {
            // The result is in percentage points, floored at 0 before it is scaled by 100. A net
            // amount of 0 gives 1.2, and a net amount of 1,000,000 gives about 0.10.
            var guarAmount = (Math.Max(0.0, 0.011 * Math.Pow(2.718, -((nettInvestment/1000000) * 4.5)) - 
                Math.Min(nettInvestment/10000000000, 0.001) + 0.001) * 100);
            return guarAmount;

        }
    }
}
