/*
 * Exposes read-only performance figures as strings: a benchmark, performance at that benchmark,
 * and minimum and maximum performance fees.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("0E4229A7-4FAE-4d4a-A2CD-E8DCA79462D2")]
    public interface IPerformanceDataInfo : IHYCrossPlatformInterface
    {
        string Benchmark { get; }
        string PerformanceAtBenchmark { get; }
        string MinPerformanceFee { get; }
        string MaxPerformanceFee { get; }
    }
}
