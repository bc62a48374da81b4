/*
 * Builds the child presenters of a contract container on demand. The view calls CreateChildViews,
 * which runs one presenter for each allowed step of the contract and registers each one as a
 * child.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    public class ContractContainerPresenter : SubjectPresenter<IContractContainerView, Contract>
    {
        public ContractContainerPresenter(IContractContainerView view)
            : base(view)
        {
            view.GetChildViews = CreateChildViews;
        }

        private IEnumerable<IPresenter> CreateChildViews()
        {
            var child = new List<IPresenter>();
            ISubjectPresenter presenter;
            foreach (var stepInfo in Subject.Info.AllowedSteps)
            {
                // Steps marked ManualAdd are left out. Every other step runs in Views ribbon mode
                // with its description as its text, and is added both to the returned list and to
                // this presenter's children.
                if (!stepInfo.ManualAdd)
                {
                    presenter = ApplicationController.Run<Domain.Work.Contracts.Contract>(Subject, stepInfo.PresenterType, false, RibbonMode.Views);
                    presenter.Text = stepInfo.Description;
                    child.Add(presenter);
                    AddChild(presenter);
                }
            }
            return child;
        }
    }
}
