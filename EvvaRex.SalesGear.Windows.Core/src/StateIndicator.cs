/*
 * A borderless DevExpress editor that hosts child controls and reserves a strip beside them for
 * the error icon. When the view info's ShowErrorIcon changes, it sets the owner's ErrorWidth to
 * the icon width plus 5 pixels, or to 0. That narrows DisplayRectangle and lays out the children
 * again, and StateIndicatorPainter draws the icon within the reserved bounds. Height comes from
 * the view info's ClientRect, or from CustomHeight or the best fit when a host asks through
 * IHeightAdaptable. At design time a designer draws a dashed outline around the control.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;

namespace EvvaRex.SalesGear.Windows.Core
{
    [ToolboxItem(true)]
    [Designer(typeof(StateIndicatorDesigner))]
    public class StateIndicator : BaseEdit
    {
        private int _errorWidth;

        static StateIndicator()
        {
            RepositoryItemStateIndicator.RegisterStateIndicator();
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get
            {
                return "StateIndicator";
            }
        }

        [Category("Properties"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemStateIndicator Properties
        {
            get
            {
                return base.Properties as RepositoryItemStateIndicator;
            }
        }

        /// <summary>
        /// Set from StateIndicatorViewInfo.ShowErrorIcon. PerformLayout makes the child controls
        /// lay out again against the narrowed DisplayRectangle.
        /// </summary>
        internal int ErrorWidth
        {
            get
            {
                return _errorWidth;
            }
            set
            {
                _errorWidth = value;
                PerformLayout();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                // Children are kept clear of the icon strip. With a ClientSize of 200x30 and an
                // ErrorWidth of 21, a left-aligned icon gives (21, 0, 179, 30) and any other
                // alignment gives (0, 0, 179, 30).
                if (ErrorIconAlignment == ErrorIconAlignment.BottomLeft ||
                    ErrorIconAlignment == ErrorIconAlignment.MiddleLeft ||
                    ErrorIconAlignment == ErrorIconAlignment.TopLeft)
                    return new Rectangle(ErrorWidth, 0, ClientSize.Width - ErrorWidth, ClientSize.Height);
                return new Rectangle(0, 0, ClientSize.Width - ErrorWidth, ClientSize.Height);
            }
        }

        protected new StateIndicatorViewInfo ViewInfo
        {
            get
            {
                return (StateIndicatorViewInfo)base.ViewInfo;
            }
        }
        protected override void SetClientSizeCore(int x, int y)
        {
            // The requested size is ignored, and the size of the view info's ClientRect is used
            // instead.
            base.SetClientSizeCore(ViewInfo.ClientRect.Width, ViewInfo.ClientRect.Height);
        }

        // It only shows the state of what it is bound to and is never edited, so its binding writes nothing back as the
        // focus leaves it. .NET's fails to parse an entity list back (CulturePropertyDescriptor reports it as a List<T>) and
        // leaves the source as it is; Mono's wrote null, and the client's addresses, numbers or e-mail addresses were
        // replaced by an empty list that their grid didn't show.
        protected override void OnValidating(CancelEventArgs e)
        {
        }
    }

    /// <summary>
    /// ParentControlDesigner lets child controls be dropped onto the indicator at design time.
    /// </summary>
    internal class StateIndicatorDesigner : ParentControlDesigner
    {
        protected Pen BorderPen
        {
            get
            {
                // Picks a border that contrasts with the back color: lighter on a dark background
                // (brightness below 0.5) and darker on a light one. Each call returns a new Pen,
                // which the caller must dispose.
                Color borderColor = Control.BackColor.GetBrightness() < 0.5 ? ControlPaint.Light(Control.BackColor) : ControlPaint.Dark(Control.BackColor);
                Pen result = new Pen(borderColor);
                result.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                return result;
            }
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            DrawBorder(pe.Graphics);
            base.OnPaintAdornments(pe);
        }

        protected virtual void DrawBorder(Graphics graphics)
        {
            StateIndicator ctrl = Component as StateIndicator;
            // Nothing is drawn for a hidden indicator or for a component of another type.
            if (ctrl == null || !ctrl.Visible) return;
            Pen borderPen = BorderPen;
            Rectangle rect = Control.ClientRectangle;
            // DrawRectangle covers width + 1 by height + 1 pixels, so shrinking by one keeps the
            // right and bottom edges inside the client area.
            rect.Width -= 1; rect.Height -= 1;
            graphics.DrawRectangle(borderPen, rect);
            borderPen.Dispose();
        }
    }

    internal class StateIndicatorPainter : DevExpress.XtraEditors.Drawing.BaseEditPainter
    {
        protected override void DrawErrorIcon(ControlGraphicsInfoArgs info)
        {
            StateIndicatorViewInfo vi = (StateIndicatorViewInfo)info.ViewInfo;
            if (vi.ErrorIconBounds.IsEmpty) return;
            Rectangle rect = vi.ErrorIconBounds;
            // The icon keeps its own size and is centred horizontally in the reserved bounds but
            // stays at their top. Bounds 21 wide with a 16-pixel icon move it 2 pixels right,
            // because (21 - 16) / 2 rounds down.
            rect.Size = vi.GetErrorIconSize();
            rect.X += (vi.ErrorIconBounds.Width - rect.Width) / 2;
            info.Cache.Graphics.DrawImage(vi.GetErrorIcon(), rect);
        }
    }

    public class StateIndicatorViewInfo : DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo, DevExpress.XtraEditors.ViewInfo.IHeightAdaptable
    {
        private int _customHeight;

        public StateIndicatorViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        { }

        protected override DevExpress.Utils.Drawing.BorderPainter GetBorderPainterCore()
        {
            // No border is drawn around the indicator.
            return new DevExpress.Utils.Drawing.EmptyBorderPainter();
        }

        public new RepositoryItemStateIndicator Item
        {
            get
            {
                return base.Item as RepositoryItemStateIndicator;
            }
        }

        public override AppearanceDefault DefaultAppearance
        {
            get
            {
                // A standalone indicator placed on a parent gets a transparent background, so
                // together with AllowDrawParentBackground the parent shows through. The default is
                // cloned, so the base appearance object is not changed.
                if (OwnerEdit != null && OwnerEdit.InplaceType == DevExpress.XtraEditors.Controls.InplaceType.Standalone && OwnerEdit.Parent != null)
                {
                    AppearanceDefault result = (AppearanceDefault)base.DefaultAppearance.Clone();
                    result.BackColor = System.Drawing.Color.Transparent;
                    return result;
                }
                return base.DefaultAppearance;
            }
        }

        public override void UpdatePaintAppearance()
        {
        }

        protected override bool AllowDrawParentBackground
        {
            get
            {
                return true;
            }
        }

        public override bool ShowErrorIcon
        {
            get
            {
                return base.ShowErrorIcon;
            }
            set
            {
                if (value)
                {
                    // Reserves the icon width plus 5 pixels in the owner's ErrorWidth before the
                    // base flag changes, for example 16 + 5 = 21. OwnerEdit must be a
                    // StateIndicator, or the cast throws.
                    Size sz = base.GetErrorIconSize();
                    ((StateIndicator)OwnerEdit).ErrorWidth = sz.Width + 5;
                }
                else
                    ((StateIndicator)OwnerEdit).ErrorWidth = 0;
                base.ShowErrorIcon = value;
            }
        }

        /// <summary>
        /// Lets a host ask the indicator for its height.
        /// </summary>
        int DevExpress.XtraEditors.ViewInfo.IHeightAdaptable.CalcHeight(DevExpress.Utils.Drawing.GraphicsCache cache, int width)
        {
            int result = 0;
            // A positive CustomHeight is returned in place of the measured best fit, then the old
            // value is restored even if measuring throws.
            int saveCustomHeight = _customHeight;
            _customHeight = Item.CustomHeight;
            try
            {
                result = _customHeight > 0 ? _customHeight : base.CalcBestFit(cache.Graphics).Height;
            }
            finally
            {
                _customHeight = saveCustomHeight;
            }
            return result;
        }
    }
}
