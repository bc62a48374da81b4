/*
 * Holds a fund's split, amount and minimum split, each nullable so an unset value stays distinct
 * from zero.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class FundSplit : IFundSplit
    {
        public decimal? Split { get; set; }

        public decimal? Amount { get; set; }

        public decimal? MinimumSplit { get; set; }
    }
}
