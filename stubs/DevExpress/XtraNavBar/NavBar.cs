// Stands in for DevExpress.XtraNavBar (no package is served): a bar of group headers, each group showing its
// control container below its header while expanded (or, as a navigation pane, the active group's container).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, ControlContainer }
    public enum NavPaneState { Expanded, Collapsed }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarCalcGroupClientHeightEventArgs : NavBarGroupEventArgs
    {
        public NavBarCalcGroupClientHeightEventArgs(NavBarGroup group, int height) : base(group) { Height = height; }
        public int Height { get; set; }
    }
    public delegate void NavBarCalcGroupClientHeightEventHandler(object sender, NavBarCalcGroupClientHeightEventArgs e);

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : Component
    {
        private bool _expanded;
        private bool _visible = true;
        private string _caption;

        public event NavBarCalcGroupClientHeightEventHandler CalcGroupClientHeight;

        public NavBarControl NavBar { get; internal set; }
        public string Name { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; Changed(); } }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public int GroupClientHeight { get; set; } = 100;
        public int LargeImageIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        public bool Expanded { get { return _expanded; } set { _expanded = value; if (value && NavBar != null) NavBar.ActiveGroup = this; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

        internal int CalcClientHeight(int height)
        {
            var e = new NavBarCalcGroupClientHeightEventArgs(this, height);
            if (CalcGroupClientHeight != null) CalcGroupClientHeight(this, e);
            return e.Height;
        }

        private void Changed() { if (NavBar != null) NavBar.PerformLayout(); }
    }

    public class NavBarGroupCollection : DXCollection<NavBarGroup>
    {
        private readonly NavBarControl _owner;
        internal NavBarGroupCollection(NavBarControl owner) { _owner = owner; }
        public NavBarGroup this[string caption] { get { return this.FirstOrDefault(g => g.Caption == caption || g.Name == caption); } }
        public void AddRange(NavBarGroup[] groups) { base.AddRange(groups); }
        protected override void OnItemAdded(NavBarGroup item) { item.NavBar = _owner; }
    }

    public class OptionsNavPane
    {
        private readonly NavBarControl _owner;
        private NavPaneState _state;
        internal OptionsNavPane(NavBarControl owner) { _owner = owner; }
        /// <summary>
        /// ExpandedWidth is stored but never read, and a Collapsed state here only hides the active
        /// group's container while the headers keep the control's full width; a DevExpress
        /// navigation pane shrinks to a narrow strip when collapsed.
        /// </summary>
        public int ExpandedWidth { get; set; } = 180;
        public NavPaneState NavPaneState { get { return _state; } set { _state = value; _owner.PerformLayout(); } }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Headers are always this fixed height here, whatever the font or paint style; DevExpress
        /// works out header height from the view and font.
        /// </summary>
        private const int HeaderHeight = 26;
        private NavBarGroup _activeGroup;
        private NavBarViewInfo viewInfo = new NavBarViewInfo();
        private ExplorerBarNavGroupPainter groupPainter = new ExplorerBarNavGroupPainter();
        private Font _boldFont;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Groups.Changed += (s, e) => PerformLayout();
            OptionsNavPane = new OptionsNavPane(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public NavBarGroupCollection Groups { get; private set; }
        public OptionsNavPane OptionsNavPane { get; private set; }
        public NavBarViewKind PaintStyleKind { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        /// <summary>
        /// BorderStyle is stored but OnPaint never draws a border; DevExpress paints the control's
        /// border in the chosen style.
        /// </summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public NavBarGroup ActiveGroup
        {
            get { return _activeGroup; }
            set
            {
                if (_activeGroup == value) return;
                _activeGroup = value;
                PerformLayout();
                Invalidate();
                if (ActiveGroupChanged != null) ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
            }
        }

        private bool IsPane { get { return PaintStyleKind == NavBarViewKind.NavigationPane; } }

        /// <summary>Headers top to bottom; an explorer bar shows each expanded group's container under its header,
        /// a navigation pane shows the active group's container above the headers.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var groups = Groups.Where(g => g.Visible).ToList();
            if (_activeGroup == null && groups.Count > 0) _activeGroup = groups.FirstOrDefault(g => g.Expanded) ?? groups[0];
            viewInfo.Client = ClientRectangle;
            viewInfo.Groups.Clear();
            var collapsed = OptionsNavPane.NavPaneState == NavPaneState.Collapsed && IsPane;
            var y = 0;
            if (IsPane)
            {
                var paneHeight = Math.Max(0, Height - groups.Count * HeaderHeight);
                foreach (var group in Groups.Where(g => g.ControlContainer != null))
                {
                    var shown = group == _activeGroup && group.Visible && !collapsed;
                    group.ControlContainer.Visible = shown;
                    if (shown) { AddContainer(group); group.ControlContainer.Bounds = new Rectangle(0, HeaderHeight, Width, Math.Max(0, paneHeight - HeaderHeight)); }
                }
                y = paneHeight;
                foreach (var group in groups) { viewInfo.Groups[group] = new NavGroupInfoArgs(new Rectangle(0, y, Width, HeaderHeight)); y += HeaderHeight; }
            }
            else
            {
                foreach (var group in groups) viewInfo.Groups[group] = new NavGroupInfoArgs(new Rectangle(0, 0, Width, HeaderHeight));
                foreach (var group in groups)
                {
                    viewInfo.Groups[group].Bounds = new Rectangle(0, y, Width, HeaderHeight);
                    y += HeaderHeight;
                    if (group.ControlContainer == null) continue;
                    group.ControlContainer.Visible = group.Expanded;
                    if (!group.Expanded) continue;
                    AddContainer(group);
                    var height = Math.Max(0, group.CalcClientHeight(group.GroupClientHeight));
                    group.ControlContainer.Bounds = new Rectangle(0, y, Width, height);
                    y += height;
                }
                foreach (var group in Groups.Where(g => !g.Visible && g.ControlContainer != null)) group.ControlContainer.Visible = false;
            }
            Invalidate();
        }

        private void AddContainer(NavBarGroup group) { if (group.ControlContainer.Parent != this) Controls.Add(group.ControlContainer); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var pair in viewInfo.Groups)
            {
                var bounds = pair.Value.Bounds;
                ControlPaint.DrawButton(e.Graphics, bounds, pair.Key == _activeGroup && IsPane ? ButtonState.Checked : ButtonState.Normal);
                var images = ImageCollection.ToImageList(SmallImages);
                var x = bounds.X + 6;
                if (images != null && pair.Key.SmallImageIndex >= 0 && pair.Key.SmallImageIndex < images.Images.Count)
                {
                    e.Graphics.DrawImage(images.Images[pair.Key.SmallImageIndex], x, bounds.Y + (bounds.Height - images.ImageSize.Height) / 2);
                    x += images.ImageSize.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, pair.Key.Caption, _boldFont ?? (_boldFont = new Font(Font, FontStyle.Bold)), new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var hit = viewInfo.Groups.FirstOrDefault(p => p.Value.Bounds.Contains(e.Location)).Key;
            if (hit == null) return;
            if (IsPane) ActiveGroup = hit;
            else { hit.Expanded = !hit.Expanded; ActiveGroup = hit; }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavGroupInfoArgs
    {
        public NavGroupInfoArgs(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; set; }
        public Rectangle FooterBounds { get; set; }
    }

    /// <summary>Where a nav bar's client area and group headers are.</summary>
    public class NavBarViewInfo
    {
        internal readonly Dictionary<NavBarGroup, NavGroupInfoArgs> Groups = new Dictionary<NavBarGroup, NavGroupInfoArgs>();
        public Rectangle Client { get; internal set; }
        public NavGroupInfoArgs GetGroupInfo(NavBarGroup group) { NavGroupInfoArgs info; return Groups.TryGetValue(group, out info) ? info : null; }
    }

    /// <summary>Explorer-bar groups have no footer: its bounds are an empty strip under the header.</summary>
    public class ExplorerBarNavGroupPainter
    {
        public void CalcFooterBounds(NavGroupInfoArgs info, Rectangle bounds)
        {
            info.FooterBounds = new Rectangle(bounds.X, bounds.Bottom, bounds.Width, 0);
        }
    }
}
