/*
 * Entity keyed by Guid that groups contracting-party items with life-covered recommendations for
 * one required cover. It can sit under a parent entity.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using IesiCollections = global::Iesi.Collections.Generic;
    using Core = EvvaRex.SalesGear.Core;

    [Core.AllowParent]
    public class RequiredCoverItem : EvvaRex.SalesGear.Core.Entity<System.Guid>
    {
        private EvvaRex.SalesGear.Core.IEntityCollection<EvvaRex.SalesGear.Domain.Work.Advice.ContractingPartyItem> _ContractingPartyItems;
		private EvvaRex.SalesGear.Core.IEntityCollection<LifeCoveredRecommendation> _LifeCoveredRecommendations;

        public virtual EvvaRex.SalesGear.Core.IEntityCollection<EvvaRex.SalesGear.Domain.Work.Advice.ContractingPartyItem> ContractingPartyItems
        {
            // Both collections read and write their backing field by reference through the Entity
            // base's GetValue and SetValue, rather than touching the field directly.
            get { return this.GetValue(ref this._ContractingPartyItems); }
            set { this.SetValue(ref this._ContractingPartyItems, value); }
        }
		
		public virtual EvvaRex.SalesGear.Core.IEntityCollection<LifeCoveredRecommendation> LifeCoveredRecommendations
        {
            get { return this.GetValue(ref this._LifeCoveredRecommendations); }
            set { this.SetValue(ref this._LifeCoveredRecommendations, value); }
        }
    }
}
