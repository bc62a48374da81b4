namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// None stands for no comparison, apart from the three relational cases.
    /// </summary>
    public enum Comparison
    {
        None = 0,
        LessThan = 1,
        Equal = 2,
        GreaterThan = 3,

        // Other names the callers give the same cases: cover above, below or at the need.
        FundingGap = GreaterThan,
        Shortfall = LessThan,
        Full = Equal
    }
}
