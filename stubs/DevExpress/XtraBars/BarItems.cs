// Stands in for DevExpress.XtraBars items (no package is served): bar items and their links, shown as WinForms
// ToolStrip items that follow the item's caption, image, enabled state and visibility and raise ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarListItem item, int index) { Item = item; Index = index; }
        public BarListItem Item { get; private set; }
        public int Index { get; private set; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    /// <summary>A command of a bar or ribbon; each of its links shows it as a ToolStrip item.</summary>
    public class BarItem : Component
    {
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private int _imageIndex = -1, _largeImageIndex = -1;
        private readonly List<ToolStripItem> _shown = new List<ToolStripItem>();

        public BarItem() { Links = new List<BarItemLink>(); }

        public event ItemClickEventHandler ItemClick;

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public List<BarItemLink> Links { get; private set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public int Width { get; set; }
        // As DevExpress does, a value set again changes nothing shown (the ribbon sets every item's state on each change
        // of the work in view).
        public string Caption { get { return _caption; } set { if (_caption == value) return; _caption = value; Update(); } }
        public bool Enabled { get { return _enabled; } set { if (_enabled == value) return; _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { if (_visibility == value) return; _visibility = value; Update(); } }
        public int ImageIndex { get { return _imageIndex; } set { if (_imageIndex == value) return; _imageIndex = value; Update(); } }
        public int LargeImageIndex { get { return _largeImageIndex; } set { if (_largeImageIndex == value) return; _largeImageIndex = value; Update(); } }
        /// <summary>
        /// Setting Glyph does not call Update, so ToolStrip items that are already shown keep their
        /// old image until another property changes. DevExpress refreshes an item's links when its
        /// Glyph changes.
        /// </summary>
        public Image Glyph { get; set; }

        /// <summary>Links shown in place of this item (by groups and containers).</summary>
        internal virtual BarItemLinkCollection InlineLinks { get { return null; } }

        internal bool IsShown { get { return _visibility == BarItemVisibility.Always || _visibility == BarItemVisibility.OnlyInRuntime; } }

        /// <summary>Clicks the item as the user would.</summary>
        public void PerformClick() { OnClick(Links.FirstOrDefault()); }

        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!_enabled) return;
            var e = new ItemClickEventArgs(this, link);
            if (ItemClick != null) ItemClick(this, e);
            if (Manager != null) Manager.RaiseItemClick(e);
        }

        /// <summary>Makes the ToolStrip item a link shows: a menu item inside menus, a button on bars.</summary>
        internal ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu, bool large)
        {
            var item = CreateItem(link, inMenu);
            item.Tag = large;
            _shown.Add(item);
            item.Disposed += (s, e) => _shown.Remove(item);
            UpdateItem(item);
            return item;
        }

        protected virtual ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnClick(link);
            return item;
        }

        protected void Update() { foreach (var item in _shown.ToList()) UpdateItem(item); }

        protected virtual void UpdateItem(ToolStripItem item)
        {
            var large = item.Tag is bool && (bool)item.Tag;
            item.Text = _caption;
            item.ToolTipText = _caption;
            item.Enabled = _enabled;
            item.Visible = IsShown;
            item.Image = Glyph ?? GetImage(large ? _largeImageIndex : _imageIndex, large) ?? (large ? GetImage(_imageIndex, false) : null);
            // An item shown by its image alone shows its caption instead where the image is blank (the art's placeholders).
            item.DisplayStyle = item.Image == null || PaintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
                : RibbonStyle == RibbonItemStyles.SmallWithoutText || PaintStyle == BarItemPaintStyle.Standard && !large && RibbonStyle != RibbonItemStyles.SmallWithText && !(item is ToolStripMenuItem)
                    ? IsBlank(item.Image) ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            item.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }

        private static bool IsBlank(Image image)
        {
            var bitmap = image as Bitmap;
            if (bitmap == null) return false;
            var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var pixels = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (var i = 3; i < pixels.Length; i += 4) if (pixels[i] != 0) return false;
                return true;
            }
            finally { bitmap.UnlockBits(data); }
        }

        private Image GetImage(int index, bool large)
        {
            if (index < 0 || Manager == null) return null;
            var list = ImageCollection.ToImageList(large ? Manager.LargeImages ?? Manager.Images : Manager.Images);
            return list != null && index < list.Images.Count ? list.Images[index] : null;
        }
    }

    public class BarBaseButtonItem : BarItem
    {
        private bool _down;

        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }

        public bool Down
        {
            get { return _down; }
            set
            {
                if (_down == value) return;
                _down = value;
                if (value && GroupIndex > 0 && Manager != null)
                    foreach (var other in Manager.Items.OfType<BarBaseButtonItem>())
                        if (other != this && other.GroupIndex == GroupIndex) other.Down = false;
                Update();
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (Enabled && (ButtonStyle == BarButtonStyle.Check || GroupIndex > 0)) Down = GroupIndex > 0 && !AllowAllUp || !Down;
            base.OnClick(link);
        }

        protected override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            var button = item as ToolStripButton;
            if (button != null) button.Checked = _down;
            var menuItem = item as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = _down;
        }
    }

    /// <summary>A button; with a popup menu as DropDownControl it opens it.</summary>
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; if (manager != null) manager.Items.Add(this); }

        public object DropDownControl { get; set; }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var menu = DropDownControl as PopupMenu;
            // Only ButtonStyle DropDown together with a PopupMenu gets a drop-down here.
            // CheckDropDown, or any other DropDownControl such as a PopupControlContainer, gives a
            // plain button, whereas DevExpress opens that control.
            if (ButtonStyle != BarButtonStyle.DropDown || menu == null) return base.CreateItem(link, inMenu);
            var split = new ToolStripSplitButton();
            split.ButtonClick += (s, e) => OnClick(link);
            split.DropDownOpening += (s, e) => { split.DropDown = menu.BuildMenu(); };
            split.DropDown = new ToolStripDropDownMenu();
            return split;
        }
    }

    /// <summary>A list of strings; choosing one raises ListItemClick with its index.</summary>
    public class BarListItem : BarItem
    {
        public BarListItem() { Strings = new StringList(); DataIndex = -1; }

        public event ListItemClickEventHandler ListItemClick;
        public event EventHandler GetItemData;

        public StringList Strings { get; private set; }
        public class StringList : DXCollection<string> { public void AddRange(object[] items) { foreach (var i in items) Add(i == null ? null : i.ToString()); } }
        public int DataIndex { get; set; }
        public int ItemIndex { get { return DataIndex; } set { DataIndex = value; } }
        public bool ShowChecks { get; set; }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += (s, e) =>
            {
                if (GetItemData != null) GetItemData(this, EventArgs.Empty);
                item.DropDownItems.Clear();
                for (var i = 0; i < Strings.Count; i++)
                {
                    var index = i;
                    var entry = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == DataIndex };
                    entry.Click += (s2, e2) => { DataIndex = index; if (ListItemClick != null) ListItemClick(this, new ListItemClickEventArgs(this, index)); };
                    item.DropDownItems.Add(entry);
                }
            };
            return item;
        }
    }

    /// <summary>A sub-menu of links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); }

        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += (s, e) =>
            {
                if (Popup != null) Popup(this, EventArgs.Empty);
                BarItemLinkCollection.Clear(item.DropDownItems);
                ItemLinks.Render(item.DropDownItems, true, false);
            };
            return item;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        /// <summary>
        /// In this stub AutoSize is a bool that the shown code never reads, and a positive Width
        /// alone fixes the size. In DevExpress, AutoSize takes a BarStaticItemSize (None, Content,
        /// Spring) and sizes the item by it.
        /// </summary>
        public bool AutoSize { get; set; } = true;

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnClick(link);
            return label;
        }

        protected override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            if (Width > 0) { item.AutoSize = false; item.Width = Width; }
            item.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (Alignment == BarItemLinkAlignment.Right) item.Alignment = ToolStripItemAlignment.Right;
        }
    }

    /// <summary>An editor on a bar, made from the repository item in Edit; it holds the EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;

        public event EventHandler EditValueChanged;
        public event EventHandler ShownEditor;

        public RepositoryItem Edit { get; set; }
        public bool CanOpenEdit { get; set; } = true;

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                foreach (var link in Links.OfType<BarEditItemLink>()) link.ShowValue(value);
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            var info = Edit == null ? null : EditorRegistrationInfo.Default.Editors[Edit.EditorTypeName];
            Control control;
            if (Edit is RepositoryItemZoomTrackBar)
            {
                var zoom = (RepositoryItemZoomTrackBar)Edit;
                var bar = new TrackBar { Minimum = zoom.Minimum, Maximum = zoom.Maximum, TickStyle = TickStyle.None, AutoSize = false, Height = 22 };
                bar.ValueChanged += (s, e) => { if (Manager != null) Manager.ActiveEditItemLink = (BarEditItemLink)link; zoom.RaiseEditValueChanged(bar); ((BarEditItemLink)link).PostEditor(); };
                control = bar;
            }
            else if (Edit is RepositoryItemProgressBar)
                control = new ProgressBar { Maximum = ((RepositoryItemProgressBar)Edit).Maximum, Height = 16 };
            else if (Edit != null && info == null)
                control = new Label { Text = Caption };
            else
            {
                var editor = (BaseEdit)Activator.CreateInstance(info != null ? info.EditorType : typeof(TextEdit));
                if (Edit != null) editor.UseProperties(Edit);
                editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
                editor.GotFocus += (s, e) => { if (Manager != null) Manager.ActiveEditItemLink = (BarEditItemLink)link; if (ShownEditor != null) ShownEditor(this, EventArgs.Empty); };
                control = editor;
            }
            control.Width = Width > 0 ? Width : 100;
            ((BarEditItemLink)link).Control = control;
            ((BarEditItemLink)link).ShowValue(_editValue);
            return new ToolStripControlHost(control) { AutoSize = false, Width = control.Width };
        }

        protected override void UpdateItem(ToolStripItem item)
        {
            // Caption and Glyph are never shown with the editor here, unlike DevExpress, which can
            // show them beside a bar editor.
            item.Enabled = Enabled;
            item.Visible = IsShown;
            if (Alignment == BarItemLinkAlignment.Right) item.Alignment = ToolStripItemAlignment.Right;
        }
    }

    /// <summary>Links shown together as one group.</summary>
    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        internal override BarItemLinkCollection InlineLinks { get { return ItemLinks; } }
    }

    /// <summary>Links shown in place of the container.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }
        public string MenuCaption { get; set; }
        public bool ShowMenuCaption { get; set; }
        internal override BarItemLinkCollection InlineLinks { get { return ItemLinks; } }
    }

}
