/*
 * Marker attribute for classes; it carries no data of its own.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
  [AttributeUsage(AttributeTargets.Class)]
  public class EnableNavigationAttribute : Attribute
  {
  }
}
