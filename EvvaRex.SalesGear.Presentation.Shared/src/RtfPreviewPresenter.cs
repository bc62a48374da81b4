/*
 * Shows an RTF report in a paged preview tab and keeps the ribbon's page navigation buttons in
 * step with the current page. The view calls RefreshState through the callback set in the
 * constructor, and each navigation command navigates first and then refreshes. RefreshState relies
 * on the ribbon state that ConfigureRibbon stores.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class RtfPreviewPresenter : PreviewPresenter<IRtfPreview>
    {
        RibbonState _state;

        public RtfPreviewPresenter(IRtfPreview view, IMessagingService service)
            : base(view, service)
        {
            view.RefreshRibbon = RefreshState;
        }

        public override void Activate()
        {
            base.Activate();

            View.DataChanged(Subject.DataChanged);
        }

        /// <summary>
        /// With five pages, page 0 disables First/Previous and enables Next/Last, while page 4 does
        /// the reverse. A single page disables all four buttons.
        /// </summary>
        private void RefreshState()
        {
            if (View.CurrentPage > 0)
                _state.Enable(CommandNames.Preview.First, CommandNames.Preview.Previous);
            else
                _state.Disable(CommandNames.Preview.First, CommandNames.Preview.Previous);

            if (View.CurrentPage < View.PageCount - 1)
                _state.Enable(CommandNames.Preview.Next, CommandNames.Preview.Last);
            else
                _state.Disable(CommandNames.Preview.Next, CommandNames.Preview.Last);

            _state.RefreshRibbon();
        }

        private void NavigateAndRefreshState(NavigateTo to)
        {
            View.Navigate(to);
            RefreshState();
        }

        /// <summary>
        /// Resets the view to 100 percent and sets the ribbon zoom control back to 100 to match.
        /// </summary>
        private void Zoom100()
        {
            View.Zoom(100);
            _state.Enable(CommandNames.Preview.Zoom, 100);
            _state.RefreshRibbon();
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            // The state is stored before the RefreshState call below, which sets the initial
            // button states.
            _state = state;
            state.Enable(CommandNames.Preview.Print, () => View.Print(false));
            state.Enable(CommandNames.Preview.QuickPrint, () => View.Print(true));
            state.Enable(CommandNames.Preview.Save, () => { Save(); });
            state.Enable(CommandNames.Preview.First, () => NavigateAndRefreshState(NavigateTo.First));
            state.Enable(CommandNames.Preview.Previous, () => NavigateAndRefreshState(NavigateTo.Previous));
            state.Enable(CommandNames.Preview.Next, () => NavigateAndRefreshState(NavigateTo.Next));
            state.Enable(CommandNames.Preview.Last, () => NavigateAndRefreshState(NavigateTo.Last));
            state.Enable(CommandNames.Zoom, 100, zoom => View.Zoom((int)zoom));
            state.Enable(CommandNames.Preview.Zoom, () => Zoom100());
            
            RefreshState();
        }
    }
}
