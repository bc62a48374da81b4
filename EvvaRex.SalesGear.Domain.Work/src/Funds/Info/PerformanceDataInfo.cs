/*
 * Holds a fund's benchmark and performance fee details as text; only the class and its subclasses
 * can set them.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class PerformanceDataInfo
    {
        public virtual string Benchmark { get; protected set; }
        public virtual string PerformanceAtBenchmark { get; protected set; }
        public virtual string MinPerformanceFee { get; protected set; }
        public virtual string MaxPerformanceFee { get; protected set; }
    }
}
