// Stands in for DevExpress.XtraBars.Ribbon (no package is served): the ribbon as a row of page headers over a
// ToolStrip with the selected page's groups, its status bar, application menu, galleries and the ribbon form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum GallerySizeMode { None, Vertical, Both }

    public class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup pageGroup) { PageGroup = pageGroup; }
        public RibbonPageGroup PageGroup { get; private set; }
    }
    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);

    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        public RibbonPageGroupItemLinkCollection(RibbonPageGroup pageGroup) : base(pageGroup) { PageGroup = pageGroup; }
        public RibbonPageGroup PageGroup { get; private set; }
    }

    /// <summary>A captioned group of links on a ribbon page.</summary>
    public class RibbonPageGroup : Component
    {
        private bool _visible = true;
        private string _text;

        public RibbonPageGroup() { ItemLinks = new RibbonPageGroupItemLinkCollection(this); ItemLinks.Changed += (s, e) => Changed(); }
        public RibbonPageGroup(string text) : this() { _text = text; }

        public event RibbonPageGroupEventHandler CaptionButtonClick;

        public RibbonPage Page { get; internal set; }
        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value; Changed(); } }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; private set; }
        public bool ShowCaptionButton { get; set; } = true;
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

        internal void RaiseCaptionButtonClick() { if (CaptionButtonClick != null) CaptionButtonClick(this, new RibbonPageGroupEventArgs(this)); }

        private void Changed() { if (Page != null) Page.Changed(); }
    }

    public class RibbonPageGroupCollection : DXCollection<RibbonPageGroup>
    {
        private readonly RibbonPage _page;
        public RibbonPageGroupCollection(RibbonPage page) { _page = page; }
        public RibbonPageGroup this[string name] { get { return this.FirstOrDefault(g => g.Name == name || g.Text == name); } }
        public void AddRange(RibbonPageGroup[] groups) { base.AddRange(groups); }
        protected override void OnItemAdded(RibbonPageGroup item) { item.Page = _page; }
    }

    public class RibbonPage : Component
    {
        private bool _visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Groups.Changed += (s, e) => Changed(); }
        public RibbonPage(string text) : this() { Text = text; }

        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonPageCategory Category { get; internal set; }
        public RibbonControl Ribbon { get; internal set; }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

        internal void Changed() { var ribbon = Ribbon ?? (Category != null ? Category.Ribbon : null); if (ribbon != null) ribbon.Rebuild(); }
    }

    public class RibbonPageCollection : DXCollection<RibbonPage>
    {
        private readonly Action<RibbonPage> _attach;
        public RibbonPageCollection(Action<RibbonPage> attach) { _attach = attach; }
        public RibbonPage this[string name] { get { return this.FirstOrDefault(p => p.Name == name || p.Text == name); } }
        public void AddRange(RibbonPage[] pages) { base.AddRange(pages); }
        protected override void OnItemAdded(RibbonPage item) { _attach(item); }
    }

    /// <summary>Pages shown only while the category is visible, headed in its colour.</summary>
    public class RibbonPageCategory : Component
    {
        private bool _visible = true;

        public RibbonPageCategory() { Pages = new RibbonPageCollection(p => { p.Category = this; }); Pages.Changed += (s, e) => Changed(); }

        public string Name { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonControl Ribbon { get; internal set; }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

        private void Changed() { if (Ribbon != null) Ribbon.Rebuild(); }
    }

    public class RibbonPageCategoryCollection : DXCollection<RibbonPageCategory>
    {
        private readonly RibbonControl _ribbon;
        public RibbonPageCategoryCollection(RibbonControl ribbon) { _ribbon = ribbon; }
        public RibbonPageCategory this[string name] { get { return this.FirstOrDefault(c => c.Name == name || c.Text == name); } }
        public void AddRange(RibbonPageCategory[] categories) { base.AddRange(categories); }
        protected override void OnItemAdded(RibbonPageCategory item) { item.Ribbon = _ribbon; }
    }

    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl _ribbon;

        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { _ribbon = ribbon; ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => ribbon.Rebuild(); }

        public BarItemLinkCollection ItemLinks { get; private set; }

        /// <summary>Writes the names of the linked items, one a line.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new StreamWriter(stream);
            foreach (var link in ItemLinks) writer.WriteLine(link.Item.Name);
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var names = new List<string>();
            var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null) names.Add(line);
            ItemLinks.Clear();
            foreach (var name in names)
            {
                var item = _ribbon.Items[name];
                if (item != null) ItemLinks.Add(item);
            }
        }
    }

    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; private set; }
    }

    /// <summary>Page headers (with the application button and quick-access links) over the selected page's groups.</summary>
    public class RibbonControl : Control, DevExpress.Utils.Menu.IDXMenuManager, ISupportInitialize
    {
        private readonly ToolStrip _headers = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        // The groups flow onto another row where the window is too narrow for them all, the ribbon growing to show it (the
        // library narrows its groups instead): no command is left in the strip's overflow.
        private readonly ToolStrip _groups = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ImageScalingSize = new Size(32, 32), Height = 70, LayoutStyle = ToolStripLayoutStyle.Flow };
        private RibbonPage _selectedPage;
        private int _initCount, _givenHeight = 100;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            Pages = new RibbonPageCollection(p => p.Ribbon = this);
            Pages.Changed += (s, e) => Rebuild();
            PageCategories = new RibbonPageCategoryCollection(this);
            PageCategories.Changed += (s, e) => Rebuild();
            Toolbar = new RibbonQuickAccessToolbar(this);
            PageHeaderItemLinks = new BarItemLinkCollection(this);
            Dock = DockStyle.Top;
            Height = 100;
            Controls.Add(_groups);
            Controls.Add(_headers);
            _groups.SizeChanged += (s, e) => { if (_initCount == 0) Height = Math.Max(_givenHeight, _headers.Height + _groups.Height); };
        }

        public event EventHandler SelectedPageChanged;

        public RibbonBarManager Manager { get; private set; }
        public BarItems Items { get { return Manager.Items; } }
        public RepositoryItemCollection RepositoryItems { get { return Manager.RepositoryItems; } }
        public object Images { get { return Manager.Images; } set { Manager.Images = value; } }
        public object LargeImages { get { return Manager.LargeImages; } set { Manager.LargeImages = value; } }
        public int MaxItemId { get { return Manager.MaxItemId; } set { Manager.MaxItemId = value; } }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonPageCategoryCollection PageCategories { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
        public RibbonStatusBar StatusBar { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationCaption { get; set; }
        public string ApplicationDocumentCaption { get; set; }
        public Image ApplicationIcon { get; set; }
        public bool TransparentEditors { get; set; }

        public RibbonPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage == value) return;
                _selectedPage = value;
                Rebuild();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The pages shown: the ribbon's own and those of visible categories.</summary>
        public IEnumerable<RibbonPage> VisiblePages
        {
            get { return Pages.Concat(PageCategories.Where(c => c.Visible).SelectMany(c => c.Pages)).Where(p => p.Visible); }
        }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (--_initCount == 0) { _givenHeight = Height; Rebuild(); } }

        internal void Rebuild()
        {
            if (_initCount > 0) return;
            var pages = VisiblePages.ToList();
            if (_selectedPage == null || !pages.Contains(_selectedPage)) _selectedPage = pages.FirstOrDefault();
            BarItemLinkCollection.Clear(_headers.Items);
            var appMenu = ApplicationButtonDropDownControl as IPopupShower;
            if (appMenu != null)
            {
                var appButton = new ToolStripButton(ApplicationCaption ?? "Menu") { Image = ApplicationIcon, Font = new Font(Font, FontStyle.Bold) };
                appButton.Click += (s, e) => appMenu.ShowPopup(_headers.PointToScreen(new Point(appButton.Bounds.Left, appButton.Bounds.Bottom)));
                _headers.Items.Add(appButton);
                _headers.Items.Add(new ToolStripSeparator());
            }
            Toolbar.ItemLinks.Render(_headers.Items, false, false);
            if (Toolbar.ItemLinks.Count > 0) _headers.Items.Add(new ToolStripSeparator());
            foreach (var page in pages)
            {
                var current = page;
                var header = new ToolStripButton(page.Text) { Checked = page == _selectedPage, CheckOnClick = false };
                if (page.Category != null && !page.Category.Color.IsEmpty) header.BackColor = page.Category.Color;
                header.Click += (s, e) => SelectedPage = current;
                _headers.Items.Add(header);
            }
            var right = new ToolStrip();
            PageHeaderItemLinks.Render(right.Items, false, false);
            foreach (var item in right.Items.Cast<ToolStripItem>().ToList()) { item.Alignment = ToolStripItemAlignment.Right; _headers.Items.Add(item); }
            BarItemLinkCollection.Clear(_groups.Items);
            if (_selectedPage == null) return;
            foreach (var group in _selectedPage.Groups.Where(g => g.Visible))
            {
                if (_groups.Items.Count > 0) _groups.Items.Add(new ToolStripSeparator());
                group.ItemLinks.Render(_groups.Items, false, true);
                if (group.ShowCaptionButton && !string.IsNullOrEmpty(group.Text))
                {
                    var current = group;
                    var caption = new ToolStripButton(group.Text + " \u2197") { ForeColor = SystemColors.GrayText, TextImageRelation = TextImageRelation.Overlay };
                    caption.Click += (s, e) => current.RaiseCaptionButtonClick();
                    _groups.Items.Add(caption);
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Manager.Form = Parent;
            Rebuild();
        }
    }

    /// <summary>The status bar of a ribbon form: its links in a strip at the bottom.</summary>
    public class RibbonStatusBar : Control, ISupportInitialize
    {
        private readonly StatusStrip _strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => Rebuild();
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(_strip);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonControl Ribbon { get; set; }

        public void BeginInit() { }
        public void EndInit() { Rebuild(); }

        private void Rebuild()
        {
            BarItemLinkCollection.Clear(_strip.Items);
            ItemLinks.Render(_strip.Items, false, false);
        }
    }

    /// <summary>The application button's menu, with optional panes.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }

        public Control BottomPaneControlContainer { get; set; }
        public Control RightPaneControlContainer { get; set; }
        public int RightPaneWidth { get; set; }
        public bool ShowRightPane { get; set; }

        internal override ToolStripDropDownMenu BuildMenu()
        {
            var menu = base.BuildMenu();
            // The right pane is appended below the menu's items here, while the library shows it
            // beside them.
            if (ShowRightPane && RightPaneControlContainer != null)
            {
                RightPaneControlContainer.Visible = true;
                if (RightPaneWidth > 0) RightPaneControlContainer.Width = RightPaneWidth;
                menu.Items.Add(new ToolStripControlHost(RightPaneControlContainer) { AutoSize = false, Size = RightPaneControlContainer.Size });
            }
            if (BottomPaneControlContainer != null)
            {
                BottomPaneControlContainer.Visible = true;
                menu.Items.Add(new ToolStripControlHost(BottomPaneControlContainer) { AutoSize = false, Size = BottomPaneControlContainer.Size });
            }
            return menu;
        }
    }

    /// <summary>A form with a ribbon at the top and a status bar at the bottom.</summary>
    public class RibbonForm : Form
    {
        private RibbonControl _ribbon;
        private RibbonStatusBar _statusBar;

        public RibbonControl Ribbon { get { return _ribbon; } set { _ribbon = value; if (value != null && value.Parent != this) Controls.Add(value); } }
        public RibbonStatusBar StatusBar { get { return _statusBar; } set { _statusBar = value; if (value != null && value.Parent != this) Controls.Add(value); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public bool Checked { get; set; }
        public string Hint { get; set; }
    }

    public class GalleryItemCollection : DXCollection<GalleryItem>
    {
        public void AddRange(GalleryItem[] items) { base.AddRange(items); }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new GalleryItemCollection(); }
        public string Caption { get; set; }
        public GalleryItemCollection Items { get; private set; }
        public bool Visible { get; set; } = true;
    }

    public class GalleryItemGroupCollection : DXCollection<GalleryItemGroup>
    {
        public void AddRange(GalleryItemGroup[] groups) { base.AddRange(groups); }
    }

    public class GalleryAppearances
    {
        public AppearanceObject ItemCaption { get; } = new AppearanceObject();
        public AppearanceObject GroupCaption { get; } = new AppearanceObject();
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
        public BaseGallery Gallery { get; private set; }
        public GalleryItem Item { get; private set; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(InDropDownGallery popupGallery) { PopupGallery = popupGallery; }
        public InDropDownGallery PopupGallery { get; private set; }
    }
    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    /// <summary>Groups of items with images; clicking one raises ItemClick.</summary>
    public class BaseGallery
    {
        public BaseGallery() { Groups = new GalleryItemGroupCollection(); Appearance = new GalleryAppearances(); }

        public event GalleryItemClickEventHandler ItemClick;
        public event InplaceGalleryEventHandler InitDropDownGallery;

        public GalleryItemGroupCollection Groups { get; private set; }
        public GalleryAppearances Appearance { get; private set; }
        public object Images { get; set; }
        public Size ImageSize { get; set; }
        public bool AutoHideGallery { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool DrawImageBackground { get; set; }
        public string FilterCaption { get; set; }
        public Locations ItemImageLocation { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool ShowItemText { get; set; }
        public GallerySizeMode SizeMode { get; set; }

        internal void RaiseItemClick(GalleryItem item) { if (ItemClick != null) ItemClick(this, new GalleryItemClickEventArgs(this, item)); }
        internal void RaiseInitDropDownGallery(InDropDownGallery popup) { if (InitDropDownGallery != null) InitDropDownGallery(this, new InplaceGalleryEventArgs(popup)); }

        /// <summary>Adds the visible groups' items to a menu.</summary>
        internal void Fill(ToolStripItemCollection target)
        {
            // ColumnCount, RowCount, ImageSize and ItemImageLocation are not read by this stub,
            // which lists each item as a plain menu entry; the library lays gallery items out as a
            // grid of images.
            var images = ImageCollection.ToImageList(Images);
            foreach (var group in Groups.Where(g => g.Visible))
            {
                if (ShowGroupCaption && !string.IsNullOrEmpty(group.Caption)) target.Add(new ToolStripLabel(group.Caption) { Font = new Font(Control.DefaultFont, FontStyle.Bold) });
                foreach (var item in group.Items)
                {
                    var current = item;
                    var image = item.Image ?? (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count ? images.Images[item.ImageIndex] : null);
                    var entry = new ToolStripMenuItem(item.Caption ?? Convert.ToString(item.Tag), image) { Checked = item.Checked, ToolTipText = item.Hint };
                    entry.Click += (s, e) => RaiseItemClick(current);
                    target.Add(entry);
                }
            }
        }
    }

    public class InRibbonGallery : BaseGallery { }

    /// <summary>A popup menu that shows a gallery.</summary>
    public class GalleryDropDown : PopupMenu
    {
        public GalleryDropDown() { Gallery = new InDropDownGallery(this); }
        public GalleryDropDown(IContainer container) : this() { if (container != null) container.Add(this); }

        public InDropDownGallery Gallery { get; private set; }

        internal override ToolStripDropDownMenu BuildMenu()
        {
            var menu = base.BuildMenu();
            Gallery.Fill(menu.Items);
            return menu;
        }
    }
}

namespace DevExpress.XtraBars
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>A ribbon item showing its gallery's items in a drop-down.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { Gallery = new InRibbonGallery(); }
        public InRibbonGallery Gallery { get; private set; }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                var popup = new GalleryDropDown();
                Gallery.RaiseInitDropDownGallery(popup.Gallery);
                var source = popup.Gallery.Groups.Count > 0 ? (BaseGallery)popup.Gallery : Gallery;
                if (source != Gallery) source.ItemClick += (s2, e2) => Gallery.RaiseItemClick(e2.Item);
                source.Fill(item.DropDownItems);
            };
            return item;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    /// <summary>The gallery of a gallery drop-down.</summary>
    public class InDropDownGallery : BaseGallery
    {
        internal InDropDownGallery(GalleryDropDown dropDown) { GalleryDropDown = dropDown; }
        public GalleryDropDown GalleryDropDown { get; private set; }
    }
}
