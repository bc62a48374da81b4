/*
 * Adapts a domain Intermediary to IIntermediaryInterop so COM clients can read and write its code
 * and move to related objects. Code reads and writes pass straight through to the wrapped object.
 * Each read of SalesOffice or Person builds a fresh interop wrapper. Profile and
 * CommissionPaymentOption are handed out through DynamicInterfaceWrapper as their interfaces.
 */
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;

namespace EvvaRex.SalesGear.Interop.Intermediary
{
    public class IntermediaryInterop : Interop<Domain.Intermediary.Intermediary, IIntermediary>, IIntermediaryInterop
    {
        public IntermediaryInterop(Domain.Intermediary.Intermediary @class)
            : base(@class)
        {
        }

        public string Code
        {
            get { return Class.Code; }
            set { Class.Code = value; }
        }

        public ISalesOfficeInterop SalesOffice
        {
            get { return new SalesOfficeInterop(Class.SalesOffice); }
        }

        public IIntermediaryProfile Profile
        {
            get { return DynamicInterfaceWrapper.GetWrapper<IIntermediaryProfile, Domain.Intermediary.Info.IntermediaryProfile>(Class.Profile); }
        }

        public IPersonInterop Person
        {
            get { return new PersonInterop(Class.Person); }
        }

        public IIntermediaryCommissionPaymentOption CommissionPaymentOption
        {
            get { return DynamicInterfaceWrapper.GetWrapper<IIntermediaryCommissionPaymentOption, Domain.Intermediary.CommissionPaymentOption>(Class.CommissionPaymentOption); }
        }

        /// <summary>
        /// Explicit implementation that forwards to the This inherited from the Interop base.
        /// </summary>
        IIntermediary IIntermediaryInterop.This
        {
            get { return This; }
        }
    }
}
