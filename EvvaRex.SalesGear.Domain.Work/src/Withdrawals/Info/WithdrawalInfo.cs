/*
 * Holds one product's withdrawal configuration as read-only data. It covers identity from
 * ReferenceObject<int>, defaults, percentage limits, allowed sets, decimal counts, date strategies
 * and field states. The class only holds values: it computes nothing, validates nothing and does
 * not check the defaults against the allowed sets.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
    /// <summary>
    /// Withdrawal settings per product, filled from persisted data. Setters are protected so only
    /// the mapping assigns values.
    /// </summary>
    public class WithdrawalInfo : ReferenceObject<int>
    {
        //Withdrawal details
        public virtual string ClassType { get; protected set; }
        /// <summary>
        /// Type and ClassType are separate members, and nothing here ties one to the other.
        /// </summary>
        public virtual WithdrawalType Type { get; protected set; }
        public virtual string Description { get; protected set; }
        public virtual CultureString DomainName { get; protected set; }
        public virtual CultureString ErrMsgTxt { get; protected set; }

		//Default Values
        public virtual bool DefaultIncluded { get; protected set; }
        /// <summary>
        /// Starting choices. No code here checks that DefaultMode, DefaultFrequency or the
        /// allocation defaults appear in the matching Allowed sets below.
        /// </summary>
        public virtual Mode DefaultMode { get; protected set; }
        public virtual Frequency DefaultFrequency { get; protected set; }
        public virtual AllocationType DefaultAllocationType { get; protected set; }
        public virtual bool DefaultCMA { get; protected set; }
        public virtual FundAllocationType DefaultFundAllocationType { get; protected set; }

		//Number Parameters
        public virtual decimal MinPerc { get; protected set; }
        public virtual decimal MaxPerc { get; protected set; }
        /// <summary>
        /// Null means no monthly minimum is configured.
        /// </summary>
        public virtual decimal? MinMonthlyAmount { get; protected set; }

		//Sets
        public virtual ISet<Mode> AllowedModes { get; protected set; }
        public virtual ISet<Frequency> AllowedFrequencies { get; protected set; }
        public virtual ISet<AllocationType> AllowedAllocationTypes { get; protected set; }
        public virtual ISet<FundAllocationType> AllowedFundAllocationTypes { get; protected set; }

		//Decimal Parameters
        public virtual int PercentageDecimals { get; protected set; }
        public virtual int AmountDecimals { get; protected set; }
        public virtual ISet<StepInfo> AllowedSteps { get; protected set; }

		//Fund Allocation Types - Decimal Parameters
        public virtual int FundSplitDecimals { get; protected set; }
        public virtual int FundAmountDecimals { get; protected set; }

        public virtual bool AllowFundAmountAllocation { get; protected set; }
        public virtual bool FundDefaultIncluded { get; protected set; }

        //Date Parameters
        public virtual DefaultWithdrawalDateStrategy GetDefaultWithdrawalDate { get; protected set; }
        public virtual MinWithdrawalDateStrategy GetMinWithdrawalDate { get; protected set; }
        public virtual MaxWithdrawalDateStrategy GetMaxWithdrawalDate { get; protected set; }

        //States
        public virtual State StateJointLife { get; protected set; }
        public virtual State StateSafeIncome { get; protected set; }
        public virtual State StateFundAllocationType { get; protected set; }

		//Info Tip
        public virtual string InfoTipFileName { get; protected set; }
        public virtual bool ShowInfoTips { get; protected set; }

        /// <summary>
        /// Takes no arguments and sets nothing; every value arrives through the protected setters.
        /// </summary>
        public WithdrawalInfo() { }
    }
}
