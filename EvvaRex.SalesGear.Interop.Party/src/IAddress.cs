/*
 * COM-visible contract for one postal address. The three street lines and the subtype can be set,
 * while type, suburb, city and postal code are read-only. The subtype setter is tagged with the
 * AddressSubTypes collection.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using EvvaRex.SalesGear.Core;

    [Guid("88EAEEC9-9AFA-42b4-98FB-D6A1BA8F1176")]
    [ComVisible(true)]
    public interface IAddress
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        string Type { get; }
        string SubType { get; [Collection(typeof(AddressSubTypes))] set; }
        string Line1 { get; set; }
        string Line2 { get; set; }
        string Line3 { get; set; }
        string Suburb { get; }
        string City { get; }
        string PostalCode { get; }

    }
}
