/*
 * Contract for the party editor view, which hosts four child presenters. It can be switched to a
 * tab by index.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Presentation.Core;

	/// <summary>
	/// Reported by the contact-details and relationships views through SelectionChanged.
	/// </summary>
	public enum PartySelection {
		None,
		Addresses,
		ContactNumbers,
		EMailAddresses,
		Relationships
	}

	public interface IPartyView<T> : ISubjectView<T> where T : PartyCore {
		IPresenter ContactDetails { set; }

		IPresenter BusinessValuation { set; }

		IPresenter BusinessOverheads { set; }
		
		IPresenter Relationships { set; }

		int SetToTab { set; }
	}
}
