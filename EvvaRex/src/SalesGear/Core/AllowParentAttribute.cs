using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Lets an entity be linked to the entity or collection owner that holds it. Without types any
    /// parent is taken; with several types the parent must derive from their common base class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class AllowParentAttribute : Attribute
    {
        public AllowParentAttribute(params Type[] parentTypes)
        {
            foreach (Type type in parentTypes)
            {
                if (Type == null)
                    Type = type;
                while (!Type.IsAssignableFrom(type))
                    Type = Type.BaseType;
            }
        }

        public Type Type { get; set; }

        public Type ParentType
        {
            get { return Type; }
        }
    }
}
