using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data.Upgrade;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Resolver;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SqlServerStandin;
using Unity;
using Unity.Lifetime;

namespace Start.Tests
{
    /// <summary>
    /// The program's real container, built as BootStrapInternal (042) builds it, on a user database
    /// the upgrade makes in a folder of its own, against the SQL Server stand-in on the given port.
    /// </summary>
    public sealed class ProgramContainer : IDisposable
    {
        /// <summary>
        /// The version FrontOffice.exe.config gives the program.
        /// </summary>
        private const long ProgramVersion = 201601121655;

        private readonly System.Net.Sockets.TcpListener _server;
        private readonly string _dataPath;
        private readonly int _port;

        public ProgramContainer(int port)
            : this(port, null)
        {
        }

        // On the user database of the data path, when given, at the program's version: the start upgrades nothing.
        private ProgramContainer(int port, string dataPath)
        {
            _port = port;
            _dataPath = dataPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            _server = Program.Start(port);
            // The stand-in's port (a free one for port 0) replaces the one the test's configuration names, or a
            // container of another port made before in the same process names.
            var setting = ((System.Configuration.ClientSettingsSection)System.Configuration.ConfigurationManager.GetSection("applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings")).Settings.Get("ConnectionString").Value.ValueXml;
            setting.InnerText = Regex.Replace(setting.InnerText, @"127\.0\.0\.1,\d+", "127.0.0.1," + ((IPEndPoint)_server.LocalEndpoint).Port);
            // The calculators read their rates from the user database through their CalcDB setting, which Mono's settings
            // provider doesn't read from a test assembly's config: the same connection, as FrontOffice.exe.config sets it.
            ((System.Configuration.ApplicationSettingsBase)typeof(EvvaRex.SalesGear.Calculators.CalcDatabase).Assembly
                .GetType("EvvaRex.SalesGear.Calculators.Properties.Settings").GetProperty("Default").GetValue(null, null))["CalcDB"] = setting.InnerText;
            if (dataPath != null)
                AppDomain.CurrentDomain.SetData("DataDirectory", dataPath);
            else
            {
                Directory.CreateDirectory(_dataPath);
                new UpgradeWrapper().PerformUpgrade(_dataPath, 0, ProgramVersion);
                // The upgrade's first step (Version_0) starts the engine in the upgrade's own container and leaves it
                // running (the program's start keeps it in the upgrade's domain): stopped as the main window stops its own.
                ((IPreDisposable)ReferenceObjectHelper.IocContainer.Resolve<IInteropHost>()).PreDispose();
            }
            ReferenceObjectHelper.IocContainer = Container;
            Configuration.Configure(Container);
            Container.RegisterInstance("ApplicationName", "Front Office");
            Container.RegisterType<IMessagePresenter, MessagePresenter>(new ContainerControlledLifetimeManager());
            var mainView = Container.Resolve<MainView>();
            Container.RegisterInstance<IMainView>(mainView);
            Container.RegisterInstance("DefaultIcon", mainView.Icon);
            Main = Container.Resolve<IApplicationController>().Run<MainPresenter>();
            // What PostActivate sets before the expiry check.
            Container.Resolve<IApplicationController>().TabController.MessagePresenter = Container.Resolve<IMessagePresenter>();
        }

        public IUnityContainer Container { get; } = new UnityContainer();

        public MainPresenter Main { get; }

        /// <summary>
        /// The program started again, in a new container, on this one's user database; this one stopped.
        /// </summary>
        public ProgramContainer Restart()
        {
            Stop();
            return new ProgramContainer(_port, _dataPath);
        }

        private void Stop()
        {
            Container.Dispose();
            SqlConnection.ClearAllPools();
            _server.Stop();
        }

        public void Dispose()
        {
            Stop();
            if (Directory.Exists(_dataPath))
                Directory.Delete(_dataPath, true);
        }
    }
}
