/*
 * Adds no members to ReferenceObject; its two constructors forward to the base, with the
 * parameterless one marked for Unity to use.
 */
using System;
using Unity;

namespace EvvaRex.SalesGear.Core
{
    public abstract class XmlReferenceObject<T> : ReferenceObject<T> where T : IComparable
    {
        [InjectionConstructor]
        protected XmlReferenceObject() { }

        protected XmlReferenceObject(T id) : base(id) { }
    }
}
