/*
 * Keeps an in-memory selection over a fixed set of available items. When unique is set, adding an
 * item already selected is refused; otherwise duplicates are appended.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class SimpleItemSelectionController<T> : IItemSelectionController<T> where T : ISelectionItem
    {
        /// <summary>
        /// SelectedItems returns this list itself, so callers see and change the same instance.
        /// </summary>
        private readonly List<T> _selectedItems = new List<T>();
        private readonly IEnumerable<T> _availableItems;
        private readonly bool _allowMultiple;
        private readonly bool _unique;

        public SimpleItemSelectionController(IEnumerable<T> availableItems, bool allowMultiple, bool unique)
        {
            _availableItems = availableItems;
            _allowMultiple = allowMultiple;
            _unique = unique;
        }

        public bool AddItem(T item)
        {
            // IndexOf uses default equality. With unique set, adding item A twice returns true and
            // then false.
            if (!_unique || _selectedItems.IndexOf(item) == -1)
            {
                _selectedItems.Add(item);
                return true;
            }
            return false;

        }

        public bool RemoveItem(T item)
        {
            // Only the first matching entry is removed, and true is returned even when the item
            // was absent.
            _selectedItems.Remove(item);
            return true;
        }

        public bool AllowMultiple
        {
            get { return _allowMultiple; }
        }

        public IEnumerable<T> AvailableItems
        {
            get { return _availableItems; }
        }

        public IList<T> SelectedItems
        {
            get { return _selectedItems; }
        }

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public virtual bool AllowSearch{ get; set; }
    }
}
