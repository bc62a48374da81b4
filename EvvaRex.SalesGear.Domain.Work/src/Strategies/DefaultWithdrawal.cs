/*
 * Default withdrawal date rules: no default or minimum date is given, and the maximum is one year
 * after whatever minimum the withdrawal info itself reports.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
    public static class DefaultWithdrawal
    {
        public static DateTime? GetDefaultWithdrawalDate(WithdrawalInfo info)
        {
            return null;
        }
        public static DateTime? GetMinWithdrawalDate(WithdrawalInfo info, DateTime? singleDate)
        {
            return null;
        }
        public static DateTime? GetMaxWithdrawalDate(WithdrawalInfo info, DateTime? singleDate)
        {
            // When the info's minimum is null, the maximum is null too.
            DateTime? min = info.GetMinWithdrawalDate(info, singleDate);
            if (min != null)
                return min.Value.AddYears(1);
            return null;
        }

    }
}
