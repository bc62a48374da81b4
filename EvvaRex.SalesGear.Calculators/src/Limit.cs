/*
 * Describes one band of a tiered rate: its bounds, the percentage to apply, the applicable amount
 * and a running total for earlier bands.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public class Limit<T>
    {
        public T LowerLimit { get; set; }
        public T UpperLimit { get; set; }
        public decimal PercentageToApply { get; set; }
        public decimal ApplicableAmount { get; set; }
        public decimal TotalAmountOfPreviousRanges { get; set; }

        /// <summary>
        /// TotalAmountOfPreviousRanges isn't set here and stays 0 until assigned.
        /// </summary>
        public Limit(T lowerLimit, T upperLimit, decimal percentageToApply, decimal applicableAmt)
        {
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            PercentageToApply = percentageToApply;
            ApplicableAmount = applicableAmt;
        }

        /// <summary>
        /// ApplicableAmount isn't printed; when T is a reference type a null bound throws here.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Lower: {0}; Upper: {1}; Rate: {2}; PreviousRanges: {3}", LowerLimit.ToString(),
                                 UpperLimit.ToString(), PercentageToApply.ToString(), TotalAmountOfPreviousRanges.ToString());
        }
    }
}
