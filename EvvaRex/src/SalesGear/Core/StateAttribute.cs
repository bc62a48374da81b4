/*
 * Attaches a list of property names to a method, once per method, handed unchanged to
 * PropertyListAttribute and inherited by overrides.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class StateAttribute : Validation.PropertyListAttribute
    {
        public StateAttribute(params string[] properties): base(properties) { }
    }
}
