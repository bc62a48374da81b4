// Stands in for DevExpress.XtraLayout.LayoutControl and its groups (no package is served): a control that places
// its items' controls by each item's location and size in its group, stretching the items at a group's right and
// bottom edges as the control grows, and paints captions, group borders and tab headers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public class LayoutGroupItemCollection : DXCollection<BaseLayoutItem>
    {
        private readonly LayoutGroup _group;
        public LayoutGroupItemCollection(LayoutGroup group) { _group = group; }
        public void AddRange(BaseLayoutItem[] items) { base.AddRange(items); }
        protected override void OnItemAdded(BaseLayoutItem item) { item.Parent = _group; }
    }

    public class TabbedGroupsCollection : DXCollection<LayoutGroup>
    {
        private readonly TabbedControlGroup _owner;
        public TabbedGroupsCollection(TabbedControlGroup owner) { _owner = owner; }
        public void AddRange(BaseLayoutItem[] pages) { foreach (var page in pages) Add((LayoutGroup)page); }
        protected override void OnItemAdded(LayoutGroup item) { item.Parent = null; item.TabOwner = _owner; }
    }

    public class OptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    /// <summary>Items placed inside a rectangle, with or without a captioned border.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private bool _expanded = true;
        private bool _groupBordersVisible = true;

        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            Items.Changed += (s, e) => Changed();
            AppearanceGroup = new AppearanceObject();
            OptionsItemText = new OptionsItemText();
            Padding = new Padding(0);
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public AppearanceObject AppearanceGroup { get; private set; }
        public OptionsItemText OptionsItemText { get; private set; }
        public bool AllowDrawBackground { get; set; } = true;
        public bool BackgroundImageVisible { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool GroupBordersVisible { get { return _groupBordersVisible; } set { _groupBordersVisible = value; Changed(); } }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Changed(); } }
        internal TabbedControlGroup TabOwner { get; set; }

        public new LayoutControl Owner { get { return TabOwner != null ? TabOwner.Owner : base.Owner; } }

        internal virtual bool ShowsChild(BaseLayoutItem item) { return _expanded; }

        internal new bool Visible { get { return TabOwner != null ? TabOwner.Visible && TabOwner.SelectedTabPage == this : base.Visible; } }

        /// <summary>Adds an item below the others; it takes the group's width.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem(LayoutControlItem item)
        {
            Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Name = control.Name };
            item.AutoPlaced = true;
            Items.Add(item);
            item.Control = control;
            return item;
        }

        public LayoutControlItem AddItem(string text) { return (LayoutControlItem)AddItem(new LayoutControlItem { Text = text }); }

        public LayoutControlItem AddItem() { return (LayoutControlItem)AddItem(new LayoutControlItem()); }

        public TabbedControlGroup AddTabbedGroup() { return (TabbedControlGroup)AddItem(new TabbedControlGroup()); }

        public LayoutControlGroup AddGroup(string text) { return (LayoutControlGroup)AddItem(new LayoutControlGroup { Text = text }); }

        /// <summary>Removes every item; their controls are hidden once out of the group (hiding one lays the group out again,
        /// which would show the controls of the items still in it).</summary>
        public void Clear()
        {
            var items = Items.ToList();
            Items.Clear();
            foreach (var item in items) item.HideAll();
        }

        /// <summary>The rectangle the group's items share.</summary>
        internal Rectangle ClientBounds(Rectangle bounds)
        {
            if (!GroupBordersVisible) return Padding.Deflate(bounds);
            var captionHeight = TextVisible ? (AppearanceGroup.Options.UseFont ? AppearanceGroup.Font.Height : Control.DefaultFont.Height) + 8 : 4;
            return Padding.Deflate(new Rectangle(bounds.X + 4, bounds.Y + captionHeight, Math.Max(0, bounds.Width - 8), Math.Max(0, bounds.Height - captionHeight - 4)));
        }

        /// <summary>The height the group takes in its parent: expanded, it grows to hold its items as they are placed in
        /// it, and the items below it move down, as the library's groups do.</summary>
        internal override int PlacedHeight
        {
            get
            {
                // A collapsed group keeps its designed height here, whereas the library's
                // collapsed group shrinks to its caption bar and the items below it move up.
                if (!_expanded) return Size.Height;
                var chrome = 1000 - ClientBounds(new Rectangle(0, 0, Size.Width, 1000)).Height;
                return Math.Max(Size.Height, Places().Select(p => p.Item2.Bottom).DefaultIfEmpty(0).Max() + chrome);
            }
        }

        /// <summary>Where the items with a place of their own sit in the group: at their location, moved down by what
        /// the items above them have grown, no taller than their custom constraints let them be.</summary>
        private List<Tuple<BaseLayoutItem, Rectangle>> Places()
        {
            var places = new List<Tuple<BaseLayoutItem, Rectangle>>();
            foreach (var item in Items.Where(i => !Stacked(i)).OrderBy(i => i.Location.Y))
            {
                var top = item.Location.Y;
                foreach (var above in places.Where(p => p.Item1.Location.Y + p.Item1.Size.Height <= item.Location.Y
                    && p.Item1.Location.X < item.Location.X + item.Size.Width && item.Location.X < p.Item1.Location.X + p.Item1.Size.Width))
                    top = Math.Max(top, above.Item2.Bottom + item.Location.Y - above.Item1.Location.Y - above.Item1.Size.Height);
                places.Add(Tuple.Create(item, new Rectangle(item.Location.X, top, item.Size.Width, item.Constrain(new Size(item.Size.Width, item.PlacedHeight)).Height)));
            }
            return places;
        }

        /// <summary>Places the items: those with a place of their own by it (stretching those that reach the group's
        /// right or bottom edge by what the group has grown), the rest stacked below them sharing the room left.</summary>
        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            var client = ClientBounds(bounds);
            var placed = Places();
            var designed = new Size(placed.Count == 0 ? client.Width : placed.Max(p => p.Item2.Right), placed.Count == 0 ? 0 : placed.Max(p => p.Item2.Bottom));
            var dx = client.Width - designed.Width;
            var dy = client.Height - designed.Height;
            foreach (var place in placed)
            {
                var size = place.Item2.Size;
                if (place.Item2.Right >= designed.Width) size.Width = Math.Max(0, size.Width + dx);
                if (place.Item2.Bottom >= designed.Height && !Items.Any(i => i.AutoPlaced)) size.Height = Math.Max(0, size.Height + dy);
                size = place.Item1.Constrain(size);
                place.Item1.Arrange(new Rectangle(client.X + place.Item2.X, client.Y + place.Item2.Y, size.Width, size.Height));
            }
            var stacked = Items.Where(i => Stacked(i) && i.Visible).ToList();
            var top = client.Y + designed.Height;
            var split = stacked.FindIndex(i => !i.AutoPlaced);
            if (split < 0) Stack(stacked, client, top, client.Bottom);
            else
            {
                var y = Math.Max(top, Math.Min(client.Y + stacked[split].Location.Y, client.Bottom - 5));
                Stack(stacked.Take(split), client, top, y);
                Stack(stacked.Skip(split), client, y, client.Bottom);
            }
            foreach (var item in Items.Where(i => Stacked(i) && !i.Visible)) item.HideAll();
        }

        /// <summary>Stacked: added without a place, or a splitter moved among such items, which parts them at its place.</summary>
        private bool Stacked(BaseLayoutItem item) { return item.AutoPlaced || item is SplitterItem && Items.Any(i => i.AutoPlaced); }

        /// <summary>Stacks the items from top to bottom: those of a custom minimum height (and splitters) take it, the
        /// others share the room left, as the library ignores a minimum size unless the constraints are custom.</summary>
        private static void Stack(IEnumerable<BaseLayoutItem> items, Rectangle client, int top, int bottom)
        {
            Func<BaseLayoutItem, bool> fixedSize = i => i.SizeConstraintsType == SizeConstraintsType.Custom && i.MinSize.Height > 0 || i is SplitterItem;
            var fixedHeight = items.Where(fixedSize).Sum(i => Math.Max(i.MinSize.Height, 5));
            var flexible = items.Count(i => !fixedSize(i));
            var share = flexible == 0 ? 0 : Math.Max(0, bottom - top - fixedHeight) / flexible;
            foreach (var item in items)
            {
                var height = fixedSize(item) ? Math.Max(item.MinSize.Height, 5) : share;
                item.Arrange(new Rectangle(client.X, top, client.Width, height));
                top += height;
            }
        }

        internal override void HideAll() { foreach (var item in Items) item.HideAll(); }

        internal override void Paint(Graphics graphics, Font font)
        {
            if (!Visible) return;
            // Only a plain border and the caption, in the system text colour, are painted, with no
            // background and no expand button, whereas the library paints the group's skin, uses
            // AppearanceGroup's colours and draws an expand button when ExpandButtonVisible is
            // set.
            if (GroupBordersVisible)
            {
                var captionFont = AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : font;
                var caption = new Rectangle(Bounds.X + 4, Bounds.Y, Bounds.Width - 8, captionFont.Height + 6);
                ControlPaint.DrawBorder(graphics, Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                if (TextVisible) TextRenderer.DrawText(graphics, Text, captionFont, caption, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            foreach (var item in Items) item.Paint(graphics, font);
        }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (var item in Items)
            {
                yield return item;
                var group = item as LayoutGroup;
                if (group != null) foreach (var child in group.AllItems()) yield return child;
                var tabs = item as TabbedControlGroup;
                if (tabs != null) foreach (var page in tabs.TabPages) { yield return page; foreach (var child in page.AllItems()) yield return child; }
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
        public LayoutControlGroup(LayoutControl owner) { _owner = owner; }
    }

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup page, LayoutGroup prevPage) { Page = page; PrevPage = prevPage; }
        public LayoutGroup Page { get; private set; }
        public LayoutGroup PrevPage { get; private set; }
    }
    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    /// <summary>Pages of items with a header row; only the selected page shows.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        private const int HeaderHeight = 24;
        private LayoutGroup _selected;
        private readonly List<Rectangle> _headers = new List<Rectangle>();
        private Font _boldFont;

        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupsCollection(this);
            TabPages.Changed += (s, e) => { if (_selected == null || !TabPages.Contains(_selected)) _selected = TabPages.FirstOrDefault(); Changed(); };
            Padding = new Padding(0);
        }

        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public TabbedGroupsCollection TabPages { get; private set; }

        public LayoutGroup SelectedTabPage
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                var previous = _selected;
                _selected = value;
                Changed();
                // Only SelectedPageChanged is raised, and only after the switch, whereas the
                // library also raises SelectedPageChanging before the switch, where a handler can
                // cancel it.
                if (SelectedPageChanged != null) SelectedPageChanged(this, new LayoutTabPageChangedEventArgs(value, previous));
            }
        }

        public int SelectedTabPageIndex
        {
            get { return _selected == null ? -1 : TabPages.IndexOf(_selected); }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null; }
        }

        public LayoutControlGroup AddTabPage(string text)
        {
            var page = new LayoutControlGroup { Text = text };
            TabPages.Add(page);
            return page;
        }

        public LayoutControlGroup AddTabPage() { return AddTabPage(string.Empty); }

        public void RemoveTabPage(LayoutGroup page)
        {
            page.HideAll();
            TabPages.Remove(page);
        }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            _headers.Clear();
            var x = bounds.X + 2;
            foreach (var page in TabPages)
            {
                var width = page.Visibility == LayoutVisibility.Never ? 0 : TextRenderer.MeasureText(page.Text ?? "", Control.DefaultFont).Width + 16;
                _headers.Add(new Rectangle(x, bounds.Y, width, HeaderHeight));
                x += width;
            }
            var content = new Rectangle(bounds.X + 3, bounds.Y + HeaderHeight + 3, Math.Max(0, bounds.Width - 6), Math.Max(0, bounds.Height - HeaderHeight - 6));
            foreach (var page in TabPages)
                if (page == _selected && Visible) page.Arrange(content);
                else page.HideAll();
        }

        internal override void HideAll() { foreach (var page in TabPages) page.HideAll(); }

        internal override void Paint(Graphics graphics, Font font)
        {
            if (!Visible) return;
            ControlPaint.DrawBorder(graphics, new Rectangle(Bounds.X, Bounds.Y + HeaderHeight, Bounds.Width, Bounds.Height - HeaderHeight), SystemColors.ControlDark, ButtonBorderStyle.Solid);
            for (var i = 0; i < TabPages.Count && i < _headers.Count; i++)
            {
                if (_headers[i].Width == 0) continue;
                var selected = TabPages[i] == _selected;
                if (selected) graphics.FillRectangle(SystemBrushes.Window, _headers[i]);
                ControlPaint.DrawBorder(graphics, _headers[i], SystemColors.ControlDark, ButtonBorderStyle.Solid);
                TextRenderer.DrawText(graphics, TabPages[i].Text, selected ? _boldFont ?? (_boldFont = new Font(font, FontStyle.Bold)) : font, _headers[i], SystemColors.ControlText);
            }
            if (_selected != null) _selected.Paint(graphics, font);
        }

        /// <summary>Selects the page whose header is at the point; false when there is none.</summary>
        internal bool ClickHeader(Point point)
        {
            for (var i = 0; i < _headers.Count && i < TabPages.Count; i++)
                if (_headers[i].Contains(point)) { SelectedTabPageIndex = i; return true; }
            return false;
        }
    }

    public class OptionsView
    {
        public bool DrawItemBorders { get; set; }
        public bool EnableTransparentBackColor { get; set; } = true;
        public bool UseSkinIndents { get; set; } = true;
    }

    public class ReadOnlyItemCollection : System.Collections.ObjectModel.ReadOnlyCollection<BaseLayoutItem>
    {
        public ReadOnlyItemCollection(IList<BaseLayoutItem> items) : base(items) { }
    }

    /// <summary>Places the controls of its items; see LayoutGroup.Arrange.</summary>
    public class LayoutControl : ContainerControl, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup _root;
        private int _updateCount;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Root = new LayoutControlGroup(this) { Text = "Root", GroupBordersVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
            Appearance = new AppearanceObject();
            OptionsView = new OptionsView();
        }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set { _root = value; if (value != null) { value._owner = this; value.Parent = null; } Relayout(); }
        }

        public ReadOnlyItemCollection Items { get { return new ReadOnlyItemCollection(new[] { (BaseLayoutItem)_root }.Concat(_root.AllItems()).ToList()); } }
        public AppearanceObject Appearance { get; private set; }
        public OptionsView OptionsView { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// AllowCustomizationMenu is only stored here and no right-click customization menu ever
        /// shows, whereas the library opens that menu at runtime when the option is on.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }

        public void BeginInit() { _updateCount++; }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { _updateCount++; }
        public void EndUpdate() { if (_updateCount > 0) _updateCount--; Relayout(); }

        /// <summary>The item holding the control, or null.</summary>
        public LayoutControlItem GetItemByControl(Control control)
        {
            return _root.AllItems().OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        internal void Relayout()
        {
            if (_updateCount > 0 || _root == null) return;
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_updateCount == 0 && _root != null && !(e.AffectedControl != null && e.AffectedControl != this && _root.AllItems().OfType<LayoutControlItem>().Any(i => i.Control == e.AffectedControl) && e.AffectedProperty == "Bounds"))
            {
                // Items that don't fit at their least sizes are scrolled to, as the library's layout scrolls: placed again
                // beside the scroll bar once it shows.
                for (var pass = 0; pass < 2; pass++)
                {
                    _root.Arrange(new Rectangle(AutoScrollPosition, new Size(DisplayRectangle.Width, ClientSize.Height)));
                    var bottom = _root.AllItems().Where(i => i.Visible).Select(i => i.Bounds.Bottom - AutoScrollPosition.Y).DefaultIfEmpty(0).Max();
                    AutoScrollMinSize = new Size(0, bottom > ClientSize.Height ? bottom : 0);
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_root != null) _root.Paint(e.Graphics, Font);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var tabs in _root.AllItems().OfType<TabbedControlGroup>().Where(t => t.Visible))
                if (tabs.ClickHeader(e.Location)) return;
            var item = _root.AllItems().LastOrDefault(i => i.Visible && i.Bounds.Contains(e.Location));
            if (item != null) item.RaiseClick(e.Clicks > 1);
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>How the layout's items may be rearranged by the user: this stand-in offers no customization form.</summary>
    public enum CustomizationModes { Default, Quick }
}
