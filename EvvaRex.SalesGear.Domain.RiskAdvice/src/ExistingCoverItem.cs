/*
 * Holds one existing insurance cover entry: who contracted it, whose life it covers and an
 * optional amount. Each settable property stores its value through the base entity's SetValue. The
 * two name properties are worked out on each read from the linked parties rather than stored.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent]
    public class ExistingCoverItem : Entity<Guid>
    {
        public virtual PartyCore ContractingParty
        {
            get { return _ContractingParty; }
            set { SetValue(ref _ContractingParty, value); }
        }

        public virtual PartyCore LifeCovered
        {
            get { return _LifeCovered; }
            set { SetValue(ref _LifeCovered, value); }
        }

        /// <summary>
        /// Reads FullName from the current ContractingParty each time, so it follows any later
        /// change to that party.
        /// </summary>
        public virtual string ContractingPartyName
        {
            get { return ContractingParty.FullName; }
        }

        public virtual string LifeCoveredName
        {
            get { return LifeCovered.FullName; }
        }

        public virtual decimal? Amount
        {
            get { return _Amount; }
            set { this.SetValue(ref _Amount, value); }
        }
        private PartyCore _ContractingParty;
        private PartyCore _LifeCovered;
        private decimal? _Amount;
        
    }
}
