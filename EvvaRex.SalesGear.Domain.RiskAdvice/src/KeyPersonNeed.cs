/*
 * Business risk need whose participants are restricted to people, provided the parent advice
 * item's first role has a party.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Advice;
    using EvvaRex.SalesGear.Domain.Work.Roles;

    using IesiCollections = global::Iesi.Collections.Generic;

    [AllowParent]
    public class KeyPersonNeed : BusinessRiskNeed
    {
        public override bool GetAllowedParticipants(Party.PartyCore party)
        {
            bool result = false;

            // E.g. first role party set and candidate a Person gives true; a null first role party
            // gives false for any candidate.
            Party.PartyCore businesspartycore = this.GetParent<AdviceItem>().Roles[0].Party;

            if (businesspartycore != null)
            {
                result = party is Party.Person;
            }

            return result;
        }
    }
}
