/*
 * Signature for a pluggable calculation returning a decimal cover amount per contracting party and
 * participant.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Strategies
{
	public delegate decimal RequiredCoverAmountStrategy(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty);
}
