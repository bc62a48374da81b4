/*
 * Holds a fund's split amount and percentage with its fund details; the copy constructor copies
 * the split values and shares, rather than clones, the same CalcInfoFund object.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public class CalcFundOld
    {
        public CalcInfoFund FundInfo = new CalcInfoFund();

        public decimal SplitAmt { get; set; }
        public decimal SplitPerc { get; set; }

        public CalcFundOld() {}
        
        public CalcFundOld(CalcFundOld calcFund)
        {
            this.SplitPerc = calcFund.SplitPerc;
            this.SplitAmt = calcFund.SplitAmt;
            this.FundInfo = calcFund.FundInfo;
        }

        ~CalcFundOld(){}
        public virtual void Dispose() {}
    }
}
