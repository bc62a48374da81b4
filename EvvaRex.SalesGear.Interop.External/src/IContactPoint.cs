/*
 * Declares the dual COM interface for contact-point validation, callable through its vtable or by
 * dispatch ID: input XML goes in as a BSTR, and an error flag and output XML come back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work;


namespace EvvaRex.SalesGear.Interop.External
{
    [ComImport, Guid("0D6AC9E9-384F-481A-AB67-649AF61D317E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IContactPoint
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ValidateContactPoint([MarshalAs(UnmanagedType.BStr), In] string InputXML, out bool HasError, [MarshalAs(UnmanagedType.BStr)] out string OutputXML);
    }
}
