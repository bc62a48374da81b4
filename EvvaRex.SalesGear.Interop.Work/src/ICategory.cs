/*
 * Exposes a quote category to callers as get-only properties. WorkServiceInterop.FindCategory
 * builds it over a CategoryInfo matched by QuoteType, Parameter and Territory; by Provider,
 * BusinessCode and ProductCode; or by Id.
 */
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("A7E3F3DC-31FA-4291-853E-1AFA523E18EB")]
    public interface ICategory : IHYCrossPlatformInterface
    {
        string Id{ get; }

        string Description { get; }

        int QuoteType { get; }

        int Parameter { get; }

        int Provider { get; }

        string BusinessCode { get; }

        string ProductCode { get; }

        string Territory { get; }

        CategorySubType SubType { get; }

        bool IncludeGS { get; }

        string ClassName { get; }

        bool CanLoad { get; }
    }
}
