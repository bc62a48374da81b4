/*
 * Defines a view base typed to Product and a product container view built on it. When the control
 * loads, the container calls the GetChildViews delegate and passes the returned presenters to the
 * inherited PopulateChildPresenters, so the delegate must be set before Load fires. Disabling runs
 * the base behaviour and, when the layout navigator is a tabbed group, also switches that group's
 * tab pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Windows.Core;

// ReSharper disable once CheckNamespace
namespace EvvaRex.SalesGear.Windows.Work.Products
{
    public class NeedViewGen : SubjectView<Product>
    {
    }
    [EnableNavigation]
    public class ProductContainerView : NeedViewGen, IProductContainerView
    {
        private IContainer components;

        public ProductContainerView()
        {
            InitializeComponent();
        }

        public Func<IEnumerable<IPresenter>> GetChildViews { get; set; }
        private void NeedView_Load(object sender, EventArgs e)
        {
            base.PopulateChildPresenters(GetChildViews());
        }

        #region IProductContainerView

        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);

            // With any other navigator type the cast gives null, and only the base disabling
            // applies.
            var tabNavigator = LayoutNavigator as NavigateTabbedGroup;
            if (tabNavigator != null)
            {
                // Disabling selects the first tab page (index 0). Enabling leaves the current
                // selection as it is.
                if (disabled)
                    tabNavigator.TabGroup.SelectedTabPageIndex = 0;

                foreach (LayoutControlGroup tPage in tabNavigator.TabGroup.TabPages)
                    tPage.Enabled = !disabled;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)obsView).BeginInit();
            ((ISupportInitialize)eepView).BeginInit();
            SuspendLayout();
            // 
            // ProductContainerView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ProductContainerView";
            Load += new EventHandler(NeedView_Load);
            ((ISupportInitialize)obsView).EndInit();
            ((ISupportInitialize)eepView).EndInit();
            ResumeLayout(false);
        }
    }
}
