/*
 * Holds one surety entry as an entity: the party, that party's percentage share, and the cover it
 * already has, each stored through SetValue. A validation rule on Percentage keeps the share
 * between 0 and 100 by clamping it and raising a warning.
 */
using System;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent]
    public class Surety : Entity<Guid>
    {
        #region Fields

        private PartyCore _Party;
        private decimal _Percentage;
        private decimal _ExistingCover;

        #endregion

        #region Properties

        public virtual PartyCore Party { get { return _Party; } set { this.SetValue(ref this._Party, value); } }
        
        public virtual decimal Percentage{ get { return this._Percentage; } set { this.SetValue(ref this._Percentage, value); } }
        
        public virtual decimal ExistingCover{ get { return this._ExistingCover; } set { this.SetValue(ref this._ExistingCover, value); } }
        
        #endregion

        #region Methods

        public override string ToString()
        {
            // Returns a fixed label whatever party or share the entry holds.
            return "Guarantors";
        }

        /// <summary>
        /// Runs for the Percentage property. The message names the parent RiskNeed's
        /// participant-percentage description when there is one, otherwise the word Percentage.
        /// Out-of-range values are clamped rather than rejected: 120 becomes 100 and −5 becomes 0,
        /// each with a warning. The clamped value is in range, so running the checks again on it
        /// changes nothing.
        /// </summary>
        [Rule("Percentage")]
        public virtual void RuleMinMaxPercentageShare(Surety sender, Rule e)
        {
            decimal MinPercentageShare = 0;
            decimal MaxPercentageShare = 100;

            RiskNeed parentNeed = this.GetParent<RiskNeed>();

            string objectName = "Percentage";
            if (parentNeed != null)
            {
                objectName = parentNeed.Info.ParticipantPercentageDescription;
            }

            if (this.Percentage > MaxPercentageShare)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Resources.advice_SuretySplit, objectName, MinPercentageShare, objectName, MaxPercentageShare);
                this.Percentage = MaxPercentageShare;
            }

            if (this.Percentage < MinPercentageShare)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Resources.advice_SuretySplit, objectName, MinPercentageShare, objectName, MaxPercentageShare);
                this.Percentage = 0;
            }
        }
        #endregion

    }
}
