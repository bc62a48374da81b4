/*
 * Presents a single Loan. The view's participant-edit callback is routed to
 * ApplicationController.RunModal. On activation, the participant name and percentage text are
 * copied from the BusinessContingencyNeed that encloses the loan, when there is one.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
    public class LoanPresenter : SubjectPresenter<ILoanView, Loan>, INeedSubjectPresenter
    {
        public LoanPresenter(ILoanView view)
            : base(view)
        {
            view.EditParticipant = EditParticipant;
        }

        public void EditParticipant(PartyCore participant)
        {
            ApplicationController.RunModal(participant);
        }

        #region Overrides

        public override void Activate(Loan subject)
        {
            base.Activate(subject);
            // Loans with no BusinessContingencyNeed ancestor leave both participant fields
            // untouched.
            var need = Subject.GetParent<BusinessContingencyNeed>();
            if (need != null)
            {
                View.ParticipantName = need.Info.ParticipantDescription;
                View.ParticipantPercentageDescription = need.Info.ParticipantPercentageDescription;
            }
        }
        #endregion
    }
}
