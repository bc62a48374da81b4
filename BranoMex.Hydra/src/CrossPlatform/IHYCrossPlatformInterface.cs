namespace BranoMex.Hydra.CrossPlatform
{
  using System;
  using System.Runtime.InteropServices;

  // The cross-platform contracts between the host and its modules. A native module hands out
  // objects through these interfaces, so each is a COM-style interface: an IUnknown vtable followed
  // by the interface's own members in the order declared here (a derived interface does not repeat
  // its base's members; the object answers QueryInterface for each IID). Every member returns an
  // HRESULT, the managed result being the last [out, retval] argument; strings are BSTRs and bools
  // VARIANT_BOOLs. ComImport lets the runtime cast a native object to them: Mono refuses the cast to
  // an interface without it.

  /// <summary>
  /// Base of every interface that crosses between the host and a module; it adds nothing to
  /// IUnknown.
  /// </summary>
  [ComImport, Guid("A1920695-4E6D-4338-B037-BF1BF0DB513A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformInterface
  {
  }

  /// <summary>
  /// The host a module and its plugins are given; the application's host interfaces derive from it.
  /// </summary>
  [ComImport, Guid("4D78E6E7-B113-4C96-9EEE-9A8DB84F3147"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformHost : IHYCrossPlatformInterface
  {
  }

  /// <summary>
  /// What the HYGetCrossPlatformModule export of a native module returns.
  /// </summary>
  [ComImport, Guid("3D9C613E-98A0-4206-8F54-6B4CCA716CC8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformModule : IHYCrossPlatformInterface
  {
    IHYCrossPlatformModuleController GetModuleController();
    int PluginCount { get; }
    IHYCrossPlatformPluginDescriptor get_Plugin(int aIndex);
    IHYCrossPlatformPlugin CreateInstance(string aName);
  }

  [ComImport, Guid("51E5D33A-C73D-4ECD-80E5-5A823A6E796A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformModuleController : IHYCrossPlatformInterface
  {
    IHYCrossPlatformHost Host { set; }
  }

  [ComImport, Guid("03290ED7-1D43-4CE6-B951-B29685FF8608"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformPluginDescriptor : IHYCrossPlatformInterface
  {
    string Name { get; }
    string UserData { get; }
    bool CheckPluginInterface(ref Guid aInterfaceUID);
    bool CheckPluginType(string aType);
  }

  /// <summary>
  /// Every plugin, native or managed; the host is set before the plugin is used.
  /// </summary>
  [ComImport, Guid("C4D83E26-92CB-46E5-BB39-C5F585B85875"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformPlugin : IHYCrossPlatformInterface, IBasePlugin
  {
    IHYCrossPlatformHost Host { set; }
  }

  [ComImport, Guid("B9A0CAD5-066E-441C-BCCA-789C62C74157"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformNonVisualPlugin : IHYCrossPlatformPlugin
  {
    void Start();
    void Stop();
  }

  /// <summary>
  /// A plugin that shows its own native window inside a host window.
  /// </summary>
  [ComImport, Guid("11EF29CF-FC13-44D1-BB6C-C45939D59EDF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IHYCrossPlatformVisualPlugin : IHYCrossPlatformPlugin
  {
    void ShowParented(IntPtr aParentHandle);
    void Hide();
    bool Visible { get; }
    void SetSize(int aWidth, int aHeight);
    /// <summary>
    /// Moves focus to the plugin's next (or previous) control; false when it has none left in that
    /// direction.
    /// </summary>
    bool ProcessTabKey(bool aForward);
    bool HandleKeyboardAccelerator(UInt16 aKey);
  }
}
