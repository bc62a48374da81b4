/*
 * Index-based view of a party's addresses with count, lookup and deletion. It has no Add; new
 * addresses are created through IPartyServiceInterop.AddAddress.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A2F610B8-8D0A-45b7-AA51-B33A54CC0587")]
	public interface IAddresses
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        int Count { get; }
        IAddress this[int index] { get; }
        bool Delete(int index);

    }
}
