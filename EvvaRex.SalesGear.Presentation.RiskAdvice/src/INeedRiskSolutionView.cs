/*
 * Declares the risk solution view. Its caller clears the contract controls and adds one per
 * contract presenter with a row count, then sets the premium totals, the limitation note and the
 * read-only state.
 */
using System;

using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface INeedRiskSolutionView : ISubjectView<BusinessRiskNeed>
	{
		void ClearContractControls();
		decimal TotalAnnualPremium { set; }
		decimal TotalMonthlyPremium { set; }
		void AddContractControl(NeedRiskContractPresenter presenter, int numRows, bool ReadOnly);
		Action ShowSolutionMessages { set; }
		bool ShowLimitationNote { set; }
		bool ReadOnly { set; }
	}
}
