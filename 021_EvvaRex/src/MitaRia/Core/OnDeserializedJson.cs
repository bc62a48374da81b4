using System;

namespace EvvaRex.MitaRia.Core
{
  /// <summary>
  /// Marks the method hooked as the after-deserialization callback.
  /// </summary>
  public class OnDeserializedJson : Attribute
  {
  }
}
