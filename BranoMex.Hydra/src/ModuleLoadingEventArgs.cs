/*
 * Event data raised before a module is constructed. It carries the name as given to the loader and
 * whether the module is loaded as a native DLL. The name is null for modules loaded from bytes.
 */
namespace BranoMex.Hydra
{
  using System;

  public class ModuleLoadingEventArgs : EventArgs
  {
    #region Constructors

    public ModuleLoadingEventArgs(string aModuleName, bool aUnmanaged)
    {
      fModuleName = aModuleName;
      fUnmanaged = aUnmanaged;
    }

    #endregion

    #region Fields

    private readonly string fModuleName;
    private readonly bool fUnmanaged;

    #endregion

    #region Properties

    public string ModuleName
    {
      get { return fModuleName; }
    }

    public bool Unmanaged
    {
      get { return fUnmanaged; }
    }

    #endregion
  }
}
