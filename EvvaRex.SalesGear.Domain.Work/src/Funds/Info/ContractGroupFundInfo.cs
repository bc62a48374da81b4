/*
 * Holds the settings for one core fund within one contract group and exposes them through the
 * IContractFundInfo interface. Every property is virtual and can only be assigned from this class
 * or a subclass.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    /// <summary>
    /// Per-contract-group settings for a core fund, read-only outside mapping through protected
    /// setters.
    /// </summary>
    public class ContractGroupFundInfo : ReferenceObject<int>, IContractFundInfo
    {
        #region Public properties
        /// <summary>
        /// CoreFund and ContractGroup link the flags and amounts below to a single fund in a single
        /// group.
        /// </summary>
        public virtual CoreFundInfo CoreFund { get; protected set; }

        public virtual ContractGroupType ContractGroup { get; protected set; }

        public virtual bool AllowAsGuarantee { get; protected set; }

        public virtual bool AllowWithdrawal { get; protected set; }

        public virtual bool Elite { get; protected set; }

        public virtual bool ExclusiveAllIn { get; protected set; }

        public virtual bool RetirementFund { get; protected set; }

        public virtual bool Matador { get; protected set; }

        public virtual decimal GuaranteeRate { get; protected set; }

        /// <summary>
        /// The minimum amounts and rates are plain decimals that this class never checks, so zero
        /// or negative values pass through unchanged.
        /// </summary>
        public virtual decimal MinRecurringPaymentAmount { get; protected set; }

        public virtual decimal MinSinglePaymentAmount { get; protected set; }

        public virtual decimal OpenArchitectureFee { get; protected set; }

        public virtual decimal TrustRate { get; protected set; }

        public virtual FundStatusType Status { get; protected set; }

        public virtual MarketingSubCategoryInfo MarketingSubCategory { get; protected set; }

        /// <summary>
        /// A set, so each required code appears once.
        /// </summary>
        public virtual ISet<string> RequiredCodes { get; protected set; }

        public virtual bool GreenFund { get; protected set; }
        #endregion
    }
}
