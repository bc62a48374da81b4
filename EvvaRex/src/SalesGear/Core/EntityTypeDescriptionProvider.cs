/*
 * Supplies type descriptors for EntityCore types by taking the parent provider's descriptor and
 * wrapping it in an EntityTypeDescriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace EvvaRex.SalesGear.Core
{
    public class EntityTypeDescriptionProvider : System.ComponentModel.TypeDescriptionProvider
    {
        public EntityTypeDescriptionProvider(TypeDescriptionProvider parent) : base(parent)
        {

        }

        /// <summary>
        /// This will cause design time support...
        /// </summary>
        public EntityTypeDescriptionProvider() : this(_default) { }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new EntityTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }

        /// <summary>
        /// The parameterless constructor passes on this parent: the provider registered for
        /// EntityCore, read once when the class is initialised.
        /// </summary>
        private static TypeDescriptionProvider _default = TypeDescriptor.GetProvider(typeof(EntityCore));
    }
}
