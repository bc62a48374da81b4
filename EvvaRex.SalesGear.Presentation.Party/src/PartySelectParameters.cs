using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class PartySelectParameters
    {
        /// <summary>
        /// Defaults to an empty selection with multiple selection, persons and institutions all
        /// allowed.
        /// </summary>
        public PartySelectParameters() : this(new List<PartyCore>(), true, true, true)
        {
        }

        public PartySelectParameters(IList<PartyCore> selected, bool allowMultiple, bool allowPerson, bool allowInstitution)
        {
            // A null selection becomes an empty list, so Selected is never null.
            Selected = selected ?? new List<PartyCore>();
            AllowMultiple = allowMultiple;
            AllowInstitution = allowInstitution;
            AllowPerson = allowPerson;
            // AllowSources and DefaultNew always start true; only their setters can change them.
            AllowSources = true;
            DefaultNew = true;
        }
        
        public IList<PartyCore> Selected { get; private set; }
        public bool AllowMultiple { get; private set; }
        public string DefaultSource { get; set; }

        /// <summary>
        /// Selects whether person parties access is granted.
        /// </summary>
        public bool AllowPerson { get; set; }

        /// <summary>
        /// Selects whether institutional parties access is granted.
        /// </summary>
        public bool AllowInstitution { get; set; }

        /// <summary>
        /// Call back to execute party maintenance.
        /// </summary>
        public Func<PartyCore, bool> ExecutePartyPresenter { get; set; }

        public bool AllowSources { get; set; }

        /// <summary>
        /// Should the selected party add their relationships to the selected parties
        /// </summary>
        public bool SkipRelationships { get; set; }

        /// <summary>
        /// Returning false keeps the party out of Selected and skips adding its related parties.
        /// </summary>
        public Func<PartyCore, bool> AddParty { get; set; }

        /// <summary>
        /// Called before the party is removed from Selected.
        /// </summary>
        public Action<PartyCore> RemoveParty { get; set; }

        /// <summary>
        /// Runs before validation or editing of a party.
        /// </summary>
        public Action<PartyCore> SelectionCallback { get; set; }


        /// <summary>
        /// Default selected party to new party
        /// </summary>
        public bool DefaultNew { get; set; }
    }
}
