/*
 * Abstract description of one plugin, tied to the module that provides it. Deriving from
 * MarshalByRefObject lets descriptors of a module in another domain be queried through proxies.
 * ToString returns Name, so lists and combo boxes show the plugin's name.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.Reflection;

  using BranoMex.Hydra.CrossPlatform;

  public abstract class PluginDescriptor : MarshalByRefObject
  {
    private readonly LoadedModule fModule;

    internal PluginDescriptor(LoadedModule aModule)
      : base()
    {
      this.fModule = aModule;
    }

    public override string ToString()
    {
      return Name;
    }

    public abstract bool CheckPluginInterface(Type aInterface);
    /// <summary>
    /// The one-argument form also counts attributes inherited from base types.
    /// </summary>
    public bool CheckPluginAttribute(Type aAttribute) { return CheckPluginAttribute(aAttribute, true); }
    public abstract bool CheckPluginAttribute(Type aAttribute, bool aInherited);
    public abstract bool CheckPluginType(string aType);
    public LoadedModule Module { get { return fModule; } }
    public abstract string Name { get; }
    public abstract string UserData { get; }
  }
}
