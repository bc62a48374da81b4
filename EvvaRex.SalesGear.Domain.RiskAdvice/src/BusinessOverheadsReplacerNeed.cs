/*
 * Limits this business risk need's participants to people and supplies its own text for when no
 * recommendations are created. Adding a participant defers entirely to the base class, and its
 * result, including null, is passed straight back.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Core;
using Unity;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public class BusinessOverheadsReplacerNeed : BusinessRiskNeed
    {
        #region Methods

        #region GetAllowedParticipants
        public override bool GetAllowedParticipants(EvvaRex.SalesGear.Domain.Party.PartyCore party)
        {
            //Only show people; basic rule
            bool allowed = false;
            // Index 0 is read directly, so the parent advice item must have at least one role. Its
            // party only acts as a gate: when it is null, every candidate is refused.
            PartyCore pc = this.GetParent<AdviceItem>().Roles[0].Party;
            if (pc != null)
            {
                // With a party on the first role, only a Person is allowed, so companies and other
                // non-person parties are always refused.
                allowed = party is EvvaRex.SalesGear.Domain.Party.Person;
            }
            return allowed;
        }
        #endregion

        #region AddParticipant

        /// <summary>
        /// Adds the participant to this need
        /// </summary>
        /// <param name="party">The party.</param>
        /// <returns>The new participant</returns>
        public override Participant AddParticipant(EvvaRex.SalesGear.Domain.Party.PartyCore party)
        {
            Participant newParticipant = base.AddParticipant(party);

            if (newParticipant == null)
                return null;

            return newParticipant;
        }

        #endregion

        #region NoRecommendationsCreatedText
        public override string NoRecommendationsCreatedText()
        {
            return Properties.Resources.advice_NoRecommendationsCreated_BusOverhead;
        }
        #endregion
        #endregion

    }
}
