/*
 * Extends Relationship with the legacy pair of client ids and a numeric code that is translated to
 * a relationship type when it is set.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    internal class MigrateRelationship : Relationship
    {
        #region Properties

        public virtual int ClientID { get; set; }

        public virtual int RelatedClientID { get; set; }

        public virtual int Relationship
        {
            get { return -1; }
            set
            {
                // 1 gives Partner, 2 gives Dependant and 99 gives Other; any other code, such as 0
                // or 3, also becomes Dependant. The getter returns -1 as a placeholder.
                switch (value)
                {
                    case 1:
                        Type = RelationshipTypes.Partner;
                        break;
                    case 2:
                        Type = RelationshipTypes.Dependant;
                        break;
                    case 99:
                        Type = RelationshipTypes.Other;
                        break;
                    default:
                        Type = RelationshipTypes.Dependant;
                        break;
                }
            }
        }

        #endregion Properties
    }
}
