/*
 * Two kinds of advice item: a base item and a risk item.
 */
namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{
	public enum AdviceItemType
	{
		Base = 0,
		Risk = 1
	}
}
