// Stands in for the DevExpress ribbon demo's AppMenuFileLabel (no package is served): an entry of the application
// menu's recent-files list, a caption with a pin image that toggles Checked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class AppMenuFileLabel : Control
    {
        private bool _checked;
        private bool _autoHeight;
        private string _caption;

        public AppMenuFileLabel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Height = 22;
        }

        public event EventHandler CheckedChanged;
        public event EventHandler LabelClick;

        /// <summary>The pin image while unchecked, and while checked.</summary>
        public Image Image { get; set; }
        public Image SelectedImage { get; set; }
        public string ToolTip { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; FitHeight(); Invalidate(); } }
        public bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; FitHeight(); } }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Invalidate();
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        private Rectangle PinBounds { get { return new Rectangle(Width - 22, (Height - 16) / 2, 16, 16); } }

        private void FitHeight() { if (_autoHeight) Height = Math.Max(22, TextRenderer.MeasureText(_caption ?? Text, Font).Height + 8); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _caption ?? Text, Font, new Rectangle(4, 0, Width - 30, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            var image = _checked ? SelectedImage : Image;
            if (image != null) e.Graphics.DrawImage(image, PinBounds);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (PinBounds.Contains(e.Location)) Checked = !Checked;
            else if (LabelClick != null) LabelClick(this, EventArgs.Empty);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (!string.IsNullOrEmpty(ToolTip)) Tip.SetToolTip(this, ToolTip);
        }

        private static readonly ToolTip Tip = new ToolTip();
    }
}
