/*
 * Extends a side-bar category list with a "State" group containing a radio list of work item
 * types, and passes user actions out through delegate properties. When the view is activated, it
 * places itself in a side-bar control resolved from the IoC container, but only if it has no
 * parent yet. Choosing a radio item calls SelectTypeFilter. Double-clicking a loadable category
 * calls CreateWork. While the State group is expanded, its height is taken away from the
 * categories group.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using Unity;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
    /// <summary>
    /// Inherits nbcCategories, nbgCategories and ilbcCategories from CategoryView;
    /// InitializeComponent attaches extra groups and handlers to them.
    /// </summary>
    public class CategoryWorkView : CategoryView, ICategoryWorkView
    {
        private System.ComponentModel.IContainer components;
        private NavBarGroup nbgState;
        private RadioGroup rgState;
        private NavBarGroupControlContainer navBarGroupControlContainer1;

        public CategoryWorkView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These callbacks are null until assigned from outside, and each handler that calls one
        /// skips the call while it is null.
        /// </summary>
        public System.Action<CategoryInfo> CreateWork { get; set; }
        public System.Action<ItemState> SelectState { get; set; }
        public System.Action<ItemType> SelectTypeFilter { get; set; }

        /// <summary>
        /// Activates the base view, then places the view in the side bar container if it has no
        /// parent yet.
        /// </summary>
        public override void Activate(System.Collections.Generic.IEnumerable<CategoryInfo> subject)
        {
            base.Activate(subject);

            // Once the view has been added to the side bar its Parent is set, so later Activate
            // calls do not add it again.
            if (Parent == null)
            {
                // Maintain view placing in any case
                Control control = IocContainer.Resolve<Control>("SideBar.Categories");
                control.Controls.Add(this);
            }
        }

        private void rgState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectTypeFilter != null)
            {
                // The radio items hold ItemType values, so EditValue is cast directly to the
                // filter type.
                this.SelectTypeFilter((ItemType)this.rgState.EditValue);
            }
        }

        private void nbgCategories_CalcGroupClientHeight(object sender, NavBarCalcGroupClientHeightEventArgs e)
        {
            // This handler runs after the base handler and also takes away the State group's
            // client height, so the two expanded groups share the space without overlapping.
            if (this.nbgState.Expanded)
            {
                // For example, if the height passed in is 300 and the State group keeps its client
                // height of 66, the categories group gets 234.
                e.Height -= this.nbgState.GroupClientHeight;
            }
        }

        private void ilbcCategories_DoubleClick(object sender, EventArgs e)
        {
            CategoryInfo category = (CategoryInfo)this.ilbcCategories.SelectedItem;
            // Categories that cannot be loaded are ignored, matching the read-only icon shown for
            // them.
            if (category == null || !category.CanLoad)
            {
                return;
            }

            if (this.CreateWork == null)
            {
                return;
            }

            // This is to Release captured Mouse, otherwise DoDragDrop will not work
            NativeMethods.ReleaseCapture();

            // Called only for a non-null category whose CanLoad is true, and only after mouse
            // capture has been released.
            this.CreateWork(category);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inserts the State group at index 0 and makes it the active group, so it appears ahead of
        /// the base view's groups; the radio list starts with ItemType.All selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.nbgState = new NavBarGroup();
            this.navBarGroupControlContainer1 = new NavBarGroupControlContainer();
            this.rgState = new RadioGroup();
            this.navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgState.Properties)).BeginInit();
            // 
            // nbcCategories
            // 
            this.nbcCategories.ActiveGroup = this.nbgState;
            this.nbcCategories.Groups.Insert(0, this.nbgState);
            this.nbcCategories.Controls.Add(this.navBarGroupControlContainer1);
            // 
            // nbgCategories
            // 
            this.nbgCategories.CalcGroupClientHeight += new NavBarCalcGroupClientHeightEventHandler(this.nbgCategories_CalcGroupClientHeight);
            // 
            // rgState
            // 
            this.rgState.Dock = DockStyle.Fill;
            this.rgState.EditValue = ItemType.All;
            this.rgState.Location = new System.Drawing.Point(0, 0);
            this.rgState.Name = "rgState";
            this.rgState.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rgState.Properties.Columns = 1;
            this.rgState.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(ItemType.All, "All Work"),
            new RadioGroupItem(ItemType.Quotations, "Saved Quotations"),
            new RadioGroupItem(ItemType.FinalisorCases, "Finalisor Cases")});
            this.rgState.Size = new System.Drawing.Size(373, 64);
            this.rgState.TabIndex = 2;
            this.rgState.SelectedIndexChanged += new System.EventHandler(this.rgState_SelectedIndexChanged);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.rgState);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(373, 64);
            this.navBarGroupControlContainer1.TabIndex = 2;
            // 
            // nbgState
            // 
            this.nbgState.Caption = "State";
            this.nbgState.ControlContainer = this.navBarGroupControlContainer1;
            this.nbgState.Expanded = true;
            this.nbgState.GroupClientHeight = 66;
            this.nbgState.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgState.Name = "nbgState";
            // 
            // ilbcCategories
            // 
            this.ilbcCategories.DoubleClick += new System.EventHandler(this.ilbcCategories_DoubleClick);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgState.Properties)).EndInit();
        }
    }
}
