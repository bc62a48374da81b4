using System;
using System.ComponentModel;

namespace EvvaRex.SalesGear.Core.Sparse
{
    /// <summary>
    /// Fixed property descriptor for a sparsed list - solves the problem of the problem of the BindingList, which
    /// created a new instance of PropertyDescriptors per item in the bindedlist for an object (WTF?). Therefore,
    /// we expose direct access to the lists PropertyDescriptors - allowing for UI features to function on the
    /// sparsedlist.
    /// </summary>
    public class SparsePropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _originalPropertyDescriptor;

        /// <summary>
        /// Wraps a descriptor of the inner entity type; every value access is redirected from the
        /// row to that row's Entity.
        /// </summary>
        public SparsePropertyDescriptor(PropertyDescriptor descr, Attribute[] attrs) : base(descr, attrs)
        {
            _originalPropertyDescriptor = descr;
        }

        public override bool CanResetValue(object component)
        {
            var obj = GetNestedObjectInstance(component);
            return obj != null && _originalPropertyDescriptor.CanResetValue(obj);
        }

        public override Type ComponentType
        {
            get { return _originalPropertyDescriptor.ComponentType; }
        }

        public override object GetValue(object component)
        {
            var obj = GetNestedObjectInstance(component);
            // A row whose Entity is null reads as null and ignores writes and resets instead of
            // throwing.
            return obj == null ? null : _originalPropertyDescriptor.GetValue(obj);
        }

        public override void SetValue(object component, object value)
        {
            var obj = GetNestedObjectInstance(component);
            if (obj != null) _originalPropertyDescriptor.SetValue(obj, value);
        }

        // You need a SparsedEntry like object here..
        private static object GetNestedObjectInstance(object component)
        {
            // Found by name through reflection, so the component must expose a public Entity
            // property; otherwise pi is null and the next line throws.
            var pi = component.GetType().GetProperty("Entity");
            return pi.GetValue(component, Type.EmptyTypes);
        }

        public override bool IsReadOnly
        {
            get { return _originalPropertyDescriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return _originalPropertyDescriptor.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            var obj = GetNestedObjectInstance(component);
            if (obj != null) _originalPropertyDescriptor.ResetValue(obj);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Always false, so nothing is ever persisted through this descriptor.
            return false;
        }
    }
}
