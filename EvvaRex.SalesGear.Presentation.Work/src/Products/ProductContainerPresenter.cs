/*
 * Builds the child presenters shown under a product, and disables the whole product view when the
 * product belongs to a contract that is not included. The constructor hands CreateChildViews to
 * the view as its GetChildViews callback, so the view decides when the children are built.
 * Activate reads the parent contract from Subject each time it runs.
 */
namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Domain.Work.Agreements;
    using Domain.Work.Products;

    public class ProductContainerPresenter : SubjectPresenter<IProductContainerView, Product>
    {
        public ProductContainerPresenter(IProductContainerView view)
            : base(view)
        {
            view.GetChildViews = CreateChildViews;
        }

        public override void Activate()
        {
            base.Activate();

            // GetParent may return null for a product with no contract above it. That case falls
            // to the else branch and enables everything.
            var contract = Subject.GetParent<Domain.Work.Contracts.Contract>();

            if (contract != null && !contract.Included)
            {
                DisableAll(true);
            }
            else
            {
                DisableAll(false);
            }
        }

        private IEnumerable<IPresenter> CreateChildViews()
        {
            // Children come in a fixed order: subject steps not flagged AddAtEnd, then agreements,
            // then withdrawals of investment products, then AddAtEnd steps. Steps flagged
            // ManualAdd are never created here. Each presenter is both returned and registered
            // through AddChild.
            var result = new List<IPresenter>();
            ISubjectPresenter childView;

            //Add steps first
            foreach (var childStep in Subject.Info.AllowedSteps.Where(childStep => !childStep.ManualAdd && !childStep.AddAtEnd))
            {
                childView = ApplicationController.Run(Subject, childStep.PresenterType, false);
                childView.Text = childStep.Description;
                result.Add(childView);
                AddChild(childView);
            }

            //Read the PaymentName out of the Agreement.Info
            foreach (var agreement in Subject.Agreements)
            {
                // An agreement whose info allows no steps gets no child view, so it is left out of
                // the list.
                if (agreement.Info.AllowedSteps.Count > 0)
                {
                    childView = ApplicationController.Run(agreement, false);
                    childView.Text = (string)agreement.Info.PaymentName;
                    result.Add(childView);
                    AddChild(childView);
                }
            }

            //Add children of specific product classes
            if (Subject is InvestmentProduct)
            {
                var investment = (InvestmentProduct)Subject;
                foreach (var withdrawal in investment.Withdrawals)
                {
                    childView = ApplicationController.Run(withdrawal, false);
                    childView.Text = (string)withdrawal.Info.DomainName;
                    result.Add(childView);
                    AddChild(childView);
                }
            }

            foreach (var childStep in Subject.Info.AllowedSteps.Where(childStep => !childStep.ManualAdd && childStep.AddAtEnd))
            {
                childView = ApplicationController.Run(Subject, childStep.PresenterType, false);
                childView.Text = childStep.Description;
                result.Add(childView);
                AddChild(childView);
            }

            return result;
        }
    }
}
