/*
 * Interop host contract that also exposes the wrapped object untyped.
 */
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Core
{
    public interface IInterop : IHYCrossPlatformHost, IHYCrossPlatformInterface
    {
        object Class { get; }
    }
}
