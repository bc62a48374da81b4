/*
 * Works out how much trauma cover a business contingency need still requires for one covered life.
 * It takes the life's yearly income times RequiredCover's salary multiple, scales that by the
 * company tax rate and, optionally, the estate duty rate, and subtracts the cover the life already
 * has.
 */
using System;
using System.Linq;

using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public static class RequiredCoverBusinessContingency
    {
        public static decimal CalcTraumaCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
        {
            decimal? result = 0;
            BusinessContingencyNeed contingencyNeed = need as BusinessContingencyNeed;
            if (contingencyNeed != null)
            {
                decimal taxRate = RequiredCover.CalcCompanyTaxRate(contingencyNeed.Conforming, contingencyNeed.CoverStyle);
                decimal esacRate = 1;

                if (applyEstateDuty) esacRate = RequiredCover.CalcEstateDutyRate(lifeCovered.EstateDuty);

                decimal existingCover = need.GetExistingCoverAmount(contractingParty, lifeCovered);
                // A party that is not a Person counts as zero income. A null MonthlyIncome makes
                // the whole result null, which becomes 0 at the return.
                decimal? monthCovered = lifeCovered.Party is Person ? (lifeCovered.Party as Person).MonthlyIncome : 0;
                result = monthCovered * 12 * RequiredCover.SalaryMultiple * taxRate * esacRate - existingCover;
            }
            // Rounds to whole units and floors at zero, so existing cover above the need gives 0
            // rather than a negative. For example, income 10000 a month with a multiple of 5 and
            // both rates 1, less 200000 existing, gives 10000 × 12 × 5 − 200000 = 400000. Needs of
            // any other type return 0.
            return Math.Max(Math.Round(result ?? 0, 0), 0);
        }

    }
}
