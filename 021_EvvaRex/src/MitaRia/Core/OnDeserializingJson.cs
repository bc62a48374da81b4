using System;

namespace EvvaRex.MitaRia.Core
{
  /// <summary>
  /// Marks the method hooked as the before-deserialization callback.
  /// </summary>
  public class OnDeserializingJson : Attribute
  {
  }
}
