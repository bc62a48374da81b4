/*
 * Declares the entry points an interop caller uses to log in an intermediary with a user mode and
 * admin flag, get a work-item builder for a category, load an existing work item and create a risk
 * contract for a territory.
 */
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.Work
{
    public interface IInteropHost
    {
        bool Login(EvvaRex.SalesGear.Domain.Intermediary.Intermediary intermediary, UserMode userMode, bool adminMode);
        IWorkItemBuilderInterop CreateBuilder(CategoryInfo category, bool template);
        bool LoadWork(BaseWorkItem workItem);
        IRiskContract CreateRiskContract(Territory territory);
    }
}
