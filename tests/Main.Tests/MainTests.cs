using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Windows.Core;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Main.Tests
{
    public class MainTests
    {
        const string ConnectionString = "Data Source=127.0.0.1,14431;AttachDbFilename={0};Integrated Security=False;User ID=sa;Password=sa;Connect Timeout=30";

        // The program's settings as FrontOffice.exe.config holds them (no ExpireDate), for each test (the options
        // dialog reloads them): Mono's settings provider finds no configuration file under the test host.
        public MainTests()
        {
            // Settings.Default is reached by reflection through the presenter's assembly. The
            // indexer changes the value in memory only, as nothing here saves it.
            var settings = (ApplicationSettingsBase)typeof(MainPresenter).Assembly.GetType("EvvaRex.SalesGear.Presentation.Main.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["ApplicationName"] = "Front Office";
            settings["ConnectionString"] = ConnectionString;
        }

        /// <summary>
        /// Both registrations with ContainerControlledLifetimeManager give one shared instance per
        /// container, so presenters and tests resolve the same controller and UI context. Callers
        /// add the views their presenter needs; UpdateTests builds its container here too.
        /// </summary>
        internal static IUnityContainer NewContainer(FakeMessages messages)
        {
            return new UnityContainer()
                .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                .RegisterType<IUIContext, UIContext>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IWaitingService>(new FakeWaiting())
                .RegisterInstance<IMessagingService>(messages);
        }

        // The main window's tabs, which 042 MainView gives the controller; disposing them unhooks the controller
        // from Application.Idle.
        internal static IDisposable Tabs(IUnityContainer container)
        {
            var tabs = new DevExpress.XtraTab.XtraTabControl();
            ((TabController)container.Resolve<IApplicationController>().TabController).TabControl = tabs;
            // Returned as IDisposable so a using block disposes the tab control when the run ends.
            return tabs;
        }

        [Fact]
        public void OptionsDialogListsTheProgramsAssembliesAndTheDatabaseVersion()
        {
            var server = EvvaRex.SqlServerStandin.Program.Start(14431);
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            // Points the data directory at the new folder before anything opens the database.
            AppDomain.CurrentDomain.SetData("DataDirectory", directory);
            try
            {
                using (var connection = new SqlConnection(string.Format(ConnectionString, Path.Combine(directory, "UserData.mdf"))))
                {
                    connection.Open();
                    // One Version row, whose VersionNo the dialog must show as the database
                    // version, 201601121655 as text.
                    new SqlCommand("CREATE TABLE Version (VersionNo bigint NOT NULL PRIMARY KEY, LastModifiedOn datetime NULL);", connection).ExecuteNonQuery();
                    var insert = new SqlCommand("INSERT INTO Version (VersionNo, LastModifiedOn) VALUES (@version, @modified);", connection);
                    insert.Parameters.AddWithValue("@version", 201601121655L);
                    insert.Parameters.AddWithValue("@modified", new DateTime(2016, 1, 12));
                    insert.ExecuteNonQuery();
                }
                var view = new FakeOptionsView();
                var container = NewContainer(new FakeMessages()).RegisterInstance<IOptionsView>(view);

                // The tabs are disposed right after Execute, before the view's lists are checked.
                using (Tabs(container))
                    Assert.Equal(Status.Success, new ShowOptionsPresenter(container.Resolve<IApplicationController>()).Execute().State);

                // Single fails the test if the assembly is listed twice or not at all.
                var assembly = view.Components.Single(c => c.FileName == "EvvaRex.SalesGear.Presentation.Main.dll");
                Assert.Equal("Managed .NET Assemblies (32 bit)", view.CategoriseExecutableType(assembly.Type));
                var database = view.Components.Single(c => c.Type == ExecutableType.DBFile);
                Assert.Equal(new[] { "UserData.mdf", "201601121655", "DB File" }, new[] { database.FileName, database.Version, view.CategoriseExecutableType(database.Type) });
            }
            finally
            {
                // Pooled connections are cleared first so none still holds the database file while
                // the server stops and the directory, file included, is deleted.
                SqlConnection.ClearAllPools();
                server.Stop();
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void AnExpiredProgramSaysSoAndClosesTheMainWindowWithoutLogOn()
        {
            var messages = new FakeMessages();
            // The main view is a singleton in this container, so the Resolve after the run returns
            // the very view the presenter closed. The message view is made anew for each resolve.
            var container = NewContainer(messages)
                .RegisterType<IMainView, FakeMainView>(new ContainerControlledLifetimeManager())
                .RegisterType<IMessageView, FakeMessageView>();

            using (Tabs(container))
                container.Resolve<MainPresenter>().PostActivate(container.Resolve<MessagePresenter>());

            // Shown must hold exactly this one message, so any other message also fails the test.
            Assert.Equal(new[] { "Front Office has expired. Please download a new version." }, messages.Shown);
            Assert.True(((FakeMainView)container.Resolve<IMainView>()).Closed);
        }
    }
}
