/*
 * Int-keyed reference record naming a product that can be combined and whether multiples of it are
 * allowed.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
	public class ProductCombinationInfo : ReferenceObject<int> 
	{
		public virtual ProductInfo CombinedProduct { get; protected set; }
		public virtual bool AllowMultiples { get; protected set; }
	}
}
