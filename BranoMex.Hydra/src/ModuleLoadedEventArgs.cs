/*
 * Event data for ModuleLoaded, carrying the module after it is constructed and its plugins are
 * registered with the manager.
 */
namespace BranoMex.Hydra
{
  using System;

  public class ModuleLoadedEventArgs : EventArgs
  {
    #region Constructors

    public ModuleLoadedEventArgs(LoadedModule aModule)
    {
      fModule = aModule;
    }

    #endregion

    #region Fields

    private readonly LoadedModule fModule;

    #endregion

    #region Properties

    public LoadedModule Module
    {
      get { return fModule; }
    }

    #endregion
  }
}
