/*
 * Adapts a domain SalesOffice to ISalesOfficeInterop. Its data is exposed through This, and its
 * sales manager and submitter are returned as person wrappers.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;

namespace EvvaRex.SalesGear.Interop.Intermediary
{
    internal class SalesOfficeInterop : Interop<Domain.Intermediary.SalesOffice, ISalesOffice>, ISalesOfficeInterop
    {
        public SalesOfficeInterop(Domain.Intermediary.SalesOffice @class)
            : base(@class)
        {
        }

        public IPersonInterop SalesManager
        {
            // Returns null instead of wrapping a missing person, so callers must check. A new
            // PersonInterop is built on every read.
            get { return Class.SalesManager == null ? null : new PersonInterop(Class.SalesManager); }
        }

        public IPersonInterop Submitter
        {
            // Same null rule as SalesManager.
            get { return Class.Submitter == null ? null : new PersonInterop(Class.Submitter); }
        }

        ISalesOffice ISalesOfficeInterop.This
        {
            get { return This; }
        }
    }
}
