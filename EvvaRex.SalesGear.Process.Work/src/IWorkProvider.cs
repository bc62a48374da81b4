/*
 * Declares a provider that makes a work item builder for a category and intermediary, and loads
 * existing work items.
 */
namespace EvvaRex.SalesGear.Process.Work
{
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

    public interface IWorkProvider
    {
        IWorkItemBuilder Create(CategoryInfo category, Intermediary intermediary, bool template);

        bool Load(BaseWorkItem work);
    }
}
