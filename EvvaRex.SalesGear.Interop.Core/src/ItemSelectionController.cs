/*
 * Turns an array of COM selection items into SelectionItem objects offered as available items. It
 * keeps a separate list of chosen ones, which SelectedInteropItems maps back to the original COM
 * items.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// A base type for item selection controllers that are not interop specific 
    /// </summary>
    public class ItemSelectionController<T> : IItemSelectionController<T> where T : class, ISelectionItem
    {
        private readonly bool _allowMultiple;
        private readonly List<T> _items = new List<T>();
        private readonly List<T> _selectedItems = new List<T>();

        /// <summary>
        /// For subclasses, which must call Populate themselves; AllowMultiple then stays false
        /// unless overridden.
        /// </summary>
        protected ItemSelectionController()
        {
        }

        /// <summary>
        /// With a null array the controller starts with no items.
        /// </summary>
        public ItemSelectionController(ISelectionItemInterop[] interopItems, bool allowMultiple)
        {
            Populate(interopItems);
            _allowMultiple = allowMultiple;
        }

        protected void Populate(ISelectionItemInterop[] interopItems)
        {
            if (interopItems == null)
                return;

            foreach (var item in interopItems)
            {
                // Items whose Description equals either of two fixed plan names are left out.
                if (item.Description != "SmartMAX Flexible Education Plan with Guarantee" && item.Description != "SmartMAX Focussed Education Plan with Guarantee")
                {
                    var selectionItem = new SelectionItem(item);
                    // Throws InvalidCastException when T is neither SelectionItem nor a type it
                    // derives from.
                    _items.Add((T)(ISelectionItem) selectionItem);
                }
            }
        }

        public ISelectionItemInterop[] SelectedInteropItems
        {
            get
            {
            	var selectedItems = new List<ISelectionItemInterop>();
                
				foreach(var item in _selectedItems)
					selectedItems.Add(((SelectionItem)(ISelectionItem)item).InteropItem);

                return selectedItems.ToArray();
            }
        }
        
        /// <summary>
        /// Checks neither duplicates nor AllowMultiple, and always reports success.
        /// </summary>
        public virtual bool AddItem(T item)
        {
            _selectedItems.Add(item);
            return true;
        }

        /// <summary>
        /// Removes only the first match, and returns true even if the item was absent.
        /// </summary>
        public virtual bool RemoveItem(T item)
        {
            _selectedItems.Remove(item);
            return true;
        }

        public virtual bool AllowMultiple
        {
            get { return _allowMultiple; }
        }

        public IEnumerable<T> AvailableItems
        {
            get { return _items; }
        }

		/// <summary>
		/// Returns the live list, so a caller's changes alter the selection directly.
		/// </summary>
		public IList<T> SelectedItems
        {
            get { return _selectedItems; }
        }

		public bool AllowSearch
        {
            get { return false; }
        }
    }
}
