/*
 * Command that brings the work list forward. It asks the tab controller for the WorkListPresenter,
 * activates that presenter and returns Success.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class PresentWorkItemsCommand : ICommand
    {
        private readonly IApplicationController _appController;

        public PresentWorkItemsCommand(IApplicationController appController)
        {
            _appController = appController;
        }

        #region ICommand Members

        public Response Execute()
        {
            var presenter = _appController.TabController.FindPresenter<WorkListPresenter>();
            _appController.TabController.Activate(presenter);
            return Response.Success;
        }

        #endregion
    }
}
