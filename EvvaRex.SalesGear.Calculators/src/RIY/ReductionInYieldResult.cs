/*
 * Carries a growth rate, the gap found against it, the target and trial projections, the per-term
 * EAC results and an IMC figure. The constructor sets all of them, and only RIY and IMCResult can
 * change afterwards. Both strategies pass 0 for the IMC figure, and the EAC paths pass the target
 * projection as both lists.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Calculators.Exposed_Classes;

namespace EvvaRex.SalesGear.Calculators.RIY
{
    public class ReductionInYieldResult
    {
        public IList<InvestmentAndFees> TargetProjections { get; private set; }

        public IList<InvestmentAndFees> RIYProjections { get; private set; }

        public decimal GrowthRate { get; private set; }

        public decimal RIY { get; set; }

        public IList<EACResult> EACResults { get; private set; }

        public decimal IMCResult { get; set; }

        public ReductionInYieldResult(decimal growthRate,
                                      decimal reductionInYield,
                                      IList<InvestmentAndFees> targetProjections,
                                      IList<InvestmentAndFees> riyProjections,
                                      IList<EACResult> eacResults,
                                      decimal imcResult)
        {
            GrowthRate = growthRate;
            RIY = reductionInYield;
            TargetProjections = targetProjections;
            RIYProjections = riyProjections;
            EACResults = eacResults;
            IMCResult = imcResult;
        }
    }
}
