/*
 * Wraps a domain Relationship. It exposes the relationship type as text and gives the related
 * party either by id or as a new PersonInterop or InstitutionInterop.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using Domain.Party;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Interop.Core;

    class RelationshipInterop : Interop<Relationship, BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface>, IRelationshipInterop
    {
        public RelationshipInterop(Relationship @class)
            : base(@class)
        {
        }

        public string Type
        {
            get { return this.Class.Type.ToString(); }
        }

        public Guid RelatedPartyId
        {
            get { return this.Class.RelatedParty.Id; }
        }

        public IPartyCoreInterop RelatedParty
        {
            get
            {
                // A related party that is not a Person is treated as an Institution, and a new
                // wrapper is built on every read.
                if (this.Class.RelatedParty is Person)
                    return new PersonInterop((Person)this.Class.RelatedParty);
                return new InstitutionInterop((Institution)this.Class.RelatedParty);
            }
        }

    }
}
