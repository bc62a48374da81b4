/*
 * Edits an Institution through the shared party editor, offering only relationship types whose
 * Personal flag is false.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System.Collections.Generic;
	using System.Linq;

	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;

	public class InstitutionPresenter : PartyCorePresenter<IInstitutionView, Institution> {
		public InstitutionPresenter(IInstitutionView view, IPartyService<Institution> service)
			: base(view, service) {
		}

		/// <summary>
		/// PersonPresenter applies the opposite filter, so each relationship type belongs to
		/// exactly one kind of party.
		/// </summary>
		protected override IEnumerable<RelationshipType> RelationshipTypes() {
			return global::EvvaRex.SalesGear.Domain.Party.Info.RelationshipTypes.Items.Where(rel => !rel.Personal);
		}
	}
}
