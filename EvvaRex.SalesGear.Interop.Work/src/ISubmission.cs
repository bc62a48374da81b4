/*
 * Defines the COM-visible contract for a submission record. It carries a freeze code, version
 * number, user mode as an int, generated data string, description, load flag, save date and state,
 * plus the same ClearReports and AddReport pair that IQuotation offers.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("09BC3D42-AFB3-4d69-8F70-BD411EEEE0E9")]
    public interface ISubmission : IHYCrossPlatformInterface
    {
        string FreezeCode { get; set; }
        int VersionNo { get; set; }
        int UserMode { get; set; }
        string GenData { get; set; }
        string Description { get; set; }
        bool CanLoad { get; set; }
        DateTime SaveDate { get; set; }
        string State { get; [Collection(typeof(ItemStates))] set; }
        void ClearReports();
        void AddReport(string description, ReportType type, string data);
    }
}
