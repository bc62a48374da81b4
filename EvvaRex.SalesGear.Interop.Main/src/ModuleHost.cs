/*
 * Connects external module objects to the application's tab controller. Activate wraps each module
 * in a PresenterInterop created through the controller, stores the pair in a map and activates
 * that tab. Later calls for ribbon items, galleries, pages and logged messages look up the
 * module's wrapper and forward to it, and do nothing or return null for a module with no wrapper.
 * Tab close events remove map entries, and a callback set through SetCallback is told when tabs
 * deactivate or close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.TaskDialog;

namespace EvvaRex.SalesGear.Interop.Main
{
	public class ModuleHost : IModuleHost
	{
		private readonly IApplicationController _controller;
		private readonly IUnityContainer _iocContainer;
		/// <summary>
		/// Map lookups use the module's own equality, so a later call must pass the same module
		/// object to reach its presenter.
		/// </summary>
		private readonly Dictionary<IPresenterInterop, PresenterInterop> _plugins = new Dictionary<IPresenterInterop, PresenterInterop>();

		private IModuleCallback _callback;

		public ModuleHost(IApplicationController controller, IUnityContainer iocContainer)
		{
			_controller = controller;
			_iocContainer = iocContainer;
			// Subscribed for the host's whole lifetime, so closing any tab drops its map entry
			// whether or not a callback is set.
			_controller.TabController.Disposed += Disposed;
		}

		private void Disposed(object sender, PresenterEventArgs e)
		{
			// The loop breaks right after Remove because enumerating a dictionary further after
			// changing it throws.
			foreach (var kvp in _plugins.Where(kvp => kvp.Value == e.Presenter))
			{
				_plugins.Remove(kvp.Key);
				Marshal.ReleaseComObject(kvp.Key);
				break;
			}
		}

		/// <summary>
		/// Attached only while a callback is set; releases the matching entry, then reports the
		/// closed tab's text even when no entry matched.
		/// </summary>
		private void CallBackDisposed(object sender, PresenterEventArgs e)
		{
            foreach (var kvp in _plugins.Where(kvp => kvp.Value == e.Presenter))
            {
                Marshal.ReleaseComObject(kvp.Value);
                _plugins.Remove(kvp.Key);
                break;
            }
			if (_callback != null)
				_callback.ModuleDisposed(e.Presenter.Text);
		}

		/// <summary>
		/// Attached only while a callback is set; reports the text of the tab being deactivated.
		/// </summary>
		private void Deactivating(object sender, PresenterEventArgs e)
		{
			if (_callback != null)
				_callback.ModuleDeactivating(e.Presenter.Text);
		}

		public string ActiveModule
		{
			// Reads the active tab's text. A tab controller with no active presenter gives an
			// empty string.
			get { return _controller.TabController == null || _controller.TabController.ActivePresenter == null ? string.Empty : _controller.TabController.ActivePresenter.Text; }
		}

		/// <summary>
		/// The getter always returns an empty string; each set resolves the login presenter from
		/// the container and passes the value to it.
		/// </summary>
		public string Header1
		{
			get{ return string.Empty; }
			set
			{
				var loginAndLogoutPresenter = _iocContainer.Resolve<ILoginAndLogoutPresenter>();
				loginAndLogoutPresenter.Header1 = value;
			}
		}

		public string Header2
		{
			get { return string.Empty; }
			set
			{
				var loginAndLogoutPresenter = _iocContainer.Resolve<ILoginAndLogoutPresenter>();
				loginAndLogoutPresenter.Header2 = value;
			}
		}

		/// <summary>
		/// The wrapper is created on first activation and reused afterwards; Host is set on every
		/// call.
		/// </summary>
		public void Activate(IPresenterInterop module)
		{
			module.Host = this;
			PresenterInterop plugin;
			if (!_plugins.TryGetValue(module, out plugin))
			{
				plugin = _controller.Run<PresenterInterop, IPresenterInterop>(module);
				_plugins[module] = plugin;
			}
			_controller.TabController.Activate(plugin);
		}

		void IModuleHost.Deactivate(IPresenterInterop module)
		{
			PresenterInterop plugin;
			if (_plugins.TryGetValue(module, out plugin))
			{
			    _controller.TabController.Deactivate(plugin);
			}
		}

		/// <summary>
		/// The entry is removed before the tab controller disposes the presenter, so the close
		/// handlers find no entry for it.
		/// </summary>
		public void Dispose(IPresenterInterop module)
		{
			PresenterInterop plugin;
			if (_plugins.TryGetValue(module, out plugin))
			{
				_plugins.Remove(module);
				module.Host = null;
			    _controller.TabController.Dispose(plugin);
			}
		}

        /// <summary>
        /// Returns null for a module that was never activated or is already disposed.
        /// </summary>
        public IRibbonItem HookItem(IPresenterInterop plugin, string name, bool enabled, string[] items)
		{
			PresenterInterop presenter;
			if (_plugins.TryGetValue(plugin, out presenter))
				return presenter.HookRibbonItem(name,enabled, items);
			return null;
		}

        public IGallery HookGallery(IPresenterInterop plugin, string name)
        {
			PresenterInterop presenter;
			if (!_plugins.TryGetValue(plugin, out presenter))
				return null;
            // The gallery's event object is resolved from the container as a registration named
            // after the gallery.
            return presenter.HookGallery(_iocContainer.Resolve<GalleryEvents>(name), name);
        }

        public void UnhookGallery(IPresenterInterop plugin, string name)
        {
            PresenterInterop presenter;
            if (_plugins.TryGetValue(plugin, out presenter))
                presenter.UnhookGallery(name);
        }

		public void UnhookItem(IPresenterInterop plugin, string name)
		{
			PresenterInterop presenter;
			if (_plugins.TryGetValue(plugin, out presenter))
				presenter.UnhookRibbonItem(name);
		}

		public void SetActivePage(IPresenterInterop plugin, string category, string page)
		{
			PresenterInterop presenter;
			if (_plugins.TryGetValue(plugin, out presenter))
				presenter.SetActivePage(category, page);
		}

        public void ProcessLoggedMessage(IPresenterInterop plugin, int messageId, string title, string description, bool error)
        {
            PresenterInterop presenter;
            if (_plugins.TryGetValue(plugin, out presenter))
                presenter.ProcessMessage(messageId, title, description, error);
        }

        public void RemoveLoggedMessage(IPresenterInterop plugin, int messageId)
        {
            PresenterInterop presenter;
            if (_plugins.TryGetValue(plugin, out presenter))
                presenter.RemoveMessage(messageId);
        }

        /// <summary>
        /// A non-null callback attaches the deactivate and close handlers; null detaches them.
        /// </summary>
        public void SetCallback(IModuleCallback callback)
        {
            _callback = callback;
			if (_callback != null)
			{
				_controller.TabController.Deactivating += Deactivating;
				_controller.TabController.Disposed += CallBackDisposed;
			}
			else
			{
				_controller.TabController.Deactivating -= Deactivating;
				_controller.TabController.Disposed -= CallBackDisposed;
			}

        }

        public void ClearLoggedMessages(IPresenterInterop plugin)
        {
            PresenterInterop presenter;
            if (_plugins.TryGetValue(plugin, out presenter))
                presenter.ClearMessages();
        }

		#region IDisposable Members

		/// <summary>
		/// Only empties the map; the presenters in it are not disposed here.
		/// </summary>
		public void Dispose()
		{
			_plugins.Clear();
			GC.SuppressFinalize(this);
		}

		#endregion

	    /// <summary>
	    /// new Guid throws on a null or malformed id before any service is resolved; after
	    /// queueing, a modal presenter is run.
	    /// </summary>
	    public void QueueWebSubmission(string workItemId)
	    {
            var workItemGuid = new Guid(workItemId);
            var service = _iocContainer.Resolve<IWorkService>();
            var submissionService = _iocContainer.Resolve<ISubmissionService>();
	        var workItem = service.GetById(workItemGuid);
            submissionService.QueueSubmission(workItem);

	        _controller.RunModal<SubmissionQueuedPresenter>();
	    }
	}
}
