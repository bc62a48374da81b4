/*
 * Index-based collection of e-mail addresses. Add resolves the type name through EmailAddressTypes
 * before the party stores the address, and Delete removes by position.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("57894E55-369C-402d-9E83-875DADEF6BB6")]
    public interface IEmailAddresses
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        int Count { get; }
        IEmailAddress this[int index] { get; }
        IEmailAddress Add(string type, string address);
        bool Delete(int index);

    }
}
