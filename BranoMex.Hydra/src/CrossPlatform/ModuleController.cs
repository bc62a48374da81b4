namespace BranoMex.Hydra.CrossPlatform
{
  using System;

  /// <summary>
  /// Base of a managed module's controller: the loader creates the module's first public concrete
  /// subclass. MarshalByRefObject lets a module loaded into another application domain be reached.
  /// </summary>
  public abstract class ModuleController : MarshalByRefObject, IHYCrossPlatformModuleController
  {
    private IHYCrossPlatformHost fHost;

    public IHYCrossPlatformHost Host
    {
      get { return fHost; }
      set { fHost = value; }
    }
  }
}
