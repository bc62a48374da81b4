/*
 * Edits a Person through the shared party editor. It offers titles filtered by UI culture and only
 * personal relationship types, and it loads the person's daily activities on activation and after
 * cancelled edits.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Domain.Shared;
	using EvvaRex.SalesGear.Core;

	public interface IPersonView : IPartyView<Person> {
		IEnumerable<Title> Titles { set; }
	}

	public class PersonPresenter : PartyCorePresenter<IPersonView, Person> {
		public PersonPresenter(IPersonView view, IPartyService<Person> service)
			: base(view, service) {
			// Titles marked English-only are dropped under af-ZA; Afrikaans-only titles are
			// dropped under every other UI culture.
			view.Titles = Thread.CurrentThread.CurrentUICulture.Name == "af-ZA" ? Titles.Items.Where(ttl => !ttl.EngOnly) : Titles.Items.Where(ttl => !ttl.AfrOnly);
		}

		/// <summary>
		/// Activities are loaded on the incoming subject before the base class decides whether to
		/// copy it.
		/// </summary>
		public override void Activate(Person subject) {
			if (subject.DailyActivities != null)
				subject.DailyActivities.Populate();
			base.Activate(subject);
		}

		/// <summary>
		/// Only types with Personal set. InstitutionPresenter takes the rest.
		/// </summary>
		protected override IEnumerable<RelationshipType> RelationshipTypes() {
			return global::EvvaRex.SalesGear.Domain.Party.Info.RelationshipTypes.Items.Where(rel => rel.Personal);
		}

		/// <summary>
		/// Runs after the base class has restored the copy from the source. Activities are reloaded
		/// only for a person that has been saved.
		/// </summary>
		protected override void CancelChanges(bool refresh) {
			base.CancelChanges(refresh);

			if (!Subject.IsTransient()) {
				Subject.DailyActivities.Populate();
			}
		}
	}
}
