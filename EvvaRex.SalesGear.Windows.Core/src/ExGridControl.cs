/*
 * A grid control whose default view is ExGridView, registered through ExGridInfoRegistrator so the
 * view can be created by its name. When the control's Enabled state or look and feel changes, it
 * asks that view to switch between its normal and read-only appearance.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace EvvaRex.SalesGear.Windows.Core
{
    [System.Drawing.ToolboxBitmap(typeof(GridControl))]
    public class ExGridControl : GridControl
    {
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            // Without this registration, CreateView below could not resolve the ExGridView name.
            collection.Add(new ExGridInfoRegistrator());
        }

        protected override BaseView CreateDefaultView()
        {
            return CreateView(typeof(ExGridView).Name);
        }

        /// <summary>
        /// Has no effect when the main view is not an ExGridView.
        /// </summary>
        private void SetViewReadOnly()
        {
            var view = this.MainView as ExGridView;
            if (view != null)
                view.SetDisplayReadOnly(this.Enabled);
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);
            // Skipped during loading; after loading, the read-only colors are taken again from the
            // new skin.
            if (IsLoading) return;
            SetViewReadOnly();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetViewReadOnly();
        }
    }
}
