/*
 * Carries a fund's contract info, core info and split as settable properties for both fund
 * interfaces.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public class CalcFund : IFund, ICoreFund
    {
        public IContractFundInfo ContractFundInfo { get; set; }
        public ICoreFundInfo CoreFundInfo  { get; set; }
        public IFundSplit FundSplit { get; set; }
    }
}
