using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NHibernate;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Event;
using EvvaRex.SalesGear.Core;
using Unity;
using Environment = NHibernate.Cfg.Environment;

namespace EvvaRex.SalesGear.Data
{
    /// <summary>
    /// Holds the NHibernate session of one database, shared by the repositories of a container, and
    /// hands out its ADO connection and transactions so that plain SQL and NHibernate work share one
    /// transaction. The session factory is built on first use.
    /// </summary>
    public class SessionManager : IDisposable
    {
        /// <summary>
        /// The program's connection settings, as the main presentation's Settings class reads them.
        /// </summary>
        private const string SettingsSection = "applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings";

        private readonly IUnityContainer _iocContainer;
        private readonly string _configFile;
        private readonly Assembly[] _assemblies;
        private readonly string _connectionString;
        private ISessionFactory _sessionFactory;
        private ISession _session;

        /// <summary>
        /// The program's own database: the connection string comes from the config file's
        /// ConnectionString setting formatted with DatabaseName in the DataDirectory, read on first
        /// use, and the mappings from every assembly in the program folder that embeds .hbm.xml files.
        /// </summary>
        [InjectionConstructor]
        public SessionManager(IUnityContainer iocContainer)
            : this(iocContainer, null, null, null)
        {
        }

        /// <summary>
        /// A database of its own: configFile (NHibernate settings, optional; a name in the program
        /// folder or a full path), the given connection string, else the file's, and the mappings
        /// of the given assemblies.
        /// </summary>
        public SessionManager(IUnityContainer iocContainer, string configFile, string connectionString, params Assembly[] assemblies)
        {
            _iocContainer = iocContainer;
            _configFile = configFile;
            _connectionString = connectionString;
            _assemblies = assemblies;
        }

        public ISessionFactory SessionFactory
        {
            get { return _sessionFactory ?? (_sessionFactory = BuildSessionFactory()); }
        }

        public ISession Session
        {
            get
            {
                // Entities the session loads are built up by the container like resolved ones.
                if (_session == null)
                    _session = SessionFactory.WithOptions().Interceptor(new UnityInterceptor(_iocContainer)).OpenSession();
                return _session;
            }
        }

        public DbConnection Connection
        {
            get { return Session.Connection; }
        }

        public ITransaction BeginTransaction()
        {
            return Session.BeginTransaction();
        }

        public void CommitTransaction(ITransaction transaction)
        {
            transaction.Commit();
        }

        /// <summary>
        /// The session is cleared too, as the objects it holds may no longer match the database.
        /// </summary>
        public void RollbackTransaction(ITransaction transaction)
        {
            if (transaction != null && transaction.IsActive)
                transaction.Rollback();
            Session.Clear();
        }

        public void Dispose()
        {
            if (_session != null)
                _session.Dispose();
            if (_sessionFactory != null)
                _sessionFactory.Dispose();
        }

        private ISessionFactory BuildSessionFactory()
        {
            var configuration = new NHibernate.Cfg.Configuration();
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (_configFile != null && File.Exists(Path.Combine(baseDirectory, _configFile)))
                configuration.Configure(Path.Combine(baseDirectory, _configFile));

            if (!configuration.Properties.ContainsKey(Environment.ConnectionDriver))
                configuration.SetProperty(Environment.ConnectionDriver, typeof(SqlClientDriver).AssemblyQualifiedName);
            if (!configuration.Properties.ContainsKey(Environment.Dialect))
                configuration.SetProperty(Environment.Dialect, typeof(MsSql2008Dialect).AssemblyQualifiedName);
            // The mappings quote nothing, so the server's reserved words need not be read.
            if (!configuration.Properties.ContainsKey(Environment.Hbm2ddlKeyWords))
                configuration.SetProperty(Environment.Hbm2ddlKeyWords, "none");
            // Without a connection string of its own, a database with a config file takes the file's.
            if (_connectionString != null || _configFile == null)
                configuration.SetProperty(Environment.ConnectionString, _connectionString ?? ProgramConnectionString());

            foreach (var assembly in _assemblies ?? MappedAssemblies(baseDirectory))
                configuration.AddAssembly(assembly);
            configuration.AppendListeners(ListenerType.PostLoad, new IPostLoadEventListener[] { new RulesAfterLoad() });
            // The reflection optimizer wants a no-argument constructor in every mapped class; those without one are
            // resolved by the container (UnityInterceptor).
            Environment.UseReflectionOptimizer = false;

            return configuration.BuildSessionFactory();
        }

        private static string ProgramConnectionString()
        {
            var settings = (ClientSettingsSection)ConfigurationManager.GetSection(SettingsSection);
            string database = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), settings.Settings.Get("DatabaseName").Value.ValueXml.InnerText);
            return string.Format(settings.Settings.Get("ConnectionString").Value.ValueXml.InnerText, database);
        }

        private static Assembly[] MappedAssemblies(string directory)
        {
            return Directory.GetFiles(directory, "EvvaRex*.dll")
                .Select(file => Assembly.Load(AssemblyName.GetAssemblyName(file)))
                .Where(assembly => assembly.GetManifestResourceNames().Any(name => name.EndsWith(".hbm.xml")))
                .ToArray();
        }

        /// <summary>
        /// Runs the container's injection (InjectionMethod Initialise) on each entity the session
        /// creates, whether loaded or a merge's copy of a new one, before its properties are filled;
        /// a loaded one's rules wait, as while it is read from Json (Loading), until it is loaded
        /// (RulesAfterLoad), for its children get their parent last.
        /// </summary>
        private class UnityInterceptor : EmptyInterceptor
        {
            private readonly IUnityContainer _iocContainer;
            private ISession _session;

            public UnityInterceptor(IUnityContainer iocContainer)
            {
                _iocContainer = iocContainer;
            }

            public override void SetSession(ISession session)
            {
                _session = session;
            }

            public override object Instantiate(string clazz, object id)
            {
                var metadata = _session.SessionFactory.GetClassMetadata(clazz);
                // A class whose constructor takes what the container gives (052 GreenlightContract the engine's
                // host) is resolved, as the program makes it.
                if (metadata.MappedClass.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    var resolved = _iocContainer.Resolve(metadata.MappedClass);
                    metadata.SetIdentifier(resolved, id);
                    return resolved;
                }
                var entity = metadata.Instantiate(id);
                _iocContainer.BuildUp(entity.GetType(), entity);
                return entity;
            }

            public override bool OnLoad(object entity, object id, object[] state, string[] propertyNames, NHibernate.Type.IType[] types)
            {
                var core = entity as EntityCore;
                if (core != null)
                    core.Loading(new StreamingContext());
                return false;
            }
        }

        private class RulesAfterLoad : IPostLoadEventListener
        {
            public void OnPostLoad(PostLoadEvent @event)
            {
                var core = @event.Entity as EntityCore;
                if (core != null)
                    core.Loaded(new StreamingContext());
            }
        }
    }
}
