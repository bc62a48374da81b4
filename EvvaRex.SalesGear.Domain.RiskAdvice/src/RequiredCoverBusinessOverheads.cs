/*
 * Computes income cover for a business overheads need. The overhead total of the first role party
 * on the parent advice item is scaled by the life covered's percentage share, and existing cover
 * is subtracted. The result is rounded and floored at zero, and any other need type yields 0.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Party;
#endregion Using Directives

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	public static class RequiredCoverBusinessOverheads
	{
		public static decimal CalcIncomeCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
		{
			decimal? requiredCover = 0;

			var businessOverheadsNeed = need as BusinessOverheadsReplacerNeed;
			if (businessOverheadsNeed != null)
			{
				var existingCover = need.GetExistingCoverAmount(contractingParty, lifeCovered);
				var businessOverhead = need.GetParent<AdviceItem>().Roles[0].Party.Overhead.OverheadTotal;
				// With an overhead of 100000, a share of 25 and existing cover of 5000, the result
				// is 25000 - 5000 = 20000. A null operand propagates and ends up as 0.
				requiredCover = (businessOverhead * (lifeCovered.PercentageShare / 100) - existingCover);
			}

			return Math.Max(Math.Round(requiredCover.GetValueOrDefault(), 0), 0);
		}
	}
}
