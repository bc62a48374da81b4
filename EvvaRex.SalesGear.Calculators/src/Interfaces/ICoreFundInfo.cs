using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// The fees, codes and kind of a fund, whatever contract holds it.
    /// </summary>
    public interface ICoreFundInfo
    {
        int Id { get; }
        string ILBDCode { get; }
        string JSECode { get; }
        string Name { get; }
        decimal BuySellRate { get; }
        decimal AssetManagementFee { get; }
        decimal UnderlyingFOFFee { get; }
        decimal TotalExpenseRatio { get; }
        decimal TransactionCost { get; }
        decimal Rebate { get; }
        Territory Territory { get; }
        int Term { get; }
        FundGuaranteedType GuaranteedType { get; }
        int RiskCategory { get; }
    }
}
