/*
 * Marks a method that EntityContractResolver runs before an object is deserialized.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  public class OnDeserializingJson : Attribute
  {
  }
}
