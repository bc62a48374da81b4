/*
 * Describes a single agreement as read/write properties. Its first four members (Included,
 * Payment, DateOfEntry, SelectedFunds) match IRecurringAgreementInterop. They are followed by
 * remuneration, distribution and advisor fee values, a discount selection flag, ApplyPIGS, profile
 * and current-year contributions, all amounts as float.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("5A782D9C-891B-4174-AA07-0808784AF371")]
    public interface ISingleAgreementInterop : IHYCrossPlatformInterface
    {
        bool Included { get; set; }
        float Payment { get; set; }
        DateTime DateOfEntry { get; set; }
        IFund[] SelectedFunds { get; set; }
        float UpfrontRemunerationFee { get; set; }
        float AnnualRemunerationFee { get; set; }
        float DistributionFee { get; set; }
        float AnnualAdvisorFeeEliteAdditional { get; set; }
        float AnnualAdvisorFeeEliteDiscount { get; set; }
        bool EliteDiscountSelected { get; set; }
        float AnnualAdvisorFeeAllIn { get; set; }
        float TotalAnnualAdvisorFee { get; set; }
        bool ApplyPIGS { get; set; }
        int Profile { get; set; }
        float CurrentYearContributions { get; set; }
    }
}
