using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Plugin.XPlanAPI;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using SevenZip;
using Unity;
using Unity.Lifetime;
using Xunit;

// The stand-ins listen on fixed ports per test and the entity metadata is a process-wide cache: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Party.Tests
{
    /// <summary>
    /// The program's clients and intermediaries on a new database of the SQL Server stand-in, wired as the
    /// program wires them (its dialogs, waiting service and contact-point validation under Xvfb), with the XPlan plugin reaching the XPlan web API stand-in (its seed records) through the
    /// logged-on intermediary's settings.
    /// </summary>
    public sealed class Clients : IDisposable
    {
        private readonly TcpListener _sql;
        private readonly HttpListener _xplan;
        private readonly string _directory;

        public Clients(string xplanPassword, string xplanRecords = null)
        {
            // Each instance gets its own directory, which keeps every test's database file apart;
            // Dispose deletes it.
            _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_directory);
            AppDomain.CurrentDomain.SetData("DataDirectory", _directory);

            // Port 0 leaves the choice to the system, so the port actually bound is read back from
            // the listener for the connection string.
            _sql = EvvaRex.SqlServerStandin.Program.Start(0);
            string connectionString = string.Format("Data Source=127.0.0.1,{0};AttachDbFilename={1};Integrated Security=False;User ID=sa;Password=sa;Connect Timeout=30",
                ((IPEndPoint)_sql.LocalEndpoint).Port, Path.Combine(_directory, "UserData.mdf"));
            // The schema must exist before the reference data can be inserted into its tables.
            RunScripts(connectionString, "Misc/Schema.7z");
            RunScripts(connectionString, "Misc/ReferenceData.7z");

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _xplan = EvvaRex.XPlanApiStandin.Program.Start(port, xplanRecords ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clients.json"));

            Container = new UnityContainer();
            Container.RegisterInstance(new SessionManager(Container, null, connectionString, typeof(PartyCore).Assembly, typeof(EvvaRex.SalesGear.Domain.Shared.Questionaire<>).Assembly,
                typeof(EvvaRex.SalesGear.Reference.Shared.QuestionInfo).Assembly, typeof(Intermediary).Assembly))
                .RegisterType<IDateTimeService, DateTimeService>(new ContainerControlledLifetimeManager())
                .RegisterType(typeof(IRepository<,>), typeof(Repository<,>))
                .RegisterType(typeof(IReadOnlyRepository<>), typeof(ReadOnlyRepository<>))
                .RegisterType<IPartyService, PartyService>(new ContainerControlledLifetimeManager())
                .RegisterType<IUIContext, UIContext>(new ContainerControlledLifetimeManager())
                .RegisterType<IPluginService, XPlanAPIPluginService>(new ContainerControlledLifetimeManager())
                .RegisterType<IProxyObject<IPluginService>, ProxyPlugin>("XPLAN")
                .RegisterType<IIntermediaryService, IntermediaryService>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()))
                .RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())
                .RegisterType<IMessagingService, MessagingService>(new ContainerControlledLifetimeManager());

            // The intermediary is resolved from the container and then set as the UI context's
            // current one, from which the plugin takes its URL, user name and password.
            var intermediary = Container.Resolve<Intermediary>();
            intermediary.XPlanURL = "http://127.0.0.1:" + port + "/";
            intermediary.XPlanUserName = "adviser";
            // Null leaves the password unset, and a given password is stored encrypted, not as
            // plain text.
            if (xplanPassword != null)
                intermediary.XPlanPwd = Security.EncryptString(xplanPassword);
            Container.Resolve<IUIContext>().SetContext(intermediary);
        }

        public IUnityContainer Container { get; private set; }

        public IPartyService Service
        {
            // The container-controlled lifetime makes every call return the same service instance.
            get { return Container.Resolve<IPartyService>(); }
        }

        /// <summary>
        /// Reads a client back from the database rather than from the session's cache.
        /// </summary>
        public Person Stored(string xplanId)
        {
            // Clearing the session drops cached entities, so the lookup queries the database and a
            // client that was never saved comes back null.
            Container.Resolve<SessionManager>().Session.Clear();
            return Service.GetByExternalId<Person>("XPlan", xplanId);
        }

        // As the upgrade runs them: in one transaction, the constraints checked once every script has run.
        private static void RunScripts(string connectionString, string archive)
        {
            using (var extractor = new SevenZipExtractor(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archive)))
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                // Constraints are switched off so the scripts can insert rows in any order.
                new SqlCommand("EXEC sp_msforeachtable \"ALTER TABLE ? NOCHECK CONSTRAINT all\"", connection, transaction).ExecuteNonQuery();
                foreach (var entry in extractor.ArchiveFileNames)
                {
                    var stream = new MemoryStream();
                    extractor.ExtractFile(entry, stream);
                    // The text is read from a new stream starting at zero, because the stream
                    // filled by ExtractFile is left positioned at its end; each entry runs as one
                    // batch in the shared transaction.
                    new SqlCommand(new StreamReader(new MemoryStream(stream.ToArray())).ReadToEnd(), connection, transaction).ExecuteNonQuery();
                }
                // WITH CHECK revalidates the rows already inserted, so a violation from any script
                // throws here and the commit is never reached.
                new SqlCommand("EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\"", connection, transaction).ExecuteNonQuery();
                transaction.Commit();
            }
        }

        public void Dispose()
        {
            // Disposing the container first releases its singletons, including the plugin service.
            Container.Dispose();
            // The XPlan plugin logs out when it is finalised: let it, while the stand-in still answers.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            SqlConnection.ClearAllPools();
            _sql.Stop();
            _xplan.Close();
            Directory.Delete(_directory, true);
        }
    }
}
