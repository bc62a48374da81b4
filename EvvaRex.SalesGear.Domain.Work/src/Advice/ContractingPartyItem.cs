/*
 * Holds one party on a parent entity, together with the party it replaces, a decimal
 * DeathCoverPercentage and the OriginalCP flag. Each property reads its backing field directly,
 * and every setter goes through SetValue instead of assigning the field.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    [AllowParent]
    public class ContractingPartyItem : Entity<System.Guid>
    {
        private PartyCore _Party;

        private PartyCore _PartyReplaced;

        private decimal _DeathCoverPercentage;

        private bool _OriginalCP;

        public virtual PartyCore Party { get { return _Party; } set { this.SetValue(ref _Party, value); } }

        public virtual PartyCore PartyReplaced { get { return _PartyReplaced; } set { this.SetValue(ref _PartyReplaced, value); } }

        public virtual decimal DeathCoverPercentage { get { return _DeathCoverPercentage; } set { this.SetValue(ref _DeathCoverPercentage, value); } }

        public virtual bool OriginalCP { get { return _OriginalCP; } set { this.SetValue(ref _OriginalCP, value); } }
    }
}
