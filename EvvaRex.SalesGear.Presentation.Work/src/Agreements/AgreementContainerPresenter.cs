using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Agreements
{
    /// <summary>
    /// Agreement page: the agreement's own details screen, plus one child screen for each allowed
    /// step (remuneration, funds...), leaving out steps marked for manual adding.
    /// </summary>
    public class AgreementContainerPresenter : SubjectPresenter<IAgreementContainerView, Agreement>
    {
        public AgreementContainerPresenter(IAgreementContainerView view)
            : base(view)
        {
            view.GetChildViews = CreateChildViews;
            view.GetDetailsPresenter = CreateDetailsPresenter;
        }

        /// <summary>
        /// The details are the agreement's payment screen, mapped to Agreement under the key
        /// "InvestmentAgreement".
        /// </summary>
        private IPresenter CreateDetailsPresenter()
        {
            var presenter = ApplicationController.Run(Subject, "InvestmentAgreement", false, RibbonMode.Disabled);
            AddChild(presenter);
            return presenter;
        }

        private IEnumerable<IPresenter> CreateChildViews()
        {
            var result = new List<IPresenter>();
            foreach (var step in Subject.Info.AllowedSteps)
            {
                if (step.ManualAdd)
                    continue;
                var presenter = ApplicationController.Run(Subject, step.PresenterType, false, RibbonMode.Disabled);
                presenter.Text = step.Description;
                result.Add(presenter);
                AddChild(presenter);
            }
            return result;
        }
    }
}
