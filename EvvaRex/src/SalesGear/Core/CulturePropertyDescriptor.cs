/*
 * Wraps another PropertyDescriptor and forwards value access, reset, serialization and most type
 * queries to it. Only two answers change. When the static Runtime flag is false, entity-collection
 * properties report a List type. A property carrying a non-default CultureDisplayNameAttribute
 * takes its display name from the owning assembly's resources. Runtime is shared by every
 * instance, so setting it switches all descriptors at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace EvvaRex.SalesGear.Core
{
    public class CulturePropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _descriptor;

        public static bool Runtime { get; set; }

        public CulturePropertyDescriptor(PropertyDescriptor descr) : base(descr)
        {
            _descriptor = descr;
        }

        public override bool CanResetValue(object component)
        {
            return _descriptor.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return _descriptor.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            _descriptor.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            _descriptor.SetValue(component,value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _descriptor.ShouldSerializeValue(component);
        }

        public override Type ComponentType
        {
            get { return _descriptor.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return _descriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get
            {
                if (Runtime == false && typeof(IEntityCollection).IsAssignableFrom(_descriptor.PropertyType))
                {
                    // The element type is the property type's first generic argument, so a
                    // collection property with the type argument Invoice is reported as
                    // List<Invoice>.
                    return typeof(List<>).MakeGenericType(_descriptor.PropertyType.GetGenericArguments()[0]);
                }
                return _descriptor.PropertyType;
            }
        }

        public override string DisplayName
        {
            get
            {
                //The attribute is used for telepresence to tell the system to use a certain culture.. This should be applied to the view for now..
                var attr = Attributes[typeof(CultureDisplayNameAttribute)] as CultureDisplayNameAttribute;
                // An attribute equal to its default instance counts as absent, so the base display
                // name is used.
                if (attr != null && attr.IsDefaultAttribute() == false)
                {
                    var webSiteName = ComponentType.Assembly.GetName().Name;
                    // The resources class is found by convention: the assembly's simple name plus
                    // ".Properties.Resources". If no such type exists, the base name is used.
                    var type = ComponentType.Assembly.GetType(webSiteName + ".Properties.Resources");
                    if (type != null)
                    {

                        var propertyInfo = type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic);

                        var resourceManager = (ResourceManager) propertyInfo.GetValue(null, Type.EmptyTypes);

                        // The attribute's text is the resource key, not the name that is shown.
                        return resourceManager.GetString(attr.DisplayName);

                    }
                }

                return base.DisplayName;
            }
        }
    }
}
