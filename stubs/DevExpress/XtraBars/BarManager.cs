// Stands in for DevExpress.XtraBars bars and menus (no package is served): item links, the bar manager, bars
// (docked ToolStrips or floating forms), popup menus (ContextMenuStrips) and the dock controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    /// <summary>One appearance of an item in a bar, menu, ribbon group or status bar.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, object linkedObject) { Item = item; LinkedObject = linkedObject; Visible = true; }
        public BarItem Item { get; private set; }
        public object LinkedObject { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item, object linkedObject) : base(item, linkedObject) { }
        internal Control Control { get; set; }

        internal void ShowValue(object value)
        {
            var edit = Control as BaseEdit;
            if (edit != null) edit.EditValue = value;
            var bar = Control as TrackBar;
            if (bar != null && value != null) bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(value)));
            var progress = Control as ProgressBar;
            if (progress != null && value != null) progress.Value = Math.Max(0, Math.Min(progress.Maximum, Convert.ToInt32(value)));
        }


        /// <summary>Writes the editor's value to the item.</summary>
        public void PostEditor()
        {
            var edit = Control as BaseEdit;
            if (edit != null) ((BarEditItem)Item).EditValue = edit.EditValue;
            var bar = Control as TrackBar;
            if (bar != null) ((BarEditItem)Item).EditValue = bar.Value;
        }
    }

    /// <summary>The links of a bar, menu or group; it tells its owner when they change.</summary>
    public class BarItemLinkCollection : DXCollection<BarItemLink>
    {
        public BarItemLinkCollection(object owner) { Owner = owner; }

        public object Owner { get; private set; }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var editItem = item as BarEditItem;
            var link = editItem != null ? new BarEditItemLink(editItem, this) : new BarItemLink(item, this);
            link.BeginGroup = beginGroup;
            item.Links.Add(link);
            Add(link);
            return link;
        }

        /// <summary>
        /// The keyTip and dropDownKeyTip arguments are ignored in this stub, so the returned link
        /// carries no key tips; the library sets both on the link it adds.
        /// </summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool visible)
        {
            var link = Add(item, beginGroup);
            link.Visible = visible;
            return link;
        }

        protected override void RemoveItem(int index) { this[index].Item.Links.Remove(this[index]); base.RemoveItem(index); }
        protected override void ClearItems() { foreach (var link in this) link.Item.Links.Remove(link); base.ClearItems(); }

        /// <summary>Removes and disposes ToolStrip items, so their bar items stop updating them.</summary>
        internal static void Clear(ToolStripItemCollection items)
        {
            foreach (var item in items.Cast<ToolStripItem>().ToList()) item.Dispose();
            items.Clear();
        }

        /// <summary>Adds the ToolStrip items of the links (separators where groups begin).</summary>
        internal void Render(ToolStripItemCollection target, bool inMenu, bool large)
        {
            foreach (var link in this)
            {
                if (!link.Visible) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var inline = link.Item.InlineLinks;
                if (inline != null) inline.Render(target, inMenu, false);
                else target.Add(link.Item.CreateToolStripItem(link, inMenu, large && link.Item.RibbonStyle != Ribbon.RibbonItemStyles.SmallWithText && link.Item.RibbonStyle != Ribbon.RibbonItemStyles.SmallWithoutText));
            }
        }
    }

    /// <summary>The links a designer lists for a bar or menu.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
            : this(userDefine, item, caption, beginGroup, mostRecentlyUsed, visible, width, null, BarItemPaintStyle.Standard) { }
        /// <summary>
        /// In this stub, caption, glyph and mostRecentlyUsed are dropped even when userDefine flags
        /// them. Width and PaintStyle are stored but never reach a link, because LinksInfo.AddRange
        /// reads only Item, BeginGroup and Visible. The library applies the flagged values to the
        /// link it creates.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
        {
            Item = item; BeginGroup = beginGroup; Visible = visible;
            if ((userDefine & BarLinkUserDefines.Width) != 0) Width = width;
            if ((userDefine & BarLinkUserDefines.PaintStyle) != 0) PaintStyle = paintStyle;
        }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public bool Visible { get; private set; } = true;
        public int Width { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }
    }

    /// <summary>Adds designer-listed links to a link collection.</summary>
    public class LinksInfo
    {
        private readonly BarItemLinkCollection _links;
        internal LinksInfo(BarItemLinkCollection links) { _links = links; }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos)
            {
                var link = _links.Add(info.Item, info.BeginGroup);
                link.Visible = info.Visible;
            }
        }
    }

    public class BarItems : DXCollection<BarItem>
    {
        private readonly BarManager _manager;
        internal BarItems(BarManager manager) { _manager = manager; }

        /// <summary>The item of the name, or null.</summary>
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }

        public void AddRange(BarItem[] items) { base.AddRange(items); }

        public BarButtonItem CreateButton(string caption) { var item = new BarButtonItem { Caption = caption }; Add(item); return item; }

        protected override void OnItemAdded(BarItem item)
        {
            item.Manager = _manager;
            if (item.Id == 0 && _manager.MaxItemId > 0) item.Id = _manager.MaxItemId++;
        }
    }

    public class Bars : DXCollection<Bar>
    {
        private readonly BarManager _manager;
        internal Bars(BarManager manager) { _manager = manager; }
        public void AddRange(Bar[] bars) { base.AddRange(bars); }
        protected override void OnItemAdded(Bar item) { item.Manager = _manager; }
    }

    public class BarDockControls : DXCollection<BarDockControl> { }

    /// <summary>Holds the items of a form's bars and menus, and shows its bars on the form.</summary>
    public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        private Control _form;
        private int _initCount;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls();
            RepositoryItems = new RepositoryItemCollection();
        }

        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public BarItems Items { get; private set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public BarEditItemLink ActiveEditItemLink { get; set; }
        public Control Form { get { return _form; } set { _form = value; ShowBars(); } }

        internal void RaiseItemClick(ItemClickEventArgs e) { if (ItemClick != null) ItemClick(this, e); }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (--_initCount == 0) ShowBars(); }
        internal bool Initializing { get { return _initCount > 0; } }

        private void ShowBars() { if (_initCount == 0) foreach (var bar in Bars) bar.Show(); }
    }

    public class OptionsBar
    {
        public bool AllowCollapse { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar: a ToolStrip docked on its manager's form or in a standalone dock control, or floating in a form of its own.</summary>
    public class Bar : Utils.IDockableObject
    {
        private bool _visible = true;
        private readonly ToolStrip _strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private FloatingBarControl _floating;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Show(); OptionsBar = new OptionsBar(); DockStyle = BarDockStyle.None; }
        public Bar(BarManager manager) : this() { manager.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }
        public OptionsBar OptionsBar { get; private set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; Show(); } }

        Control Utils.IDockableObject.BarControl { get { return (Control)_floating ?? _strip; } }

        /// <summary>Shows (or hides) the bar where its dock style puts it, once its manager is initialized (a bar docked
        /// while the designer adds the form's controls would lie over the control that fills the form).</summary>
        internal void Show()
        {
            if (Manager != null && Manager.Initializing) return;
            BarItemLinkCollection.Clear(_strip.Items);
            ItemLinks.Render(_strip.Items, false, false);
            _strip.Visible = _visible;
            if (Manager == null || Manager.Form == null) { if (_floating != null) _floating.Form.Visible = false; return; }
            if (DockStyle == BarDockStyle.Standalone && StandaloneBarDockControl != null) Put(StandaloneBarDockControl, System.Windows.Forms.DockStyle.Fill);
            else if (DockStyle == BarDockStyle.None)
            {
                if (_floating == null) _floating = new FloatingBarControl(_strip, Text);
                _floating.Form.Location = FloatLocation;
                _floating.Form.Owner = Manager.Form.FindForm();
                _floating.Form.Visible = _visible;
            }
            else Put(Manager.Form, DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top);
        }

        private void Put(Control parent, DockStyle dock)
        {
            _strip.Dock = dock;
            if (_strip.Parent != parent) parent.Controls.Add(_strip);
        }
    }

    /// <summary>A context menu of links, built as a ContextMenuStrip each time it opens.</summary>
    public class PopupMenu : Component, IPopupShower, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public event CancelEventHandler BeforePopup;

        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }
        public BarManager Manager { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }

        public void ClearLinks() { ItemLinks.Clear(); }

        internal virtual ToolStripDropDownMenu BuildMenu()
        {
            var menu = new ContextMenuStrip();
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption)) { menu.Items.Add(new ToolStripLabel(MenuCaption) { Font = new Font(menu.Font, FontStyle.Bold) }); menu.Items.Add(new ToolStripSeparator()); }
            ItemLinks.Render(menu.Items, true, false);
            return menu;
        }

        /// <summary>Opens the menu at a screen point.</summary>
        public void ShowPopup(Point point)
        {
            var cancel = new CancelEventArgs();
            if (BeforePopup != null) BeforePopup(this, cancel);
            if (cancel.Cancel) return;
            BuildMenu().Show(point);
        }

        public void ShowPopup(BarManager manager, Point point) { Manager = manager; ShowPopup(point); }
    }

    /// <summary>A panel shown as a drop-down.</summary>
    public class PopupControlContainer : PanelControl, IPopupShower
    {
        public PopupControlContainer() { }
        public PopupControlContainer(IContainer container) { if (container != null) container.Add(this); }

        public BarManager Manager { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }

        public void ShowPopup(Point point)
        {
            Visible = true;
            XtraEditors.Popup.PopupHost.Show(this, this, point);
        }
    }

    /// <summary>The edge strip of a form a bar docks in.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Height = 0; }
        public BarManager Manager { get; set; }
    }

    /// <summary>A dock control placed anywhere, holding the bars docked in it.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { Height = 25; Appearance = new AppearanceObject(); }
        public AppearanceObject Appearance { get; private set; }
        public bool IsVertical { get; set; }
    }
}

namespace DevExpress.XtraBars.Utils
{
    public interface IDockableObject
    {
        System.Windows.Forms.Control BarControl { get; }
    }
}

namespace DevExpress.XtraBars.Forms
{
    /// <summary>The form a floating bar shows in.</summary>
    public class ControlForm : Form
    {
        public ControlForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}

namespace DevExpress.XtraBars.Controls
{
    /// <summary>A floating bar's strip and the form that holds it.</summary>
    public class FloatingBarControl : Panel
    {
        public FloatingBarControl(ToolStrip strip, string text)
        {
            Dock = DockStyle.Fill;
            AutoSize = true;
            strip.Dock = DockStyle.Fill;
            Controls.Add(strip);
            Form = new ControlForm { Text = text };
            Form.Controls.Add(this);
        }

        public ControlForm Form { get; private set; }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Finds the items of a bar manager by name.</summary>
    public static class BarItemFinder
    {
        public static BarItem Find(BarManager manager, string name) { return manager == null ? null : manager.Items[name]; }
    }
}
