/*
 * Gathers everything known about one fund for COM callers: its Id; each per-fund view (This,
 * ContractGroup, Core, PerformanceData, AssetAllocations, IATFund); its FundManagers array; and
 * its category and sub-category names and ids. IFundServiceInterop returns instances of it from
 * its lookups.
 */
using System;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("62C858FD-D08E-478c-AA00-C85055969458")]
    public interface IFundInfoInterop : IHYCrossPlatformInterface
    {        
        int Id { get; }

        IFundInfo This { get; }       

        IContractGroupFundInfo ContractGroup { get; }

        ICoreFundInfo Core { get; }

        IPerformanceDataInfo PerformanceData { get; }

        IAssetAllocationInfo AssetAllocations { get; }

        IFundManagerInfo[] FundManagers { get; }

        IIATFundInfo IATFund { get; }        

        String IATSubCategory { get; }

        String IATCategory { get; }

        String SubCategory { get; }

        int SubCategoryId { get; }

        String Category { get; }

        int CategoryId { get; }
    }
}
