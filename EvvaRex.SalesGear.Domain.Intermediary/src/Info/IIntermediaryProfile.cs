/*
 * Read-only profile of an intermediary: a MaxStatus, several yes/no options and two decimal
 * discounts.
 */
namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    public interface IIntermediaryProfile
    {
        MaxStatus MaxStatus { get; }
        bool ExclusiveAllIn { get; }
        bool RetirementFunds { get; }
        bool Matador { get; }
        bool EliteMatador { get; }
        decimal GalaxyDiscount { get; }
        decimal IFDiscount { get; }
        bool FixedBondSpecialRate { get; }
    }
}
