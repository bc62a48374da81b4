using System;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators.Interfaces
{
    /// <summary>
    /// A payment into a product, as the projections read it.
    /// </summary>
    public interface IAgreement
    {
        bool Included { get; }
        DateTime? DateOfEntry { get; }
    }

    public interface IRecurringAgreement : IAgreement
    {
        Frequency Frequency { get; }
        decimal? PremiumIncreaseRate { get; }
        DateTime? PremiumIncreaseDate { get; }
    }
}
