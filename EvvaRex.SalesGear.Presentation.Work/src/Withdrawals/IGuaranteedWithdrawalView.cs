/*
 * Guaranteed withdrawal view that obtains its lookups through delegates. These return escalation
 * rates as a list of ints, a nullable safe income rate for a given int, and decimal drawdown
 * threshold and safety fee values. AnnuityTypeChanged and EscalationRateChanged are callbacks for
 * the view to call.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public interface IGuaranteedWithdrawalView : ISubjectView<GuaranteedWithdrawal>
    {
        Func<string> GetPartnerName { set; }
        Action AnnuityTypeChanged { set; }
        Action EscalationRateChanged { set; }
        bool ShowPartner { set; }
        Func<List<int>> GetEscalationRates { set; }
        Func<int, decimal?> GetSafeIncomeRate { set; }
        Func<decimal> GetDrawdownThreshold { set; }
        Func<decimal> GetSafetyFee { set; }
        int? EscalationRate { set; }
        decimal? SafetyIncome { set; }
    }
}
