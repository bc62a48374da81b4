/*
 * Design-time editor for generic collections that derives the item type from the collection's type
 * argument and opens the standard collection form with editing forced on.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Design
{
    public class EntityCollectionEditor : CollectionEditor
    {
        public EntityCollectionEditor(Type type) : base(type)
        {
        }

        protected override Type CreateCollectionItemType()
        {
            // Takes the first generic argument, so List<Order> yields Order; a non-generic
            // collection type has no arguments and this indexing throws.
            return TypeDescriptor.GetReflectionType(this.CollectionType).GetGenericArguments()[0];
        }

        protected override CollectionForm CreateCollectionForm()
        {
            var collectionForm = base.CreateCollectionForm();
            // Sets the form's non-public CollectionEditable property to true through reflection,
            // because no public member exposes it.
            collectionForm.GetType().GetProperty("CollectionEditable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(collectionForm, true, Type.EmptyTypes);
            return collectionForm;
        }
    }
}
