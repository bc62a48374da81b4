/*
 * Adapts one COM selection item to ISelectionItem, reading its properties on each access. It keeps
 * the COM item so that selections can be mapped back.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// Basic type for an item that can be selected in a selection controller
    /// </summary>
    public class SelectionItem : ISelectionItem
    {
        private readonly ISelectionItemInterop _interopItem;

        public SelectionItem(ISelectionItemInterop interopItem)
        {
            _interopItem = interopItem;
        }

        public ISelectionItemInterop InteropItem
        {
            get { return _interopItem; }
        }

        public string[] Groups
        {
            // A new one-element array is built on every read.
            get { return new[]{_interopItem.Group}; }
        }

        public string Description
        {
            get { return _interopItem.Description; }
        }

		/// <summary>
		/// Always null, whatever the COM item holds.
		/// </summary>
		public string MenuNoteText
		{
			get { return null; }
		}

        public string SelectedDescription
        {
            get { return _interopItem.SelectedDescription; }
        }

        public bool Available
        {
            get { return _interopItem.Available; }
        }

        /// <summary>
        /// Fixed at 1 for every item.
        /// </summary>
        public int ImageIndex
        {
            get { return 1; }
        }

        /// <summary>
        /// Lets list controls show the item by its description.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
