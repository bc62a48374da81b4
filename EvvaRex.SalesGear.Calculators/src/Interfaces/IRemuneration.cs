using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// A remuneration chosen on a product: its code and percentage.
    /// </summary>
    public interface IRemuneration
    {
        RemunerationCode Code { get; }
        decimal? Percentage { get; }
        decimal? CalculatedPercentage { get; }
        decimal MaximumPercent { get; }
    }
}
