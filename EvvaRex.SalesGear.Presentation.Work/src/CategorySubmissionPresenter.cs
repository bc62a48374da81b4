/*
 * Shows the categories available to the current intermediary and forwards the user's category
 * choice to an optional SubmissionListPresenter, which it also disposes along with itself. The
 * list presenter is assigned from outside through the property. Until it is set, category
 * selections are dropped.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
	public class CategorySubmissionPresenter : Presenter<ICategorySubmissionView>
	{
		private readonly IUIContext _context;

		public CategorySubmissionPresenter(ICategorySubmissionView view, IUIContext context)
			: base(view)
		{
			_context = context;

			view.SelectCategory = SelectCategory;
		}

		public SubmissionListPresenter SubmissionListPresenter { get; set; }

		private void SelectCategory(CategoryInfo category)
		{
			if (SubmissionListPresenter != null)
			{
				SubmissionListPresenter.FilterByCategory(category);
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (SubmissionListPresenter != null && !SubmissionListPresenter.IsDisposed)
			{
				SubmissionListPresenter.Dispose();
			}
		}

		public override void Activate()
		{
			base.Activate();

			var intermediary = _context.GetContext<Intermediary>();

			// The flag is true only for the channels OMGSADV, OMGSBD and OMGSBR. The UI context
			// must hold an Intermediary that has a sales office, or this line throws.
			View.Activate(CategoryInfos.CategoriesByTerritory(intermediary.SalesOffice.Territory, 
				intermediary.SalesOffice.Channel == Channels.OMGSADV || 
				intermediary.SalesOffice.Channel == Channels.OMGSBD || 
				intermediary.SalesOffice.Channel == Channels.OMGSBR));
		}
	}
}
