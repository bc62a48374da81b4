/*
 * Lists the submissions that belong to the intermediary taken from the UI context. The ribbon's
 * sort commands call SetSortOrder, and ColumnChanged keeps their enabled and checked states in
 * step with the view's current sort order. Activate loads the category choices, which depend on
 * the sales office's territory and channel.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    public class SubmissionListPresenter : ListPresenter<ISubmissionListView, Submission, ISubmissionService, System.Guid>
    {
        /// <summary>
        /// Read once in the constructor; GetSubjects and Activate both depend on it.
        /// </summary>
        private readonly Intermediary _intermediary;

        public SubmissionListPresenter(ISubmissionListView view, ISubmissionService service, IUIContext context)
            : base(view, service)
        {
            _intermediary = context.GetContext<Intermediary>();
            // Sets the "All" category filter in the constructor, so it is in place before the
            // first Activate.
            FilterByCategory(CategoryInfos.All);
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            // The callback is wired before the base ribbon setup so column changes in the view
            // resync the sort commands.
            View.ColumnChanged = ColumnChanged;

            base.ConfigureRibbon(state);

            // Stored so ColumnChanged and SetSortOrder can use it later; both need ConfigureRibbon
            // to have run first.
            State = state;

            State.Enable("Commands.SortAscending", () => SetSortOrder(SortOrder.Ascending));
            State.Enable("Commands.SortDescending", () => SetSortOrder(SortOrder.Descending));
            State.Enable("Commands.SortClear", () => SetSortOrder(SortOrder.None));

            State.Enable("Commands.Filter", () => View.ShowFilter());

            // Brings the sort commands into line with the view's sort order as soon as the ribbon
            // is set up.
            ColumnChanged();
        }

        public override void Activate()
        {
            base.Activate();
                // The second argument is true only when the sales office's channel is one of these
                // three.
                View.Categories = CategoryInfos.CategoriesByTerritory(_intermediary.SalesOffice.Territory, _intermediary.SalesOffice.Channel == Channels.OMGSADV || _intermediary.SalesOffice.Channel == Channels.OMGSBD || _intermediary.SalesOffice.Channel == Channels.OMGSBR);
            
        }

        public override string Text
        {
            get { return @"My Submissions"; }
        }

        public override int ImageIndex
        {
            get { return 8; }
        }

        /// <summary>
        /// Returns true on every call, so the list asks to be hidden rather than closed.
        /// </summary>
        public override bool PreferHideOverClose()
        {
            return true;
        }

        public void FilterByCategory(CategoryInfo category)
        {
            View.FilterByCategory(category);
        }

        protected override IList<Submission> GetSubjects()
        {
            return Service.GetAllByIntermediary(_intermediary);
        }

        /// <summary>
        /// With Descending active, Clear is enabled, Descending is checked and Ascending is
        /// unchecked; with None, Clear is disabled and neither is checked.
        /// </summary>
        private void ColumnChanged()
        {
            if (View.SortOrder != SortOrder.None)
                State.Enable("Commands.SortClear");
            else
                State.Disable("Commands.SortClear");

            State.Check("Commands.SortAscending", View.SortOrder == SortOrder.Ascending);
            State.Check("Commands.SortDescending", View.SortOrder == SortOrder.Descending);

            State.RefreshRibbon();
        }

        /// <summary>
        /// Setting the order on the view alone would leave the ribbon out of date, so the commands
        /// are resynced right after.
        /// </summary>
        private void SetSortOrder(SortOrder order)
        {
            View.SortOrder = order;
            ColumnChanged();
        }
    }
}
