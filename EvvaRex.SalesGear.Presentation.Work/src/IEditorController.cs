/*
 * Editor controller that exposes a WorkItem and a root presentation node. Save takes a SaveOption
 * and returns a Response. As an IDisposable, the controller is meant to be disposed once the
 * caller is finished with it.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface IEditorController : IDisposable
    {    
        Response Save(SaveOption option);
        void SelectParties();
        void SelectProducts();
        void ProcessReports();
        WorkItem WorkItem { get; }
        void Activate();
        IPresentationNode RootNode { get; }
    }
}
