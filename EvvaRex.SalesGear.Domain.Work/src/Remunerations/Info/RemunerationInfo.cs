/*
 * Describes one remuneration setting: a RemunerationCode, criteria, a display type, and whether
 * the remuneration is trail and is standard by default, with a State for the standard choice.
 * RemunerationAgreementInfo points back to it through its Info property. Every member has a
 * protected setter, so callers only read it.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Remunerations.Info
{
	#region RemunerationInfo

	[Serializable()]
	public class RemunerationInfo : ReferenceObject<int>
	{
		#region Published variables

		public virtual RemunerationCode Code { get; protected set; }
		public virtual RemunerationCriteriaType Criteria { get; protected set; }
		/// <summary>
		/// A RemunerationDisplayType carries its own RemunerationCode in Type, alongside the Code
		/// held here.
		/// </summary>
		public virtual RemunerationDisplayType DisplayType { get; protected set; }
		public virtual bool Trail { get; protected set; }
		public virtual bool DefaultStandard { get; protected set; }
		public virtual State StateStandard { get; protected set; }

		#endregion
	}

	#endregion
}
