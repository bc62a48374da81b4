/*
 * Records one dated row of benchmark figures: SA money market, fixed interest, equity and property
 * percentages, foreign equity and AAFI percentages, and CPI. The base identity is a DateTime, kept
 * apart from the settable Date property.
 */
using System;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class IndexBenchmarkHistory : Core.ReferenceObject<DateTime>
    {
        public virtual DateTime Date { get; set; }
        public virtual decimal SAMoneyMarketPerc { get; set; }
        public virtual decimal SAFixedInterestPerc { get; set; }
        public virtual decimal SAEquityPerc { get; set; }
        public virtual decimal SAPropPerc { get; set; }
        public virtual decimal ForeignEquityPerc { get; set; }
        public virtual decimal ForeignAAFIPerc { get; set; }
        public virtual decimal CPI { get; set; }
    }

}
