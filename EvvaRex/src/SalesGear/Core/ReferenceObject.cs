/*
 * Base for objects identified only by an Id of a comparable type: equality, hashing, ordering and
 * text all derive from Id. Equals needs a non-default Id, so two fresh objects are never equal
 * through it, while == and != go through object.Equals, which first treats the same reference (or
 * two nulls) as equal. Id is the only member written to JSON, and it is written as an XML
 * attribute.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Unity;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Core
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class ReferenceObject<T> : IIdObject<T>, IIdObject, IComparable<ReferenceObject<T>> where T : IComparable
    {
        [XmlAttribute]
        [JsonProperty]
        public virtual T Id { get; set; }

        [InjectionConstructor]
        protected ReferenceObject() { }

        protected ReferenceObject(T id)
        {
            Id = id;
        }

        protected ReferenceObject(SerializationInfo info, StreamingContext context)
        {
            Id = (T)info.GetValue("Id", typeof(T));
        }

        [XmlIgnore]
        object IIdObject.IdObject
        {
            get { return Id; }
        }

        public override int GetHashCode()
        {
            // Mixing in the full type name makes two types with the same Id hash apart; the hash
            // follows Id, so Id must stay fixed while the object sits in a hashed collection.
            return string.Concat(GetType().FullName, Id).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is ReferenceObject<T>)
            {
                if (!Equals(Id, default(T)))
                {
                    return Id.Equals(((ReferenceObject<T>)obj).Id);
                }
            }

            return false;
        }

        public static bool operator ==(ReferenceObject<T> a, ReferenceObject<T> b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(ReferenceObject<T> a, ReferenceObject<T> b)
        {
            return !Equals(a, b);
        }

        public override string ToString()
        {
            if (!Equals(Id, default(T)))
            {
                return Id.ToString();
            }

            return base.ToString();
        }

        int IComparable<ReferenceObject<T>>.CompareTo(ReferenceObject<T> other)
        {
            // A null other throws, since its Id is read directly.
            return Id.CompareTo(other.Id);
        }
    }
}
