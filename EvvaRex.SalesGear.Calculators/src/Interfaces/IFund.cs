namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// A fund as the calculators see it: its core fund, its split and the contract's terms for it.
    /// </summary>
    public interface IFund : ICoreFund
    {
        IContractFundInfo ContractFundInfo { get; }
    }

    public interface ICoreFund
    {
        ICoreFundInfo CoreFundInfo { get; }
        IFundSplit FundSplit { get; }
    }

    /// <summary>
    /// The share of an investment in a fund, as a percentage and an amount.
    /// </summary>
    public interface IFundSplit
    {
        decimal? Split { get; set; }
        decimal? Amount { get; set; }
        decimal? MinimumSplit { get; set; }
    }
}
