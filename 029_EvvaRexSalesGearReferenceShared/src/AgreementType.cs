namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// The numbers are given explicitly, so stored values keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum AgreementType
    {
        Single = 0,
        Recurring = 1,
        Annuity = 2,
        RiskRecurring = 3,
        Transfer = 4
    }
}
