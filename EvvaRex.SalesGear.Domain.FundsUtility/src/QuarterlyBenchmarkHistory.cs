using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    /// <summary>
    /// Benchmark history row extended with the portfolio's value for the same quarter.
    /// </summary>
    public class QuarterlyBenchmarkHistory : IndexBenchmarkHistory
    {
        /// <summary>
        /// Gets or sets the portfolio.
        /// </summary>
        /// <value>The portfolio.</value>
        public virtual decimal Portfolio
        { get; set; }
    }
}
