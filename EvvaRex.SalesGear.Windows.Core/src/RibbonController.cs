/*
 * Builds ribbon bar items fluently into command controllers keyed by command name, and enables
 * them from a RibbonState. Each Executes or ExecutesDelegate creates a controller, lets Unity
 * inject its dependencies and stores it in the shared dictionary. SetState updates every
 * controller and then switches the page through SetActivePage, while SetQuickState updates only
 * the named ones. RibbonSettings moves the quick access toolbar layout to and from a file or a
 * string.
 */
using System;
using System.Collections.Generic;
using Unity;
using EvvaRex.SalesGear.Core;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class RibbonController
    {
		public Action<string, string> SetActivePage;

	    private readonly IUnityContainer _iocContainer;
		/// <summary>
		/// Keyed by command name. Registering a command again overwrites the entry, so SetState and
		/// SetQuickState reach only the latest controller for it.
		/// </summary>
		private readonly Dictionary<string, IBarItemController> _items = new Dictionary<string, IBarItemController>();

    	public RibbonController(IUnityContainer iocContainer)
		{
			_iocContainer = iocContainer;
		}

		/// <summary>
		/// SetActivePage must be assigned before this is called. Every registered controller gets
		/// Enable with the same state, and then the ribbon switches to the state's category and
		/// page.
		/// </summary>
		public void SetState(RibbonState state)
        {
            foreach (var item in _items)
                item.Value.Enable(state);
            SetActivePage(state.ActiveCategory, state.ActivePage);
        }

        public void SetQuickState(RibbonState state)
        {
            // Only the named controllers are updated, and the active page is left alone; a name
            // with no registered command throws KeyNotFoundException.
            foreach(var stateName in state.States)
            {
                var controller = _items[stateName];
                controller.Enable(state);
            }
        }

        public BarButtonExpression BarItem(BarBaseButtonItem item)
        {
            return new BarButtonExpression(this, item);
        }

		public BarListExpression BarItem(BarListItem item)
		{
			return new BarListExpression(this, item);
		}

		public BarEditItemExpression BarItem(BarEditItem item)
		{
			return new BarEditItemExpression(this, item);
		}

        /// <summary>
        /// Wraps the gallery in GalleryEvents and registers that instance in the container under
        /// the given name, so it can be resolved by that name.
        /// </summary>
        public void Gallery(string name, InDropDownGallery gallery)
        {
            _iocContainer.RegisterInstance(name, new GalleryEvents(gallery));
        }

        public class BarItemExpression<T> where T : BarItem
        {
            protected readonly RibbonController _controller;
            protected readonly T _item;
            /// <summary>
            /// Null until a subclass's Executes or ExecutesDelegate runs, so the modifier methods
            /// below must come after one of them. Because those modifiers return the base type,
            /// Executes cannot be chained after them.
            /// </summary>
            protected IBarItemController _itemController;

            internal BarItemExpression(RibbonController controller, T item)
            {
                _controller = controller;
                _item = item;
            }

            public BarItemExpression<T> NotAlwaysEnabled()
            {
                _itemController.AlwaysEnabled = false;
                return this;
            }

            public BarItemExpression<T> IsAlwaysEnabled()
            {
                _itemController.AlwaysEnabled = true;
                return this;
            }

            public BarItemExpression<T> IsAvailableToRoles(params string[] roles)
            {
                _itemController.AddRoles(roles);
                return this;
            }
        }

        public class BarButtonExpression : BarItemExpression<BarBaseButtonItem>
        {
            internal BarButtonExpression(RibbonController controller, BarBaseButtonItem item)
                : base(controller, item)
            {}

            /// <summary>
            /// Creates the controller, lets Unity inject its dependencies with BuildUp, and then
            /// stores it under the command so later SetState calls reach it.
            /// </summary>
            private BarButtonExpression Build(string command, bool delegated)
            {
                var btn = new BarButtonController(_item, command, delegated);
                _controller._iocContainer.BuildUp(btn);
                _controller._items[command] = btn;
                _itemController = btn;
                return this;
            }
            public BarButtonExpression Executes(string command)
            {
                return Build(command, false);
            }

            public BarButtonExpression ExecutesDelegate(string command)
            {
                return Build(command, true);
            }
        }

		public class BarListExpression : BarItemExpression<BarListItem>
		{
			internal BarListExpression(RibbonController controller, BarListItem item)
				: base(controller, item)
			{ }

			/// <summary>
			/// Same steps as the button builder, for list items.
			/// </summary>
			private BarListExpression Build(string command, bool delegated)
			{
				_itemController = new BarListController(_item, command, delegated);
				_controller._iocContainer.BuildUp(_itemController);
				_controller._items[command] = _itemController;
				return this;
			}
			public BarListExpression Executes(string command)
			{
				return Build(command, false);
			}

			public BarListExpression ExecutesDelegate(string command)
			{
				return Build(command, true);
			}
		}

		public class BarEditItemExpression : BarItemExpression<BarEditItem>
		{
			internal BarEditItemExpression(RibbonController controller, BarEditItem item)
				: base(controller, item)
			{ }

			/// <summary>
			/// Same steps as the button builder, for edit items.
			/// </summary>
			private BarEditItemExpression Build(string command, bool delegated)
			{
				_itemController = new BarEditItemController(_item, command, delegated);
				_controller._iocContainer.BuildUp(_itemController);
				_controller._items[command] = _itemController;
				return this;
			}
			public BarEditItemExpression Executes(string command)
			{
				return Build(command, false);
			}

			public BarEditItemExpression ExecutesDelegate(string command)
			{
				return Build(command, true);
			}
		}
    }

    public static class RibbonSettings
    {
        public static void RestoreLayoutFromFile(RibbonQuickAccessToolbar toolbar, string fileName)
        {
            using (var inStream = System.IO.File.OpenRead(fileName))
                toolbar.RestoreLayoutFromStream(inStream);
        }

        public static void RestoreLayoutFromString(RibbonQuickAccessToolbar toolbar, string data)
        {
            // StreamWriter encodes the text as UTF-8, and AutoFlush pushes each write into the
            // stream at once. The seek back to 0 is needed because writing leaves the position at
            // the end, where the toolbar would read nothing.
            using (var inStream = new System.IO.MemoryStream())
            {
                using (var writer = new System.IO.StreamWriter(inStream))
                {
                    writer.AutoFlush = true;
                    writer.Write(data);
                    inStream.Seek(0, System.IO.SeekOrigin.Begin);
                    toolbar.RestoreLayoutFromStream(inStream);
                }
            }
        }

        public static void SaveLayoutToFile(RibbonQuickAccessToolbar toolbar, string fileName)
        {
            // File.Create overwrites an existing file, while File.OpenRead in the restore method
            // throws if the file is missing.
            using (var inStream = System.IO.File.Create(fileName))
                toolbar.SaveLayoutToStream(inStream);
        }

        public static string SaveLayoutToString(RibbonQuickAccessToolbar toolbar)
        {
            using (var inStream = new System.IO.MemoryStream())
            {
                toolbar.SaveLayoutToStream(inStream);
                // Saving leaves the position at the end, so the stream is rewound before reading.
                // The reader decodes as UTF-8 unless a byte order mark says otherwise.
                inStream.Seek(0, System.IO.SeekOrigin.Begin);
                using (var reader = new System.IO.StreamReader(inStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
