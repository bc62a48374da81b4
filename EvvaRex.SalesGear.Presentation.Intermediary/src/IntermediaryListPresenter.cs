/*
 * Lists intermediaries keyed by Guid, adding nothing to the generic list presenter beyond fixing
 * its view and service types.
 */
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	public class IntermediaryListPresenter : ListPresenter<IIntermediaryListView, Domain.Intermediary.Intermediary, IIntermediaryService, System.Guid>
	{
		public IntermediaryListPresenter(IIntermediaryListView view, IIntermediaryService service) : base(view, service)
		{
		}
	}
}
