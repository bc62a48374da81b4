/*
 * Loads the test assembly itself as a managed module and checks what ModuleManager builds from it.
 * Loading finds every class marked Plugin and keys a descriptor by full type name. It also hands
 * the manager's Host to the module's controller, and CreateInstance later constructs a plugin and
 * sets its Host. A plugin whose constructor throws is still listed, and creating it passes its own
 * exception through. A failed unmanaged load registers nothing and raises no ModuleLoaded event.
 */
namespace Hydra.Tests
{
  using System;
  using System.Linq;
  using BranoMex.Hydra;
  using BranoMex.Hydra.CrossPlatform;
  using Xunit;

  // This assembly is itself the managed module the tests load: it holds a controller and two plugins.
  public class SampleController : ModuleController
  {
  }

  /// <summary>
  /// Gives SamplePlugin a plugin type; the test expects NONVISUALPLUGIN to match it whatever the
  /// case, and the partial name Visual not to.
  /// </summary>
  public class NonVisualPluginAttribute : PluginTypeAttribute
  {
  }

  [Plugin(UserData = "sample data"), NonVisualPlugin]
  public class SamplePlugin : IPlugin
  {
    public IHYCrossPlatformHost GivenHost;
    /// <summary>
    /// Keeps the host the manager assigns, so the test can check that CreateInstance passed on its
    /// own Host.
    /// </summary>
    public IHYCrossPlatformHost Host { set { GivenHost = value; } }
  }

  [Plugin]
  public class FailingPlugin : IPlugin
  {
    /// <summary>
    /// Throws on construction; the first test still finds it listed, so loading lists plugins
    /// without creating them.
    /// </summary>
    public FailingPlugin() { throw new InvalidOperationException("plugin refused"); }
    public IHYCrossPlatformHost Host { set { } }
  }

  public class SampleHost : IHYCrossPlatformHost
  {
  }

  public class ModuleManagerTests
  {
    /// <summary>
    /// Location of this test assembly, the module every test loads.
    /// </summary>
    private static readonly string ModulePath = typeof(SamplePlugin).Assembly.Location;

    [Fact]
    public void LoadModule_FindsTheManagedPluginsByAttribute_AndCreatesOneLinkedToTheHost()
    {
      var host = new SampleHost();
      var manager = new ModuleManager { Host = host };

      var module = (LoadedManagedModule)manager.LoadModule(ModulePath);

      // Names are sorted, so the test does not depend on the order manager.Plugins yields them in.
      Assert.Equal(new[] { typeof(FailingPlugin).FullName, typeof(SamplePlugin).FullName },
        manager.Plugins.ToArray().Select(p => p.Name).OrderBy(n => n));
      Assert.Same(host, ((ModuleController)module.ModuleController).Host);
      var descriptor = manager.Plugins[typeof(SamplePlugin).FullName];
      Assert.Equal("sample data", descriptor.UserData);
      Assert.True(descriptor.CheckPluginType("NONVISUALPLUGIN"));
      Assert.False(descriptor.CheckPluginType("Visual"));
      Assert.True(descriptor.CheckPluginInterface(typeof(IPlugin)));

      var plugin = (SamplePlugin)manager.CreateInstance(typeof(SamplePlugin).FullName);
      Assert.Same(host, plugin.GivenHost);
    }

    [Fact]
    public void CreateInstance_ThrowsThePluginsOwnError()
    {
      var manager = new ModuleManager();
      // No Host is set here, as only the constructor's exception is under test.
      manager.LoadManagedModule(ModulePath);

      var error = Assert.Throws<InvalidOperationException>(() => manager.CreateInstance(typeof(FailingPlugin).FullName));
      Assert.Equal("plugin refused", error.Message);
    }

    [Fact]
    public void LoadUnmanagedModule_RejectsALibraryThatIsNotAHydraModule()
    {
      var manager = new ModuleManager();
      var loaded = false;
      manager.ModuleLoaded += (s, e) => loaded = true;

      // Without the Windows API stand-in mapped for BranoMex.Hydra.dll, Mono fails on LoadLibrary
      // itself; with it, the module is freed again and "not a Hydra plugin module" is thrown.
      Assert.ThrowsAny<Exception>(() => manager.LoadUnmanagedModule("libz.so.1"));
      // A failed load leaves no module, no plugin and no ModuleLoaded event behind.
      Assert.False(loaded);
      Assert.Empty(manager.Modules);
      Assert.Empty(manager.Plugins.ToArray());
    }
  }
}
