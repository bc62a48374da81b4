/*
 * Logs the current user off, then offers a fresh login through the same presenter.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;

namespace EvvaRex.SalesGear.Process.Intermediary
{
    public class LogOffCommand : ICommand
    {
        private readonly ILoginAndLogoutPresenter _mainPresenter;

        #region Constructor

        public LogOffCommand(ILoginAndLogoutPresenter mainPresenter)
        {
            _mainPresenter = mainPresenter;
        }

        #endregion Constructor

        public Response Execute()
        {
            _mainPresenter.Logoff();
            // If that login does not succeed, the presenter is disposed, yet the command still
            // reports success.
            if (!_mainPresenter.Login(false)) _mainPresenter.Dispose();

            return Response.Success;
        }
    }
}
