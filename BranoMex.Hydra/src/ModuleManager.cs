/*
 * A designer component that loads modules, keeps them in a table and merges all their plugin
 * descriptors into one list. Each load raises ModuleLoading, constructs the module, stores it,
 * registers its plugins, then raises ModuleLoaded. LoadModule reads the file header to choose the
 * native or managed path and gives the module controller the host. CreateInstance builds a plugin
 * through its owning module and gives it the host. UnloadModule reverses loading: it unregisters
 * the plugins, removes the table entry, disposes the module and unloads a dedicated AppDomain.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.IO;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Reflection;
  using System.Runtime.InteropServices;

  using BranoMex.Hydra.CrossPlatform;
  using BranoMex.Hydra.Unmanaged;

  [ToolboxBitmap(typeof(ModuleManager), @"Glyphs.ModuleManager.bmp")]
  public class ModuleManager : Component
  {
    /// <summary>
    /// Modules loaded as native DLLs or into a new domain are keyed by file name; other managed
    /// modules by assembly full name. Hashtable.Add throws on a duplicate key, after the module is
    /// constructed but before its plugins are registered or ModuleLoaded is raised.
    /// </summary>
    private Hashtable fModules = new Hashtable();
    /// <summary>
    /// Plugins from all modules in one table keyed by name; a name already present makes
    /// RegisterPlugins throw partway through.
    /// </summary>
    private PluginList fPlugins = new PluginList();
    private IHYCrossPlatformHost fHost;

    public ModuleManager()
    {
    }

    private void UnregisterPlugins(LoadedModule aModule)
    {
      if (aModule.Plugins != null) foreach (PluginDescriptor lPlugin in aModule.Plugins)
        fPlugins.Remove(lPlugin);
    }

    private void RegisterPlugins(LoadedModule aModule)
    {
      // Copies from an array snapshot of the module's list rather than enumerating it directly.
      if (aModule.Plugins != null) foreach (PluginDescriptor lPlugin in aModule.Plugins.ToArray())
          fPlugins.Add(lPlugin);
    }

    #region Events
  
    public event ModuleLoadingEvent ModuleLoading;
    public event ModuleLoadedEvent ModuleLoaded;

    private void TriggerModuleLoading(string aModuleName, [DefaultParameterValue(false)] bool aUnmanaged)
    {
      // Handlers run synchronously before construction, so an exception from a handler aborts the
      // load with nothing created.
      if (ModuleLoading != null)
        ModuleLoading(this, new ModuleLoadingEventArgs(aModuleName, aUnmanaged));
    }

    private void TriggerModuleLoaded(LoadedModule aModule)
    {
      if (ModuleLoaded != null)
        ModuleLoaded(this, new ModuleLoadedEventArgs(aModule));
    }

    #endregion

    public LoadedManagedModule LoadManagedModule(string aFilename, bool aInNewAppDomain)
    {
      TriggerModuleLoading(aFilename, false);

      LoadedManagedModule lResult;
      if (aInNewAppDomain)
      {
        // The new domain is named after the file. Its base directory is the module's folder, so
        // dependencies resolve from there, and shadow copying is off.
        AppDomain lAppDomain = AppDomain.CreateDomain(Path.GetFileName(aFilename) + " (Hydra)", AppDomain.CurrentDomain.Evidence, Path.GetDirectoryName(aFilename), "", false);
        
        // This runs the (file name, AppDomain) constructor inside the new domain. Because
        // LoadedModule is a MarshalByRefObject, the caller gets a proxy.
        lResult = (LoadedManagedModule)lAppDomain.CreateInstanceAndUnwrap(
          typeof(LoadedManagedModule).Assembly.FullName, 
          typeof(LoadedManagedModule).FullName,
          false,
          0,
          null,
          new object[] {aFilename, lAppDomain},
          null,
          null,
          AppDomain.CurrentDomain.Evidence
          );

        fModules.Add(Path.GetFileName(aFilename), lResult);
        RegisterPlugins(lResult);
        TriggerModuleLoaded(lResult);
      }
      else
      {
        lResult = new LoadedManagedModule(aFilename);
        fModules.Add(lResult.Assembly.FullName, lResult);
        RegisterPlugins(lResult);
        TriggerModuleLoaded(lResult);
      }

      return lResult;
    }

    public LoadedManagedModule LoadManagedModule(string aFilename)
    {
      return LoadManagedModule(aFilename, false);
    }

    public LoadedManagedModule LoadManagedModule(byte[] aAssembly)
    {
      // Modules loaded from bytes have no name to report, so the event gets null.
      TriggerModuleLoading(null, false);

      LoadedManagedModule lResult = new LoadedManagedModule(aAssembly);
      fModules.Add(lResult.Assembly.FullName, lResult);
      RegisterPlugins(lResult);
      TriggerModuleLoaded(lResult);
      return lResult;
    }

    public LoadedManagedModule LoadManagedModule(Assembly aAssembly)
    {
      TriggerModuleLoading(aAssembly.FullName, false);

      LoadedManagedModule lResult = new LoadedManagedModule(aAssembly);
      fModules.Add(lResult.Assembly.FullName, lResult);
      RegisterPlugins(lResult);
      TriggerModuleLoaded(lResult);
      return lResult;
    }

    public LoadedUnmanagedModule LoadUnmanagedModule(string aFilename)
    {
      TriggerModuleLoading(aFilename, true);

      LoadedUnmanagedModule lResult = new LoadedUnmanagedModule(aFilename);
      fModules.Add(Path.GetFileName(aFilename), lResult);
      RegisterPlugins(lResult);
      TriggerModuleLoaded(lResult);
      return lResult;
    }

    public LoadedModule LoadModule(string aFilename, bool aInNewAppDomain)
    {
      LoadedModule lResult;
      // Native 32- and 64-bit images go through LoadLibrary and CLR images through reflection. An
      // unreadable or unrecognized file is rejected.
      switch (UnmanagedUtilities.GetExecutableType(aFilename))
      {
        case ExecutableType.Win64:
        case ExecutableType.Win32:
          lResult = LoadUnmanagedModule(aFilename);
          break;
        case ExecutableType.Clr64:
        case ExecutableType.Clr32:
          lResult = LoadManagedModule(aFilename, aInNewAppDomain);
          break;
        default:
          throw new Exception("Unsupported module type.");
      }

      // Only LoadModule passes the host to the controller; calling the specific Load methods
      // directly leaves it unset.
      if ((lResult != null) && (fHost != null))
        lResult.ModuleController.Host = fHost;

      return lResult;
    }

    public LoadedModule LoadModule(string aFilename)
    {
      return LoadModule(aFilename, false);
    }

    public LoadedModule TryLoadModule(string aFilename)
    {
      LoadedModule lResult = null;

      try
      {
        // Any failure yields null, including an unsupported file type or a duplicate key. The
        // module is always loaded into the current domain.
        lResult = LoadModule(aFilename);
      }
      catch
      {   //fail silently
      }

      return lResult;
    }

    public void UnloadModule(LoadedModule aModule)
    {
      // The loop breaks right after removing the entry, so the Hashtable enumerator is never
      // advanced after the change.
      UnregisterPlugins(aModule);
      foreach (DictionaryEntry lEntry in fModules)
        if (lEntry.Value == aModule)
        {
          fModules.Remove(lEntry.Key);
          break;
        }

      // Disposal runs before the domain is unloaded, while the module's objects are still
      // reachable.
      aModule.Dispose();

      if (aModule is LoadedManagedModule)
      {
        LoadedManagedModule lManagedModule = (LoadedManagedModule)aModule;
        // Only a domain created for this module is unloaded; same-domain modules have no stored
        // domain.
        if ((lManagedModule.AppDomain != null) && (lManagedModule.AppDomain != AppDomain.CurrentDomain))
          AppDomain.Unload(lManagedModule.AppDomain);
      }
    }

    [Browsable(false)]
    public PluginList Plugins
    {
      get { return fPlugins; }
    }

    [Browsable(false)]
    public ICollection Modules
    {
      get { return fModules.Values; }
    }

    [Browsable(false)]
    public IHYCrossPlatformHost Host
    {
      get { return fHost; }
      set { fHost = value; }
    }

    public IHYCrossPlatformPlugin CreateInstance(PluginDescriptor aPluginDescriptor)
    {
      IHYCrossPlatformPlugin lResult = aPluginDescriptor.Module.CreateInstance(aPluginDescriptor);
      // IPlugin is tested first, so a plugin implementing both host interfaces gets the host
      // through IPlugin.
      if ((lResult != null) && (fHost != null))
        if (lResult is IPlugin)
          ((IPlugin)lResult).Host = this.fHost;
        else if (lResult is IHYCrossPlatformPlugin)
          lResult.Host = fHost;
      return lResult;
    }
    
    public IHYCrossPlatformPlugin CreateInstance(string aName)
    {
      // The lookup uses the descriptor name key, which for managed plugins is the type's full
      // name.
      return this.CreateInstance(fPlugins[aName]);
    }
  }
}
