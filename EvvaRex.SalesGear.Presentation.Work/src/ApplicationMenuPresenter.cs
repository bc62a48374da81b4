using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;

    /// <summary>
    /// The application menu: the "new work" menu of the logged-on intermediary and the list of
    /// recently opened work items. One instance lives for the whole session.
    /// </summary>
    public class ApplicationMenuPresenter : Presenter<IApplicationMenuView>
    {
        private readonly IUIContext _context;

        public ApplicationMenuPresenter(IApplicationMenuView view, IUIContext context)
            : base(view)
        {
            _context = context;
            view.LoadMRUItem = LoadMruItem;
        }

        /// <summary>
        /// Rebuilds the new-work menu for the intermediary now logged on; with none, the menu is
        /// left as it is.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            var intermediary = _context.GetContext<Intermediary>();
            if (intermediary == null || intermediary.SalesOffice == null)
                return;
            var office = intermediary.SalesOffice;
            // The same channels as the work list's categories pick the GS menu.
            var menu = new WorkMenu().FindAll(office.Territory, office.Channel == Channels.OMGSADV || office.Channel == Channels.OMGSBD || office.Channel == Channels.OMGSBR);
            View.BuildNewMenu(menu, CreateNewWork);
        }

        private void CreateNewWork(WorkMenuItem item)
        {
            WorkCommand.ExecuteHelper(() => new CreateNewWorkCommand(_context, item), IocContainer);
        }

        /// <summary>
        /// An entry whose work item no longer exists (deleted since) is dropped from the list.
        /// </summary>
        private void LoadMruItem(IMruItem item)
        {
            var workItem = IocContainer.Resolve<IWorkService>().GetById(((MruWorkItem)item).Id);
            if (workItem == null)
            {
                View.RemoveMruItem(item);
                return;
            }
            WorkCommand.ExecuteHelper(() => new LoadWorkCommand(workItem), IocContainer);
        }

        /// <summary>
        /// Puts the opened work item at the top of the recently used list, once.
        /// </summary>
        public void WorkItemLoaded(BaseWorkItem workItem)
        {
            View.RemoveMruItem(workItem.Id);
            View.AddMRUItem(workItem.Id, workItem.Description);
        }
    }
}
