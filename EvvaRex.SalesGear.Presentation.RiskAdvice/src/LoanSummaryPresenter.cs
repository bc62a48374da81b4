/*
 * Manages the loans of a BusinessContingencyNeed. On activation, each existing loan gets its own
 * LoanPresenter, which is registered as a child and handed to the view. The view's add and remove
 * callbacks create a new loan item with its presenter, or drop a presenter's loan from the need.
 */
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
    public class LoanSummaryPresenter : SubjectPresenter<ILoanSummaryView, BusinessContingencyNeed>, INeedSubjectPresenter
    {
        public LoanSummaryPresenter(ILoanSummaryView view)
            : base(view)
        {
            view.AddLoan = AddLoan;
            view.RemoveLoan = RemoveLoan;
        }

        #region Overrides

        public override void Activate(BusinessContingencyNeed subject)
        {
            base.Activate(subject);
            RefreshLoans();
        }
        #endregion

        private void RefreshLoans()
        {
            foreach (var loan in Subject.Loans.Select(loanTab => ApplicationController.Run<LoanPresenter, Loan>(loanTab)))
            {
                AddChild(loan);
                View.SetLoan(loan);
            }
        }

        /// <summary>
        /// Unlike RefreshLoans, this does not pass the new presenter to View.SetLoan; it returns it
        /// to the view through the AddLoan callback.
        /// </summary>
        private LoanPresenter AddLoan()
        {
            var loan = Subject.AddLoanItem();
            var presenter = ApplicationController.Run<LoanPresenter, Loan>(loan);
            AddChild(presenter);
            return presenter;
        }

        /// <summary>
        /// Only the loan is removed from the need here; the presenter's child registration is not
        /// touched.
        /// </summary>
        private void RemoveLoan(LoanPresenter loan)
        {
            Subject.RemoveLoanItem(loan.Subject);
        }
    }
}
