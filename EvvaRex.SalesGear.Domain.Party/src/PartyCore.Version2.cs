using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party.Info;
using System.Xml.Serialization;
using EvvaRex.SalesGear.Domain.Shared;

namespace EvvaRex.SalesGear.Domain.Party
{
    ///<summary>Class that deals with determining which deletion / edit capabilies are available to the party domain class</summary>
    public class RelationshipCanDeleteParty :
        ICanDeleteParty
    {
        /// <summary>
        /// Only read access is needed, since the check queries parties and never changes them.
        /// </summary>
        IReadOnlyRepository<PartyCore> _repository;
        public RelationshipCanDeleteParty(IReadOnlyRepository<PartyCore> repository)
        {
            _repository = repository;
        }
        /// <summary>
        /// Returns true only when no party holds a relationship whose RelatedParty is the given
        /// party; relationships the party itself owns do not block deletion.
        /// </summary>
        public bool CanDelete(PartyCore party)
        {
            ///check if any relationship contains the party client
            IList<PartyCore> partyRelationships = _repository.GetByQuery("select prt from EvvaRex.SalesGear.Domain.Party.PartyCore prt"
                                                                         + " left join prt.Relationships rel where rel.RelatedParty = :relParty", new object[] { party });
            ///client is not related to any other client
            return partyRelationships == null || partyRelationships.Count == 0;
        }
        /// <summary>
        /// Message to show when CanDelete returns false.
        /// </summary>
        public string Message
        {
            get
            {
                return EvvaRex.SalesGear.Domain.Party.Properties.Resources.PartyHasRelationships;
            }
        }
    }
    ///<summary>Represents the relationship of a Party to another Party</summary>
    [AllowParentAttribute]
    public class Relationship : EntityCore
    {
        private EvvaRex.SalesGear.Domain.Party.Info.RelationshipType _type;
        private PartyCore _relatedParty;
        ///<summary>Gets or sets the type of Relationship</summary>
        public virtual EvvaRex.SalesGear.Domain.Party.Info.RelationshipType Type
        {
            get { return _type; }
            set { base.SetValue<EvvaRex.SalesGear.Domain.Party.Info.RelationshipType>(ref  _type, value); }
        }

        ///<summary>Gets or sets the Related Party of the Relationship</summary>
        [SkipIsValid]
        public virtual PartyCore RelatedParty
        {
            get { return _relatedParty; }
            set
            {
                // A party cannot be related to itself: assigning the owning parent is silently
                // ignored and the old value is kept.
                if (value != this.GetParent<PartyCore>())
                {
                    base.SetValue<PartyCore>(ref  _relatedParty, value, false);
                }
            }
        }

        /// <summary>
        /// Marks RelatedParty as required and gives it the display name used in validation
        /// messages.
        /// </summary>
        [State("RelatedParty")]
        public virtual void RelatedPartyRequired(Relationship sender, PropertyState e)
        {
            e.DisplayName = "Related Client";
            e.State = State.Required;
        }

        /// <summary>
        /// Two relationships are equal when they point to the same related party with the same
        /// type, whatever their identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            Relationship rel = obj as Relationship;
            return rel != null && rel.RelatedParty == RelatedParty && rel.Type == Type;
        }

        /// <summary>
        /// Hash code comes from RelatedParty and Type, the same members Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            object relatedParty = RelatedParty;
            object type = Type;
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (relatedParty == null ? 0 : relatedParty.GetHashCode());
                hash = hash * 31 + (type == null ? 0 : type.GetHashCode());
                return hash;
            }
        }
    }
}
