/*
 * Marks a method with a nested property name, its member list and an optional child type; unlike
 * the similar attributes, it may be applied several times.
 */
using System;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
  public class CollectionRuleAttribute : NestedPropertyListAttribute
  {
    public CollectionRuleAttribute(string nestedProperty, Type childType, params string[] properties)
      : base(nestedProperty, childType, properties)
    {
    }

    public CollectionRuleAttribute(string nestedProperty, params string[] properties)
      : base(nestedProperty, null, properties)
    {
    }
  }
}
