/*
 * Extends the login and logout presenter contract with a post-activation step that receives a
 * message presenter.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface IMainPresenter : ILoginAndLogoutPresenter
    {
        void PostActivate(IMessagePresenter messagePresenter);
    }
}
