/*
 * Exposes PluginService to the host under the name "Activate", resolving it from the container. It
 * reports the plugin as available only once CommandLine has set PluginService.Id.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using Unity;

namespace EvvaRex.SalesGear.Plugin.Activate
{
  public class ProxyPlugin : IProxyObject<IPluginService>
  {
    public string Name
    {
      get
      {
        return "Activate";
      }
    }

    public string Code
    {
      get
      {
        return this.Name;
      }
    }

    public bool IsAvailable()
    {
      return (!String.IsNullOrEmpty(PluginService.Id));
    }

    public IPluginService Resolve(IUnityContainer iocContainer)
    {
      return iocContainer.Resolve<PluginService>();
    }
  }
}
