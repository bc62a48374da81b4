/*
 * List view of Submission items with a readable and writable SortOrder, a ColumnChanged callback,
 * and category filtering from the assigned Categories.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface ISubmissionListView : IListView<Submission>
    {
        SortOrder SortOrder { get; set; }
        Action ColumnChanged { set; }
        void ShowFilter();
        IEnumerable<CategoryInfo> Categories { set; }
        void FilterByCategory(CategoryInfo category);
    }
}
