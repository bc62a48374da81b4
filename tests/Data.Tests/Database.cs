/*
 * Creates a throwaway SQL Server database for one test. The constructor starts a server on a free
 * port and makes a temporary directory. It then points a connection string at an attached
 * UserData.mdf there and runs first the schema archive, then the reference data archive. Finally
 * it wires a Unity container around one SessionManager. Tests reach the data through Container or
 * Sessions, or through Scalar for raw SQL on a separate connection. Dispose tears everything down
 * in an order that leaves no connection open when the server stops and the files are deleted.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SqlServerStandin;
using SevenZip;
using Unity;
using Unity.Lifetime;

namespace Data.Tests
{
    /// <summary>
    /// A new database on the SQL Server stand-in, built from the packed schema and reference data
    /// scripts the way the upgrade runs them, and a container wired as the program wires it.
    /// </summary>
    public sealed class Database : IDisposable
    {
        private readonly TcpListener _server;
        private readonly string _directory;

        public Database()
        {
            // Port 0 lets the listener take any free port, which is read back from LocalEndpoint
            // for the connection string, so separate Database instances never clash on a port.
            _server = Program.Start(0);
            _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_directory);
            ConnectionString = string.Format("Data Source=127.0.0.1,{0};AttachDbFilename={1};Integrated Security=False;User ID=sa;Password=sa;Connect Timeout=30",
                ((IPEndPoint)_server.LocalEndpoint).Port, Path.Combine(_directory, "UserData.mdf"));

            // The schema runs first, because the reference data scripts write into the tables it
            // creates.
            RunScripts(@"Misc/Schema.7z");
            RunScripts(@"Misc/ReferenceData.7z");

            Container = new UnityContainer();
            // The SessionManager is built once and registered as an instance, so every repository
            // the container makes shares it. The date-time service is a singleton. The open
            // generic registrations let any IRepository<T, TId> or IReadOnlyRepository<T> resolve
            // without a registration per entity.
            Container.RegisterInstance(new SessionManager(Container, null, ConnectionString, null))
                .RegisterType<IDateTimeService, DateTimeService>(new ContainerControlledLifetimeManager())
                .RegisterType(typeof(IRepository<,>), typeof(Repository<,>))
                .RegisterType(typeof(IReadOnlyRepository<>), typeof(ReadOnlyRepository<>));
        }

        public string ConnectionString { get; private set; }

        public IUnityContainer Container { get; private set; }

        public SessionManager Sessions
        {
            // Resolves on each access, but always returns the one registered instance.
            get { return Container.Resolve<SessionManager>(); }
        }

        public object Scalar(string sql, params SqlParameter[] parameters)
        {
            // Each call opens a fresh connection, closed on return. The result is whatever
            // ExecuteScalar gives, which is null for a statement that returns no rows.
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// As the upgrade runs them: in one transaction, the constraints checked once every script has run (a script
        /// may refer to rows a later one writes).
        /// </summary>
        private void RunScripts(string archive)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var extractor = new SevenZipExtractor(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archive)))
            {
                connection.Open();
                // One transaction covers every script of the archive. If any script throws, Commit
                // is never reached and disposing the connection rolls the transaction back.
                var transaction = connection.BeginTransaction();
                // sp_msforeachtable substitutes each table name for ?. Switching constraints off
                // lets a script insert rows whose referenced rows arrive later.
                new SqlCommand("EXEC sp_msforeachtable \"ALTER TABLE ? NOCHECK CONSTRAINT all\"", connection, transaction).ExecuteNonQuery();
                foreach (var entry in extractor.ArchiveFileNames)
                {
                    // ExtractFile leaves this stream positioned at its end. The bytes are
                    // therefore read through a new stream that starts at zero, and each archive
                    // entry runs as one command.
                    var stream = new MemoryStream();
                    extractor.ExtractFile(entry, stream);
                    new SqlCommand(new StreamReader(new MemoryStream(stream.ToArray())).ReadToEnd(), connection, transaction).ExecuteNonQuery();
                }
                // WITH CHECK re-validates the rows already written, so a reference still
                // unresolved after the last script fails here and the archive is not committed.
                new SqlCommand("EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\"", connection, transaction).ExecuteNonQuery();
                transaction.Commit();
            }
        }

        public void Dispose()
        {
            // Disposing the container first releases the sessions and their connections. Clearing
            // the pools then closes the pooled physical connections before the server stops and
            // the directory holding the database files is deleted.
            Container.Dispose();
            SqlConnection.ClearAllPools();
            _server.Stop();
            Directory.Delete(_directory, true);
        }
    }
}
