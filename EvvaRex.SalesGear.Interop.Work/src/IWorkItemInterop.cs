/*
 * Defines the COM-visible handle to a work item, built on IInterop rather than
 * IHYCrossPlatformInterface. It has a read-only Guid Id, an editable work number, read-only
 * primary intermediary and category, SetCategory by id string, clearing of parties and
 * intermediaries, and Close.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Core;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("AAD79F21-F243-4c9f-80AF-FE9880810243")]
    public interface IWorkItemInterop : IInterop
    {
        Guid Id { get; }
        int WorkNumber { get; set; }
        IIntermediaryInterop PrimaryIntermediary { get; }
        ICategory Category { get; }
        void SetCategory(string categoryId);
        void ClearParties();
        void ClearIntermediaries();
        void Close();
    }
}
