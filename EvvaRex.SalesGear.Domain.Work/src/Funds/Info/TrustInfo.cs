/*
 * Int-keyed reference record exposing asset allocations, which only the class or its subclasses
 * can set.
 */
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
	public class TrustInfo : ReferenceObject<int> 
	{
        public virtual AssetAllocationInfo AssetAllocations { get; protected set; }
	}
}
