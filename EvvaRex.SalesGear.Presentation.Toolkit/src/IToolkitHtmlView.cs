using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Toolkit
{
	/// <summary>
	/// Shows one toolkit item as a page.
	/// </summary>
	public interface IToolkitHtmlView : ISubjectView<ToolkitItem>
	{
	}
}
