/*
 * Opens the options dialog modally, reports success when it is accepted, and only then reloads the
 * application settings so later reads see the saved values.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main.Properties;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public class ShowOptionsPresenter : ICommand
    {
        readonly IApplicationController _appController;

        public ShowOptionsPresenter(IApplicationController appController)
        {
            _appController = appController;
        }

        public Response Execute()
        {
            // The dialog saves the settings itself when it is accepted. A cancelled dialog maps to
            // an error response.
            Response response = _appController.RunModal<OptionsPresenter>() ? Response.Success : Response.Error;

            if (response)
            {
                Settings.Default.Reload();
            }

            return response;
        }
    }
}
