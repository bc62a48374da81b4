/*
 * Starts a new party of type T in the party list. If an active tabbed presenter refuses to
 * deactivate, it returns Response.Error and creates nothing. Otherwise the service builds a new T,
 * the container's list presenter takes it through NewItem, and the command returns
 * Response.Success.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class NewPartyCommand<T> : ICommand where T : PartyCore
    {
        #region Private Fields

        private readonly IPartyService _service;
        private readonly IApplicationController _appController;
        private readonly IUnityContainer _iocContainer;

        #endregion

        public NewPartyCommand(
            IPartyService service, 
            IApplicationController appController, 
            IUnityContainer iocContainer)
        {
            _service = service;
            _appController = appController;
            _iocContainer = iocContainer;
        }

        public Response Execute()
        {
            var activePresenter = _appController.ActiveTabbedPresenter;
            if (activePresenter != null && !activePresenter.CanDeactivate()) return Response.Error;
            var person = _service.New<T>();
            var presenter = _iocContainer.Resolve<PartyListPresenter>();
            presenter.NewItem(person);
            return Response.Success;
        }
    }
}
