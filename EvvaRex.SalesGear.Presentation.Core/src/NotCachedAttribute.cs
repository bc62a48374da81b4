/*
 * Marks a class, and its subclasses, as not cached.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class NotCachedAttribute : Attribute
    {
    }
}
