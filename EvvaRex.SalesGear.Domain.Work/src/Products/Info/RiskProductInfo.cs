/*
 * Extends ProductInfo with the settings of a risk product. These are minimum and maximum bounds
 * for health and cover loadings, flags for accelerators and loadings, State values for eight
 * fields, and three strategy-typed members held as data. As in the base class, every member has a
 * protected setter, so it is read-only to callers.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
	#region RiskProductInfo

	[Serializable()]
	public class RiskProductInfo : ProductInfo
	{
		#region Published Members

		/// <summary>
		/// Each Min/Max pair is stored as given. Nothing in this class checks that the minimum is
		/// not above the maximum.
		/// </summary>
		public virtual decimal MinHealthLoading { get; protected set; }
		public virtual decimal MaxHealthLoading { get; protected set; }
		public virtual decimal MinCoverLoading { get; protected set; }
		public virtual decimal MaxCoverLoading { get; protected set; }
		/// <summary>
		/// These are plain flags; the loading bounds above are stored whether or not
		/// LoadingsAllowed is true.
		/// </summary>
		public virtual bool AcceleratorsAllowed { get; protected set; }
		public virtual bool LoadingsAllowed { get; protected set; }
		public virtual State StateWaitingPeriod { get; protected set; }
		public virtual State StateClaimPayment { get; protected set; }
		public virtual State StateReasonForCover { get; protected set; }
		public virtual State StateConformingPolicy { get; protected set; }
		public virtual State StateCoverStyle { get; protected set; }
		public virtual State StatePremiumIncrease { get; protected set; }
		public virtual State StateGuaranteedTerm { get; protected set; }
		public virtual State StateFrequency { get; protected set; }
		/// <summary>
		/// The strategy objects are held like any other property, so a different strategy comes
		/// with a different instance of this class.
		/// </summary>
		public virtual MinCoverAmountStrategy GetMinCoverAmount { get; protected set; }
		public virtual GetLinkedProductLifeCoveredStrategy TryGetLinkedProductLifeCovered { get; protected set; }
		public virtual ValidIndividualRatingStrategy GetValidIndividualRating { get; protected set; }

		#endregion
	}

	#endregion
}
