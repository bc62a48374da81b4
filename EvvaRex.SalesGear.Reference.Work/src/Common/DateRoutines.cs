using System;

namespace EvvaRex.SalesGear.Reference.Work.Common
{
    /// <summary>
    /// Dates of entry and start dates worked out from a current date; the time of day is dropped.
    /// </summary>
    public static class DateRoutines
    {
        public static DateTime FirstOfCurrentMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime FirstOfFollowingMonth(DateTime date)
        {
            return FirstOfCurrentMonth(date).AddMonths(1);
        }

        public static DateTime FirstOfCurrentMonthPlus3Months(DateTime date)
        {
            return FirstOfCurrentMonth(date).AddMonths(3);
        }

        /// <summary>
        /// The Friday of the week (Sunday to Saturday) holding the date: a Saturday gives the day before.
        /// </summary>
        public static DateTime FridayCurrentWeek(DateTime date)
        {
            return date.Date.AddDays(DayOfWeek.Friday - date.DayOfWeek);
        }
    }
}
