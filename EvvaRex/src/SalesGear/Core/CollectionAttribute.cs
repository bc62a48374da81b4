using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Use this when you very specifically want to define the collection to be used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class| AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class CollectionAttribute : Attribute
    {
        public CollectionAttribute(Type collection)
        {
            // Checked when the attribute is instantiated. The type must be a class implementing
            // IReferenceObjectList.
            if (!collection.IsClass)
                throw new ArgumentException("collection is not a Class");            
            if (typeof(IReferenceObjectList).IsAssignableFrom(collection) == false)
                throw new ArgumentException("collection '" + collection + "' is not a IReferenceObjectList");
            Collection = collection;
        }

        public Type Collection { get; private set; }
    }
}
