/*
 * Steps through the pages of a DevExpress tab control as one level of a navigator hierarchy. Each
 * move is first offered to the selected page's child navigator, taken from the page's Tag, and
 * only when the child cannot move does this level change the selected page. Status reports the
 * child's position and falls back to this control's page index.
 */
using System;
using System.Linq;
using DevExpress.XtraTab;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    class NavigateTabControl : INavigator
    {
        private readonly XtraTabControl _tabGroup;

        public NavigateTabControl(XtraTabControl tabGroup)
        {
            _tabGroup = tabGroup;
        }

        /// <summary>
        /// Returns the page's Tag only if the page directly contains an IView control; a null Tag
        /// gives null, and a Tag that is not an INavigator throws on the cast.
        /// </summary>
        public INavigator GetChild()
        {
            if (_tabGroup.SelectedTabPage == null) return null;
            foreach (Control control in _tabGroup.SelectedTabPage.Controls)
            {
                if (control is IView)
                    return (INavigator)_tabGroup.SelectedTabPage.Tag;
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

                // The child decides the position unless it reports None. With a single page, index
                // 0 is reported as First, never as Last.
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
            // Returns false when there is no child navigator.
            return child != null && action(child);
        }

        public bool First()
        {
            _tabGroup.SelectedTabPageIndex = 0;
            return Navigate(c => c.First());
        }

        public bool Previous()
        {
            // If the child moved back, the result says whether earlier pages still exist.
            // Otherwise the previous page is selected and its child is placed at its last
            // position.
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
            var result = Navigate(c => c.Next());
            // For example, with 3 pages at index 1, a failed child Next moves to index 2, calls
            // First on the new child, and returns true. At index 2, the method returns false even
            // when the child itself moved.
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
            // The page changes even if the page has no child, and in that case the method returns
            // false.
            _tabGroup.SelectedTabPageIndex = _tabGroup.TabPages.Count - 1;
            return Navigate(c => c.Last());
        }
    }
}
