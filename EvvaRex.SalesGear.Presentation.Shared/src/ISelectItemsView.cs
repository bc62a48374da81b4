/*
 * View for moving items between an available list and a selected list. The presenter supplies add
 * and remove callbacks, and add returns whether the item was accepted.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface ISelectItemsView : IView
    {
        IEnumerable<ISelectionItem> Available { set; }
        IEnumerable<ISelectionItem> Selected { set; }
        void RefreshAvailable();
        Func<ISelectionItem, bool> AddItem { set; }
        Action<ISelectionItem> RemoveItem { set; }
        bool SingleMode { set; }
        bool AllowSearch { set; }
    }

}
