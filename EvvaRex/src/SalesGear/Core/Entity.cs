/*
 * Gives entities a typed Id and identity rules built on it. An entity whose Id equals the type's
 * default is transient. Equals matches two entities only when both have Ids, the Ids match and the
 * types are related by inheritance. The == operator also matches transient entities whose hash
 * codes agree.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Core
{
    public class Entity<TId> : EntityCore, IComparable, IComparable<Entity<TId>>, IIdObject<TId>, IIdObject
    {
        [JsonProperty]
        public virtual TId Id { get; protected set; }

        int IComparable<Entity<TId>>.CompareTo(Entity<TId> other)
        {
            return 0;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        int IComparable.CompareTo(object obj)
        {
            // A different runtime type yields -1. Otherwise the generic comparison decides, and it
            // returns 0 for every pair.
            return obj.GetType() != GetType() ? -1 : ((IComparable<Entity<TId>>)this).CompareTo((Entity<TId>) obj);
        }

        public override bool Equals(object obj)
        {
            var that = obj as Entity<TId>;

            if (that == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            var otherType = obj.GetType();
            var thisType = GetType();
            var otherId = that.Id;

            // Example: two persisted entities with Id 5, one a subclass of the other's type, are
            // equal. Two transient entities are equal only when they are the same reference.
            if (!IsTransient() && !that.IsTransient() && (otherType == thisType || otherType.IsSubclassOf(thisType) || thisType.IsSubclassOf(otherType)))
                    return Id.Equals(otherId);

            return false;
        }

        public static bool operator ==(Entity<TId> a, Entity<TId> b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (((object)a == null) || ((object)b == null))
                return false;

            // Unlike Equals, matching non-default Ids are enough here whatever the types.
            return a.HasSameNonDefaultIdAs(b) || ((a.IsTransient() || b.IsTransient()) && a.HasSameBusinessSignatureAs(b));
        }

        public static bool operator !=(Entity<TId> a, Entity<TId> b)
        {
            return !(a == b);
        }

        public virtual bool IsTransient()
        {
            // For an int Id this means 0, and for a reference-type Id it means null.
            return Equals(Id, default(TId));
        }

        private bool HasSameBusinessSignatureAs(Entity<TId> compareTo)
        {
            return GetHashCode().Equals(compareTo.GetHashCode());
        }

        private bool HasSameNonDefaultIdAs(Entity<TId> compareTo)
        {
            return (Id != null && !Id.Equals(default(TId)) && (compareTo.Id != null && !compareTo.Id.Equals(default(TId))) && Id.Equals(compareTo.Id));
        }

        /// <summary>
        /// This is need in order to set the Id on the entity from the Crud Character Calulator - to identify calculators. Hides the implementation of Entity or EntityCore.
        /// </summary>
        object IIdObject.IdObject
        {
            get { return Id; }
        }
    }
}
