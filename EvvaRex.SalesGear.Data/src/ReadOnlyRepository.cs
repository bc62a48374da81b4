/*
 * Gives read queries on T over the session of a SessionManager. Criteria queries start from
 * CreateCriteria, which targets T's mapping; the params overload of GetByCriteria adds each
 * criterion and lists the rows. HQL queries bind their values to named parameters by position.
 */
using System.Collections.Generic;
using System.Reflection;
using NHibernate;
using NHibernate.Criterion;
using Unity;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Reads objects of type T through the session of a SessionManager: the container's one, or one
    /// of its own for a separate database.
    /// </summary>
    public class ReadOnlyRepository<T> : IReadOnlyRepository<T>
    {
        private readonly SessionManager _sessionManager;

        /// <summary>
        /// Unity builds the repository through this constructor, sharing the container's
        /// SessionManager. The other constructor creates a SessionManager of its own from a config
        /// file, a connection string and the mapped assemblies.
        /// </summary>
        [InjectionConstructor]
        public ReadOnlyRepository(IUnityContainer iocContainer)
        {
            _sessionManager = iocContainer.Resolve<SessionManager>();
        }

        public ReadOnlyRepository(IUnityContainer iocContainer, string configFile, string connectionString, params Assembly[] assemblies)
        {
            _sessionManager = new SessionManager(iocContainer, configFile, connectionString, assemblies);
        }

        protected SessionManager SessionManager
        {
            get { return _sessionManager; }
        }

        protected ISession Session
        {
            // Read from the SessionManager on every access; the repository keeps no session of its
            // own.
            get { return _sessionManager.Session; }
        }

        public IList<T> GetAll()
        {
            return CreateCriteria().List<T>();
        }

        public ICriteria CreateCriteria()
        {
            return Session.CreateCriteria(typeof(T));
        }

        public IList<T> GetByCriteria(ICriteria criteria)
        {
            return criteria.List<T>();
        }

        public IList<T> GetByCriteria(params ICriterion[] criterion)
        {
            // NHibernate combines added criteria with AND, so CanLoad = true plus class = X
            // returns only rows meeting both. An empty array returns every row of T, as GetAll
            // does.
            return GetByCriteria(AddAll(CreateCriteria(), criterion));
        }

        public IList<T> GetByQuery(string query, params object[] values)
        {
            return CreateQuery(query, values).List<T>();
        }

        public IList<T> GetByNamedQuery(string queryName)
        {
            return Session.GetNamedQuery(queryName).List<T>();
        }

        protected static ICriteria AddAll(ICriteria criteria, ICriterion[] criterion)
        {
            foreach (var item in criterion)
                criteria.Add(item);
            return criteria;
        }

        /// <summary>
        /// The named parameters take the values in the order they first appear in the query.
        /// </summary>
        protected IQuery CreateQuery(string query, object[] values)
        {
            var result = Session.CreateQuery(query);
            string[] names = result.NamedParameters;
            // values.Length must not exceed the number of named parameters; a parameter given no
            // value stays unbound.
            for (int i = 0; i < values.Length; i++)
                result.SetParameter(names[i], values[i]);
            return result;
        }
    }
}
