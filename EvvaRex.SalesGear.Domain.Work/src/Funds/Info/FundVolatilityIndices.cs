/*
 * Carries a fund name with its Sharpe ratio and volatility index over one, three and five years.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class FundVolatilityIndices : Entity<int>
    {
        /// <summary>
        /// Arguments map one to one onto the properties in the order given. The values are typed as
        /// object, so numbers, null or any other value pass through unchecked, and readers must
        /// cast them.
        /// </summary>
        public FundVolatilityIndices(string fundname, object y1sharperatio, object y1volatilityindex, 
            object y3sharperatio, object y3volatilityindex, object y5sharperatio, object y5volatilityndex)
        {
            FundName = fundname;
            Y1SharpeRatio = y1sharperatio;
            Y1VolatilityIndex = y1volatilityindex;
            Y3SharpeRatio = y3sharperatio;
            Y3VolatilityIndex = y3volatilityindex;
            Y5SharpeRatio = y5sharperatio;
            Y5VolatilityIndex = y5volatilityndex;
        }

        public virtual string FundName { get; protected set; }
        public virtual object Y1SharpeRatio { get; set; }
        public virtual object Y1VolatilityIndex { get; set; }
        public virtual object Y3SharpeRatio { get; set; }
        public virtual object Y3VolatilityIndex { get; set; }
        public virtual object Y5SharpeRatio { get; set; }
        public virtual object Y5VolatilityIndex { get; set; }
    }
}
