/*
 * Declares the participant grid view for a risk need. ParticipantPresenter fills it on activation
 * with the grid name, column and grid visibility flags, the selectable parties and the existing
 * cover matrix, and resets parts of it when the need or work item changes.
 */
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using System.Collections.Generic;
using System;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface IParticipantView : INeedSubjectView<RiskNeed>
	{
		SparseList<Participant, PartyCore> AllowedParticipants { set; }

		IList<ExistingCoverItem> CoverMatrix { set; }

		string ParticipantGridName { set; }

		string ParticipantPercentageDescription { set; }

		bool ShowEstateDutyColumn { set; }

		bool ShowPercentageShareColumn { set; }

		int PercentageShareDecimals { set; }

		bool ShowLoanAmountColumn { set; }

		bool ShowReplacementCPColumns { set; }

		bool ShowSummaryItem { set; }

		bool ShowExistingCoverGrid { set; }

		string ExistingCoverHeading { set; }

		Action<PartyCore> EditParticipant { set; }

		/// <summary>
		/// ParticipantPresenter calls this whenever the work item's party list changes, so the
		/// replacement contracting-party choices can be rebuilt.
		/// </summary>
		void UpdateReplacementCPs();
	}
}
