/*
 * Declares the loan summary view for a business contingency need. The presenter supplies add and
 * remove callbacks for loan presenters and hands each loan over through SetLoan.
 */
using System;

using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface ILoanSummaryView : ISubjectView<BusinessContingencyNeed>
	{
		Func<LoanPresenter> AddLoan { set; }
		Action<LoanPresenter> RemoveLoan { set; }
		void SetLoan(LoanPresenter loanPresenter);
	}
}
