/*
 * COM-visible contract for one bank account of a party, with every field settable. The account
 * type is a string whose setter is tagged with AccountTypes, the collection PartyCoreInterop uses
 * to resolve type names when adding accounts.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Core;

    [Guid("898C6A6B-7B4A-4d69-8B7E-75BC37CBF16B")]
    [ComVisible(true)]
    public interface IBankingDetails
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        string Institution { get; set; }
        string Branch { get; set; }
        string AccountNumber { get; set; }
        string BranchCode { get; set; }
        string Type { get; [Collection(typeof(AccountTypes))] set; }
        string AccountHolder { get; set; }

    }
}
