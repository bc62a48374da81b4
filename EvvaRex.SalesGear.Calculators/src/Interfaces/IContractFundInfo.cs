namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// The terms a contract group gives a fund: its fee classes and rates.
    /// </summary>
    public interface IContractFundInfo
    {
        bool Elite { get; }
        bool ExclusiveAllIn { get; }
        bool RetirementFund { get; }
        bool Matador { get; }
        decimal GuaranteeRate { get; }
        decimal OpenArchitectureFee { get; }
        decimal TrustRate { get; }
    }
}
