namespace BranoMex.Hydra.CrossPlatform
{
  using System;

  /// <summary>
  /// Marks a public class of a managed module as a plugin; its descriptor is named by the class's
  /// full name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class PluginAttribute : Attribute
  {
    private string fUserData;

    public string UserData
    {
      get { return fUserData; }
      set { fUserData = value; }
    }
  }

  /// <summary>
  /// Base of the attributes that give a plugin's type: the type is the attribute's class name
  /// without the Attribute suffix.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public abstract class PluginTypeAttribute : Attribute
  {
  }
}
