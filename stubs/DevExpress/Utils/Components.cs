// Stands in for DevExpress.Utils (no package is served): image collections and tool tips over WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Images kept in a WinForms ImageList.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly ImageList _list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection() { }
        public ImageCollection(IContainer container) { if (container != null) container.Add(this); }

        public ImageList.ImageCollection Images { get { return _list.Images; } }
        public Size ImageSize { get { return _list.ImageSize; } set { _list.ImageSize = value; } }
        public Color TransparentColor { get { return _list.TransparentColor; } set { _list.TransparentColor = value; } }

        public ImageCollectionStreamer ImageStream
        {
            get { var s = new ImageCollectionStreamer(); foreach (Image i in _list.Images) s.Images.Add(i); return s; }
            set { if (value != null) foreach (var i in value.Images) _list.Images.Add(i); }
        }

        /// <summary>An ImageList for controls given either an ImageList or an ImageCollection.</summary>
        internal static ImageList ToImageList(object images)
        {
            var collection = images as ImageCollection;
            return collection != null ? collection._list : images as ImageList;
        }

        protected override void Dispose(bool disposing) { if (disposing) _list.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>The images of an ImageCollection as designers store them in resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly List<Image> _images = new List<Image>();
        public List<Image> Images { get { return _images; } }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; private set; }
        public string Text { get; private set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handlers for the tip of the object under the mouse and shows it in a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private object _shown;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Watches the mouse over a part of a control for the control's tips.</summary>
        public void Attach(Control control, Control part)
        {
            part.MouseMove += (s, e) => ShowFor(control, part, control.PointToClient(part.PointToScreen(e.Location)));
            part.MouseLeave += (s, e) => { _tip.Hide(part); _shown = null; };
        }

        private void ShowFor(Control control, Control part, Point position)
        {
            var handler = GetActiveObjectInfo;
            if (handler == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            handler(this, args);
            if (args.Info == null) { _tip.Hide(part); _shown = null; return; }
            if (Equals(args.Info.Object, _shown)) return;
            _shown = args.Info.Object;
            var at = part.PointToClient(control.PointToScreen(position));
            // The tip appears as soon as the handlers name a new object. This is unlike the
            // library's ToolTipController, which waits out its InitialDelay before showing a tip.
            _tip.Show(args.Info.Text, part, at.X + 12, at.Y + 18);
        }

        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A Graphics with cached brushes.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!_brushes.TryGetValue(color, out brush)) _brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void Dispose()
        {
            foreach (var brush in _brushes.Values) brush.Dispose();
            _brushes.Clear();
        }
    }

    /// <summary>Draws an editor's border.</summary>
    public class BorderPainter
    {
        public virtual void DrawBorder(Graphics graphics, Rectangle bounds)
        {
            ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.SunkenOuter);
        }
    }

    public class EmptyBorderPainter : BorderPainter
    {
        public override void DrawBorder(Graphics graphics, Rectangle bounds) { }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    using System.Runtime.InteropServices;

    public static class NativeMethods
    {
        public const int WM_COPYDATA = 0x4A;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Marks the object that shows editors' context menus.</summary>
    public interface IDXMenuManager { }
}
