/*
 * Exposes a plugin service named "Spotlight", resolving its PluginService from a Unity container
 * on first request and reusing that instance afterwards.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Plugin.Spotlight
{
    public class ProxyPlugin : IProxyObject<IPluginService>
    {
        private PluginService _plugInService;

        public string Name
        {
            get { return "Spotlight"; }
        }

        public string Code
        {
            get { return Name; }
        }

        public bool IsAvailable()
        {
            return false;
        }

        public IPluginService Resolve(IUnityContainer iocContainer)
        {
            // Only the first call consults the container; later calls return the cached instance,
            // even when given a different container.
            if (_plugInService == null)
            {
                _plugInService = iocContainer.Resolve<PluginService>();
            }
            return _plugInService;
        }
    }
}
