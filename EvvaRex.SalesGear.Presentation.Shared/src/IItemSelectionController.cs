/*
 * Contract for a source of selectable items: the available items, the current selection, whether
 * several may be chosen or searched, and add/remove operations that report success.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IItemSelectionController<T> where T : ISelectionItem
    {
        bool AddItem(T item);
        bool RemoveItem(T item);

        bool AllowMultiple { get; }

        IEnumerable<T> AvailableItems { get; }

        IList<T> SelectedItems { get; }

        bool AllowSearch { get; }
    }
}
