/*
 * Declares three fund views. IFund pairs a FundId with a decimal Split. It is marked ComImport
 * with an IUnknown-only layout, so it binds as an existing COM interface through vtable calls
 * rather than IDispatch. IFundInfo carries just the Active flag. ICoreFundInfo holds a fund's
 * codes, name, fee and cost figures, flags and text fields. IFundInfoInterop exposes these last
 * two as This and Core.
 */
using System;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Domain.Work.Advice;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComImport, Guid("b6f8dd71-aa9d-4c0f-847c-c09fc43e4925"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFund : IHYCrossPlatformInterface
    {
        int FundId { get; }

        decimal Split { get; }
    }

    [Guid("c708f5f3-db98-4789-9401-200c33e29122")]
    public interface IFundInfo : IHYCrossPlatformInterface
    {        
        bool Active { get; }       
    }    

    [Guid("e8df3489-241a-4c47-9416-05b16d2593c7")]
    public interface ICoreFundInfo : IHYCrossPlatformInterface
    {        
        int Id { get; }
        
        string ILBDCode { get; }

        string JSECode { get; }

        string Name { get; }
        
        /// <summary>
        /// Rates, fees and costs are plain decimals; the interface fixes no unit or scale for them.
        /// </summary>
        decimal BuySellRate { get; }

        decimal AssetManagementFee { get; }

        decimal UnderlyingFOFFee { get; }

        decimal TotalExpenseRatio { get; }

        bool ExcludeForCompany { get; }

        bool InternationalFund { get; }

        bool PIGSCompliant { get; }

        int PIGSModel { get; }

        String Class { get; }

        String Territory { get; }

        String FactSheetURL { get; }

        String ShowMessage { get; }

        int Term { get; }

        bool ExcludeForPortfolioTool { get; }

        decimal TransactionCost { get; }

        decimal Rebate { get; }
    }    
}
