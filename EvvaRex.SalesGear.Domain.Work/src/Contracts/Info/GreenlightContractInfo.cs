/*
 * Extends the contract description with a payment-method strategy, assignable only within the type
 * hierarchy.
 */
using EvvaRex.SalesGear.Domain.Work.Strategies;

namespace EvvaRex.SalesGear.Domain.Work.Contracts.Info
{
    public class GreenlightContractInfo : ContractInfo
    {
        #region Properties
        public virtual AllowedPaymentMethodStrategy GetAllowedPaymentMethods { get; protected set; }
        #endregion
    }
}
