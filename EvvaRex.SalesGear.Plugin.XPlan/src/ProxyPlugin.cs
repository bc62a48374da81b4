/*
 * Exposes XPlan as a plugin that always reports itself available under the name and code "XPlan".
 * On Resolve it builds an XplanPluginService from the connection settings of the current
 * intermediary.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Plugin.XPlan
{
    public class ProxyPlugin : IProxyObject<IPluginService>
    {
        #region Properties

        public string Name
        {
            get { return "XPlan"; }
        }

        public string Code
        {
            get { return Name; }
        }

        #endregion Properties

        #region Methods

        public bool IsAvailable()
        {
            return true;
        }

        public IPluginService Resolve(IUnityContainer iocContainer)
        {
            // Read appropriate XPlan credentials fromID Intermediary
            var uiContext = iocContainer.Resolve<IUIContext>();
            var partyService = iocContainer.Resolve<IPartyService>();
            var id = uiContext.GetContext<Domain.Intermediary.Intermediary>();

            // A null URL, user name or password becomes an empty string, so the service always
            // receives non-null text; the proxy flag is passed through unchanged.
            return new XplanPluginService(partyService, id.XPlanURL ?? string.Empty, id.XPlanUseProxy, id.XPlanUserName ?? string.Empty, id.XPlanPwd ?? string.Empty);
        }

        #endregion Methods
    }
}
