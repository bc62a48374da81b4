/*
 * Presents an AdviceItem and gives its view a factory for the nested landing view. When the view
 * calls that delegate, a LandingPresenter runs on the same AdviceItem with the ribbon allowed,
 * gets its tab caption, and is registered as a child of this presenter.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public class AdviceItemPresenter : SubjectPresenter<IAdviceItemView, AdviceItem>
    {
        public AdviceItemPresenter(IAdviceItemView view) : base(view)
        {
            // The view decides when the landing view is built by invoking this delegate.
            view.GetLandingView = GetLandingView;
        }

        private LandingPresenter GetLandingView()
        {
            var landingPresenter = ApplicationController.Run<LandingPresenter, AdviceItem>(Subject, RibbonMode.Allow);
            landingPresenter.Text = "B.E.R.N.I. Details";
            AddChild(landingPresenter);
            return landingPresenter;
        }
    }
}
