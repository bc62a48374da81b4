namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// How a business is valued; numeric values may be stored, so keep them fixed.
    /// </summary>
    public enum ValuationMethod
    {
        ///<summary>
        ///source(Own Valuation)
        ///</summary>
        OwnValuation = 0,
        ///<summary>
        ///source(Net Asset Valuation)
        ///</summary>
        NetAssetValuation = 1,
        ///<summary>
        ///source(Earnings Yield)
        ///</summary>
        EarningsYield = 2,
        ///<summary>
        ///source(Super Profits)
        ///</summary>
        SuperProfits = 3
    }
}
