/*
 * Abstract base shared by managed and native modules. Subclasses fill the plugin list during
 * construction. Deriving from MarshalByRefObject lets a module built in another AppDomain be used
 * through a proxy. The base Dispose does nothing; the native subclass overrides it to unload its
 * library.
 */
namespace BranoMex.Hydra
{
  using System;

  using BranoMex.Hydra.CrossPlatform;
  using BranoMex.Hydra.Unmanaged;

  public abstract class LoadedModule : MarshalByRefObject, IDisposable
  {
    protected PluginList fPlugins = new PluginList();

    public LoadedModule()
      : base()
    {
    }

    public virtual void Dispose()
    {
    }

    public PluginList Plugins
    {
      get { return fPlugins; }
    }

    public abstract IHYCrossPlatformPlugin CreateInstance(PluginDescriptor aPluginDescriptor);
    public abstract IHYCrossPlatformModuleController ModuleController { get; }
    public abstract string Name { get; }
    public abstract string FileName { get; }
  }
}
