namespace EvvaRex.SalesGear.Presentation.Party {
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Presentation.Core;

	/// <summary>
	/// Sidebar list of all clients, people and institutions alike.
	/// </summary>
	public interface IPartyListView : IListView<PartyCore> {
	}
}
