/*
 * Wraps a .NET assembly loaded from a file, from raw bytes or from an existing Assembly object. At
 * construction it scans the public non-abstract types once. It keeps the first ModuleController
 * subclass as the controller and records a descriptor for every type carrying PluginAttribute.
 * CreateInstance later builds plugins from those descriptors by reflection. FileName is set only
 * by the path constructors, and AppDomain only by the two-argument one.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.Reflection;

  using BranoMex.Hydra.CrossPlatform;
  using BranoMex.Hydra.Unmanaged;

  public class LoadedManagedModule : LoadedModule
  {
    private ModuleController fModuleController;
    private Assembly fAssembly;
    private AppDomain fAppDomain;
    private string fFileName;

    private void Initialize()
    {
      Type[] lTypes = fAssembly.GetTypes();
      if (lTypes != null) foreach (Type t in lTypes)
          if (t.IsPublic && !t.IsAbstract)
          {
            // Only the first controller type found in GetTypes order is instantiated; any later
            // ones are ignored.
            if (fModuleController == null && t.IsSubclassOf(typeof(ModuleController)))
              fModuleController = (ModuleController)Activator.CreateInstance(t);
            // Inherited attributes count, so a type whose base class carries PluginAttribute is
            // also listed.
            if (t.GetCustomAttributes(typeof(PluginAttribute), true).Length > 0)
              fPlugins.Add(new ManagedPluginDescriptor(this, t));
          }
    }

    public LoadedManagedModule(string aFilename)
      : base()
    {
      fAssembly = Assembly.LoadFrom(aFilename);
      fFileName = aFilename;
      Initialize();
    }

    /// <summary>
    /// ModuleManager calls this constructor inside a newly created domain; the stored domain is
    /// what UnloadModule later unloads.
    /// </summary>
    public LoadedManagedModule(string aFilename, AppDomain aAppDomain)
      : this(aFilename)
    {
      fAppDomain = aAppDomain;
    }

    public LoadedManagedModule(byte[] aAssembly)
      : base()
    {
      // Modules loaded from bytes have no file name, so FileName stays null.
      fAssembly = Assembly.Load(aAssembly);
      Initialize();
    }

    public LoadedManagedModule(Assembly aAssembly)
      : base()
    {
      fAssembly = aAssembly;
      Initialize();
    }

    public override IHYCrossPlatformPlugin CreateInstance(PluginDescriptor aPluginDescriptor)
    {
      try 
      {
        return (IHYCrossPlatformPlugin)Activator.CreateInstance(((ManagedPluginDescriptor)aPluginDescriptor).Type);
      }
      catch (TargetInvocationException tie) 
      {
        // Reflection wraps constructor exceptions; unwrapping lets callers see the plugin
        // constructor's own exception.
        throw tie.InnerException;
      }
    }

    public override IHYCrossPlatformModuleController ModuleController
    {
      get { return fModuleController; }
    }

    public Assembly Assembly
    {
      get { return fAssembly; }
    }

    public AppDomain AppDomain
    {
      get { return fAppDomain; }
    }

    public override string Name
    {
      get { return fAssembly.GetName().Name; }
    }

    public override string FileName
    {
      get { return fFileName; }
    }
  }
}
