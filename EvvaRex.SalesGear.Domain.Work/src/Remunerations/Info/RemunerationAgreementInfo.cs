/*
 * Holds one remuneration agreement's percentage settings: a default, a minimum, a maximum and a
 * number of decimals, together with a VAT flag, a base for calculated percentages, and the
 * RemunerationInfo it belongs to. Every member has a protected setter. Nothing in the class checks
 * that the default lies between the minimum and the maximum.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Remunerations.Info
{
	#region RemunerationAgreementInfo

	[Serializable()]
	public class RemunerationAgreementInfo : ReferenceObject<int>
	{
		#region Published variables

		public virtual string Description { get; protected set; }
		public virtual decimal DefaultPercent { get; protected set; }
		public virtual decimal MinimumPercent { get; protected set; }
		public virtual decimal MaximumPercent { get; protected set; }
		/// <summary>
		/// Stored as given; this class does no rounding with it.
		/// </summary>
		public virtual int NumberOfDecimals { get; protected set; }
		public virtual bool VATIncluded { get; protected set; }
		public virtual decimal CalculatedPercentageBase { get; protected set; }
		/// <summary>
		/// Links the agreement to its RemunerationInfo, which holds the code and display type.
		/// </summary>
		public virtual RemunerationInfo Info { get; protected set; }

		#endregion
	}

	#endregion
}
