/*
 * Lists the current intermediary's work items on a "My Work" tab and ties ribbon commands to the
 * selection. Items come from the work service for the intermediary captured at construction.
 * Activate fills in the categories for that intermediary's territory and channel. The selection
 * decides whether delete, load and reports are enabled, and the sort buttons follow the view's
 * sort order. Loading goes through LoadWorkCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    public class WorkListPresenter : ListPresenter<IWorkListView, BaseWorkItem, IWorkService, Guid>
    {
        /// <summary>
        /// Captured once in the constructor. Both GetSubjects and Activate use it, so the list
        /// always follows this intermediary.
        /// </summary>
        private readonly Intermediary _intermediary;
        public WorkListPresenter(IWorkListView view, IWorkService service, IUIContext context)
            : base(view, service)
        {
            view.DeleteWorkItem = DeleteSubject;
            _intermediary = context.GetContext<Intermediary>();
            // The list starts with every category shown.
            FilterByCategory(CategoryInfos.All);
        }
        /// <summary>
        /// Deletion is refused when a selected item is in the UI context's list of open work items;
        /// the message names the first such item. Selecting X and Y with Y open shows one message
        /// and deletes neither. With no open-items list, deletion goes ahead.
        /// </summary>
        protected override void DeleteSubject()
        {
            if (Selected == null) return;
            var uiContext = IocContainer.Resolve<IUIContext>();
            var openItems = uiContext.GetContext<List<BaseWorkItem>>();
            var selected = Selected.ToList();
            if (openItems != null)
            {
                foreach (BaseWorkItem subject in selected.Where(subject => openItems.IndexOf(subject) > -1))
                {
                    MessagingService.Show(string.Format("Please close '{0}' before deleting.", subject));
                    return;
                }
            }
            base.DeleteSubject();
        }
        public void FilterByCategory(CategoryInfo category)
        {
            View.FilterByCategory(category);
        }

        public void FilterByItemType(ItemType type)
        {
            View.FilterByItemType(type);
        }
        protected override IList<BaseWorkItem> GetSubjects()
        {
            return Service.GetAllByIntermediary(_intermediary);
        }
        public override void ConfigureRibbon(RibbonState state)
        {
            // The callback is wired and State is stored before ColumnChanged runs, because
            // ColumnChanged writes to State. The final call makes the sort buttons match the
            // view's current order.
            View.ColumnChanged = ColumnChanged;
            base.ConfigureRibbon(state);
            State = state;
            State.Enable("Commands.SortAscending", () => SetSortOrder(SortOrder.Ascending));
            State.Enable("Commands.SortDescending", () => SetSortOrder(SortOrder.Descending));
            State.Enable("Commands.SortClear", () => SetSortOrder(SortOrder.None));
            State.Enable("Commands.Filter", () => View.ShowFilter());
            ColumnChanged();
        }
        public override void Activate()
        {
            base.Activate();
            // The boolean argument is true only when the sales office channel is one of the three
            // listed channels.
            View.Categories =
                CategoryInfos.CategoriesByTerritory(_intermediary.SalesOffice.Territory,
                    _intermediary.SalesOffice.Channel == Channels.OMGSADV ||
                    _intermediary.SalesOffice.Channel == Channels.OMGSBD ||
                    _intermediary.SalesOffice.Channel == Channels.OMGSBR);
        }

        public override string Text
        {
            get
            {
                return "My Work";
            }
        }

        public override int ImageIndex
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Reports a preference for hiding this tab rather than closing it.
        /// </summary>
        public override bool PreferHideOverClose()
        {
            return true;
        }
        /// <summary>
        /// After the base class records the selection, delete is enabled for any non-empty
        /// selection. Load and reports are considered only when exactly one item is selected. Load
        /// needs both the item and its category to allow loading; otherwise Load and the three
        /// related commands are disabled.
        /// </summary>
        protected override void SelectSubjects(IEnumerable<BaseWorkItem> items)
        {
            base.SelectSubjects(items);
            if (State == null) return;

            if (Selected != null && Selected.Count() > 0)
            {
                State.Enable("Commands.Delete", DeleteSubject);
            }
            else
            {
                State.Disable("Commands.Delete");
            }

            if (Selected != null && Selected.Count() == 1)
            {
                // Takes the first of the passed items rather than the first of Selected.
                var workItem = items.FirstOrDefault();
                if (workItem != null)
                {
                    if (workItem.CanLoad && workItem.Category.CanLoad)
                    {
                        State.Enable("Commands.Load", DisplayWork);
                       
                    }
                    else
                    {
                        State.Disable("Commands.Load",
                            "Commands.Email",
							"Commands.SaveAsFile",
							"Commands.SaveAsNewItem");
                    }

                    if (workItem.Reports.Count > 0)
                    {
                        State.Enable("Commands.Editor.Reports", ProcessReports);
                    }
                    else
                    {
                        State.Disable("Commands.Editor.Reports");
                    }
                }
            }
            else
            {
                State.Disable("Commands.Editor.Reports", "Commands.Load",  "Commands.Email", "Commands.SaveAsFile", "Commands.SaveAsNewItem");
            }
            State.RefreshRibbon();
        }
        
        /// <summary>
        /// Sort clear is available only while a sort order is set. The ascending and descending
        /// buttons are checked to match the view, and with None both are cleared.
        /// </summary>
        private void ColumnChanged()
        {
            if (View.SortOrder != SortOrder.None)
            {
                State.Enable("Commands.SortClear");
            }
            else
            {
                State.Disable("Commands.SortClear");
            }
            State.Check("Commands.SortAscending", View.SortOrder == SortOrder.Ascending);
            State.Check("Commands.SortDescending", View.SortOrder == SortOrder.Descending);
            State.RefreshRibbon();
        }

        void SetSortOrder(SortOrder order)
        {
            View.SortOrder = order;
            ColumnChanged();
        }
        /// <summary>
        /// Copies the first selected item's reports into a collection and shows them in the modal
        /// report list.
        /// </summary>
        private void ProcessReports()
        {
            var items = new System.Collections.ObjectModel.Collection<IReport>();
            foreach (var report in Selected.FirstOrDefault().Reports)
            {
                items.Add(report);
            }
            var parameters = new ReportListParameters(items, false, null);
            ApplicationController.RunModal<ReportListPresenter, ReportListParameters>(ref parameters, false);
        }

        /// <summary>
        /// Opening an item runs LoadWorkCommand through WorkCommand.ExecuteHelper with this
        /// presenter's container.
        /// </summary>
        protected override void ActivateSubject(BaseWorkItem subject)
        {
            WorkCommand.ExecuteHelper<LoadWorkCommand>(() => new LoadWorkCommand(subject), IocContainer);
        }

        private void DisplayWork()
        {
            if (Selected == null) return;
            ActivateSubject(Selected.FirstOrDefault());
        }

        /// <summary>
        /// Email, save-as-file and save-as-new each run their own command on the first selected
        /// item.
        /// </summary>
        private void EmailWork()
        {
            WorkCommand.ExecuteHelper<EMailWorkCommand>(() => new EMailWorkCommand(Selected.FirstOrDefault()), IocContainer);
        }

        private void SaveAsFileWork()
        {
            WorkCommand.ExecuteHelper<SaveAsFileWorkCommand>(() => new SaveAsFileWorkCommand(Selected.FirstOrDefault()), IocContainer);
        }

        private void SaveAsNewWork()
        {
            WorkCommand.ExecuteHelper<SaveNewWorkCommand>(() => new SaveNewWorkCommand(Selected.FirstOrDefault()), IocContainer);
        }
    }
}
