/*
 * Works out a property's traits once, in the constructor, so later reads are plain field returns.
 * Kind, skip flag and extra names never change afterwards. DisplayName is the only member that
 * queries TypeDescriptor on every read. GetValue and SetValue call straight through the wrapped
 * PropertyInfo.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace EvvaRex.SalesGear.Core.EventBroker
{
    /// <summary>
    /// Reflection data of one property, read once: its kind, whether IsValid skips it, and the
    /// properties named by its Extra attribute, which are notified with it.
    /// </summary>
    public class PropertyDetails
    {
        private readonly PropertyInfo _info;
        private readonly PropertyType _type;
        private readonly bool _skipIsValid;
        private readonly string[] _extraNotifiers;

        public PropertyDetails(PropertyInfo info)
        {
            _info = info;

            // Order matters: a type that is both an IEntityCollection and an EntityCore counts as
            // Collection, because that test runs first; any other type, value types included, is
            // Simple.
            if (typeof(IEntityCollection).IsAssignableFrom(info.PropertyType))
                _type = PropertyType.Collection;
            else if (typeof(EntityCore).IsAssignableFrom(info.PropertyType))
                _type = PropertyType.Entity;
            else
                _type = PropertyType.Simple;

            // With inherit true, the attribute on a base property counts for an override too.
            _skipIsValid = Attribute.IsDefined(info, typeof(SkipIsValidAttribute), true);

            var extra = (ExtraAttribute)Attribute.GetCustomAttribute(info, typeof(ExtraAttribute), true);
            // Null, not an empty array, when the property has no Extra attribute, so readers must
            // check for null.
            _extraNotifiers = extra != null ? extra.Properties.ToArray() : null;
        }

        public PropertyInfo Info
        {
            get { return _info; }
        }

        public string Name
        {
            get { return _info.Name; }
        }

        /// <summary>
        /// The name shown to the user, in the current culture (see CulturePropertyDescriptor).
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The lookup runs on every read, so a changed culture or descriptor is seen at
                // once; a property the descriptors do not list falls back to its code name.
                var descriptor = TypeDescriptor.GetProperties(_info.ReflectedType)[_info.Name];
                return descriptor != null ? descriptor.DisplayName : _info.Name;
            }
        }

        public PropertyType Type
        {
            get { return _type; }
        }

        public bool SkipIsValid
        {
            get { return _skipIsValid; }
        }

        public bool IsReadonly
        {
            // A property with a private setter still has CanWrite true, so only a property with no
            // setter at all counts as read-only.
            get { return !_info.CanWrite; }
        }

        public string[] ExtraNotifiers
        {
            get { return _extraNotifiers; }
        }

        public object GetValue(object component)
        {
            // The null index suits non-indexed properties only; an exception thrown by the getter
            // or setter comes back wrapped in TargetInvocationException.
            return _info.GetValue(component, null);
        }

        public void SetValue(object component, object value)
        {
            _info.SetValue(component, value, null);
        }
    }
}
