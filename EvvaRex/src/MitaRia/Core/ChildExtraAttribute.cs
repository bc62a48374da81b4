/*
 * Marks a method, at most once, with a nested property name, a list of that property's members and
 * an optional child type; the shorter constructor passes null.
 */
using System;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public class ChildExtraAttribute : NestedPropertyListAttribute
  {
    public ChildExtraAttribute(string nestedProperty, Type childType, params string[] properties)
      : base(nestedProperty, childType, properties)
    {
    }

    public ChildExtraAttribute(string nestedProperty, params string[] properties)
      : base(nestedProperty, null, properties)
    {
    }
  }
}
