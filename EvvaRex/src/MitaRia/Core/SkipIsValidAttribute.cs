/*
 * Marker attribute for properties; it carries no data of its own.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  [AttributeUsage(AttributeTargets.Property)]
  public class SkipIsValidAttribute : Attribute
  {
  }
}
