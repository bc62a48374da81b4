namespace BranoMex.Hydra.CrossPlatform
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Common root of the plugins a HostPanel can host, managed or cross-platform.
  /// </summary>
  public interface IBasePlugin
  {
  }

  /// <summary>
  /// A managed plugin; ModuleManager sets its host through this interface.
  /// </summary>
  public interface IPlugin : IHYCrossPlatformPlugin
  {
    new IHYCrossPlatformHost Host { set; }
  }

  public interface IVisualPlugin : IPlugin
  {
    void Hide();
  }

  /// <summary>
  /// A managed visual plugin whose controls are placed straight into the host control.
  /// </summary>
  public interface IWinFormsVisualPlugin : IVisualPlugin
  {
    void ShowParented(Control aParent);
  }
}
