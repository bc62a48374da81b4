namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// Explicit numbers keep stored values stable, and None means the fund is not guaranteed.
    /// </summary>
    public enum FundGuaranteedType
    {
        None = 0,
        FixedBond = 1,
        SmoothFund = 2,
        GrowthPreserver = 3,
        OptimisedBalance = 4
    }
}
