/*
 * Contract for a view that edits a PartyCore's relationships. Parties is the only member that can
 * be read back. The others are callbacks and the relationship types to offer.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;
	using System.Collections.Generic;

	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Presentation.Core;

	public interface IRelationshipsView : ISubjectView<PartyCore> {
		IList<Person> Parties { get; set; }

		Func<Relationship, bool> DeleteRelationship { set; }

		Action<Relationship> RelationshipSelected { set; }

		Action<PartySelection> SelectionChanged { set; }

		Action<RelationshipType> NewRelationship { set; }

		IEnumerable<RelationshipType> RelationshipTypes { set; }
	}
}
