/*
 * COM-visible read-only view shared by both party kinds: identity, name and language, the contact
 * and banking collections, tax, valuation and overhead figures, and the external system name.
 * PartyCoreInterop implements it and returns itself for each collection property.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using EvvaRex.SalesGear.Core;
    using System.Runtime.InteropServices;

    [Guid("858ED62F-E13C-4038-9FD5-E0DAC6FB822B")]
    [ComVisible(true)]
    public interface IPartyCoreInterop
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        /// <summary>
        /// Computed from Id's hash code, so wrappers of the same party report the same value.
        /// </summary>
        int IdHash { get; }
        Guid Id { get; }
        string FullName { get; }
        string Language { get; }

        IRelationships Relationships { get; }
        IEmailAddresses EmailAddresses { get; }
        IContactNumbers ContactNumbers { get; }
        IAddresses Addresses { get; }
        ITax Tax { get; }
        IBankingDetailsList BankingDetailsList { get; }

        decimal BusinessValue { get; }
        string ValuationMethod { get; }
        string OwnValuationSource { get; }
        int ValuationYear { get; }
        int OverheadValuationYear { get; }
        decimal OverheadTotal { get; }

        string ExternalSystem { get; }
    }
}
