using System;
using System.Data.Common;
using System.Linq;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using EvvaRex.SalesGear.Core.Data;
using Unity;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Maps a business rule delegate (a strategy of the reference data) as a column holding the name it is registered
    /// under in the container (026 StrategyConfiguration: "Default", "Galaxy", ...): reads back the delegate registered
    /// under that name; null stays null.
    /// </summary>
    public class StrategyType<T> : IUserType where T : class
    {
        public SqlType[] SqlTypes { get { return new[] { NHibernateUtil.String.SqlType }; } }
        public Type ReturnedType { get { return typeof(T); } }
        public bool IsMutable { get { return false; } }
        public new bool Equals(object x, object y) { return object.Equals(x, y); }
        public int GetHashCode(object x) { return x == null ? 0 : x.GetHashCode(); }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            var name = (string)NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            return name == null ? null : ReferenceObjectHelper.IocContainer.Resolve<T>(name);
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            string name = value == null ? null : ReferenceObjectHelper.IocContainer.Registrations
                .Where(r => r.RegisteredType == typeof(T) && r.Name != null)
                .Select(r => r.Name)
                .FirstOrDefault(n => Equals(ReferenceObjectHelper.IocContainer.Resolve<T>(n), value));
            NHibernateUtil.String.NullSafeSet(cmd, name, index, session);
        }

        public object DeepCopy(object value) { return value; }
        public object Replace(object original, object target, object owner) { return original; }
        public object Assemble(object cached, object owner) { return cached; }
        public object Disassemble(object value) { return value; }
    }
}
