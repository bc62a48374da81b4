using System;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Plugin.Spotlight
{
    /// <summary>
    /// Handles the "SPOTLIGHT" command line that Spotlight starts the program with: once an
    /// intermediary is logged on, the client selected in Spotlight is imported into the program's
    /// clients, or refreshed when it is there already.
    /// </summary>
    public class CommandLine : ICommandLine
    {
        private readonly IUnityContainer _iocContainer;
        private readonly IPartyService _partyService;

        public CommandLine(IUnityContainer iocContainer, IPartyService partyService)
        {
            _iocContainer = iocContainer;
            _partyService = partyService;
        }

        #region ICommandLine Members

        public Processed Process(bool beforeLogon, string[] arguments)
        {
            // Spotlight is read with the logged-on intermediary's credentials, so nothing is done
            // before logon.
            if (beforeLogon || !arguments[0].Equals("SPOTLIGHT", StringComparison.InvariantCultureIgnoreCase) ||
                _iocContainer.Resolve<IUIContext>().GetContext<Intermediary>() == null)
            {
                return Processed.No;
            }

            // The selected client's id in brace ("B") GUID form, the external id GetAll gives too.
            object selectedClient = Interaction.CreateObject("SLSelectedClient.CSelectedClient");
            string clientId = ((Guid)NewLateBinding.LateGet(selectedClient, null, "Clid", new object[0], null, null, null)).ToString("B");

            var person = _partyService.GetByExternalId<Person>("Spotlight", clientId) ?? _partyService.New<Person>();
            person.ExternalSystem = "Spotlight";
            person.ExternalId = clientId;
            _iocContainer.Resolve<PluginService>().Refresh(person);
            _partyService.SaveChanges(person);
            return Processed.Yes;
        }

        #endregion
    }
}
