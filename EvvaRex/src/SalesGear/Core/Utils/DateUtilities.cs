/*
 * Splits the span between two dates into whole years, months and days, borrowing days from the
 * month before and months from the year before, as in written subtraction.
 */
using System;

namespace EvvaRex.SalesGear.Core.Utils
{
    public static class DateUtilities
    {
        /// <summary>
        /// If either value is null, the result is 0, 0, 0.
        /// </summary>
        public static void DateDiff(DateTime? date1, DateTime? date2, out int years, out int months, out int days)
        {
            if(date1 != null && date2 != null )
            {
                DateDiff(date1.Value,date2.Value, out years, out months , out days);
            }else
            {
                years = 0;
                months = 0;
                days = 0;
            }
        }

        public static void DateDiff(DateTime date1, DateTime date2, out int years, out int months, out int days)
        {
            // The dates are swapped so the result is never negative, whatever the argument order.
            if (date1 > date2)
            {
                DateTime temp = date1;
                date1 = date2;
                date2 = temp;
            }
            days = date2.Day;
            // Borrows a month. With date1 on the 20th and date2 on the 5th, date2 moves back one
            // month and days = 5 + the length of that previous month - 20.
            if (date2.Day < date1.Day)
            {
                date2 = date2.AddMonths(-1);
                days = (days + DateTime.DaysInMonth(date2.Year, date2.Month));
            }
            days = days - date1.Day;

            months = date2.Month;
            // Borrows a year: from 10 Nov 2020 to 15 Feb 2021, days is 5 and months is 2 + 12 - 11
            // = 3, and years is 2020 - 2020 = 0 once date2 has moved back a year.
            if (date2.Month < date1.Month)
            {
                months = (months + 12);
                date2 = date2.AddYears(-1);
            }

            months = months - date1.Month;
            years = date2.Year - date1.Year;
        }
    }
}
