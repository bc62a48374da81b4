/*
 * Need view that exposes its rationale rows as a BindingList, which raises change notifications to
 * bound controls.
 */
using System.ComponentModel;
using EvvaRex.SalesGear.Domain.Work.Advice;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
	public interface IRationalesView : INeedSubjectView<Need>
	{
		BindingList<RationaleViewData> Rationales { get; }
	}
}
