/*
 * Grid painter that writes a grey "Type here to search..." hint across the auto-filter row while
 * no filter is active and that row does not have focus; all other rows use the stock painting.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class ExGridPainter : GridPainter
    {
        public ExGridPainter(GridView view) : base(view) { }

        protected override void DrawRegularRow(GridViewDrawArgs e, GridDataRowInfo ri)
        {
            // In the hint case the base painter is not called, so the filter row's cells are not
            // drawn, only the hint.
            if (ri.RowHandle == GridControl.AutoFilterRowHandle
                && string.IsNullOrEmpty(View.ActiveFilterString)
                && View.FocusedRowHandle != ri.RowHandle)
            {
                // The row's data bounds are clamped so the hint starts at the column panel's left
                // edge and ends at the right edge of the rows area.
                Rectangle rect = ri.DataBounds;
                
                // constrain left
                
                if (rect.X < e.ViewInfo.ViewRects.ColumnPanelLeft)
                    rect.X = e.ViewInfo.ViewRects.ColumnPanelLeft;
                
                // constrain right
                
                if (rect.Right > e.ViewInfo.ViewRects.Rows.Right)
                    rect.Width = e.ViewInfo.ViewRects.Rows.Right - rect.X;

                string txt = "Type here to search...";

                // Uses the row's own appearance for font and layout but a GrayText brush taken
                // from the paint cache.
                ri.Appearance.DrawString(e.Cache, txt, rect, e.Cache.GetSolidBrush(SystemColors.GrayText));
            }
            else
                base.DrawRegularRow (e, ri);
        }
    }
}
