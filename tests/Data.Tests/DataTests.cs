/*
 * Runs the data layer against a real SQL Server database. The tests cover SessionManager resolved
 * from a bare container, VersionManager writing and reading the version, the generic repository
 * saving, finding, refreshing and deleting answers inside transactions, a questionnaire subclass
 * mapped by the tests themselves, and the toolkit service with nothing registered. Apart from the
 * first test, each test creates a Database, which starts a server, loads the schema and reference
 * data and wires the container, and disposes it at the end. Database.Scalar reads and writes
 * through plain SqlClient, so the assertions see the stored rows apart from the NHibernate
 * session.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Reference.Shared;
using NHibernate.Criterion;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Data.Tests
{
    public class SessionManagerTests
    {
        [Fact]
        public void ContainerSessionManagerOpensTheConfiguredDatabaseInTheDataDirectory()
        {
            var server = EvvaRex.SqlServerStandin.Program.Start(14399);
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            // The resolved SessionManager is expected to create UserData.mdf in the DataDirectory
            // set here. That is why the test points DataDirectory at a new temporary directory and
            // then looks for the file there.
            AppDomain.CurrentDomain.SetData("DataDirectory", directory);
            // A container-controlled lifetime makes both Resolve calls below return one instance,
            // which the Same assertion checks.
            var container = new UnityContainer().RegisterType<SessionManager>(new ContainerControlledLifetimeManager());
            try
            {
                var sessions = container.Resolve<SessionManager>();
                var transaction = sessions.BeginTransaction();
                var command = sessions.Connection.CreateCommand();
                command.CommandText = "CREATE TABLE Probe (Id int NOT NULL PRIMARY KEY);";
                // The command is created on the raw connection, so it must be enlisted in the open
                // transaction before it runs.
                transaction.Enlist(command);
                command.ExecuteNonQuery();
                sessions.CommitTransaction(transaction);

                Assert.Same(sessions, container.Resolve<SessionManager>());
                Assert.True(File.Exists(Path.Combine(directory, "UserData.mdf")));
            }
            finally
            {
                // Order matters here. The container is disposed and the pooled connections are
                // cleared before the server stops, and the directory is deleted last, once no
                // connection still holds the database files.
                container.Dispose();
                SqlConnection.ClearAllPools();
                server.Stop();
                Directory.Delete(directory, true);
            }
        }
    }

    public class VersionManagerTests
    {
        [Fact]
        public void NewVersionReplacesTheOldOneAndReadsBackThroughSqlClient()
        {
            using (var database = new Database())
            {
                var manager = new VersionManager(database.Container);

                // Two versions are set in a row, yet the table must end with the single row 8.
                // Setting a version therefore replaces the old one rather than appending.
                manager.SetNewVersion(7);
                manager.SetNewVersion(8);

                Assert.Equal(8L, manager.GetCurrentVersion(database.ConnectionString));
                Assert.Equal(new[] { 8L }, database.Container.Resolve<IRepository<EvvaRex.SalesGear.Reference.Shared.Version, long>>().GetAll().Select(v => v.Id));
            }
        }
    }

    public class RepositoryTests
    {
        /// <summary>
        /// Builds an unsaved answer to the question with id 2 from the reference data. The
        /// elaboration serves as the marker that the criteria query below looks for.
        /// </summary>
        private static Answer<decimal> NewAnswer(Database database, string elaboration)
        {
            var answer = database.Container.Resolve<Answer<decimal>>();
            answer.Question = database.Container.Resolve<IRepository<QuestionInfo, int>>().GetById(2);
            answer.Selected = 12.5m;
            answer.Elaboration = elaboration;
            return answer;
        }

        [Fact]
        public void CommittedAnswerIsFoundRefreshedAndDeleted()
        {
            using (var database = new Database())
            {
                var repository = database.Container.Resolve<IRepository<Answer<decimal>, Guid>>();
                var answer = NewAnswer(database, "kept");

                var transaction = database.Sessions.BeginTransaction();
                repository.Save(answer, true);
                database.Sessions.CommitTransaction(transaction);

                // The assertion is Same rather than Equal: the lookup in the same session must
                // return the very instance that was just saved.
                Assert.Same(answer, repository.GetByCriteria(Restrictions.Eq("Elaboration", "kept")).Single());
                Assert.Equal("Manual", answer.Question.Description.English);

                // Changes the row outside the session, so the in-memory answer still holds 12.5
                // until Refresh reloads it.
                database.Scalar("UPDATE Answer SET Selected = @selected", new SqlParameter("@selected", 20m));
                repository.Refresh(answer);
                Assert.Equal(20m, answer.Selected);

                repository.Delete(answer);
                // The delete is checked both through the repository and with a raw count, so it
                // must have reached the table.
                Assert.Empty(repository.GetAll());
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM Answer"));
            }
        }

        [Fact]
        public void RolledBackAnswerLeavesNothing()
        {
            using (var database = new Database())
            {
                var repository = database.Container.Resolve<IRepository<Answer<decimal>, Guid>>();

                var transaction = database.Sessions.BeginTransaction();
                repository.Save(NewAnswer(database, "dropped"), true);
                // After the rollback nothing may remain, either through the repository or in the
                // table.
                database.Sessions.RollbackTransaction(transaction);

                Assert.Empty(repository.GetAll());
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM Answer"));
            }
        }
    }

    /// <summary>
    /// A questionnaire kind of the tests' own, mapped in Hours.hbm.xml.
    /// </summary>
    public class Hours : Questionaire<decimal>
    {
        /// <summary>
        /// Ties this questionnaire kind to the reference info with id 1.
        /// </summary>
        protected override int InfoId
        {
            get { return 1; }
        }
    }

    public class QuestionaireTests
    {
        [Fact]
        public void LoadedQuestionaireIsInitialisedOwnsItsAnswersAndSavesTheirChanges()
        {
            using (var database = new Database())
            {
                // A second SessionManager is built with the assemblies to map, this one included
                // for Hours.hbm.xml. It is registered as the instance that later resolves return,
                // so the repository below works through it.
                var container = database.Container.RegisterInstance(new SessionManager(database.Container, null, database.ConnectionString,
                    new[] { typeof(QuestionInfo).Assembly, typeof(Answer<>).Assembly, typeof(Hours).Assembly }));
                var repository = container.Resolve<IRepository<Questionaire<decimal>, Guid>>();
                var hours = container.Resolve<Hours>();
                // Populate gives one answer per question of the info. Three answers come back
                // below, and SetAnswer sets the middle one to 5.
                hours.Populate();
                hours.SetAnswer(hours.Info.Questions[1], 5m);
                repository.Save(hours, true);
                // Clearing the session makes GetAll load from the database. The loaded
                // questionnaire is therefore a new object, and its initialisation, answers and
                // parent links are what the assertions check.
                container.Resolve<SessionManager>().Session.Clear();

                var loaded = repository.GetAll().Single();
                loaded.Answers[0].Selected = 3m;
                repository.Save(loaded, true);

                Assert.Equal("Allocation of working hours", loaded.ToString());
                // The expected values are 3 from the edit after loading, 5 from SetAnswer before
                // the first save, and 0 for the untouched answer.
                Assert.Equal(new[] { 3m, 5m, 0m }, loaded.Answers.Select(a => a.Selected));
                Assert.Same(loaded, loaded.Answers[2].GetParent<Questionaire<decimal>>());
                // A raw read confirms that the edit to a loaded answer was saved, not only held in
                // memory.
                Assert.Equal(3m, database.Scalar("SELECT Selected FROM Answer WHERE QuestionInfoId = 1"));
            }
        }
    }

    public class ToolkitServiceTests
    {
        [Fact]
        public void WithoutToolkitDatabaseOnlyTheNotAvailableItemIsShown()
        {
            // An empty container gives no toolkit database, so GetAll returns a single placeholder
            // item.
            var items = new ToolkitService(new UnityContainer()).GetAll();

            Assert.Equal("Toolkit not available", items.Single().Caption);
        }
    }
}
