/*
 * View contract that lists work categories, with presenter callbacks for creating work in a
 * category and for choosing a category, an item state or an item type filter.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface ICategoryWorkView : ISubjectView<IEnumerable<CategoryInfo>>
    {
        Action<CategoryInfo> CreateWork { set; }
        Action<CategoryInfo> SelectCategory { set; }
        Action<ItemState> SelectState { set; }
        Action<ItemType> SelectTypeFilter { set; }
    }
}
