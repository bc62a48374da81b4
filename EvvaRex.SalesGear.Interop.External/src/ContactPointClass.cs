/*
 * COM-imported class for contact-point validation: creating it makes the COM object with this
 * class GUID. Each call passes input XML as a BSTR and gets back an error flag and output XML.
 */
using System;

using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Process.Work;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.External
{
    [ComImport, Guid("23875517-A614-4D02-B3A1-31DAB2C5EA1B")]
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ContactPointClass : EvvaRex.SalesGear.Interop.External.ContactPoint, IContactPoint
    {
        /// <summary>
        /// This method has no managed body. Calls go to the COM object, and DispId 1 matches the
        /// same method on IContactPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void ValidateContactPoint([MarshalAs(UnmanagedType.BStr), In] string InputXML, out bool HasError, [MarshalAs(UnmanagedType.BStr)] out string OutputXML);
    }
}
