/*
 * Lets NHibernate store a reference object as one column holding its Id, and read it back as the
 * instance held in its reference list. Both static fields are worked out once per T from the type
 * of its Id property, and every read and write goes through that NHibernate type. The object is
 * treated as immutable, so the copy, replace and cache steps pass it through unchanged.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.Type;
using NHibernate.UserTypes;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Maps a reference object (a code of a reference list) as a column holding its Id: reads it back
    /// from the list that the class's [Collection] attribute names; an unknown code reads as null.
    /// </summary>
    public class ReferenceObjectType<T> : IUserType where T : class, IIdObject
    {
        /// <summary>
        /// T must have a public Id property; its type, for example int, sets the column's SQL type.
        /// </summary>
        private static readonly Type KeyType = typeof(T).GetProperty("Id").PropertyType;
        private static readonly NullableType KeyNHType = (NullableType)NHibernateUtil.GuessType(KeyType);

        public SqlType[] SqlTypes { get { return new[] { KeyNHType.SqlType }; } }
        public Type ReturnedType { get { return typeof(T); } }
        public bool IsMutable { get { return false; } }
        public new bool Equals(object x, object y) { return object.Equals(x, y); }
        public int GetHashCode(object x) { return x == null ? 0 : x.GetHashCode(); }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object code = KeyNHType.NullSafeGet(rs, names[0], session);
            if (code == null)
                return null;
            // T must carry a [Collection] attribute, inherited ones included. The collection type
            // must expose a public static Items property, which FlattenHierarchy also finds on a
            // base class.
            var attribute = (CollectionAttribute)typeof(T).GetCustomAttributes(typeof(CollectionAttribute), true)[0];
            var items = (IReferenceObjectList)attribute.Collection.GetProperty("Items", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(null, null);
            return items[code];
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            KeyNHType.NullSafeSet(cmd, value == null ? null : ((IIdObject)value).IdObject, index, session);
        }

        public object DeepCopy(object value) { return value; }
        public object Replace(object original, object target, object owner) { return original; }
        public object Assemble(object cached, object owner) { return cached; }
        public object Disassemble(object value) { return value; }
    }
}
