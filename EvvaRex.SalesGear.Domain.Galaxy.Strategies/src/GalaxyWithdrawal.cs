/*
 * Supplies withdrawal dates: the default date is today, and the minimum date is the caller's
 * singleDate returned unchanged, so null comes back as null.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;

namespace EvvaRex.SalesGear.Domain.Galaxy.Strategies
{
    public static class GalaxyWithdrawal
    {
        public static DateTime? GetDefaultWithdrawalDate(WithdrawalInfo info)
        {
            return DateTime.Today;
        }

        public static DateTime? GetMinWithdrawalDate(WithdrawalInfo info, DateTime? singleDate)
        {
            return singleDate;
        }
    }
}
