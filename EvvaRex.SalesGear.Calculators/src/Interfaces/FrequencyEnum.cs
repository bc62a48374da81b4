namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// The Ids of the payment frequencies (Reference.Shared.Frequencies).
    /// </summary>
    public enum FrequencyEnum
    {
        Monthly = 1,
        Quarterly = 2,
        Biannually = 3,
        Annually = 4
    }
}
