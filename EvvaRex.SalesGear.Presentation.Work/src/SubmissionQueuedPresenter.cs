/*
 * Runs the modal view shown when a submission is queued. Execute ignores its parameters and
 * returns the view's result, and the view's ShowSubmissionList callback resolves the
 * present-submissions command from the IoC container and runs it.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class SubmissionQueuedPresenter : Presenter<ISubmissionQueuedView>, IModalPresenter
    {
        private readonly IMessagingService _messagingService;

        public SubmissionQueuedPresenter(ISubmissionQueuedView view, IMessagingService messagingService)
            : base(view)
        {
            _messagingService = messagingService;

            view.ShowSubmissionList = ShowSubmissionList;
        }

        public bool Execute(params object[] parameters)
        {
            return View.Execute();
        }

        
        public void ShowSubmissionList()
        {
            IocContainer.Resolve<PresentSubmissionsCommand>().Execute();
        }

    }
}
