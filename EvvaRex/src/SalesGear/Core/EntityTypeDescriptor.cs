/*
 * Wraps a parent type descriptor so that every property it reports comes back as a
 * CulturePropertyDescriptor around the original descriptor.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace EvvaRex.SalesGear.Core
{
    public class EntityTypeDescriptor : CustomTypeDescriptor
    {
        public EntityTypeDescriptor(ICustomTypeDescriptor parent) : base(parent) { }

        /// <summary>
        /// Builds a new collection on every call and keeps the source order; an empty source gives
        /// an empty collection.
        /// </summary>
        static PropertyDescriptorCollection MapDescriptors(PropertyDescriptorCollection source)
        {
            var result =
                source.Cast<PropertyDescriptor>()
                    .Select(prop => new CulturePropertyDescriptor(prop))
                    .ToArray();

            return new PropertyDescriptorCollection(result);
        }

        /// <summary>
        /// Both overloads wrap, so attribute-filtered and unfiltered lookups see the same kind of
        /// descriptor.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return MapDescriptors(base.GetProperties(attributes));
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return MapDescriptors(base.GetProperties());
        }
    }
}
