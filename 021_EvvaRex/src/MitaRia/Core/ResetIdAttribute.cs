using System;

namespace EvvaRex.MitaRia.Core
{
  /// <summary>
  /// Marker on a property; carries no data, only its presence matters.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class ResetIdAttribute : Attribute
  {
  }
}
