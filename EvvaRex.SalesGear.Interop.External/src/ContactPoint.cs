using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.External
{
    /// <summary>
    /// The contact-point component's coclass interface: it names the class that is created when
    /// the interface is instantiated, and carries IContactPoint's members.
    /// </summary>
    [ComImport, Guid("0D6AC9E9-384F-481A-AB67-649AF61D317E"), CoClass(typeof(ContactPointClass))]
    public interface ContactPoint : IContactPoint
    {
    }
}
