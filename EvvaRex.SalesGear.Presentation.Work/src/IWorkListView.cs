/*
 * Work list view over BaseWorkItem that filters by category or by ItemType. SaveOption lists the
 * options that IEditorController.Save accepts.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;


namespace EvvaRex.SalesGear.Presentation.Work
{
    public enum ItemType
    {
        All,
        Quotations,
        FinalisorCases,
    }

    public interface IWorkListView : IListView<BaseWorkItem>
    {
        SortOrder SortOrder { get; set; }
        Action DeleteWorkItem { set; }
        Action ColumnChanged { set; }
        void ShowFilter();
        IEnumerable<CategoryInfo> Categories { set; }
        void FilterByCategory(CategoryInfo category);
        void FilterByItemType(ItemType type);
    }

    /// <summary>
    /// Default is the first member, value 0, so an unset SaveOption equals Default.
    /// </summary>
    public enum SaveOption
    {
        Default,
        New,
        EMail,
        File,
        Submit,
        SubmitOpen
    }
}
