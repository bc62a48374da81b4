/*
 * Pairs a month number with the fixed bond maturity value projected for it.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public class FixedBondProjectionItemPerMonth
    {
        public int Month { get; set; }
        public double MaturityValue { get; set; }
    }
}
