/*
 * State handlers for AlternateIRPDetails that hide the rating inputs unless
 * CalculateAlternateIRPRating is set.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Shared;

namespace EvvaRex.SalesGear.Domain.Party
{
    public partial class AlternateIRPDetails
    {
        #region State

        /// <summary>
        /// Relationship is Required with the flag on and NotRelevant with it off.
        /// </summary>
        [State("Relationship")]
        public virtual void CalculateAlternateIRPRatingState(AlternateIRPDetails sender, PropertyState e)
        {
            if (CalculateAlternateIRPRating)
            { e.State = State.Required; } else { e.State = State.NotRelevant; }
        }

        /// <summary>
        /// When the flag is on, e.State is left as it arrived.
        /// </summary>
        [State("Education", "NetAssets", "DateOfBirth", "MonthlyIncome")]
        public virtual void NetAssetsState(AlternateIRPDetails sender, PropertyState e)
        {
            if (!CalculateAlternateIRPRating) e.State = State.NotRelevant;
        }
        #endregion
    }
}
