/*
 * Registers ExGridView under its type name so grid controls can create it, and pairs the view with
 * ExGridPainter.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace EvvaRex.SalesGear.Windows.Core
{
    class ExGridInfoRegistrator: GridInfoRegistrator
    {
        public override string ViewName { get { return typeof(ExGridView).Name; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new ExGridView(grid);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            // The cast throws if a view that is not a GridView is passed in.
            return new ExGridPainter((GridView)view);
        }
    }
}
