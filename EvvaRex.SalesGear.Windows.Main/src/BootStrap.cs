namespace EvvaRex.SalesGear.Windows.Main
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Deployment.Application;	
	using Properties;

	using Unity;
	using Unity.Lifetime;
		
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Data;
	using EvvaRex.SalesGear.Data.Upgrade;
	using EvvaRex.SalesGear.Process.Work;
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Intermediary;

	using EvvaRex.SalesGear.Reference.Resolver;

	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Presentation.Main;
	using EvvaRex.SalesGear.Reference.Shared;

	public static class BootStrap
	{
		private const string UserDataFileName = "UserData.mdf";
		private const string UserDataLogFileName = "UserData_log.ldf";
		private const string DataSubDirectory = "Data";

		[DllImport("kernel32.dll")]
		private static extern int RegisterApplicationRestart(string pszCommandline, int dwFlags);

		[DllImport("shell32.dll")]
		static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern int GetLongPathName([MarshalAs(UnmanagedType.LPTStr)] String path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder longPath, int longPathLength);

		private static string Escape(string input)
		{
			// Quoted only when a space follows the first character, so the argument stays whole
			// when it is split again.
			if (input.IndexOf(' ') > 0)
			{
				return "\"" + input + "\"";
			}

			return input;
		}

		public static string CommandLine()
		{
			string[] arguments = Environment.GetCommandLineArgs();

			StringBuilder sb = new StringBuilder((arguments.Length - 1) * 16);
			// Argument 0, the executable, is skipped, and the rest are joined by single spaces:
			// exe, a b, c gives "a b" c.
			for (int i = 1; i < arguments.Length - 1; i++)
			{
				sb.Append(Escape(arguments[i]));
				sb.Append(" ");
			}

			if (arguments.Length > 1)
			{
				sb.Append(Escape(arguments[arguments.Length - 1]));
			}

			return sb.ToString();
		}

		private static void Restart(string newPath)
		{
			ProcessStartInfo info = Process.GetCurrentProcess().StartInfo;
			info.FileName = newPath;

			string commandLine = CommandLine();
			if (commandLine.Length > 0)
			{
				info.Arguments = commandLine;
			}

			Application.Exit();

			Process.Start(info);
		}

		public static void Startup<TMain>() where TMain : IMainPresenter
		{
			StringBuilder longPath = new StringBuilder(255);

			GetLongPathName(Application.ExecutablePath, longPath, longPath.Capacity);

			// Started through a path whose long form differs: relaunch from the long path and do
			// no further startup here.
			if (!longPath.ToString().Equals(Application.ExecutablePath, StringComparison.InvariantCultureIgnoreCase))
			{
				Restart(longPath.ToString());

				return;
			}

			string directory = Path.GetDirectoryName(Application.ExecutablePath);

			Directory.SetCurrentDirectory(directory);

			SevenZip.SevenZipBase.SetLibraryPath(Path.Combine(directory, "7z.dll"));

			new BootStrapInternal<TMain>();
		}

		private class BootStrapInternal<TMain> where TMain : IMainPresenter
		{
			private readonly IUnityContainer _container;

			private readonly ShellApplication _context;

			public BootStrapInternal()
			{
				_container = new UnityContainer();

				RegisterApplicationRestart(CommandLine(), 0);

				SetupDataPath();

				UpgradeDatabase();

				// Reference lists kept in the database are read through this container.
				ReferenceObjectHelper.IocContainer = _container;

				Configuration.Configure(_container);

				_container.RegisterInstance("ApplicationName", Settings.Default.ApplicationName);
				_container.RegisterType<IMessagePresenter, MessagePresenter>(new ContainerControlledLifetimeManager());

				LaunchAutoUpdate();

				// The main window registers the Sites.* instances the other views are placed in.
				MainView mainView = _container.Resolve<MainView>();
				_container.RegisterInstance<IMainView>(mainView);
				_container.RegisterInstance("DefaultIcon", mainView.Icon);

				// Run through the application controller, as the presenters it starts are, so that it
				// configures the ribbon (the intermediary switch list among it).
				TMain mainPresenter = _container.Resolve<IApplicationController>().Run<TMain>();

				_context = new ShellApplication(mainView);

				// Closes the main window when the program has expired or no one logs on.
				mainPresenter.PostActivate(_container.Resolve<IMessagePresenter>());

				if (!mainView.IsDisposed)
				{
					Application.Run(_context);
				}

				_container.Dispose();
			}

			/// <summary>
			/// Brings the user database to the version this build needs: created from version 0 when
			/// there is none. The upgrade runs in a domain of its own, as UpgradeWrapper is made for;
			/// a database newer than the build is refused there.
			/// </summary>
			private void UpgradeDatabase()
			{
				string dataPath = AppDomain.CurrentDomain.GetData("DataDirectory").ToString();
				string database = Path.Combine(dataPath, UserDataFileName);

				long version = File.Exists(database)
					? _container.Resolve<VersionManager>().GetCurrentVersion(string.Format(Settings.Default.ConnectionString, database))
					: 0;

				if (version == Settings.Default.DatabaseVersion)
				{
					return;
				}

				Directory.CreateDirectory(dataPath);

				AppDomain domain = AppDomain.CreateDomain("Upgrade");
				try
				{
					var upgrade = (UpgradeWrapper)domain.CreateInstanceAndUnwrap(typeof(UpgradeWrapper).Assembly.FullName, typeof(UpgradeWrapper).FullName);

					upgrade.PerformUpgrade(dataPath, version, Settings.Default.DatabaseVersion);
				}
				finally
				{
					// Under Mono an unloaded domain leaves the runtime broken: the next resolve in
					// Configure crashes (SIGSEGV). There the domain stays loaded.
					if (Type.GetType("Mono.Runtime") == null)
						AppDomain.Unload(domain);
				}
			}

			private void LaunchAutoUpdate()
			{
				if (Settings.Default.LastUpdateCheck >= DateTime.Today)
				{
					return;
				}

				_container.Resolve<LaunchAutoUpdateCommand>().Execute();

				_container.Resolve<UpdateCodesFromInternetCommand>().Execute();

				// Stamped only after both commands return, so a command that throws is retried on
				// the next start; otherwise this runs once a day.
				Settings.Default.LastUpdateCheck = DateTime.Today;

				Settings.Default.Save();
			}

			private void SetupDataPath()
			{
				if (!ApplicationDeployment.IsNetworkDeployed)
				{
					// The configured folder is kept only while it holds the user database;
					// otherwise a new one is chosen and saved.
					if (!File.Exists(Path.Combine(Settings.Default.DataPath, UserDataFileName)))
					{
						int folder = 46;

						StringBuilder sb = new StringBuilder(260);

						SHGetFolderPath(IntPtr.Zero, folder, IntPtr.Zero, 0, sb);

						Settings.Default.DataPath = Path.Combine(sb.ToString(), "EvvaRex");

						Settings.Default.Save();
					}

					AppDomain.CurrentDomain.SetData("DataDirectory", Settings.Default.DataPath);
				}
				else
				{
					// ClickOnce installs ignore DataPath and use the deployment's own data folder.
					AppDomain.CurrentDomain.SetData("DataDirectory", ApplicationDeployment.CurrentDeployment.DataDirectory);
				}
			}
		}
	}
}
