/*
 * Marks a method that EntityContractResolver runs after an object is deserialized.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  public class OnDeserializedJson : Attribute
  {
  }
}
