/*
 * Defines the COM-visible contract for a saved quotation. It covers the proposal number, XML
 * payload, description, load flag, save date and state, plus a report list that can be cleared and
 * appended to. IQuotationInterop wraps it and returns the quotation through This.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("0FA945C4-EAFD-4959-ADA5-3C2D050A94F9")]
    public interface IQuotation : IHYCrossPlatformInterface
    {
        string ProposalNo { get; set; }
        string Xml { get; set; }
        string Description { get; set; }
        bool CanLoad { get; set; }
        DateTime SaveDate { get; set; }
        string State { get; [Collection(typeof(ItemStates))] set; }

        void ClearReports();
        void AddReport(string description, ReportType type, string data);
    }

    [ComVisible(true)]
    [Guid("F4CEDD2E-EB0D-49c1-B134-79383BEB4EA1")]
    public interface IQuotationInterop : IHYCrossPlatformInterface
    {
        IQuotation This { get; }
    }
}
