/*
 * View contract for the application menu. The presenter supplies the callback that reopens a
 * recent item, builds the menu for new work, and adds or removes recent entries by id or by item.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface IApplicationMenuView : IView
    {
        Action<IMruItem> LoadMRUItem { set; }
        void RemoveMruItem(Guid id);
        void RemoveMruItem(IMruItem item);
        void BuildNewMenu(IEnumerable<WorkMenuItem> menu, Action<WorkMenuItem> onClick);
        void AddMRUItem(Guid id, string description);
    }
}
