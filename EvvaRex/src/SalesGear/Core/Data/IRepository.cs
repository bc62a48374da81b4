using System.Collections.Generic;
using System.IO;
using NHibernate;
using NHibernate.Criterion;

namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// Reads and writes persisted entities of type T with identifier TId (implemented by the data
    /// layer on NHibernate). Atomic saves run in their own transaction.
    /// </summary>
    public interface IRepository<T, TId> : IReadOnlyRepository<T>
    {
        T GetById(TId id);

        T GetById(TId id, bool shouldLock);

        ICriteria CreateCriteria<TSub>();

        IList<TSub> GetByCriteria<TSub>(ICriteria criteria);

        IList<TSub> GetByCriteria<TSub>(params ICriterion[] criterion);

        T GetUniqueByQuery(string query, params object[] values);

        TResult ExecuteScalar<TResult>(string query);

        void Save(T entity, bool atomic);

        /// <summary>
        /// Saves the entity without cascading to its associations.
        /// </summary>
        void SaveOnly(T entity, bool atomic);

        void SaveAll(IList<T> entities, bool atomic);

        void Update(T entity);

        void Refresh(T entity);

        void Delete(T entity);

        T Merge(T entity);

        void Evict(T entity);

        /// <summary>
        /// Clears the identifiers of the entity and its children so it is saved as new.
        /// </summary>
        void CleanIds(T entity);

        void SerializeToStream(T entity, TextWriter writer);
    }
}
