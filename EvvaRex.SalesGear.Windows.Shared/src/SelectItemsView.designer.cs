using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Shared
{
    partial class SelectItemsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectItemsView));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tvAvailable = new EvvaRex.SalesGear.Windows.Core.TreeViewEx();
            this.ilTree = new System.Windows.Forms.ImageList(this.components);
            this.sccItems = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.beSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.bmSelectItems = new DevExpress.XtraBars.BarManager(this.components);
            this.brSelect = new DevExpress.XtraBars.Bar();
            this.bbiAdd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemove = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClearAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExpand = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAlpha = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.icSelection = new DevExpress.Utils.ImageCollection(this.components);
            this.ilbSelected = new DevExpress.XtraEditors.ImageListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccItems)).BeginInit();
            this.sccItems.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmSelectItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilbSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // tvAvailable
            // 
            this.tvAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvAvailable.HotTracking = true;
            this.tvAvailable.ImageIndex = 1;
            this.tvAvailable.ImageList = this.ilTree;
            this.tvAvailable.Location = new System.Drawing.Point(0, 33);
            this.tvAvailable.Name = "tvAvailable";
            this.tvAvailable.SelectedImageIndex = 0;
            this.tvAvailable.ShowLines = false;
            this.tvAvailable.Size = new System.Drawing.Size(557, 211);
            this.tvAvailable.TabIndex = 2;
            this.tvAvailable.DoubleClick += new System.EventHandler(this.tvAvailable_DoubleClick);
            this.tvAvailable.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvAvailable_NodeMouseClick);
            // 
            // ilTree
            // 
            this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTree.Images.SetKeyName(0, "Folder_16.png");
            this.ilTree.Images.SetKeyName(1, "QuickPartsInsertGallery_16.png");
            this.ilTree.Images.SetKeyName(2, "ChangeBinding_16.png");
            // 
            // sccItems
            // 
            this.sccItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccItems.Horizontal = false;
            this.sccItems.Location = new System.Drawing.Point(0, 26);
            this.sccItems.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.sccItems.LookAndFeel.UseWindowsXPTheme = true;
            this.sccItems.Name = "sccItems";
            this.sccItems.Panel1.Controls.Add(this.tvAvailable);
            this.sccItems.Panel1.Controls.Add(this.pnlSearch);
            this.sccItems.Panel1.Text = "Panel1";
            this.sccItems.Panel2.Controls.Add(this.ilbSelected);
            this.sccItems.Panel2.Text = "Panel2";
            this.sccItems.Size = new System.Drawing.Size(557, 380);
            this.sccItems.SplitterPosition = 244;
            this.sccItems.TabIndex = 3;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.label1);
            this.pnlSearch.Controls.Add(this.beSearch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(557, 33);
            this.pnlSearch.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Search:";
            // 
            // beSearch
            // 
            this.beSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beSearch.Location = new System.Drawing.Point(55, 6);
            this.beSearch.MenuManager = this.bmSelectItems;
            this.beSearch.Name = "beSearch";
            this.beSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beSearch.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.beSearch.Size = new System.Drawing.Size(499, 20);
            this.beSearch.TabIndex = 4;
            this.beSearch.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beSearch_ButtonPressed);
            // 
            // bmSelectItems
            // 
            this.bmSelectItems.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.brSelect});
            this.bmSelectItems.DockControls.Add(this.barDockControlTop);
            this.bmSelectItems.DockControls.Add(this.barDockControlBottom);
            this.bmSelectItems.DockControls.Add(this.barDockControlLeft);
            this.bmSelectItems.DockControls.Add(this.barDockControlRight);
            this.bmSelectItems.Form = this;
            this.bmSelectItems.Images = this.icSelection;
            this.bmSelectItems.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAdd,
            this.bbiClearAll,
            this.bbiExpand,
            this.bbiCollapse,
            this.bbiRemove,
            this.bbiAlpha});
            this.bmSelectItems.MaxItemId = 8;
            // 
            // brSelect
            // 
            this.brSelect.BarName = "Select";
            this.brSelect.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((DevExpress.XtraBars.BarCanDockStyle.Top | DevExpress.XtraBars.BarCanDockStyle.Standalone)));
            this.brSelect.DockCol = 0;
            this.brSelect.DockRow = 0;
            this.brSelect.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.brSelect.FloatLocation = new System.Drawing.Point(34, 426);
            this.brSelect.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiClearAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExpand, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAlpha, true)});
            this.brSelect.OptionsBar.AllowQuickCustomization = false;
            this.brSelect.OptionsBar.DrawDragBorder = false;
            this.brSelect.OptionsBar.UseWholeRow = true;
            this.brSelect.Text = "Select";
            // 
            // bbiAdd
            // 
            this.bbiAdd.Caption = "Add";
            this.bbiAdd.Id = 0;
            this.bbiAdd.ImageIndex = 0;
            this.bbiAdd.Name = "bbiAdd";
            this.bbiAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAdd_ItemClick);
            // 
            // bbiRemove
            // 
            this.bbiRemove.Caption = "Remove";
            this.bbiRemove.Id = 4;
            this.bbiRemove.ImageIndex = 4;
            this.bbiRemove.Name = "bbiRemove";
            this.bbiRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRemove_ItemClick);
            // 
            // bbiClearAll
            // 
            this.bbiClearAll.Caption = "Clear All";
            this.bbiClearAll.Id = 1;
            this.bbiClearAll.ImageIndex = 1;
            this.bbiClearAll.Name = "bbiClearAll";
            this.bbiClearAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClearAll_ItemClick);
            // 
            // bbiExpand
            // 
            this.bbiExpand.Caption = "Expand";
            this.bbiExpand.Id = 2;
            this.bbiExpand.ImageIndex = 2;
            this.bbiExpand.Name = "bbiExpand";
            this.bbiExpand.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExpand_ItemClick);
            // 
            // bbiCollapse
            // 
            this.bbiCollapse.Caption = "Collapse";
            this.bbiCollapse.Id = 3;
            this.bbiCollapse.ImageIndex = 3;
            this.bbiCollapse.Name = "bbiCollapse";
            this.bbiCollapse.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCollapse_ItemClick);
            // 
            // bbiAlpha
            // 
            this.bbiAlpha.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiAlpha.Caption = "Alpha";
            this.bbiAlpha.Id = 6;
            this.bbiAlpha.ImageIndex = 5;
            this.bbiAlpha.Name = "bbiAlpha";
            this.bbiAlpha.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbiAlpha.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAlpha_ItemClick);
            // 
            // icSelection
            // 
            this.icSelection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icSelection.ImageStream")));
            this.icSelection.Images.SetKeyName(5, "SortDialog_16.png");
            // 
            // ilbSelected
            // 
            this.ilbSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ilbSelected.ImageList = this.ilTree;
            this.ilbSelected.Location = new System.Drawing.Point(0, 0);
            this.ilbSelected.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ilbSelected.LookAndFeel.UseWindowsXPTheme = true;
            this.ilbSelected.Name = "ilbSelected";
            this.ilbSelected.Size = new System.Drawing.Size(557, 130);
            this.ilbSelected.TabIndex = 0;
            this.ilbSelected.DoubleClick += new System.EventHandler(this.ilbSelected_DoubleClick);
            // 
            // SelectItemsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sccItems);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SelectItemsView";
            this.Size = new System.Drawing.Size(557, 406);
            this.Text = "Create New Work";
            this.Resize += new System.EventHandler(this.SelectItemsView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccItems)).EndInit();
            this.sccItems.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmSelectItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilbSelected)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private EvvaRex.SalesGear.Windows.Core.TreeViewEx tvAvailable;
        private System.Windows.Forms.ImageList ilTree;
        private DevExpress.XtraEditors.SplitContainerControl sccItems;
        private DevExpress.XtraEditors.ImageListBoxControl ilbSelected;
        private DevExpress.XtraBars.BarManager bmSelectItems;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar brSelect;
        private DevExpress.XtraBars.BarButtonItem bbiAdd;
        private DevExpress.XtraBars.BarButtonItem bbiClearAll;
        private DevExpress.XtraBars.BarButtonItem bbiExpand;
        private DevExpress.XtraBars.BarButtonItem bbiCollapse;
        private DevExpress.XtraBars.BarButtonItem bbiRemove;
        private DevExpress.Utils.ImageCollection icSelection;
        private System.Windows.Forms.Panel pnlSearch;
        private DevExpress.XtraEditors.ButtonEdit beSearch;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarButtonItem bbiAlpha;

    }
}
