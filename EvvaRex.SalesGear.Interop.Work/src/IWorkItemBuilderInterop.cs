/*
 * Lets an interop client assemble a work item. The client lists the available items, adds or
 * removes items and parties, sets a scenario, and either creates the item from a start date or
 * cancels. Three flags report what may be added.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Interop.Core;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Work
{
    /// <summary>
    /// ComImport with an IUnknown interface type binds methods by declaration order, so reordering
    /// members or inserting them mid-list breaks existing callers.
    /// </summary>
    [ComImport, Guid("0E88C9BA-0A15-4dd9-99C5-C8A447B027E7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkItemBuilderInterop : IHYCrossPlatformInterface
    {
        ISelectionItemInterop[] GetAvailableWorkItems();

        bool Add(ISelectionItemInterop item);
        bool Add(IPartyCoreInterop party);
        bool Remove(ISelectionItemInterop item);
        bool Remove(IPartyCoreInterop item);
        IWorkItemInterop Create(DateTime startDate);
        void Cancel();

        bool AllowMultipleItems { get; }
        bool AllowMultipleParties { get; }
        bool AllowInstitutions { get; }
        IScenario SelectedScenario { set; }
    }
}
