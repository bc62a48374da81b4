/*
 * Reference record pairing a risk recommendation info with a required cover amount strategy. Both
 * can be set only from this class or a subclass.
 */
#region Using Directives
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
#endregion Using Directives

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Strategies
{
	public class RiskNeedStrategy : ReferenceObject<int>
	{
		public virtual EvvaRex.SalesGear.Domain.RiskAdvice.Info.RiskRecommendationInfo RecommendationInfo { get; protected set; }
		public virtual RequiredCoverAmountStrategy GetRequiredCoverAmount { get; protected set; }
	}
}
