/*
 * Index-based collection of contact numbers. Add resolves the type name through ContactNumberTypes
 * and returns the new entry wrapped as IContactNumber.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("26A69A1F-A6E0-4c4c-AF0D-521A1C8FC9FA")]
    public interface IContactNumbers
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        int Count { get; }
        IContactNumber this[int index] { get; }
        IContactNumber Add(string type, string dialingCode, string number);
        bool Delete(int index);

    }
}
