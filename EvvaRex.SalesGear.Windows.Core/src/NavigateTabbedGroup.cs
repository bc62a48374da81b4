/*
 * Steps through the tabs of a layout TabbedControlGroup as one level of a navigator hierarchy, in
 * the same way as NavigateTabControl. The child of the selected tab can be a nested tabbed group,
 * a view whose navigator is stored in its layout item's Tag, or a tab control. Nested groups and
 * tab controls get new wrapper objects on each lookup, so all position state lives in the controls
 * themselves.
 */
using System;
using System.Linq;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class NavigateTabbedGroup : INavigator
    {
        private readonly TabbedControlGroup _tabGroup;

        public NavigateTabbedGroup(TabbedControlGroup tabGroup)
        {
            _tabGroup = tabGroup;
        }

        public TabbedControlGroup TabGroup
        {
            get { return _tabGroup; }
        }

        /// <summary>
        /// The selected tab's items are checked in order and the first one that qualifies wins;
        /// items of other kinds are skipped.
        /// </summary>
        public INavigator GetChild()
        {
            if (_tabGroup.SelectedTabPage == null) return null;
            foreach (var item in _tabGroup.SelectedTabPage.Items)
            {
                if (item is TabbedControlGroup)
                    return new NavigateTabbedGroup((TabbedControlGroup)item);
                if (item is LayoutControlItem)
                {
                    var layout = (LayoutControlItem)item;
                    // The layout item's Tag is cast to INavigator; a null Tag yields null.
                    if (layout.Control is IView)
                        return (INavigator)layout.Tag;
                    if (layout.Control is DevExpress.XtraTab.XtraTabControl)
                        return new NavigateTabControl((DevExpress.XtraTab.XtraTabControl)layout.Control);
                }
            }
            return null;
        }

        public NavigationState Status
        {
            get
            {
                var child = GetChild();
                var state = NavigationState.None;
                if (child != null)
                    state = child.Status;

                // When no child exists or the child reports None, the position comes from this
                // group's tab index: index 0 gives First, the final index gives Last, and any
                // other index gives Middle.
                if (state == NavigationState.None)
                {
                    if (_tabGroup.SelectedTabPageIndex == 0)
                        return NavigationState.First;
                    if (_tabGroup.SelectedTabPageIndex == _tabGroup.TabPages.Count - 1)
                        return NavigationState.Last;
                    return NavigationState.Middle;
                }
                return state;
            }
        }

        private bool Navigate(Func<INavigator, bool> action)
        {
            var child = GetChild();
            return child != null && action(child);
        }

        public bool First()
        {
            _tabGroup.SelectedTabPageIndex = 0;
            return Navigate(c => c.First());
        }

        public bool Previous()
        {
            // A true result from the child is passed on only while an earlier tab exists.
            // Otherwise the previous tab is selected, its child is sent to Last, and the method
            // returns true even if that new tab has no child.
            var result = Navigate(c => c.Previous());
            if (result)
                return _tabGroup.SelectedTabPageIndex > 0;

            if (_tabGroup.SelectedTabPageIndex > 0)
            {
                _tabGroup.SelectedTabPageIndex -= 1;
                Navigate(c => c.Last());
                return true;
            }
            return false;
        }

        public bool Next()
        {
            // hasLast is computed after the child moves, and the child cannot change this group's
            // tab. On the last tab, the method therefore returns false whether or not the child
            // moved.
            var result = Navigate(c => c.Next());            
            bool hasLast = _tabGroup.SelectedTabPageIndex == _tabGroup.TabPages.Count - 1;
            if (result) return !hasLast;
            
            if (!hasLast)
            {
                _tabGroup.SelectedTabPageIndex += 1;
                Navigate(c => c.First());
                return true;
            }
            return false;
        }

        public bool Last()
        {
            // With no tabs this sets the index to -1.
            _tabGroup.SelectedTabPageIndex = _tabGroup.TabPages.Count - 1;
            return Navigate(c => c.Last());
        }
    }
}
