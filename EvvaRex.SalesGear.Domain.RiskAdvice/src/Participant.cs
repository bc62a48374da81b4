namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;

    /// <summary>
    /// Describes a person who takes part in a buy/sell agreement or key person insurance
    /// </summary>
    [AllowParent]
    public class Participant : Entity<Guid>
    {
        private PartyCore _Party;
        private decimal _PercentageShare;
        private bool _EstateDuty;
        private decimal _LoanAmount;
        private bool _ReplaceCP;
        private PartyCore _ReplacementCP;
        
        /// <summary>
        /// Gets or sets the party of the participant  
        /// </summary>
        public virtual PartyCore Party
        {
            get
            {
                return _Party;
            }
            
            set
            {
                SetValue(ref _Party, value);
            }
        }

        /// <summary>
        /// Gets or sets the percentage share the participant has in the company
        /// </summary>
        public virtual decimal PercentageShare
        {
            get
            {
                return _PercentageShare;
            }
            
            set
            {
                this.SetValue(ref _PercentageShare, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the estate duty of the participant is taken into account
        /// </summary>
        public virtual bool EstateDuty
        {
            get
            {
                return _EstateDuty;
            }
            
            set
            {
                SetValue(ref _EstateDuty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the loan amount of the participant
        /// </summary>
        public virtual decimal LoanAmount
        {
            get
            {
                return _LoanAmount;
            }
            
            set
            {
                this.SetValue(ref _LoanAmount, value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the CP should be replaced by another party
        /// </summary>
        public virtual bool ReplaceCP
        {
            get
            {
                return _ReplaceCP;
            }
            
            set
            {
                SetValue(ref _ReplaceCP, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the party to replace the CP with 
        /// </summary>
        public virtual PartyCore ReplacementCP
        {
            get
            {
                return _ReplacementCP;
            }
            
            set
            {
                SetValue(ref _ReplacementCP, value);
            }
        }

        /// <summary>
        /// Sets the defaults on the object
        /// </summary>
        public virtual void Defaults()
        {
        }

        /// <summary>
        /// Override disposal to free references 
        /// </summary>
        /// <param name="disposing">True specifies called from Dispose(), False specifies called from Finalize()</param>
        protected override void Dispose(bool disposing)
        {
            // Only the Party reference is released on explicit disposal. ReplacementCP is left as
            // it is.
            if (disposing)
            {
                this.Party = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the string representation of the object
        /// </summary>
        /// <returns>The string representation of the object</returns>
        public override string ToString()
        {
            if (this.Party != null)
            {
                return this.Party.ToString();
            }
            
            return base.ToString();
        }

        /// <summary>
        /// Determines whether the CP can be replaced
        /// </summary>
        /// <returns>true if the CP can be replaced., otherwise false</returns>
        public virtual bool CanReplaceCP()
        {
            // Both the work item and the advice item must be ancestors; a participant outside
            // either hierarchy can never replace the CP.
            var workItem = this.GetParent<Work.WorkItems.BaseWorkItem>();
            var adviceItem = this.GetParent<Work.Advice.AdviceItem>();
            if (workItem == null || adviceItem == null)
            {
                return false;
            }

            // The client representative is the first role of type ClientRepresentative; when none
            // exists, no replacement is offered.
            var cp = adviceItem.Roles.FirstOrDefault(role => role.Info.Type == Work.Roles.Info.RoleType.ClientRepresentative);
            if (cp == null || workItem.Parties == null)
            {
                return false;
            }

            // A replacement must be an Institution that is neither this participant's party nor
            // the CP's party. Once this participant is itself the CP, nothing qualifies at all.
            return workItem.Parties.Any(p => p is Institution && p != this.Party && p != cp.Party && this.Party != cp.Party);
        }

        /// <summary>
        /// Gets the allowed replacement CP's
        /// </summary>
        /// <returns>The <see cref="PartyCore"/> otherwise empty <see cref="PartyCore"/> collection</returns>
        public virtual IEnumerable<PartyCore> AllowedReplacementCPs()
        {
            // This applies the same conditions as CanReplaceCP, so this list is non-empty exactly
            // when CanReplaceCP returns true. Keep the two in step.
            var workItem = this.GetParent<Work.WorkItems.BaseWorkItem>();
            var adviceItem = this.GetParent<Work.Advice.AdviceItem>();
            if (workItem == null || adviceItem == null)
            {
                return new PartyCore[0];
            }

            var cp = adviceItem.Roles.FirstOrDefault(role => role.Info.Type == Work.Roles.Info.RoleType.ClientRepresentative);
            if (cp == null || workItem.Parties == null)
            {
                return new PartyCore[0];
            }

            // The query is deferred, so it is evaluated against workItem.Parties at enumeration
            // time rather than at this call.
            return workItem.Parties.Where(p => p is Institution && p != this.Party && p != cp.Party && this.Party != cp.Party);
        }

        /// <summary>
        /// Rule maximum percentage share check and adjustment
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("PercentageShare")]
        public virtual void RuleMinMaxPercentageShare(Participant sender, Rule e)
        {
            decimal maxPercent = 100;
            decimal minPercent = 0;

            // Get RiskNeed to specify PercentageDescription
            RiskNeed parentNeed = this.GetParent<RiskNeed>();
            string percentageDescription = "Percentage";
            if (parentNeed != null)
            {
                percentageDescription = parentNeed.Info.ParticipantPercentageDescription;
            }

            // A share above 100 is clamped to 100 and the rule fails. For example, 120 becomes
            // 100.
            if (this.PercentageShare > maxPercent)
            {
                e.Status = Status.Fail;                
                e.Message = string.Format(Resources.advice_ParticipantSplit, percentageDescription, percentageDescription, maxPercent);
                this.PercentageShare = maxPercent;
            }

            // A negative share is clamped to 0. The message still passes maxPercent, so it quotes
            // the 0 to 100 range rather than the value entered.
            if (this.PercentageShare < minPercent)
            {
                e.Status = Status.Fail;                
                e.Message = string.Format(Resources.advice_ParticipantSplit, percentageDescription, percentageDescription, maxPercent);
                this.PercentageShare = minPercent;
            }
        }

        /// <summary>
        /// Rule checks if participants have known occupations and removes them if not
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("Party")]
        [ChildRule("Party", typeof(Person), "Occupation")]
        public virtual void RuleParticipantsUnknownOccupation(Object sender, Rule e)
        {
            // The reference to this is captured before removal, because Remove detaches the
            // participant from the need's collection.
            Participant participant = this;
            Person person = this.Party as Person;
            if (person == null)
            {
                return;
            }

            RiskNeed risk = GetParent<RiskNeed>();
            if (risk == null)
            {
                return;
            }

            bool isNotUnknown = risk.ParticipantOccupationNotUnknown(person);
            // A BusinessOverheadsReplacerNeed only rejects an unknown occupation. Every other need
            // also rejects unemployed participants.
            BusinessOverheadsReplacerNeed businessOverheadsReplacerNeed = risk as BusinessOverheadsReplacerNeed;
            if (businessOverheadsReplacerNeed == null)
            {
                bool isNotUnemployed = risk.ParticipantOccupationNotUnemployed(person);
                if ((isNotUnknown == true) && (isNotUnemployed == true))
                {
                    return;
                }

                // A failing participant is removed from the need rather than just flagged, so the
                // rule has a side effect on the parent collection.
                risk.Participants.Remove(participant);
                e.Status = Status.Fail;
                // isNotUnknown being true here means the occupation failed only the unemployed
                // check, so the unemployed message is chosen.
                e.Message = (isNotUnknown == true) ? string.Format(string.Format(Resources.advice_OccupationUnemployed, person.FullNameByFirstName)) : string.Format(string.Format(Resources.advice_OccupationUnknown, person.FullNameByFirstName));
                return;
            }

            if (isNotUnknown == true)
            {
                return;
            }

            risk.Participants.Remove(participant);
            e.Status = Status.Fail;
            e.Message = string.Format(string.Format(Resources.advice_OccupationUnknown, person.FullNameByFirstName));
        }

        /// <summary>
        /// Rule checks if participants have valid ages
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("Party")]
        [ChildRule("Party", typeof(Person), "DateOfBirth")]
        public virtual void RuleParticipantsInvalidAge(Object sender, Rule e)
        {
            Participant participant = this;
            Person person = this.Party as Person;
            if (person == null)
            {
                return;
            }

            RiskNeed risk = GetParent<RiskNeed>();
            if (risk == null)
            {
                return;
            }

            // The allowed age range comes from the need's Info (ParticipantMinAge and
            // ParticipantMaxAge). Those same values are quoted in the failure message.
            if (risk.ParticipantValidAge(person))
            {
                return;
            }

            risk.Participants.Remove(participant);
            e.Status = Status.Fail;
            e.Message = string.Format(string.Format(Resources.advice_InvalidAge, person.FullNameByFirstName, risk.Info.ParticipantMinAge, risk.Info.ParticipantMaxAge));
        }

        /// <summary>
        /// Rule checks if participants have a valid monthly income
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("Party")]
        [ChildRule("Party", typeof(Person), "MonthlyIncome")]
        public virtual void RuleParticipantsMonthlyIncome(Object sender, Rule e)
        {
            Participant participant = this;
            Person person = this.Party as Person;
            if (person == null)
            {
                return;
            }

            RiskNeed risk = GetParent<RiskNeed>();
            if (risk == null)
            {
                return;
            }

            // A participant whose monthly income the need rejects is removed from the need.
            if (risk.ParticipantValidMonthlyIncome(person))
            {
                return;
            }

            risk.Participants.Remove(participant);
            e.Status = Status.Fail;
            e.Message = string.Format(Resources.advice_ValidMonthlyIncome, person.FullNameByFirstName);
        }

        /// <summary>
        /// Rule replacing a CP
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("ReplaceCP")]
        public virtual void RuleParticipantReplacementCP(object sender, Rule e)
        {
            // Clearing the replacement when ReplaceCP is switched off keeps ReplacementCP null
            // whenever ReplaceCP is false.
            if (this.ReplaceCP == false)
            {
                this.ReplacementCP = null;
            }
        }

        /// <summary>
        /// Rule resetting ReplaceCP if the current item not eligible
        /// </summary>
        /// <param name="sender">The object that fired the rule</param>
        /// <param name="e">The event arguments</param>
        [Rule("ReplaceCP")]
        public virtual void RuleParticipantsReplaceCP(Object sender, Rule e)
        {
            Participant participant = this;

            // ReplaceCP is only forced back to false when it was set and no eligible replacement
            // exists. Setting it may re-fire the ReplaceCP rules.
            if (participant.CanReplaceCP() || participant.ReplaceCP == false)
            {
                return;
            }

            participant.ReplaceCP = false;
            e.Status = Status.Fail;
            // When ReplaceCP is true and CanReplaceCP fails, Party may not be set yet, in which
            // case the name is left empty.
            e.Message = string.Format(Resources.replaceCPResetMessage, participant.Party != null ? participant.Party.FullNameByFirstName : string.Empty);
        }
    }
}
