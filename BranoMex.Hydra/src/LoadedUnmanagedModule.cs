/*
 * Loads a native DLL with LoadLibrary and asks its exported HYGetCrossPlatformModule function for
 * the module interface. From that it gets the module controller and one descriptor per plugin. If
 * anything fails after the library is loaded, Dispose is called before the exception is rethrown,
 * so the handle is not left open. CreateInstance hands the plugin name to the native module.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.IO;
  using System.Reflection;
  using System.Runtime;
  using System.Runtime.InteropServices;

  using BranoMex.Hydra.CrossPlatform;
  using BranoMex.Hydra.Unmanaged;

  public class LoadedUnmanagedModule : LoadedModule
  {
    private IHYCrossPlatformModuleController fUnmanagedModuleController;
    private IHYCrossPlatformModule fUnmanagedModule;
    private IntPtr fDllHandle;
    private string fName;
    private string fFileName;

    public LoadedUnmanagedModule(string aFilename)
      : base()
    {
      fDllHandle = UnsafeNativeMethods.LoadLibrary(aFilename);
      if (fDllHandle == IntPtr.Zero)
        throw new FileLoadException(String.Format("Could not load unmanaged module dll ({0})", Marshal.GetLastWin32Error()));

      try
      {
        if (Environment.Version.Major < 2) // no cast needed in .NET 2.0
          {
            // On the older runtime the raw export address is fetched and called through a helper.
            IntPtr lHYGetCrossPlatformModule = UnsafeNativeMethods.GetProcAddressInt( fDllHandle, "HYGetCrossPlatformModule");
            if (lHYGetCrossPlatformModule == IntPtr.Zero)
                throw new Exception(String.Format("Module is not a Hydra plugin module ({0})", Marshal.GetLastWin32Error()));

            fUnmanagedModule = UnsafeNativeMethods.CallUnmanagedEntryPoint(lHYGetCrossPlatformModule);
          }
            else
            {
              // Here the export comes back as a delegate, which is null when the DLL lacks the
              // function.
              UnmanagedEntryPoint lHYGetCrossPlatformModule = UnsafeNativeMethods.GetProcAddress( fDllHandle, "HYGetCrossPlatformModule");
              if (lHYGetCrossPlatformModule == null)
                throw new Exception(String.Format("Module is not a Hydra plugin module ({0})", Marshal.GetLastWin32Error()));
              lHYGetCrossPlatformModule( out fUnmanagedModule);
            }
        
        fUnmanagedModuleController = fUnmanagedModule.GetModuleController();
      }
      catch
      {
        // Releases whatever interfaces were already obtained and frees the library. fPlugins is
        // still empty at this point, so Dispose's descriptor loop releases nothing. The bare throw
        // rethrows the original exception.
        Dispose();
        throw;
      }

      fName = Path.GetFileName(aFilename);
      fFileName = aFilename;

      // The upper bound is inclusive: a PluginCount of 3 gives i = 0, 1, 2, and a count of 0 adds
      // nothing.
      for (int i = 0, c = fUnmanagedModule.PluginCount - 1; i <= c; i++)
        fPlugins.Add(new UnmanagedPluginDescriptor(this, fUnmanagedModule.get_Plugin(i)));
    }

    /// <summary>
    /// The interface references are released before FreeLibrary because their code lives in the dll
    /// being unloaded; the runtime would otherwise release them later, into the unloaded code.
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
      // The handle is zeroed at the end, so a second Dispose does nothing.
      if (fDllHandle != IntPtr.Zero)
      {
        // The descriptors stay in fPlugins, but their native interfaces are released here.
        foreach (UnmanagedPluginDescriptor lPlugin in fPlugins)
          Marshal.ReleaseComObject(lPlugin.UnmanagedDescriptor);
        if (fUnmanagedModuleController != null)
          Marshal.ReleaseComObject(fUnmanagedModuleController);
        if (fUnmanagedModule != null)
          Marshal.ReleaseComObject(fUnmanagedModule);
        fUnmanagedModuleController = null;
        fUnmanagedModule = null;

        UnsafeNativeMethods.FreeLibrary(fDllHandle);
        fDllHandle = IntPtr.Zero;
      }
    }

    public override IHYCrossPlatformPlugin CreateInstance(PluginDescriptor aPluginDescriptor)
    {
      // The native module looks the plugin up by its descriptor name.
      return fUnmanagedModule.CreateInstance(aPluginDescriptor.Name);
    }

    public IHYCrossPlatformModule UnmanagedModule
    {
      get { return fUnmanagedModule; }
    }

    public override IHYCrossPlatformModuleController ModuleController
    {
      get { return fUnmanagedModuleController; }
    }

    public override string Name
    {
      get { return fName; }
    }

    public override string FileName
    {
      get { return fFileName; }
    }
  }
}
