/*
 * Loading-event data that also carries the exception that stopped a module from loading. It is
 * internal, so only this assembly creates it.
 */
namespace BranoMex.Hydra
{
  using System;

  internal class ModuleLoadErrorEventArgs : ModuleLoadingEventArgs
  {
    #region Constructors

    public ModuleLoadErrorEventArgs(string aModuleName, bool aUnmanaged, Exception aError)
      : base(aModuleName, aUnmanaged)
    {
      fError = aError;
    }

    #endregion

    #region Fields

    private readonly Exception fError;

    #endregion

    #region Properties

    public Exception Error
    {
      get { return fError; }
    }

    #endregion
  }
}
