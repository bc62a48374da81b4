using System;

namespace EvvaRex.MitaRia.Core
{
  /// <summary>
  /// Marker on a class; carries no data, only its presence matters.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class EnableNavigationAttribute : Attribute
  {
  }
}
