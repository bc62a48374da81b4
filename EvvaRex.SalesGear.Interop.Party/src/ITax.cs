/*
 * Declares the tax details of a party as read-write properties on an interop interface that
 * extends IHYCrossPlatformInterface.
 */
using System;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Reference.Shared;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Party
{
    /// <summary>
    /// The fixed Guid gives the interface a stable COM identity.
    /// </summary>
    [Guid("5F9A7AA6-9EDE-47aa-9D9D-7183EF26E7F0")]
    public interface ITax : IHYCrossPlatformInterface
    {
        string IncomeTaxNumber { get; set; }
        decimal MarignalTaxRate { get; set; }
        decimal TaxDeduction { get; set; }

        /// <summary>
        /// The Collection attribute sits on the setter alone and links the stored integer to
        /// TaxOffices.
        /// </summary>
        int TaxOffice { get; [Collection(typeof(TaxOffices))] set; }

        bool ProvisionalTaxPayer { get; set; }

        string VATRegistrationNumber { get; set; }

        int TaxYearEnd { get; set; }

        string TaxDirectiveNumber { get; set; }
    }
}
