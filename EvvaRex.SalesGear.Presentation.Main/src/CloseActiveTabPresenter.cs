/*
 * Closes the active tab on command: it asks the application controller's tab controller to dispose
 * the active presenter, then reports success whether or not that presenter agreed to close.
 */
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public class CloseActiveTabPresenter : ICommand
    {
        readonly IApplicationController _appController;

        public CloseActiveTabPresenter(IApplicationController appController)
        {
            _appController = appController;
        }

        public Response Execute()
        {
            _appController.TabController.TryDisposeActivePresenter();
            return Response.Success;
        }
    }
}
