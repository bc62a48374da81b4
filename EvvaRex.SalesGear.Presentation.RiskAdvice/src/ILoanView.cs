/*
 * Declares the view for one loan. It receives the participant's name, a percentage description and
 * a callback for editing that participant.
 */
using System;

using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface ILoanView : ISubjectView<Loan>
	{
		String ParticipantName { set; }
		String ParticipantPercentageDescription { set; }
		Action<PartyCore> EditParticipant { set; }
	}
}
