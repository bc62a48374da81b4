/*
 * Lists categories in an image list box inside a single expanded navigation-bar group, and passes
 * the user's choice to a callback. The list is bound to obsView, shows each item's Description and
 * takes its image index from CanLoad. Whenever the group's client height is calculated, it is set
 * to the nav bar's client height minus every group's header and footer. Those sizes come from the
 * nav bar's private view-info and painter fields, read through reflection. A selection change
 * calls SelectCategory only while the list has focus.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
    /// <summary>
    /// Fixes SubjectView's type argument to a sequence of CategoryInfo; CategoryView derives from
    /// this non-generic class.
    /// </summary>
    public class CategoryViewGen : SubjectView<System.Collections.Generic.IEnumerable<CategoryInfo>>
    {
    }

    public class CategoryView : CategoryViewGen
    {
        private System.ComponentModel.IContainer components;
        protected NavBarControl nbcCategories;
        protected NavBarGroup nbgCategories;
        protected ImageListBoxControl ilbcCategories;
        private NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.Utils.ImageCollection ilCategories;

        public CategoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives the chosen category; while it is null, selections are ignored.
        /// </summary>
        public System.Action<CategoryInfo> SelectCategory { get; set; }

        private NavBarViewInfo GetViewInfo(NavBarControl navBar)
        {
            // Private field read through reflection; the as cast yields null if its value is not a
            // NavBarViewInfo.
            FieldInfo fieldViewInfo = typeof(NavBarControl).GetField("viewInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            return fieldViewInfo.GetValue(navBar) as NavBarViewInfo;
        }

        private ExplorerBarNavGroupPainter GetGroupPainter(NavBarControl navBar)
        {
            FieldInfo fieldGroupPainter = typeof(NavBarControl).GetField("groupPainter", BindingFlags.NonPublic | BindingFlags.Instance);
            return fieldGroupPainter.GetValue(navBar) as ExplorerBarNavGroupPainter;
        }

        private void nbgCategories_CalcGroupClientHeight(object sender, NavBarCalcGroupClientHeightEventArgs e)
        {
            if (e.Group != this.nbgCategories)
            {
                return;
            }

            NavBarViewInfo viewInfo = GetViewInfo(this.nbcCategories);

            ExplorerBarNavGroupPainter groupPainter = GetGroupPainter(this.nbcCategories);

            // Starts from the full client height and subtracts each group's header and footer;
            // e.g. client 357 and one group with header 25 and footer 0 leaves 332.
            e.Height = viewInfo.Client.Height;
            foreach (NavBarGroup group in this.nbcCategories.Groups)
            {
                NavGroupInfoArgs groupInfo = viewInfo.GetGroupInfo(group);
                if (groupInfo == null)
                {
                    continue;
                }
                // Fills groupInfo.FooterBounds from the header bounds before its height is read
                // below.
                groupPainter.CalcFooterBounds(groupInfo, groupInfo.Bounds);

                e.Height -= (groupInfo.Bounds.Height + groupInfo.FooterBounds.Height);
            }
        }

        private void ilbcCategories_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Selection changes made while the list lacks focus, such as from data binding, do not
            // reach SelectCategory.
            if (this.ilbcCategories.Focused)
            {
                CategoryInfo category = (CategoryInfo)this.ilbcCategories.SelectedItem;
                if (this.SelectCategory != null && category != null)
                    this.SelectCategory(category);
            }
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
        /// Each BeginInit and SuspendLayout call here is paired with an EndInit or ResumeLayout at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryView));
            this.nbcCategories = new NavBarControl();
            this.navBarGroupControlContainer2 = new NavBarGroupControlContainer();
            this.ilbcCategories = new ImageListBoxControl();
            this.ilCategories = new DevExpress.Utils.ImageCollection(this.components);
            this.nbgCategories = new NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbcCategories)).BeginInit();
            this.nbcCategories.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilbcCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilCategories)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(CategoryInfo);
            // 
            // nbcCategories
            // 
            this.nbcCategories.ActiveGroup = this.nbgCategories;
            this.nbcCategories.BorderStyle = BorderStyles.NoBorder;
            this.nbcCategories.ContentButtonHint = null;
            this.nbcCategories.Controls.Add(this.navBarGroupControlContainer2);
            this.nbcCategories.Dock = DockStyle.Fill;
            this.nbcCategories.Groups.AddRange(new NavBarGroup[] {
            this.nbgCategories});
            this.nbcCategories.Location = new System.Drawing.Point(0, 0);
            this.nbcCategories.Name = "nbcCategories";
            this.nbcCategories.OptionsNavPane.ExpandedWidth = 377;
            this.nbcCategories.Size = new System.Drawing.Size(377, 357);
            this.nbcCategories.StoreDefaultPaintStyleName = true;
            this.nbcCategories.TabIndex = 1;
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.ilbcCategories);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(373, 148);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // ilbcCategories
            // 
            this.ilbcCategories.BorderStyle = BorderStyles.NoBorder;
            this.ilbcCategories.DataSource = this.obsView;
            this.ilbcCategories.DisplayMember = "Description";
            this.ilbcCategories.Dock = DockStyle.Fill;
            this.ilbcCategories.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.ilbcCategories.ImageIndexMember = "CanLoad";
            this.ilbcCategories.ImageList = this.ilCategories;
            this.ilbcCategories.Location = new System.Drawing.Point(0, 0);
            this.ilbcCategories.Name = "ilbcCategories";
            this.ilbcCategories.Size = new System.Drawing.Size(373, 148);
            this.ilbcCategories.TabIndex = 0;
            this.ilbcCategories.SelectedValueChanged += new System.EventHandler(this.ilbcCategories_SelectedValueChanged);
            // 
            // ilCategories
            // 
            this.ilCategories.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilCategories.ImageStream")));
            this.ilCategories.Images.SetKeyName(0, "BlackAndWhiteDontShow_16.png");
            this.ilCategories.Images.SetKeyName(1, "QuickPartsInsertGallery_16.png");
            this.ilCategories.Images.SetKeyName(2, "ReadOnly_16.png");
            // 
            // nbgCategories
            // 
            this.nbgCategories.Caption = "Categories";
            this.nbgCategories.ControlContainer = this.navBarGroupControlContainer2;
            this.nbgCategories.Expanded = true;
            this.nbgCategories.GroupClientHeight = 150;
            this.nbgCategories.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgCategories.Name = "nbgCategories";
            this.nbgCategories.CalcGroupClientHeight += new NavBarCalcGroupClientHeightEventHandler(this.nbgCategories_CalcGroupClientHeight);
            // 
            // CategoryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nbcCategories);
            this.Name = "CategoryView";
            this.Size = new System.Drawing.Size(377, 357);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbcCategories)).EndInit();
            this.nbcCategories.ResumeLayout(false);
            this.navBarGroupControlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilbcCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilCategories)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
