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
        OptimisedBalance = 4,
        MaximisingSmooth = 5,
        RollingGuarantee = 6,
        BalancedGuarantee = 7,

        // Other names the callers give the same kinds.
        Any = None,
        Bond = FixedBond,
        Guaranteed = FixedBond,
        Smooth = SmoothFund,
        Smoothed = SmoothFund,
        SmoothPreserver = GrowthPreserver,
        SmoothBalance = OptimisedBalance,

        // Other names the callers give the same kinds.
        Fixed = FixedBond,
        FixedGuaranteed = FixedBond,
        StandardFixedBond = FixedBond,

        // A kind of its own: a fixed bond starting later (GalaxyCommonReport.GetAgreementByFundType).
        FutureFixedBond = 8
    }
}
