/*
 * Sidebar list presenter over all parties. PartyCorePresenter.Accept resolves it and calls
 * RefreshList after a new party is saved.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;

	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Domain.Party;

	public class PartyListPresenter : ListPresenter<IPartyListView, PartyCore, IPartyService, Guid> {
		#region .Ctor
		public PartyListPresenter(IPartyListView view, IPartyService service)
			: base(view, service) {
		}
		#endregion
	}
}
