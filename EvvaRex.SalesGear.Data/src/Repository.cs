using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.Persister.Entity;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Reads and writes entities of type T with identifier TId. Writes reach the database at once:
    /// inside the session's current transaction when there is one, otherwise on their own, or, when
    /// atomic, in a transaction of their own.
    /// </summary>
    public class Repository<T, TId> : ReadOnlyRepository<T>, IRepository<T, TId>
    {
        [InjectionConstructor]
        public Repository(IUnityContainer iocContainer)
            : base(iocContainer)
        {
        }

        public Repository(IUnityContainer iocContainer, string configFile, string connectionString, params Assembly[] assemblies)
            : base(iocContainer, configFile, connectionString, assemblies)
        {
        }

        public T GetById(TId id)
        {
            return GetById(id, false);
        }

        /// <summary>
        /// Locking reads the row for update, held until the current transaction ends.
        /// </summary>
        public T GetById(TId id, bool shouldLock)
        {
            return (T)Session.Get(typeof(T), id, shouldLock ? LockMode.Upgrade : LockMode.None);
        }

        public ICriteria CreateCriteria<TSub>()
        {
            return Session.CreateCriteria(typeof(TSub));
        }

        public IList<TSub> GetByCriteria<TSub>(ICriteria criteria)
        {
            return criteria.List<TSub>();
        }

        public IList<TSub> GetByCriteria<TSub>(params ICriterion[] criterion)
        {
            return AddAll(CreateCriteria<TSub>(), criterion).List<TSub>();
        }

        public T GetUniqueByQuery(string query, params object[] values)
        {
            return CreateQuery(query, values).UniqueResult<T>();
        }

        /// <summary>
        /// A query that finds nothing (max over no rows) gives the default value.
        /// </summary>
        public TResult ExecuteScalar<TResult>(string query)
        {
            object result = Session.CreateQuery(query).UniqueResult();
            return result == null ? default(TResult) : (TResult)Convert.ChangeType(result, typeof(TResult));
        }

        public void Save(T entity, bool atomic)
        {
            Write(atomic, () => Session.SaveOrUpdate(entity));
        }

        /// <summary>
        /// The same save as Save: it reaches what the mapping cascades to (the parts the entity owns),
        /// never the shared associations the mapping does not cascade to.
        /// </summary>
        public void SaveOnly(T entity, bool atomic)
        {
            Save(entity, atomic);
        }

        public void SaveAll(IList<T> entities, bool atomic)
        {
            Write(atomic, () =>
            {
                foreach (var entity in entities)
                    Session.SaveOrUpdate(entity);
            });
        }

        public void Update(T entity)
        {
            Write(false, () => Session.Update(entity));
        }

        public void Refresh(T entity)
        {
            Session.Refresh(entity);
        }

        public void Delete(T entity)
        {
            Write(false, () => Session.Delete(entity));
        }

        public T Merge(T entity)
        {
            return (T)Session.Merge((object)entity);
        }

        public void Evict(T entity)
        {
            Session.Evict(entity);
        }

        public void CleanIds(T entity)
        {
            CleanIds(entity, new List<object>());
        }

        public void SerializeToStream(T entity, TextWriter writer)
        {
            ObjectUtilities<T>.SerializeToStream(entity, writer, true);
        }

        private void Write(bool atomic, Action write)
        {
            if (atomic && Session.GetCurrentTransaction() == null)
            {
                using (var transaction = Session.BeginTransaction())
                {
                    write();
                    transaction.Commit();
                }
            }
            else
            {
                write();
                Session.Flush();
            }
        }

        /// <summary>
        /// Clears the identifier of the entity and of what it owns: the associations its mapping
        /// cascades to, and those marked [ResetId].
        /// </summary>
        private void CleanIds(object entity, List<object> cleaned)
        {
            if (entity == null || cleaned.Any(item => ReferenceEquals(item, entity)))
                return;
            cleaned.Add(entity);

            var persister = Session.SessionFactory.GetClassMetadata(NHibernateUtil.GetClass(entity)) as IEntityPersister;
            if (persister == null)
                return;

            if (persister.HasIdentifierProperty)
            {
                var idType = persister.IdentifierType.ReturnedClass;
                persister.SetIdentifier(entity, idType.IsValueType ? Activator.CreateInstance(idType) : null);
            }

            for (int i = 0; i < persister.PropertyNames.Length; i++)
            {
                var property = entity.GetType().GetProperties().FirstOrDefault(p => p.Name == persister.PropertyNames[i]);
                bool resetId = property != null && property.IsDefined(typeof(ResetIdAttribute), true);
                if (!persister.PropertyTypes[i].IsAssociationType || (persister.PropertyCascadeStyles[i] == CascadeStyle.None && !resetId))
                    continue;

                object value = persister.GetPropertyValue(entity, i);
                var items = value as IEnumerable;
                if (items == null)
                    CleanIds(value, cleaned);
                else
                    foreach (var item in items)
                        CleanIds(item, cleaned);
            }
        }
    }
}
