using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// Safe income, drawdown threshold and escalation rates of the safety income codes, by age,
    /// gender and annuity type; null when no code covers the case.
    /// </summary>
    public interface ISafetyIncomeCodeHelper
    {
        decimal? GetSafeIncome(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal escalationRate);

        decimal? GetDrawdownThreshold(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal escalationRate);

        List<int> GetEscalationRates(int age, Gender gender, GuaranteedAnnuityType annuityType);
    }
}
