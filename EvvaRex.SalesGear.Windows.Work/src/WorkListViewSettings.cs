using System.Configuration;

namespace EvvaRex.SalesGear.Windows.Work
{
  /// <summary>
  /// User settings of the work list: the grid layout, kept when the view is disposed.
  /// </summary>
  public class WorkListViewSettings : ApplicationSettingsBase
  {
    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string Layout
    {
      get { return (string)this["Layout"]; }
      set { this["Layout"] = value; }
    }
  }
}
