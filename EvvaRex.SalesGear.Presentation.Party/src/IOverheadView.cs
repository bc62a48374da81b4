namespace EvvaRex.SalesGear.Presentation.Party {
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Presentation.Core;

	/// <summary>
	/// Business overheads part of a client screen, bound to the party.
	/// </summary>
	public interface IOverheadView : ISubjectView<PartyCore> {
	}
}
