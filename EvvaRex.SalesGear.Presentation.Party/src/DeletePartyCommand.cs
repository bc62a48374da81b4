/*
 * Deletes the party held in Party after the user confirms a message built from its full name. A
 * failed delete shows the service's messages; either way the party list is refreshed and the
 * service response returned. Declining returns Response.Error without calling the service, and
 * Party must be set before Execute.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class DeletePartyCommand : ICommand
    {
        private readonly IMessagingService _messagingService;
        private readonly IPartyService _service;
        private readonly IUnityContainer _iocContainer;

        public DeletePartyCommand(
            IMessagingService messagingService,
            IPartyService service,
            IUnityContainer iocContainer)
        {
            _messagingService = messagingService;
            _service = service;
            _iocContainer = iocContainer;
        }

        public PartyCore Party { get; set; }

        public Response Execute()
        {
            if (_messagingService.Ask(string.Format(Properties.Resources.CanDelete, Party.FullName)))
            {
                var response = _service.Delete(Party);
                // Any state other than Success counts as a failure.
                if (response.State != Status.Success)
                {
                    _messagingService.Show(string.Format(Properties.Resources.DeleteFailed, Party.FullName),
                                           response.Messages.ToString());
                }
                var presenter = _iocContainer.Resolve<PartyListPresenter>();
                presenter.RefreshList();
                return response;
            }
            return Response.Error;
        }
    }
}
