/*
 * Lists toolkit items and decides what activating one does: items with body text take the base
 * activation path, otherwise the item's local file is started.
 */
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Toolkit;
using System.IO;
using System.Diagnostics;

namespace EvvaRex.SalesGear.Presentation.Toolkit
{
	public class ToolkitListPresenter : ListPresenter<IToolkitListView, ToolkitItem, ToolkitService, int>
	{
		public ToolkitListPresenter(IToolkitListView view, ToolkitService service)
			: base(view, service)
		{
		}

		protected override void ActivateSubject(ToolkitItem subject)
		{
			if (!string.IsNullOrEmpty(subject.Body))
			{
				// Body text takes precedence, so the local file is not checked when a body exists.
				base.ActivateSubject(subject);
				return;
			}
			else if (File.Exists(subject.FullLocalPath))
			{
				Process.Start(subject.FullLocalPath);
			}
		}
	}
}
