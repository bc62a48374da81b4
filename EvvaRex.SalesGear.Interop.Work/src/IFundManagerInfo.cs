/*
 * Pairs a FundManager number with the decimal Split it takes of a fund;
 * IFundInfoInterop.FundManagers returns an array of these.
 */
using System;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("dce81a2f-4daf-44c7-ab41-0854d767592e")]
    public interface IFundManagerInfo : IHYCrossPlatformInterface
    {
        int FundManager { get; }

        decimal Split { get; }
    }

}
