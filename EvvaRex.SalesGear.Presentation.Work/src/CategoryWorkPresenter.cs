/*
 * Lists the categories for the current intermediary and opens a WorkListPresenter in a tab on
 * activation. The view then steers that list's category and item-type filters. It also lets the
 * view create new work for a category through CreateNewWorkCommand. Activate must run before the
 * view calls SelectCategory or SelectTypeFilter, because _workListPresenter is null until then.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    public class CategoryWorkPresenter : Presenter<ICategoryWorkView>
    {
        private readonly IUIContext _context;
        /// <summary>
        /// Owned by this presenter: it is created in Activate and disposed in Dispose unless it is
        /// already disposed.
        /// </summary>
        private WorkListPresenter _workListPresenter;

        public CategoryWorkPresenter(ICategoryWorkView view, IUIContext context)
            : base(view)
        {
            _context = context;
            view.CreateWork = CreateWork;
            view.SelectCategory = SelectCategory;
            view.SelectTypeFilter = SelectTypeFilter;
        }

        public WorkListPresenter WorkListPresenter
        {
            get { return _workListPresenter; }
        }

        private void SelectCategory(CategoryInfo category)
        {
            _workListPresenter.FilterByCategory(category);
        }

        private void SelectTypeFilter(ItemType type)
        {
            _workListPresenter.FilterByItemType(type);
        }

        private void CreateWork(CategoryInfo category)
        {
            var newWorkCommand = new CreateNewWorkCommand(_context, category);
            // The command is built with new, so BuildUp is what fills its container-supplied
            // members before Execute runs.
            IocContainer.BuildUp(newWorkCommand);
            newWorkCommand.Execute();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_workListPresenter != null && !_workListPresenter.IsDisposed)
            {
                _workListPresenter.Dispose();
            }
        }


        public override void Activate()
        {
            base.Activate();

            _workListPresenter = ApplicationController.RunInTab<WorkListPresenter>();

            var intermediary = _context.GetContext<Intermediary>();
            View.Activate(CategoryInfos.CategoriesByTerritory(intermediary.SalesOffice.Territory, intermediary.SalesOffice.Channel == Channels.OMGSADV || intermediary.SalesOffice.Channel == Channels.OMGSBD || intermediary.SalesOffice.Channel == Channels.OMGSBR));
            // Starts the list unfiltered, using the All category and the All item type.
            SelectCategory(CategoryInfos.All);
            SelectTypeFilter(ItemType.All);
        }
    }
}
