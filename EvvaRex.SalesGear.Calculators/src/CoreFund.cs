/*
 * Pairs a fund's info with its split; the split object is created with each instance and can't be
 * replaced from outside the class.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;


namespace EvvaRex.SalesGear.Calculators
{
    public class CoreFund : ICoreFund
    {

        public ICoreFundInfo CoreFundInfo { get; set; }

        public IFundSplit FundSplit
        {
            get { return this._fundSplit; }
        }

        private FundSplit _fundSplit = new FundSplit();


        public CoreFund()
        {
            
        }

        /// <summary>
        /// corefund and its CoreFundInfo must not be null; the info is copied into a new object,
        /// not shared.
        /// </summary>
        public CoreFund(ICoreFund corefund)
        {
            this.CoreFundInfo = new CoreFundInfo(corefund.CoreFundInfo);

        }
    }
}
