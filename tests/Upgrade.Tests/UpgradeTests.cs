using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Text;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Data.Upgrade;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SqlServerStandin;
using Unity;
using Xunit;

namespace Upgrade.Tests
{
    /// <summary>
    /// A data folder of its own for the program's user database, on the SQL Server stand-in at the
    /// port App.config names.
    /// </summary>
    public sealed class UserDatabase : IDisposable
    {
        /// <summary>
        /// The version FrontOffice.exe.config gives the program.
        /// </summary>
        public const long ProgramVersion = 201601121655;

        private readonly TcpListener _server;

        public UserDatabase()
        {
            _server = Program.Start(14397);
            DataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(DataPath);
            ConnectionString = string.Format("Data Source=127.0.0.1,14397;AttachDbFilename={0};Integrated Security=False;User ID=sa;Password=sa;Connect Timeout=30",
                Path.Combine(DataPath, "UserData.mdf"));
        }

        public string DataPath { get; private set; }

        public string ConnectionString { get; private set; }

        /// <summary>
        /// The upgrade from version 0, as the program's start runs it for a new database. Its first step (Version_0)
        /// starts the engine in the upgrade's own container, which the upgrade leaves running; it is stopped here as
        /// the program's main window stops its own.
        /// </summary>
        public void Create(UpgradeWrapper upgrade)
        {
            // From 0 the upgrade runs every step up to the program version, which creates
            // UserData.mdf in DataPath.
            upgrade.PerformUpgrade(DataPath, 0, ProgramVersion);
            ((IPreDisposable)ReferenceObjectHelper.IocContainer.Resolve<IInteropHost>()).PreDispose();
        }

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row; for
        /// statements with no result set, such as the inserts here, it returns null.
        /// </summary>
        public object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            _server.Stop();
            Directory.Delete(DataPath, true);
        }
    }

    public class UpgradeTests
    {
        private const string CountQuestionaires = "SELECT COUNT(*) FROM Questionaire WHERE QuestionaireType = 'Probe'";

        private static void AddQuestionaire(UserDatabase database)
        {
            database.Scalar("INSERT INTO Questionaire (Id, QuestionaireType) VALUES (@id, 'Probe')", new SqlParameter("@id", Guid.NewGuid()));
        }

        [Fact]
        public void EmptyDatabaseGetsTheSchemaReferenceDataAndVersionOfTheProgram()
        {
            using (var database = new UserDatabase())
            {
                database.Create(new UpgradeWrapper());

                // Assert.Equal compares as objects here, so VersionNo must come back as a long for
                // this to pass.
                Assert.Equal(UserDatabase.ProgramVersion, database.Scalar("SELECT VersionNo FROM Version"));
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM WorkItem"));
                Assert.Equal("Unknown", database.Scalar("SELECT NameEnglish FROM OccupationInfo WHERE Id = 'UNKNOWN'"));
            }
        }

        [Fact]
        public void DatabaseAtTheProgramVersionKeepsItsSchemaAndData()
        {
            using (var database = new UserDatabase())
            {
                var upgrade = new UpgradeWrapper();
                database.Create(upgrade);
                AddQuestionaire(database);

                // No schema script is run again (they would fail on the tables they create).
                upgrade.PerformUpgrade(database.DataPath, UserDatabase.ProgramVersion, UserDatabase.ProgramVersion);

                Assert.Equal(1, database.Scalar(CountQuestionaires));
                Assert.Equal(UserDatabase.ProgramVersion, database.Scalar("SELECT VersionNo FROM Version"));
            }
        }

        [Fact]
        public void DatabaseNewerThanTheProgramIsRefusedBeforeItIsOpened()
        {
            using (var database = new UserDatabase())
            {
                // The folder is empty here, so the assertion below shows the refusal comes before
                // any database file is made.
                Assert.Throws<DatabaseNewerThanExpectedException>(() =>
                    new UpgradeWrapper().PerformUpgrade(database.DataPath, UserDatabase.ProgramVersion + 1, UserDatabase.ProgramVersion));

                Assert.False(File.Exists(Path.Combine(database.DataPath, "UserData.mdf")));
            }
        }

        [Fact]
        public void FoupFileOnTheCommandLineIsAppliedAndAMalformedOneRefused()
        {
            using (var database = new UserDatabase())
            {
                var wrapper = new UpgradeWrapper();
                database.Create(wrapper);
                var container = new UnityContainer()
                    .RegisterInstance<IWaitingService>(wrapper)
                    .RegisterInstance<IMessagingService>(wrapper);
                // The session uses this database's connection string, and the wrapper stands in
                // for the waiting and messaging services the Upgrade resolved next depends on.
                container.RegisterInstance(new SessionManager(container, null, database.ConnectionString, null));
                ICommandLine commandLine = container.Resolve<EvvaRex.SalesGear.Data.Upgrade.Upgrade>();
                string update = Path.Combine(database.DataPath, "update.foup");
                string sql = "INSERT INTO Questionaire (Id, QuestionaireType) VALUES ('" + Guid.NewGuid() + "', 'Probe');";
                // The update file holds Base64 of the UTF-8 SQL; processing it runs the insert, so
                // the count goes from 0 to 1.
                File.WriteAllText(update, Convert.ToBase64String(Encoding.UTF8.GetBytes(sql)));

                Assert.Equal(Processed.Yes, commandLine.Process(true, new[] { update }));
                Assert.Equal(1, database.Scalar(CountQuestionaires));

                // The same SQL written as plain text is not Base64, so processing throws a
                // FormatException and the count staying at 1 shows none of it ran.
                File.WriteAllText(update, sql);
                Assert.Throws<FormatException>(() => commandLine.Process(true, new[] { update }));
                Assert.Equal(1, database.Scalar(CountQuestionaires));
                container.Dispose();
            }
        }

        [Fact]
        public void PackageCaseHoldingTheLastIllnessCodeAsAProductIsBlockedByTheUpgradeOf20175()
        {
            using (var database = new UserDatabase())
            {
                var upgrade = new UpgradeWrapper();
                database.Create(upgrade);
                var id = Guid.NewGuid();
                var dataId = Guid.NewGuid();
                var data = new MemoryStream();
                // Disposing the writer flushes and closes the deflate stream, so the compressed
                // bytes in data are complete before ToArray reads them.
                using (var writer = new StreamWriter(new DeflateStream(data, CompressionMode.Compress)))
                    writer.Write("<Case><Product ProductCode=\"NLEIMC\" /></Case>");
                database.Scalar("INSERT INTO DataBlob (Id, Data) VALUES (@id, @data)", new SqlParameter("@id", dataId), new SqlParameter("@data", data.ToArray()));
                database.Scalar("INSERT INTO WorkItem (Id, WorkItemType, CanLoad, CategoryId, DataId) VALUES (@id, 'WorkItem', 1, 'PKG_SA', @dataId)",
                    new SqlParameter("@id", id), new SqlParameter("@dataId", dataId));

                // Only the step from 20175 to 20176 runs, over the case stored above.
                upgrade.PerformUpgrade(database.DataPath, 20175, 20176);

                // CanLoad reads back as a bool, so false means the upgrade marked the work item as
                // not loadable.
                Assert.Equal(false, database.Scalar("SELECT CanLoad FROM WorkItem WHERE Id = @id", new SqlParameter("@id", id)));
            }
        }
    }
}
