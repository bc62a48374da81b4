/*
 * Lets the database upgrade run without the desktop UI by standing in for the application, tab,
 * side bar, messaging and waiting services. Almost every presenter and dialog member returns null,
 * a default value, false or an empty list, or does nothing, so upgrade code that tries to open
 * screens or ask the user gets an empty or negative answer. PerformUpgrade points the process at
 * the program folder and data path, reads BuildVersion from FrontOffice.exe.config into a static
 * field, and then runs Upgrade through a Unity container built by UpgradeInstance. UpdateDBVersion
 * only sets the data path before it runs the version update in its own transaction. Status text
 * goes to log4net. Because the class derives from MarshalByRefObject, it can be called across
 * application domains through a proxy.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;

using log4net;

using Unity;
using Unity.Lifetime;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Data.Upgrade
{
	public class UpgradeWrapper : MarshalByRefObject, IApplicationController, ITabController, IPresenterController<IPresenter>, ISideBarController, IMessagingService, IWaitingService, IBusyWaiting, IDisposable
	{
		public IEnumerable<IPresenter> FindPresenters(object subject)
		{
			return new List<IPresenter>();
		}

		/// <summary>
		/// Always reports that the modal was not completed and leaves result as the caller passed
		/// it.
		/// </summary>
		public bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild) where TPresenter : IModalPresenter<TResult>
		{
			return false;
		}

		public bool RunModal<TPresenter>() where TPresenter : IModalPresenter
		{
			return false;
		}

		public bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
		{
			return false;
		}

		public TPresenter Run<TPresenter>() where TPresenter : IPresenter
		{
			return default(TPresenter);
		}

		public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter
		{
			return default(TPresenter);
		}

		public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter
		{
			return default(TPresenter);
		}

		public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
		{
			return null;
		}

		/// <summary>
		/// This property and SideBarController return this same object, so calls through either one
		/// reach the no-op members below.
		/// </summary>
		public ITabController TabController
		{
			get { return this; }
		}

		public ISideBarController SideBarController
		{
			get { return this; }
		}

		public bool Paused { get; set; }

		public IPresenter ActiveTabbedPresenter { get { return null; } }

		public IPresenter Run(Type presenterType)
		{
			return null;
		}

		public TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
		{
			return default(TPresenter);
		}

		public ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
		{
			return null;
		}

		public ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon) where TSubject : class
		{
			return null;
		}

		public bool RunModal<TSubject>(TSubject subject) where TSubject : class
		{
			return false;
		}

		public bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class
		{
			return false;
		}

		public void ResetRibbon()
		{
		}

		public IMessagePresenter MessagePresenter { get; set; }

		#region IMessagingService Members

		/// <summary>
		/// Every Ask overload returns false, so any yes/no question asked during an upgrade is
		/// treated as declined.
		/// </summary>
		public bool Ask(string question)
		{
			return false;
		}

		public bool Ask(string question, bool yesNo)
		{
			return false;
		}

		public bool Ask(string title, string question, string content, string extra, bool yesNo)
		{
			return false;
		}

		public void Show(string description)
		{
		}

		public void Show(string description, string extra)
		{
		}

		public void Show(string description, MessageType messageType)
		{
		}

		public void Show(string description, string extra, MessageType messageType)
		{
		}

		public void Show(Exception e)
		{
		}

		/// <summary>
		/// Always No, whatever the question or arguments.
		/// </summary>
		public ConfirmResult Confirm(string question, params object[] args)
		{
			return ConfirmResult.No;
		}

		/// <summary>
		/// -1 is outside any valid option index, meaning that nothing was chosen.
		/// </summary>
		public int Choose(string description, params string[] options)
		{
			return -1;
		}

		public void ProcessMessage(IMessage message)
		{
		}

		public void RemoveMessage(IMessage message)
		{
		}

		public void RemoveMessages(object origin)
		{
		}

		/// <summary>
		/// Clears the caller's path and returns false, as if the file dialog was cancelled.
		/// GetSaveFile does the same.
		/// </summary>
		public bool GetOpenFile(ref string path, string filter, string defaultExt)
		{
			path = null;
			return false;
		}

		public bool GetSaveFile(ref string path, string filter, string defaultExt)
		{
			path = null;
			return false;
		}

		#endregion

		#region IApplicationController Members

		public IPresenter ActivePresenter
		{
			get { return null; }
		}

		public void Dispose(IPresenter presenter)
		{
		}

		public void Deactivate(IPresenter presenter)
		{
		}

		public void Activate(IPresenter presenter)
		{
		}

		/// <summary>
		/// Always true, so a caller checking whether presenters may be disposed is never blocked.
		/// </summary>
		public bool CanDispose(bool dispose)
		{
			return true;
		}

		public void DisposeAll(bool allowHide)
		{
		}

		public T FindPresenter<T>() where T : IPresenter
		{
			return default(T);
		}

		public void TryDisposeActivePresenter()
		{
		}

		public IEnumerable<IPresenter> CurrentPresenters()
		{
			return new List<IPresenter>();
		}

		/// <summary>
		/// Backing delegates for the four presenter events below. Delegate.Combine and
		/// Delegate.Remove each return a new delegate that replaces the field. Removing a handler
		/// that was never added leaves the field unchanged.
		/// </summary>
		private EventHandler<PresenterEventArgs> disposed;
		private EventHandler<PresenterEventArgs> deactivating;
		private EventHandler<PresenterEventArgs> added;
		private EventHandler<PresenterEventArgs> activated;

		public event EventHandler<PresenterEventArgs> Disposed
		{
			add { disposed = (EventHandler<PresenterEventArgs>)Delegate.Combine(disposed, value); }
			remove { disposed = (EventHandler<PresenterEventArgs>)Delegate.Remove(disposed, value); }
		}

		public event EventHandler<PresenterEventArgs> Deactivating
		{
			add { deactivating = (EventHandler<PresenterEventArgs>)Delegate.Combine(deactivating, value); }
			remove { deactivating = (EventHandler<PresenterEventArgs>)Delegate.Remove(deactivating, value); }
		}

		public event EventHandler<PresenterEventArgs> Added
		{
			add { added = (EventHandler<PresenterEventArgs>)Delegate.Combine(added, value); }
			remove { added = (EventHandler<PresenterEventArgs>)Delegate.Remove(added, value); }
		}

		public event EventHandler<PresenterEventArgs> Activated
		{
			add { activated = (EventHandler<PresenterEventArgs>)Delegate.Combine(activated, value); }
			remove { activated = (EventHandler<PresenterEventArgs>)Delegate.Remove(activated, value); }
		}

		#endregion

		#region IPresenterController Members

		public void RegisterPresenter(IPresenter presenter)
		{

		}
		#endregion

		#region IWaitingService Members

		public void Step()
		{
		}

		/// <summary>
		/// Empty, so disposing this object or the IBusyWaiting handle returned by Start releases
		/// nothing.
		/// </summary>
		public void Dispose()
		{
		}

		public void StartLong()
		{
		}

		public void StopLong()
		{
		}

		/// <summary>
		/// Static, so every instance in the application domain shares one logger named after this
		/// type.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof(UpgradeWrapper));

		/// <summary>
		/// The only output channel here: each status message is written at Info level instead of
		/// being shown in a UI.
		/// </summary>
		public void ShowStatusMessage(string message)
		{
			log.Info(message);
		}

		/// <summary>
		/// Returns this instance as the busy-waiting handle and ignores count, so a later Step,
		/// StopLong or Dispose call on the handle reaches the empty members above.
		/// </summary>
		public IBusyWaiting Start(int count)
		{
			return this;
		}

		public IBusyWaiting Start(string status, int count)
		{
			return this;
		}

		public void StopAll()
		{
		}
		#endregion

		private Upgrade UpgradeInstance
		{
			get
			{
				IUnityContainer container = new UnityContainer();
				container
					.RegisterInstance<IWaitingService>(this)
					.RegisterInstance<IApplicationController>(this)
					.RegisterInstance<IMessagingService>(this)
					.RegisterType(typeof(IRepository<,>), typeof(Repository<,>))
					.RegisterType(typeof(IReadOnlyRepository<>), typeof(ReadOnlyRepository<>))
					.RegisterType<IDateTimeService, DateTimeService>(new ContainerControlledLifetimeManager())
					.RegisterType(typeof(IPartyService<>), typeof(PartyService<>), new ContainerControlledLifetimeManager())
					.RegisterType<IPartyService, PartyService>(new ContainerControlledLifetimeManager())
					.RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
					.RegisterType<IIntermediaryService, IntermediaryService>(new ContainerControlledLifetimeManager())
					.RegisterType<IInteropHost, EvvaRex.SalesGear.Interop.Main.HostInterop>(new ContainerControlledLifetimeManager())
					.RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())
					.RegisterType<SessionManager>(new ContainerControlledLifetimeManager())
					.RegisterType<IUIContext, Presentation.Core.UIContext>()
					.RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager());

				// Replaced on every read of this property. It is assigned before Resolve, so it
				// already points at this container while Upgrade and its dependencies are being
				// built.
				ReferenceObjectHelper.IocContainer = container;

				return container.Resolve<Upgrade>();
			}
		}
		/// <summary>
		/// Public and static, so the value is shared process-wide within the domain. It stays null
		/// until PerformUpgrade has read the config file.
		/// </summary>
		public static string BuildVersionFromConfig = null;

		public void PerformUpgrade(string dataPath, long fromVersion, long targetVersion)
		{
			// Makes the folder holding this assembly the current directory, so relative paths
			// resolve there instead of wherever the host started.
			var ass = System.Reflection.Assembly.GetExecutingAssembly().Location;
			var dir = Path.GetDirectoryName(ass);
			Directory.SetCurrentDirectory(dir);
			// Sets the value that ADO.NET substitutes for |DataDirectory| in connection strings.
			AppDomain.CurrentDomain.SetData("DataDirectory", dataPath);

			var cfg = new ExeConfigurationFileMap();
			// The config file is expected in the same folder as this assembly.
			cfg.ExeConfigFilename = Path.Combine(dir, @"FrontOffice.exe.config");

			var conf =System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(cfg, ConfigurationUserLevel.None);
			// If the section is missing, cs is null and the next line throws a
			// NullReferenceException. If the section has a different type, the cast throws
			// instead.
			var cs =(ClientSettingsSection) conf.GetSection("applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings");

			// Settings.Get returns null when there is no BuildVersion entry, which also ends in an
			// exception. InnerText is the raw text of the setting's value element.
			BuildVersionFromConfig = cs.Settings.Get("BuildVersion").Value.ValueXml.InnerText;

			// Builds a new container and Upgrade for this one run.
			UpgradeInstance.PerformUpgrade(fromVersion, targetVersion);
		}

		public void UpdateDBVersion(string dataPath)
		{
			// Unlike PerformUpgrade, this does not change the current directory or read the config
			// file, so BuildVersionFromConfig keeps whatever value it already holds.
			AppDomain.CurrentDomain.SetData("DataDirectory", dataPath);

			UpgradeInstance.UpdateDBVersionInOwnTransaction();
		}
	}
}
