// Stands in for DevExpress.XtraLayout items (no package is served): layout items, groups and tabbed groups that
// know where they sit in their group and place their control beside or under its caption.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum InsertType { Left, Right, Top, Bottom }

    /// <summary>Room kept free around an item, in pixels.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }

        public Rectangle Deflate(Rectangle r) { return new Rectangle(r.X + Left, r.Y + Top, Math.Max(0, r.Width - Width), Math.Max(0, r.Height - Height)); }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInLayoutControl }
    public enum TextAlignModeGroup { AlignLocal, AlignWithChildren, AutoSize, CustomSize, UseParentOptions }

    /// <summary>One cell of a layout: its place in its group, its size limits, caption and visibility.</summary>
    public class BaseLayoutItem : Component, IBindableComponent, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { Changed(); }

        private Point _location;
        private Size _size = new Size(100, 30);
        private LayoutVisibility _visibility;
        private string _text;
        private bool _textVisible = true;
        private ControlBindingsCollection _dataBindings;
        private BindingContext _bindingContext;
        internal LayoutControl _owner;

        public BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            Padding = new Padding(5);
            TextToControlDistance = 5;
            AutoPlaced = true;
        }

        public event EventHandler Shown;
        public event EventHandler Hidden;
        public event EventHandler DoubleClick;
        public event EventHandler Click;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public object Tag { get; set; }
        public LayoutGroup Parent { get; internal set; }
        public LayoutControl Owner { get { return Parent != null ? Parent.Owner : _owner; } }
        public AppearanceObject AppearanceItemCaption { get; private set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public Padding Padding { get; set; }
        /// <summary>
        /// Spacing is stored but never read when the item is placed, so only Padding is taken off
        /// its bounds; in DevExpress, Spacing adds room outside the item's border as well.
        /// </summary>
        public Padding Spacing { get; set; }
        public bool AllowHide { get; set; } = true;
        /// <summary>
        /// AllowHtmlStringInCaption is stored but never read, so captions are always drawn as plain
        /// text here; DevExpress renders the HTML formatting tags in a caption when it is set.
        /// </summary>
        public bool AllowHtmlStringInCaption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool FillControlToClientArea { get; set; } = true;
        public bool TrimClientAreaToControl { get; set; }

        /// <summary>True until the item is given a place of its own: then its group stacks it below the others.</summary>
        internal bool AutoPlaced { get; set; }

        /// <summary>Where the item was last placed, in the layout control's coordinates.</summary>
        internal Rectangle Bounds { get; set; }

        public Point Location { get { return _location; } set { _location = value; AutoPlaced = false; Changed(); } }
        public Size Size { get { return _size; } set { _size = value; AutoPlaced = false; Changed(); } }
        public int Width { get { return _size.Width; } set { Size = new Size(value, _size.Height); } }
        public int Height { get { return _size.Height; } set { Size = new Size(_size.Width, value); } }
        public string Text { get { return _text; } set { _text = value; Changed(); } }
        public bool TextVisible { get { return _textVisible; } set { _textVisible = value; Changed(); } }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility == value) return;
                _visibility = value;
                Changed();
                var handler = value == LayoutVisibility.Never ? Hidden : Shown;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Shown: visible itself and in a shown group (and on the selected tab page).</summary>
        public bool Visible
        {
            get { return _visibility != LayoutVisibility.Never && _visibility != LayoutVisibility.OnlyInCustomization && (Parent == null || Parent.Visible && Parent.ShowsChild(this)); }
        }

        public ControlBindingsCollection DataBindings { get { return _dataBindings ?? (_dataBindings = new ControlBindingsCollection(this)); } }

        public BindingContext BindingContext
        {
            get { return _bindingContext ?? (Owner != null ? Owner.BindingContext : (_bindingContext = new BindingContext())); }
            set { _bindingContext = value; }
        }

        /// <summary>Moves the item beside another: the other item gives up half its width (or height).</summary>
        public void Move(BaseLayoutItem target, InsertType insertType)
        {
            if (target.Parent != null && Parent != target.Parent) target.Parent.AddItem(this);
            var t = new Rectangle(target.Location, target.Size);
            var horizontal = insertType == InsertType.Left || insertType == InsertType.Right;
            var half = horizontal ? new Size(t.Width / 2, t.Height) : new Size(t.Width, t.Height / 2);
            var first = insertType == InsertType.Left || insertType == InsertType.Top;
            Size = half;
            target.Size = half;
            var second = horizontal ? new Point(t.X + half.Width, t.Y) : new Point(t.X, t.Y + half.Height);
            Location = first ? t.Location : second;
            target.Location = first ? second : t.Location;
        }

        internal void RaiseClick(bool twice)
        {
            var handler = twice ? DoubleClick : Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected void Changed() { if (Owner != null) Owner.Relayout(); }

        /// <summary>The size the limits allow for a wanted size.</summary>
        internal Size Constrain(Size size)
        {
            if (SizeConstraintsType != SizeConstraintsType.Custom) return size;
            if (MaxSize.Width > 0) size.Width = Math.Min(size.Width, MaxSize.Width);
            if (MaxSize.Height > 0) size.Height = Math.Min(size.Height, MaxSize.Height);
            return new Size(Math.Max(size.Width, MinSize.Width), Math.Max(size.Height, MinSize.Height));
        }

        /// <summary>The height the item takes in its group before the group stretches it.</summary>
        internal virtual int PlacedHeight { get { return Size.Height; } }

        /// <summary>Places the item (and what it holds) in the given rectangle.</summary>
        internal virtual void Arrange(Rectangle bounds) { Bounds = bounds; }

        /// <summary>The width the caption takes, from TextSize or measured.</summary>
        internal int CaptionWidth(Font font)
        {
            if (!TextVisible || string.IsNullOrEmpty(Text)) return 0;
            if (TextAlignMode == TextAlignModeItem.CustomSize && TextSize.Width > 0) return TextSize.Width;
            if (TextSize.Width > 0 && TextAlignMode != TextAlignModeItem.AutoSize) return TextSize.Width;
            return TextRenderer.MeasureText(Text, AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : font).Width;
        }

        internal virtual void Paint(Graphics graphics, Font font) { }

        internal virtual void HideAll() { }
    }

    /// <summary>An item that holds a control, with its caption at the left or on top.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;
        private int _ownHeight;
        private int _placedHeight = -1;

        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { _owner = layoutControl; Control = control; }

        /// <summary>
        /// ControlAlignment is stored but Arrange never reads it, so a control smaller than its
        /// room always sits at the room's top left; DevExpress places such a control within its
        /// area by this alignment.
        /// </summary>
        public ContentAlignment ControlAlignment { get; set; }
        public Size ControlMaxSize { get; set; }
        public Size ControlMinSize { get; set; }

        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                if (value != null && Owner != null && value.Parent != Owner) Owner.Controls.Add(value);
                Changed();
            }
        }

        internal Rectangle TextBounds { get; private set; }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            if (_control == null) return;
            var shown = Visible;
            if (Owner != null && _control.Parent != Owner) Owner.Controls.Add(_control);
            _control.Visible = shown;
            if (!shown) return;
            var inner = Padding.Deflate(bounds);
            var font = Owner != null ? Owner.Font : Control.DefaultFont;
            var captionWidth = CaptionWidth(font);
            if (captionWidth == 0) TextBounds = Rectangle.Empty;
            else if (TextLocation == Locations.Top)
            {
                var h = Math.Max(TextSize.Height, font.Height);
                TextBounds = new Rectangle(inner.X, inner.Y, inner.Width, h);
                inner = new Rectangle(inner.X, inner.Y + h + TextToControlDistance, inner.Width, Math.Max(0, inner.Height - h - TextToControlDistance));
            }
            else if (TextLocation == Locations.Right)
            {
                TextBounds = new Rectangle(inner.Right - captionWidth, inner.Y, captionWidth, inner.Height);
                inner.Width = Math.Max(0, inner.Width - captionWidth - TextToControlDistance);
            }
            else
            {
                TextBounds = new Rectangle(inner.X, inner.Y, captionWidth, Math.Min(inner.Height, Math.Max(font.Height, _control.Height)));
                inner = new Rectangle(inner.X + captionWidth + TextToControlDistance, inner.Y, Math.Max(0, inner.Width - captionWidth - TextToControlDistance), inner.Height);
            }
            if (ControlMaxSize.Width > 0) inner.Width = Math.Min(inner.Width, ControlMaxSize.Width);
            if (ControlMaxSize.Height > 0) inner.Height = Math.Min(inner.Height, ControlMaxSize.Height);
            // A control not filling its item keeps its own height (the one it had before the item placed it), not one the
            // item gave it in a smaller room before.
            if (_control.Height != _placedHeight) _ownHeight = _control.Height;
            if (!FillControlToClientArea || TrimClientAreaToControl) inner.Height = Math.Min(inner.Height, Math.Max(_ownHeight, ControlMinSize.Height));
            _control.Bounds = inner;
            _placedHeight = _control.Height;
        }

        internal override void Paint(Graphics graphics, Font font)
        {
            if (TextBounds.IsEmpty || !Visible) return;
            var captionFont = AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : font;
            var color = AppearanceItemCaption.Options.UseForeColor ? AppearanceItemCaption.ForeColor : SystemColors.ControlText;
            TextRenderer.DrawText(graphics, Text, captionFont, TextBounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
        }

        internal override void HideAll() { if (_control != null) _control.Visible = false; }
    }

    /// <summary>Room left empty (an item without a control).</summary>
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; Padding = new Padding(0); }
    }

    /// <summary>A caption on its own.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        internal override void Paint(Graphics graphics, Font font)
        {
            if (!Visible || string.IsNullOrEmpty(Text)) return;
            var captionFont = AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : font;
            var color = AppearanceItemCaption.Options.UseForeColor ? AppearanceItemCaption.ForeColor : SystemColors.ControlText;
            TextRenderer.DrawText(graphics, Text, captionFont, Padding.Deflate(Bounds), color, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>A bar between items; dragging it moves it.</summary>
    public class SplitterItem : EmptySpaceItem
    {
        public SplitterItem() { TextVisible = false; Padding = new Padding(0); MinSize = new Size(5, 5); }
        public bool AllowHotTrack { get; set; }

        internal override void Paint(Graphics graphics, Font font)
        {
            if (Visible) ControlPaint.DrawBorder3D(graphics, Bounds, Border3DStyle.Etched);
        }
    }
}
