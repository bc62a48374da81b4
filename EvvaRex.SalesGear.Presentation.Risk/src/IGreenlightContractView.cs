/*
 * Defines the contract view the presenter drives: write-only lists and flags pushed in, plus a
 * commission-changed flag read back before UpdateContracts on accept.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;

namespace EvvaRex.SalesGear.Presentation.Risk
{
    public interface IGreenlightContractView : IContractView<GreenlightContract>
    {
        IEnumerable<PaymentMethodType> PaymentMethods { set; }
        bool ReadOnly { set; }
        bool CommissionOptionsModified { get; }
        string ContractNames { set; }

        void UpdateContracts();
    }
}
