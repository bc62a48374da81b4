using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// Reads persisted objects of type T (implemented by the data layer on NHibernate).
    /// </summary>
    public interface IReadOnlyRepository<T>
    {
        IList<T> GetAll();

        ICriteria CreateCriteria();

        IList<T> GetByCriteria(ICriteria criteria);

        IList<T> GetByCriteria(params ICriterion[] criterion);

        /// <summary>
        /// Runs an HQL query whose named parameters take values in order.
        /// </summary>
        IList<T> GetByQuery(string query, params object[] values);

        IList<T> GetByNamedQuery(string queryName);
    }
}
