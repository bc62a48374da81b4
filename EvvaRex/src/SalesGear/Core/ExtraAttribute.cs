/*
 * Marks a method or property with a list of property names, passed unchanged to
 * PropertyListAttribute; at most one per member, and inherited by overrides.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ExtraAttribute : Validation.PropertyListAttribute
    {
        public ExtraAttribute(params string[] properties): base(properties) { }
    }
}
