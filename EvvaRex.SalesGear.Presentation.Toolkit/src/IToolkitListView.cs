using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Toolkit
{
	/// <summary>
	/// Index and search of the toolkit items.
	/// </summary>
	public interface IToolkitListView : IListView<ToolkitItem>
	{
	}
}
