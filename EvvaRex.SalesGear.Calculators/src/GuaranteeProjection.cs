/*
 * Projects an accumulated value and a guaranteed value month by month over a term, and reports the
 * guaranteed value at the end of each interval of years. The first Generate overload turns
 * agreements and funds into the inputs of the second overload. Those inputs are net amounts, a
 * schedule start month, a premium increase month and extra lump sums. The second overload runs the
 * monthly loop. Guarantee percentages come from thresholds chosen by the year within the interval,
 * and the guaranteed value resets to the accumulated value after each report.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.SalesGear.Calculators
{
    public class GuaranteeProjection
    {
        private readonly int _term;
        private readonly int _interval;
        private readonly Threshold[] _thresholds;

        public GuaranteeProjection(int term, int interval, params Threshold[] thresholds)
        {
            _term = term;
            _interval = interval;
            // At least one threshold needs a Year of 0 or less, or Min in the monthly loop
            // receives an empty selection and throws.
            _thresholds = thresholds;
        }

        public ProjectionItem[] Generate(IAgreement singleAgreement, IRecurringAgreement recurringAgreement, IFund singleFund, IFund recurringFund, Func<IAgreement, IFund, decimal> nettAmount, Func<decimal, decimal> growth, IAgreement[] extraSingle = null, IFund[] extraFund = null)
        {
            var extraNettInitial = new List<Tuple<decimal, int>>();

            // get initial date
            DateTime initial;
            // The start date is the single agreement's entry date when it is included. Otherwise
            // it is the recurring agreement's entry date, so that agreement must then be present.
            if (singleAgreement != null && singleAgreement.Included)
                initial = (DateTime)singleAgreement.DateOfEntry;
            else
                initial = (DateTime)recurringAgreement.DateOfEntry;

            // add extra single
            if (extraSingle != null)
                for (var i = 0; i < extraSingle.Length; i++)
                {
                    // extraFund must line up by index with extraSingle.
                    var item = extraSingle[i];

                    if (item.Included)
                    {
                        // create extra initial
                        var month = (int) ((item.DateOfEntry.Value - initial).Days / 30);
                        var amount = nettAmount(item, extraFund[i]);
                        extraNettInitial.Add(new Tuple<decimal, int>(amount, month));
                    }
                }

            if (recurringAgreement != null && recurringAgreement.Included)
            {
                // calculate schedule start month
                var scheduleStartMonth = 0;
                // The start month is offset from the single agreement's entry date when it is included.
                if (singleAgreement != null && singleAgreement.Included)
                    scheduleStartMonth = (int) (((DateTime)recurringAgreement.DateOfEntry - (DateTime)singleAgreement.DateOfEntry).Days/30);

                // calculate api month
                var apiMonth = 0;
                if (recurringAgreement.PremiumIncreaseDate != null)
                    apiMonth = (int) (((DateTime)recurringAgreement.PremiumIncreaseDate - (DateTime)recurringAgreement.DateOfEntry).Days/30);

                // Both net amounts are computed even when the single agreement is null or
                // excluded, so nettAmount must accept that case.
                return Generate
                    (
                        nettInitial: nettAmount(singleAgreement, singleFund),
                        nettSchedule: nettAmount(recurringAgreement, recurringFund),
                        scheduleStartMonth: scheduleStartMonth,
                        frequency: recurringAgreement.Frequency,
                        apiRate: recurringAgreement.PremiumIncreaseRate == null ? 0 : (decimal)recurringAgreement.PremiumIncreaseRate,
                        apiMonth: apiMonth,
                        growth: growth,
                        extraNettInitial: extraNettInitial.ToArray()
                    );
            }

            // With no included recurring agreement, frequency is null and the loop skips all
            // accumulation, growth and extra sums. Each report then shows the single net amount.
            return Generate
                (
                    nettInitial: nettAmount(singleAgreement, singleFund),
                    nettSchedule: nettAmount(recurringAgreement, recurringFund),
                    scheduleStartMonth: 0,
                    frequency: null,
                    apiRate: 0,
                    apiMonth: 0,
                    growth: g => 0,
                    extraNettInitial: extraNettInitial.ToArray()
                );
        }

        public ProjectionItem[] Generate(decimal nettInitial, decimal nettSchedule, int scheduleStartMonth, Frequency frequency, decimal apiRate, int apiMonth, Func<decimal, decimal> growth, Tuple<decimal, int>[] extraNettInitial)
        {
            var items = new List<ProjectionItem>();

            var initial = nettInitial;
            var guaranteed = initial;

            var firstMonth = scheduleStartMonth + 1;

            // calculate value for every month
            for (var month = firstMonth; month <= (1 + (_term * 12)); month++)
            {
                // calculate value only if schedule exists
                if (frequency != null && (month - firstMonth) % frequency.Divider == 0)
                {
                    // calculate api
                    if (month >= apiMonth && (((month - firstMonth) - apiMonth) % 12) == 0)
                        nettSchedule *= apiRate / 100 + 1;

                    // get accumulate amount
                    initial += nettSchedule;

                    // add amount for extra per specify month
                    var extra = Array.Find(extraNettInitial, e => e.Item2 == month);
                    if (extra != null)
                        initial += extra.Item1;

                    // calculate growth
                    initial *= (growth(initial) / (decimal)frequency.Multiplier + 1);

                    var year = (((month - 1) / 12) % _interval);
                    // The year within the current interval selects the lowest guarantee among
                    // thresholds with Year at or below it. For example, month 30 with an interval
                    // of 5 gives year 2.
                    var percentage = _thresholds.Where(threshold => threshold.Year <= year).Select(threshold => threshold.Guarantee).Min();

                    guaranteed += nettSchedule * percentage;
                    if (extra != null)
                        guaranteed += extra.Item1 * percentage;

                    // The guaranteed value grows like the accumulated value, by growth divided by
                    // the frequency multiplier.
                    guaranteed *= (growth(initial) / (decimal)frequency.Multiplier + 1);
                }

                // add value only at interval
                if (month % (_interval * 12) == 0)
                {
                    // Term is reported in years, and guaranteed restarts from the accumulated
                    // value for the next interval.
                    items.Add(new ProjectionItem(month / 12, guaranteed));
                    guaranteed = initial;
                }
            }

            return items.ToArray();
        }
    }

    public class ProjectionItem
    {

        public ProjectionItem(int term, decimal amount)
        {
            Term = term;
            Amount = amount;
        }

        public int Term { get; private set; }

        public decimal Amount { get; private set; }
    }

    /// <summary>
    /// Pairs a year offset within an interval with a multiplier applied to contributions. The
    /// lowest multiplier among thresholds at or before the current year is used.
    /// </summary>
    public struct Threshold
    {
        public Threshold(int year, decimal guarantee)
            : this()
        {
            Year = year;
            Guarantee = guarantee;
        }

        public int Year { get; private set; }

        public decimal Guarantee { get; private set; }
    }
}
