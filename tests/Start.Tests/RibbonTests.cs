using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// The main window's ribbon as the user sees it: its commands found by their caption where they are drawn.
    /// </summary>
    public class RibbonTests
    {
        /// <summary>
        /// The ribbon's command of the caption on the page shown, checked that the user sees and can use it (shown,
        /// enabled, wholly inside the strip that shows it and the ribbon, of a usable size, its caption in view), clicked
        /// there as the user's click reaches it: the pointer over it, pressed and let go.
        /// </summary>
        internal static void Click(IUnityContainer container, string caption)
        {
            var ribbon = container.Resolve<RibbonControl>("Controls.Ribbon");
            var strip = StartTests.All(ribbon).OfType<ToolStrip>().Single(s => s.Items.Cast<ToolStripItem>().Any(i => i.Text == caption));
            var item = strip.Items.Cast<ToolStripItem>().Single(i => i.Text == caption);
            var shown = strip.RectangleToScreen(item.Bounds);
            Assert.True(WhatTheUserSeesTests.Usable(strip) && item.Visible && item.Enabled && item.Placement == ToolStripItemPlacement.Main
                && strip.RectangleToScreen(strip.ClientRectangle).Contains(shown) && ribbon.RectangleToScreen(ribbon.ClientRectangle).Contains(shown)
                && item.Width >= 16 && item.Height >= 12, caption + " can't be used: " + item.Bounds + " in " + strip.Bounds);
            Assert.True(item.DisplayStyle != ToolStripItemDisplayStyle.Image && item.Width >= TextRenderer.MeasureText(caption, item.Font).Width, caption + " isn't shown");
            var point = new Point(item.Bounds.Left + item.Width / 2, item.Bounds.Top + item.Height / 2);
            Cursor.Position = strip.PointToScreen(point);
            // The command the click reaches, as the program's ribbon controller hears of it.
            string clicked = null;
            DevExpress.XtraBars.ItemClickEventHandler heard = (s, e) => clicked = e.Item.Caption;
            ribbon.Manager.ItemClick += heard;
            try
            {
                foreach (var e in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                    MainWindowTests.Raise(strip, e, new MouseEventArgs(e == "OnMouseMove" ? MouseButtons.None : MouseButtons.Left, 1, point.X, point.Y, 0));
            }
            finally { ribbon.Manager.ItemClick -= heard; }
            Assert.Equal(caption, clicked);
        }
    }
}
