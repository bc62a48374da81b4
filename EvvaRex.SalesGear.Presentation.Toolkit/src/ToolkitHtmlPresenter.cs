/*
 * Presents a single ToolkitItem through an IToolkitHtmlView, relying on the base subject presenter
 * and supplying only a fixed image index and caption.
 */
using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Toolkit
{
	public class ToolkitHtmlPresenter : SubjectPresenter<IToolkitHtmlView, ToolkitItem>
	{
		public ToolkitHtmlPresenter(IToolkitHtmlView view)
			: base(view)
		{
		}

		public override int ImageIndex
		{
			get { return 4; }
		}

		public override string Text
		{
			get { return "Marketing Toolkit"; }
		}
	}
}
