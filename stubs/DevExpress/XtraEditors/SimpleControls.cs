// Stands in for DevExpress.XtraEditors plain controls (no package is served): labels, buttons, panels, splitters
// and list boxes, each over its WinForms counterpart.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, BottomCenter }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnClick, SelectItemOnHotTrackEx }

    /// <summary>A label; its Appearance gives colours and alignment, Vertical auto-size wraps the text to the width.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; private set; }
        public bool AllowHtmlString { get; set; }
        public LineLocation LineLocation { get; set; }
        public bool LineVisible { get; set; }
        public IStyleController StyleController { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            var h = Appearance.TextOptions.HAlignment;
            TextAlign = h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }

        private void FitHeight() { if (_autoSizeMode == LabelAutoSizeMode.Vertical) Height = Height; }

        /// <summary>With Vertical auto-size the height is what the wrapped text needs at the given width.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical)
                height = TextRenderer.MeasureText(Text, Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!LineVisible) return;
            var y = LineLocation == LineLocation.Top ? 0 : LineLocation == LineLocation.Center ? Height / 2 : Height - 1;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
        }
    }

    public class SimpleButton : Button
    {
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private object _imageList;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public IStyleController StyleController { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public new object ImageList { get { return _imageList; } set { _imageList = value; base.ImageList = ImageCollection.ToImageList(value); } }
    }

    /// <summary>A toggle button; checking one of a GroupIndex unchecks the others of it.</summary>
    public class CheckButton : CheckBox
    {
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private object _imageList;

        public CheckButton()
        {
            Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            GroupIndex = -1;
        }

        public int GroupIndex { get; set; }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public new object ImageList { get { return _imageList; } set { _imageList = value; base.ImageList = ImageCollection.ToImageList(value); } }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (!Checked || GroupIndex < 0 || Parent == null) return;
            foreach (Control sibling in Parent.Controls)
            {
                var other = sibling as CheckButton;
                if (other != null && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
            }
        }
    }

    /// <summary>A button that opens its DropDownControl (a popup menu or container) below itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public bool ShowArrowButton { get; set; } = true;

        /// <summary>
        /// Any click on this stub opens DropDownControl, and the arrow is only painted text, not a
        /// part of its own; in the library, with ActAsDropDown off, only a click on the arrow part
        /// opens the drop-down, and a click on the main part raises Click alone.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var popup = DropDownControl as IPopupShower;
            if (popup != null) popup.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (ShowArrowButton) TextRenderer.DrawText(pevent.Graphics, "\u25BE", Font, new Rectangle(Width - 16, 0, 14, Height), ForeColor);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private BorderStyles _borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    public class SplitterControl : Splitter { }

    public class SplitGroupPanel : Panel { }

    /// <summary>Two panels with a movable splitter between them (side by side when Horizontal).</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private SplitPanelVisibility _panelVisibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            _split.Panel1.Controls.Add(Panel1);
            _split.Panel2.Controls.Add(Panel2);
            Controls.Add(_split);
        }

        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool Horizontal
        {
            get { return _split.Orientation == Orientation.Vertical; }
            set { _split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition { get { return _split.SplitterDistance; } set { if (value > 0) _split.SplitterDistance = value; } }

        public SplitPanelVisibility PanelVisibility
        {
            get { return _panelVisibility; }
            set
            {
                _panelVisibility = value;
                _split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                _split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }
    }

    /// <summary>A list box whose items carry an image index into its ImageList.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly ImageListBoxItemCollection _items = new ImageListBoxItemCollection();
        private object _imageList;

        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
            _items.Changed += (s, e) => { base.Items.Clear(); foreach (var item in _items) base.Items.Add(item); };
        }

        public new ImageListBoxItemCollection Items { get { return _items; } }
        public int ItemCount { get { return base.Items.Count; } }
        public string ImageIndexMember { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }
        public IStyleController StyleController { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object ImageList { get { return _imageList; } set { _imageList = value; Invalidate(); } }
        /// <summary>The ImageListBoxItem selected, or the data object selected when the list is bound to a DataSource.</summary>
        public new dynamic SelectedItem { get { return base.SelectedItem; } set { base.SelectedItem = value; } }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= base.Items.Count) return;
            var item = base.Items[e.Index];
            var listItem = item as ImageListBoxItem;
            var imageIndex = listItem != null ? listItem.ImageIndex : -1;
            if (listItem == null && !string.IsNullOrEmpty(ImageIndexMember))
            {
                var property = TypeDescriptor.GetProperties(item).Find(ImageIndexMember, true);
                if (property != null) imageIndex = Convert.ToInt32(property.GetValue(item));
            }
            var images = ImageCollection.ToImageList(_imageList);
            var x = e.Bounds.X + 2;
            if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count)
            {
                e.Graphics.DrawImage(images.Images[imageIndex], x, e.Bounds.Y + 1);
                x += images.ImageSize.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(listItem != null ? listItem.Value : item), Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public CheckedListBoxControl() { Appearance = new AppearanceObject(); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; private set; }
        public int ItemCount { get { return Items.Count; } }
    }
}
