/*
 * Builds child presenters for a withdrawal's allowed steps when the view asks for them. Each step
 * not marked for manual adding runs its presenter type against the same withdrawal with the ribbon
 * disabled. Each presenter is titled with the step description, registered as a child and returned
 * to the view.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public class WithdrawalContainerPresenter : SubjectPresenter<IWithdrawalContainerView, Withdrawal>
    {
        public WithdrawalContainerPresenter(IWithdrawalContainerView view) : base(view)
        {
            view.GetChildViews = CreateChildViews;
        }

        private IEnumerable<IPresenter> CreateChildViews()
        {
            List<IPresenter> result = new List<IPresenter>();

            foreach (var step in Subject.Info.AllowedSteps)
            {
                // Manually added steps are skipped here and get no presenter from this method.
                if (!step.ManualAdd)
                {
                    var view = ApplicationController.Run(Subject, step.PresenterType, false, RibbonMode.Disabled) as ISubjectPresenter;

                    // Runs that do not give an ISubjectPresenter are dropped without error.
                    if (view != null)
                    {
                        view.Text = step.Description;

                        result.Add(view);
                        // Also registers the presenter as a child of this presenter, besides
                        // returning it to the view.
                        AddChild(view);
                    }
                }
            }

            return result;
        }
    }
}
