namespace EvvaRex.SalesGear.Presentation.Party {
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Presentation.Core;

	/// <summary>
	/// Business valuation part of a client screen, bound to the party.
	/// </summary>
	public interface IBusinessValuationView : ISubjectView<PartyCore> {
	}
}
