/*
 * Holds fixed cover-calculation factors and two helpers that return multipliers chosen by a life's
 * estate duty flag and by the conforming and cover style settings.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using EvvaRex.SalesGear.Domain.RiskAdvice.Info;

    public static class RequiredCover
    {
        public static readonly decimal EstateDuty = 0.2m;
        public static readonly decimal FutureCoverRate = 0.25m;
        public static readonly decimal SalaryMultiple = 7;

        public static decimal CalcEstateDutyRate(bool lifeCoveredEstateDuty)
        {
            decimal val = 1.0M;
            if (lifeCoveredEstateDuty == true)
            {
                val = 1.25M;
            }
            return val;
        }

        public static decimal CalcCompanyTaxRate(bool? conforming, CoverStylePreference coverStyle)
        {
            // Only an explicitly non-conforming WholeLife cover returns 1. A null conforming
            // value, or any other cover style, returns the larger factor.
            if (conforming == false && coverStyle == CoverStylePreferences.WholeLife)
            {
                return 1m;
            }
            return 1.3888888888888888888888888889M;
        }
    }
}
