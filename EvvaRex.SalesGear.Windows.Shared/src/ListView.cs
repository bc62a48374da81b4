/*
 * A base view on ViewCore that lets subclasses convert sort direction between the DevExpress
 * ColumnSortOrder and SortOrder, both ways. Its constructor creates a component container and sets
 * font-based scaling, and disposing the view releases that container.
 */
using System.ComponentModel;
using DevExpress.Data;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public class ListView : ViewCore
    {
        private IContainer components;

        public ListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each value maps to the one with the same name, and any other value falls back to None;
        /// the reverse overload does the same.
        /// </summary>
        protected static SortOrder Convert(ColumnSortOrder order)
        {
            switch (order)
            {
                case ColumnSortOrder.Ascending: return SortOrder.Ascending;
                case ColumnSortOrder.Descending: return SortOrder.Descending;
                case ColumnSortOrder.None: return SortOrder.None;
            }
            return SortOrder.None;
        }
        protected static ColumnSortOrder Convert(SortOrder order)
        {
            switch (order)
            {
                case SortOrder.Ascending: return ColumnSortOrder.Ascending;
                case SortOrder.Descending: return ColumnSortOrder.Descending;
                case SortOrder.None: return ColumnSortOrder.None;
            }
            return ColumnSortOrder.None;
        }

        /// <summary>
        /// The container is released only on explicit disposal, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
