/*
 * Declares a command, typed on Guid, whose server, work item and contract are given only through
 * write-only properties.
 */
namespace EvvaRex.SalesGear.Process.Work
{
    using System;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;

    public interface IExportToFinalisorCommand : ICommand<Guid>
    {
        object Server { set; }

        WorkItem WorkItem { set; }

        Contract Contract { set; }
    }
}
