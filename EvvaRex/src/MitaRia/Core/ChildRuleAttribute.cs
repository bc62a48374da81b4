/*
 * Marks a method, at most once, with a nested property name and a list of its members; the child
 * type is optional and is null when omitted.
 */
using System;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public class ChildRuleAttribute : NestedPropertyListAttribute
  {
    public ChildRuleAttribute(string nestedProperty, params string[] properties)
      : base(nestedProperty, null, properties)
    {
    }

    public ChildRuleAttribute(string nestedProperty, Type childType, params string[] properties)
      : base(nestedProperty, childType, properties)
    {
    }
  }
}
