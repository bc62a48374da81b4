/*
 * COM-visible contract for one e-mail entry: a type whose setter is tagged with EmailAddressTypes,
 * and the address text, both settable.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using EvvaRex.SalesGear.Core;

    [Guid("1EE38BBE-A551-43d8-936B-D2BDF4EC4698")]
    [ComVisible(true)]
    public interface IEmailAddress
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        string Type { get; [Collection(typeof(EmailAddressTypes))] set; }
        string Address { get; set; }

    }
}
