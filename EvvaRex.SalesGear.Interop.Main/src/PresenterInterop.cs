/*
 * Presents an external module as an application tab by pairing it with a PluginView. Ribbon items,
 * galleries and error messages the module registers are stored here, so they can arrive before the
 * ribbon state or messaging service exists: ConfigureRibbon replays stored items and the chosen
 * page, and assigning the messaging service replays stored messages. Activation hosts the module's
 * plugin in the view; deactivation unhooks galleries, drops ribbon items unless the module caches
 * them, and disposes a module that asked to be closed rather than hidden.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
    using Message = EvvaRex.SalesGear.Core.Message;

    internal class PresenterInterop : SubjectPresenter<PluginView, IPresenterInterop>, IMessageProvider
    {
        private readonly List<RibbonItem> _ribbonItems = new List<RibbonItem>();
        private string _activePage;
        private string _activeCategory;
        /// <summary>
        /// Null until ConfigureRibbon supplies it; until then ribbon changes are only recorded in
        /// _ribbonItems.
        /// </summary>
        private RibbonState _state;
        private IMessagingService _messagingService;
        /// <summary>
        /// Set by PreferHideOverClose when the module prefers closing; the next Deactivate then
        /// disposes the module.
        /// </summary>
        private bool _internalDispose;
        private bool _disposed;
        private readonly List<GalleryInterop> _galleries = new List<GalleryInterop>();
        /// <summary>
        /// Keyed by the module's message id, so a later call with the same id updates or removes
        /// the same message.
        /// </summary>
        private readonly Dictionary<int, Message> _errorMessages = new Dictionary<int, Message>();

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PresenterInterop()
            : base(new PluginView())
        {
        }


        private PluginView View
        {
            get { return base.View; }
        }

        private IHYCrossPlatformVisualPlugin Plugin
        {
            // Direct cast, so a subject without the plugin interface throws InvalidCastException
            // here.
            get { return (IHYCrossPlatformVisualPlugin)Subject; }
        }

       /// <summary>
       /// Change handler given to every RibbonItem; ignored until a ribbon state exists.
       /// </summary>
       private void ItemChanged(object sender, EventArgs e)
       {
            if (_state == null)
                return;
            var item = (RibbonItem)sender;
            if (item.Enabled)
                _state.Enable(item.Name, item.Items, item.EditValue);
            else
                _state.Disable(item.Name);
            _state.RefreshRibbon();
        }


        public void ClearMessages()
        {
            if (_messagingService != null)
            {
                foreach (var message in _errorMessages.Values)
                    _messagingService.RemoveMessage(message);
            }
            _errorMessages.Clear();
        }

        public IGallery HookGallery(GalleryEvents gallery, string name)
        {
            // The same events object reuses its wrapper, but the click and refresh callbacks are
            // reassigned on every call.
            var galIo = _galleries.Find(g => g.Gallery == gallery);
            if (galIo == null)
            {
                galIo = new GalleryInterop(gallery, name);
                _galleries.Add(galIo);
            }
            gallery.ItemClicked = i => Subject.GalleryItemClicked(name, (int)i);
            gallery.RefreshGallery = () => Subject.RefreshGallery(name);
            return galIo;
        }

        public IRibbonItem HookRibbonItem(string name, bool enabled, string[] items)
        {
            var item = new RibbonItem(name, enabled, items, ItemChanged);
            _ribbonItems.Add(item);
            // Items hooked before the ribbon exists are configured later by ConfigureRibbon.
            if (_state != null)
			{
                ConfigureRibbonItem(item);
                _state.RefreshRibbon();
			}
            return item;
        }

        public void UnhookGallery(string name)
        {
            var galIo = _galleries.Find(g => g.Name == name);
            if (galIo != null)
            {
                galIo.Gallery.ItemClicked = null;
                galIo.Gallery.RefreshGallery = null;
                _galleries.Remove(galIo);
            }
        }

        public void UnhookRibbonItem(string name)
        {
            // Only the first item with that name is removed.
            var item = _ribbonItems.Find(ri => ri.Name == name);
            if (item == null)
                return;
            _ribbonItems.Remove(item);
            if (_state == null)
                return;
            _state.Disable(item.Name);
            _state.RefreshRibbon();
        }

        private void ConfigureRibbonItem(RibbonItem item)
        {
            var nme = item.Name;
            // Items with sub-items report the clicked index; plain items always report index 0.
            if (item.HasItems)
                _state.Enable(nme, item.Items, (index, obj) => Subject.ItemClicked(nme, index));
            else
                _state.Enable(nme, () => Subject.ItemClicked(nme, 0));
            // Enabling and then disabling keeps the click handler registered while the item shows
            // as disabled.
            if (!item.Enabled)
                _state.Disable(item.Name);
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            _state = state;
            foreach (var item in _ribbonItems)
                ConfigureRibbonItem(item);
            // Reapplies the page chosen through SetActivePage, possibly before this ribbon state
            // existed.
            _state.SetActivePage(_activeCategory, _activePage);
        }

        /// <summary>
        /// Only error messages are kept. Id 7 with error true adds a message; id 7 again with error
        /// true updates its title and description and resends it; id 7 with error false removes it;
        /// an unknown id with error false is ignored.
        /// </summary>
        public void ProcessMessage(int messageId, string title, string description, bool error)
        {
            Message message;

            if (_errorMessages.TryGetValue(messageId, out message))
            {
                if (!error)
                {
                    if (_messagingService != null)
                        _messagingService.RemoveMessage(message);
                    _errorMessages.Remove(messageId);
                    return;
                }
                message.Description = description;
                message.Title = title;
                if (_messagingService != null)
                    _messagingService.ProcessMessage(message);
            }
            else if (error)
            {
                message = new Message(title, MessageType.Error, description);
                _errorMessages[messageId] = message;
                if (_messagingService != null)
                    _messagingService.ProcessMessage(message);
                
            }
        }

        public void RemoveMessage(int messageId)
        {
            Message message;
            if (_errorMessages.TryGetValue(messageId, out message))
            {
                if (_messagingService != null)
                    _messagingService.RemoveMessage(message);
                _errorMessages.Remove(messageId);
            }
        }

        public override void Activate()
        {
            // The plugin is hosted in the view before the module and the base presenter activate.
            View.HostPlugin(Plugin);
            Subject.Activate();
            base.Activate();
        }

        public override void Deactivate()
        {
            Subject.Deactivate();
            // A module that does not cache its items must hook them again on its next activation.
            if (!Subject.CacheRibbonItems)
                _ribbonItems.Clear();

            foreach (var galIo in _galleries)
            {
                galIo.Gallery.ItemClicked = null;
                galIo.Gallery.RefreshGallery = null;
            }
            _galleries.Clear();
            base.Deactivate();
            if (_internalDispose && !_disposed)
            {
                Subject.Dispose();
                _internalDispose = false;
                _disposed = true;
            }
        }

        public override bool PreferHideOverClose()
        {
            // Always asks the host to hide the tab; when the module prefers closing, the flag
            // makes the next Deactivate dispose it.
            _internalDispose = !Subject.PreferHideOverClose();
            return true;
        }

        public override string Text
        {
            get { return Subject.Text; }
        }

        public override int ImageIndex
        {
            get { return Subject.ImageIndex; }
        }

        public override bool CanDispose()
        {
            return Subject.CanDispose();
        }

        public override bool CanDeactivate()
        {
            return Subject.CanDeactivate();
        }

        public void RefreshModule()
        {
            Subject.RefreshModule();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                _ribbonItems.Clear();
                View.UnhostPlugin();
                // Skips the module's Dispose when Deactivate has already disposed it.
                if (!_disposed)
                    Subject.Dispose();
            }
            base.Dispose(disposing);
        }

        public void SetActivePage(string category, string page)
        {
            _activePage = page;
            _activeCategory = category;
            if (_state != null)
                _state.SetActivePage(category, page);
        }

        IMessagingService IMessageProvider.Service
        {
            get
            {
                return _messagingService;
            }
            set
            {
                _messagingService = value;
                if (value == null)
                    return;
                // Replays every stored error message to the newly assigned service.
                foreach (var message in _errorMessages)
                    _messagingService.ProcessMessage(message.Value);
            }
        }

        public void ActivateMessage(IMessage message)
        {
            // Finds the message by reference and passes its id to the module; messages not stored
            // here are ignored.
            foreach (var kvp in _errorMessages)
            {
                if (kvp.Value != message)
                    continue;
                Subject.ActivateMessage(kvp.Key);
                break;
            }
        }

        public bool ShowGroupTitle
        {
            get { return false; }
        }
    }
}
