/*
 * Wraps a plugin descriptor interface obtained from a native module. Name and UserData are read
 * from it once at construction. Interface and type checks call into the native descriptor on every
 * query, while attribute checks are always false. LoadedUnmanagedModule.Dispose releases the
 * wrapped interface.
 */
namespace BranoMex.Hydra
{
  using System;
    
  using BranoMex.Hydra.CrossPlatform;

  public class UnmanagedPluginDescriptor : PluginDescriptor
  {
    private string fName;
    private string fUserData;
    private readonly Type fType;
    private readonly IHYCrossPlatformPluginDescriptor fUnmanagedPluginDescriptor;

    internal UnmanagedPluginDescriptor(LoadedUnmanagedModule aModule, IHYCrossPlatformPluginDescriptor aUnmanagedPluginDescriptor)
      : base(aModule)
    {
      fUnmanagedPluginDescriptor = aUnmanagedPluginDescriptor;
      fName = aUnmanagedPluginDescriptor.Name;
      fUserData = aUnmanagedPluginDescriptor.UserData;
    }

    public Type Type { get { return fType; } }

    public IHYCrossPlatformPluginDescriptor UnmanagedDescriptor { get { return fUnmanagedPluginDescriptor; } }

    public override bool CheckPluginInterface(Type aInterface)
    {
      // The native side compares by GUID, so the managed type is identified by its GUID rather
      // than by Type identity.
      Guid lInterfaceUID = aInterface.GUID;
      return fUnmanagedPluginDescriptor.CheckPluginInterface(ref lInterfaceUID);
    }

    public override bool CheckPluginAttribute(Type aAttribute, bool aInherited)
    {
      // Always false, whatever attribute is asked for.
      return false;
    }

    public override bool CheckPluginType(string aType)
    {
      // The type name is passed through as given, so any case handling happens on the native side.
      return fUnmanagedPluginDescriptor.CheckPluginType(aType);
    }

    public override string Name
    {
      get { return fName; }
    }

    public override string UserData
    {
      get { return fUserData; }
    }
  }
}
