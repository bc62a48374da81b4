/*
 * Supplies the plugin service under the name and code "XPlan" and always reports it as available.
 * Resolve reads the current intermediary from the UI context, resolves the plugin service from the
 * Unity container and opens its session with that intermediary's XPlan URL, user name and password
 * before returning it.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using Unity;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class ProxyPlugin : IProxyObject<IPluginService>
    {
        #region IProxyObject<IPluginService> Members

        public string Name
        {
            get { return "XPlan"; }
        }

        public string Code
        {
            get { return Name; }
        }

        #endregion

        public bool IsAvailable()
        {
            return true;
        }

        public EvvaRex.SalesGear.Domain.Party.IPluginService Resolve(IUnityContainer iocContainer)
        {
            var uiContext = iocContainer.Resolve<IUIContext>();
            var intermediary = uiContext.GetContext<EvvaRex.SalesGear.Domain.Intermediary.Intermediary>();

            var service = iocContainer.Resolve<EvvaRex.SalesGear.Domain.Party.IPluginService>();
            // Null settings are passed as empty strings, so CreateSession never receives null
            // arguments.
            service.CreateSession(
                intermediary.XPlanURL ?? String.Empty,
                intermediary.XPlanUserName ?? String.Empty,
                intermediary.XPlanPwd ?? String.Empty);

            return service;
        }
    }
}
