namespace EvvaRex.SalesGear.Presentation.Party {
	using EvvaRex.SalesGear.Domain.Party;

	/// <summary>
	/// Client screen of an institution; it shows the same parts as a person's screen.
	/// </summary>
	public interface IInstitutionView : IPartyView<Institution> {
	}
}
