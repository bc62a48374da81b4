/*
 * How one product links to another: as accelerator or as parent.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
	public enum LinkType
	{
		Accelerator = 0,
		Parent = 1
	}
}
