/*
 * Hosts the unmanaged front-office plugin and is also the host object the plugin calls back into.
 * The constructor resolves services from the Unity container and then starts the plugin at once:
 * it loads the native library, creates the plugin instance, gives it this host and starts it.
 * While the root plugin is set, Application.Idle is forwarded to it. Login, CreateBuilder,
 * LoadWork and UseDriver wrap domain objects as interop objects and pass them to the root plugin.
 * Shutdown, reached through PreDispose, stops and releases the plugin.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using BranoMex.Hydra;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
	using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;

	public class HostInterop : IFrontOfficeHost, IHYCrossPlatformHost, IHYCrossPlatformInterface, IInteropHost, IInteropDriver, IPreDisposable, IDisposable
	{
		/// <summary>
		/// Computed once, at type initialization, from the location of Assembly.GetCallingAssembly;
		/// IFrontOfficeHost.SystemPath returns this value.
		/// </summary>
		public static string SystemPath = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);

		private readonly IPresenters _presenters;
		private IHYCrossPlatformNonVisualPlugin _plugin;
		private IFrontOfficePlugin _rootPlugin;
		private readonly ModuleManager _manager;
		private readonly ModuleHost _moduleHost;
		private readonly IStatusManager _statusManager;
		private readonly Dictionary<string, IPresenterInterop> _plugins = new Dictionary<string, IPresenterInterop>();
		private IPartyServiceInterop _partyService;
		private WorkServiceInterop _workService;
		private readonly IUnityContainer _iocContainer;
		private readonly IInteropHelpers _interopHelpers;
		private IIntermediaryServiceInterop _intermediaryService;
		private IFundServiceInterop _fundService;
		private readonly IUIContext _uiContext;

		public IFrontOfficePlugin RootPlugin
		{
			get
			{
				return _rootPlugin;
			}
		}

		public HostInterop(IUnityContainer iocContainer)
		{
			_iocContainer = iocContainer;
			_manager = new ModuleManager();
			_moduleHost = iocContainer.Resolve<ModuleHost>();
			_statusManager = new StatusManager(iocContainer.Resolve<IWaitingService>());
			_presenters = iocContainer.Resolve<Presenters>();
			_interopHelpers = iocContainer.Resolve<InteropHelpers>();
			_uiContext = iocContainer.Resolve<IUIContext>();
			Startup();
		}

		private void Startup()
		{
			Application.Idle += OnIdle;

			_manager.LoadUnmanagedModule("FrontOfficeLibrary.dll");
			_plugin = (IHYCrossPlatformNonVisualPlugin) _manager.CreateInstance("FrontOfficePlugin");
			_rootPlugin = _plugin as IFrontOfficePlugin;

			// Host is assigned before Start, so the plugin already has its host when it starts.
			_plugin.Host = this;
			_plugin.Start();
		}

		public void Shutdown()
		{
			_plugins.Clear();
			Application.Idle -= OnIdle;
			_moduleHost.Dispose();
			// Because of the null check, a second Shutdown skips the plugin steps. _rootPlugin is
			// cleared before Stop, so OnIdle stops forwarding to it.
			if (_plugin != null)
			{
				_rootPlugin = null;
				_plugin.Stop();
				Marshal.ReleaseComObject(_plugin);
				_plugin = null;
			}
		}

		public bool Login(Intermediary intermediary, UserMode userMode, bool adminMode)
		{
			// The submit method defaults to 0 when the SubmitMethod app setting is absent. A value
			// that is present must name a SubmitMethod member, or Enum.Parse throws.
			short submitMethod = 0;
			string submitMethodLookup = ConfigurationManager.AppSettings["SubmitMethod"];
			if (submitMethodLookup != null)
			{
				submitMethod = (short)Enum.Parse(typeof(SubmitMethod), submitMethodLookup);
			}

			return RootPlugin.Login(new IntermediaryInterop(intermediary), (short)userMode.Id, submitMethod, adminMode);
		}

		public IWorkItemBuilderInterop CreateBuilder(CategoryInfo category, bool template)
		{
			ICategory interop = DynamicInterfaceWrapper.GetWrapper<ICategory, CategoryInfo>(category);
			return RootPlugin.CreateBuilder(interop, template);
		}

		public bool LoadWork(BaseWorkItem workItem)
		{
			// FindOrWrap exists on the concrete WorkServiceInterop, so the lazily resolved service
			// is cast back to that type.
			IWorkItemInterop interop = ((WorkServiceInterop)WorkService).FindOrWrap(workItem);
			return RootPlugin.LoadWork(interop);
		}

		public IRiskContract CreateRiskContract(Territory territory)
		{
			// Logs in again using the intermediary, user mode and rights held in the UI context.
			// Admin mode is on whenever the rights are anything other than None.
			Login(_uiContext.GetContext<Intermediary>(), _uiContext.GetContext<UserMode>(), _uiContext.GetContext<UserRights>() != UserRights.None);
			// The plugin receives only a flag: true for South Africa and false for every other
			// territory.
			return RootPlugin.CreateRiskContract(territory == Territories.SouthAfrica);
		}

		public bool UseDriver(string driver, string parameter, BaseWorkItem workItem)
		{
			return RootPlugin.UseDriver(driver, parameter, ((WorkServiceInterop)WorkService).FindOrWrap(workItem));
		}

		private void OnIdle(object sender, EventArgs e)
		{
			if (_rootPlugin != null)
			{
				_rootPlugin.Idle();
			}
		}

		public IStatusManager StatusManager
		{
			get { return _statusManager; }
		}

		public IModuleHost ModuleHost
		{
			get { return _moduleHost; }
		}

		public int ApplicationHandle
		{
			// Resolves the form registered as Sites.MainForm on every read and returns its window
			// handle as an int.
			get { return _iocContainer.Resolve<Form>("Sites.MainForm").Handle.ToInt32(); }
		}

		string IFrontOfficeHost.SystemPath
		{
			get { return SystemPath; }
		}

		public IPartyServiceInterop PartyService
		{
			// Resolved from the container on first read and cached in the field after that, as are
			// the other service properties below.
			get { return _partyService ?? (_partyService = _iocContainer.Resolve<PartyServiceInterop>()); }
		}

		public IIntermediaryServiceInterop IntermediaryService
		{
			get { return _intermediaryService ?? (_intermediaryService = _iocContainer.Resolve<IntermediaryServiceInterop>()); }
		}

		public IInteropHelpers InteropHelpers
		{
			get { return _interopHelpers; }
		}

		public IWorkServiceInterop WorkService
		{
			get { return _workService ?? (_workService = _iocContainer.Resolve<WorkServiceInterop>()); }
		}

		public IPresenters Presenters
		{
			get { return _presenters; }
		}

		public IFundServiceInterop FundService
		{
			get { return _fundService ?? (_fundService = _iocContainer.Resolve<FundServiceInterop>()); }
		}

        /// <summary>
        /// Dispose only suppresses finalization; the plugin is cleaned up in PreDispose, which
        /// calls Shutdown.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public void PreDispose()
        {
            this.Shutdown();
        }
    }
}
