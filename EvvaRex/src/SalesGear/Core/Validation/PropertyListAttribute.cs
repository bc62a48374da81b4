/*
 * Attributes that list the property names a validation method depends on, with a nested form
 * naming the member and type those properties live on. Neither declares AttributeUsage, so the
 * defaults apply: any target, one per target, inherited.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// A PropertyListAttribute is a custom attribute that is placed on a validation method.  
    /// The PropertyListAttribute declares the properties on which the validation method depends.
    /// </summary>
    public class PropertyListAttribute : Attribute
    {
        readonly List<string> _properties;

        public PropertyListAttribute(params string[] properties)
        {
            // Copied into a list the attribute owns; Properties hands out that same list, so
            // changes through it persist.
            _properties = new List<string>(properties);
        }

        public List<string> Properties
        {
            get { return _properties; }   
        }
    }

    /// <summary>
    /// Derivation of <see cref="PropertyListAttribute"/> that also specifies the nested object 
    /// for which the declared properties on <see cref="PropertyListAttribute"/> depend on. 
    /// </summary>
    public class NestedPropertyListAttribute : PropertyListAttribute
    {
        readonly string _nestedProperty;
        readonly Type _nestedType;

        public NestedPropertyListAttribute(string nestedProperty, System.Type nestedType, params string[] properties) 
            : base(properties)
        {
            _nestedProperty = nestedProperty;
            // The type may be null, as ChildStateAttribute's shorter constructor passes.
            _nestedType = nestedType;
        }

        /// <summary>
		/// NestedType for Collection
		/// </summary>
        public Type NestedType
        {
            get { return _nestedType; }
        }

        /// <summary>
		/// Name of the collection in the parent
		/// </summary>
        public string NestedProperty
        {
            get { return _nestedProperty; }
        }
    }
}
