/*
 * Declares a COM-visible view of one fund's asset allocation as decimal values. Each asset class
 * has an Onshore and Offshore pair: MoneyMkt, FixedInt, Equity, Property, Sukuk and Other.
 * IFundInfoInterop.AssetAllocations returns this view.
 */
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("40ce003f-8053-4b97-9ef3-b3048cd4a635")]
    public interface IAssetAllocationInfo : IHYCrossPlatformInterface
    {
        decimal MoneyMktOnshore { get; }

        decimal MoneyMktOffshore { get; }

        decimal FixedIntOnshore { get; }

        decimal FixedIntOffshore { get; }

        decimal EquityOnshore { get; }

        decimal EquityOffshore { get; }

        decimal PropertyOnshore { get; }

        decimal PropertyOffshore { get; }

        decimal SukukOnshore { get; }

        decimal SukukOffshore { get; }

        decimal OtherOnshore { get; }

        decimal OtherOffshore { get; }

        /// <summary>
        /// Unlike the get-only onshore/offshore pairs above, the three IML values have setters, so
        /// implementers must accept writes through this interface.
        /// </summary>
        decimal IMLEquity { get; set; }

        decimal IMLProperty { get; set; }

        decimal IMLOffshore { get; set; }
    }    
}
