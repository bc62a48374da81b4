/*
 * Describes how a risk need is set up: which preference choices it allows, which it defaults to,
 * and a Core.State per question. It also holds participant labels, share rules, age limits and the
 * strategies that apply. Every property is virtual with a protected setter, so only this class or
 * a subclass can assign values, and no member here assigns any.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info
{
	using IesiCollections = global::System.Collections.Generic;
	using Info = EvvaRex.SalesGear.Domain.Work.Products.Info;
    using Core = EvvaRex.SalesGear.Core;
	using System;
	using System.Collections.Generic;
    using EvvaRex.SalesGear.Domain.Work.Advice.Info;
    using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;

	public class RiskNeedInfo : EvvaRex.SalesGear.Domain.Work.Advice.Info.NeedInfo
	{
		/// <summary>
		/// Allowed, Default and State properties come in groups for solution structure, cover style
		/// and premium increase. Cover increase and guaranteed term have Allowed and Default
		/// members but no State member.
		/// </summary>
		public virtual IesiCollections.ISet<SolutionStructurePreference> AllowedSolutionStructures
		{
			get;
			protected set;
		}

		public virtual SolutionStructurePreference DefaultSolutionStructure
		{
			get;
			protected set;
		}

		public virtual Core.State StateSolutionStructure
		{
			get;
			protected set;
		}

		public virtual IesiCollections.ISet<CoverStylePreference> AllowedCoverStyles
		{
			get;
			protected set;
		}

		public virtual CoverStylePreference DefaultCoverStyle
		{
			get;
			protected set;
		}

		public virtual Core.State StateCoverStyle
		{
			get;
			protected set;
		}

		public virtual IesiCollections.ISet<CoverIncreasePreference> AllowedCoverIncreases
		{
			get;
			protected set;
		}

		public virtual CoverIncreasePreference DefaultCoverIncrease
		{
			get;
			protected set;
		}

		public virtual IesiCollections.ISet<PremiumIncreasePreference> AllowedPremiumIncreases
		{
			get;
			protected set;
		}

		public virtual PremiumIncreasePreference DefaultPremiumIncrease
		{
			get;
			protected set;
		}

		public virtual Core.State StatePremiumIncrease
		{
			get;
			protected set;
		}

		public virtual IesiCollections.ISet<GuaranteedTermPreference> AllowedGuaranteedTerms
		{
			get;
			protected set;
		}

		public virtual GuaranteedTermPreference DefaultGuaranteedTerm
		{
			get;
			protected set;
		}

		/// <summary>
		/// Conforming and ownership settings are plain Booleans, each paired with a Core.State.
		/// </summary>
		public virtual Boolean DefaultConforming
		{
			get;
			protected set;
		}

		public virtual Core.State StateConforming
		{
			get;
			protected set;
		}

		public virtual Boolean DefaultSplitOwnershipEqually
		{
			get;
			protected set;
		}

		public virtual Core.State StateOwnershipQuestion
		{
			get;
			protected set;
		}

		public virtual Info.Reason ReasonForCover
		{
			get;
			protected set;
		}

		public virtual string ParticipantInfoTipName
		{
			get;
			protected set;
		}

        public virtual string ParticipantGridName
        {
            get;
            protected set;
        }

		public virtual string ParticipantDescription
		{
			get;
			protected set;
		}

		public virtual string ParticipantDescriptionSingular
		{
			get;
			protected set;
		}

		public virtual string ParticipantPercentageDescription
		{
			get;
			protected set;
		}

		public virtual Core.State StateParticipantPercentageShare
		{
			get;
			protected set;
		}

		/// <summary>
		/// Two separate flags about whether participant percentage splits total exactly one hundred
		/// or less than one hundred. Both can be set independently.
		/// </summary>
		public virtual Boolean ParticipantPercSplitsEqualHundred
		{
			get;
			protected set;
		}

		public virtual Boolean ParticipantPercSplitsLessThanHundred
		{
			get;
			protected set;
		}

		/// <summary>
		/// Number of decimals allowed for a participant's percentage share.
		/// </summary>
		public virtual int ParticipantPercentageShareDecimals
		{
			get;
			protected set;
		}

		public virtual Core.State StateParticipantEstateDuty
		{
			get;
			protected set;
		}

		public virtual Boolean DefaultParticipantEstateDuty
		{
			get;
			protected set;
		}

		public virtual Core.State StateParticipantLoanAmount
		{
			get;
			protected set;
		}

		public virtual Core.State StateParticipantSummaryItem
		{
			get;
			protected set;
		}

		public virtual Core.State StateParticipantExistingCoverGrid
		{
			get;
			protected set;
		}

		public virtual Core.State StateAtLeastOneParticipant
		{
			get;
			protected set;
		}

        public virtual Core.State StateReplaceCP
        {
            get;
            protected set;
        }

        public virtual Boolean ParticipantRequireMonthlyIncome
        {
            get;
            protected set;
        }

        /// <summary>
        /// Participant age bounds, held as whole numbers alongside ParticipantMaxAge.
        /// </summary>
        public virtual int ParticipantMinAge
        {
            get;
            protected set;
        }

        public virtual int ParticipantMaxAge
        {
            get;
            protected set;
        }

        /// <summary>
        /// An ordered list, unlike the Allowed sets, so duplicates and order are kept.
        /// </summary>
        public virtual IList<RiskNeedStrategy> RiskStrategies
        {
            get;
            protected set;
        }
	}
}
