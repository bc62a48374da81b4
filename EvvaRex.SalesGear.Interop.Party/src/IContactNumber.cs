/*
 * COM-visible contract for one telephone entry: a type tagged with ContactNumberTypes, a dialing
 * code and the number itself, all settable.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Core;

    [Guid("898C6A6B-7B4A-4d69-8B7E-75BC37CBF16B")]
    [ComVisible(true)]
    public interface IContactNumber
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        string Type { get; [Collection(typeof(ContactNumberTypes))] set; }
        string DialingCode { get; set; }
        string Number { get; set; }
    }
}
