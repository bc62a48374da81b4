/*
 * Shows the submission list tab, reusing an open one or opening a new one, and hands that
 * presenter to the category submission presenter in the side bar.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class PresentSubmissionsCommand : ICommand
    {
        private readonly IApplicationController _appController;
        public PresentSubmissionsCommand(IApplicationController appController)
        {
            _appController = appController;
        }
        public Response Execute()
        {
            SubmissionListPresenter submissionListPresenter =
                _appController.TabController.FindPresenter<SubmissionListPresenter>();
            if (submissionListPresenter == null)
                submissionListPresenter = _appController.RunInTab<SubmissionListPresenter>();
            else 
                _appController.TabController.Activate(submissionListPresenter);
            // The side bar presenter is used without a null check, so it must already exist.
            var presenter = _appController.SideBarController.FindPresenter<CategorySubmissionPresenter>();
            presenter.SubmissionListPresenter = submissionListPresenter;
            return Response.Success;
        }
    }
}
