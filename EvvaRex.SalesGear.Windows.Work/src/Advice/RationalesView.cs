/*
 * Shows a list of rationale rows and, beside it, the details of whichever row is current in that
 * list. Activate(Need) makes the Rationales binding list the data source of obsRationale. The left
 * grid groups those rows by contract, party and product. The detail editors and the options grid
 * follow obsRationale's current row, with the options grid reading that row's Options member. A
 * separate check box writes RationalesAccepted through the view's own Need binding.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    public class RationalesView : RationalesGenView, IRationalesView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lcRationales;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siRationales;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl gcRationales;
        private DevExpress.XtraLayout.LayoutControlItem lciRationales;
        private DevExpress.XtraLayout.LayoutControlItem lciDescription;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siRationaleOptions;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl gcRationaleOptions;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem lciRationaleOptions;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsRationale;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsRationaleItem;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvRationaleOptions;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup lciRationaleDetails;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colInfo1;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider pspRationale;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRationales;
        private DevExpress.XtraGrid.Columns.GridColumn colInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colParty;
        private DevExpress.XtraGrid.Columns.GridColumn colProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colContract;
        private DevExpress.XtraEditors.CheckEdit ceRationalesAccepted;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// One list instance lasts for the view's lifetime and has no setter, so callers fill or
        /// change it in place. Being a BindingList, it reports adds and removes to the bound grid.
        /// </summary>
        private BindingList<RationaleViewData> _Rationales = new BindingList<RationaleViewData>();

        public RationalesView() : base()
        {
            InitializeComponent();
        }

        public override void Activate()
        {
            base.Activate();
            // Re-reads every bound value from the current list without rebuilding the column
            // schema (false), so row values that changed without a list notification are
            // redisplayed.
            obsRationale.ResetBindings(false);
        }

        public override void Activate(Need subject)
        {
            base.Activate(subject);
            // Until this runs, obsRationale carries only the RationaleViewData type, so both grids
            // and the detail editors show no rows.
            obsRationale.DataSource = Rationales;
        }

        public BindingList<RationaleViewData> Rationales
        {
            get { return _Rationales; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // This container was passed to obsRationale, obsRationaleItem and pspRationale in
                // InitializeComponent, so disposing it releases them too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lcRationales = new DevExpress.XtraLayout.LayoutControl();
            this.ceRationalesAccepted = new DevExpress.XtraEditors.CheckEdit();
            this.siRationaleOptions = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.gcRationaleOptions = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsRationaleItem = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.obsRationale = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvRationaleOptions = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInfo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.siRationales = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.gcRationales = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.gvRationales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colContract = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRationales = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRationaleDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRationaleOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pspRationale = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRationales)).BeginInit();
            this.lcRationales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceRationalesAccepted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siRationaleOptions.Properties)).BeginInit();
            this.siRationaleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRationaleOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRationaleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRationale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRationaleOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siRationales.Properties)).BeginInit();
            this.siRationales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRationales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRationales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationaleDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationaleOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspRationale)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Advice.Need);
            // 
            // lcRationales
            // 
            this.lcRationales.AllowCustomizationMenu = false;
            this.lcRationales.Controls.Add(this.ceRationalesAccepted);
            this.lcRationales.Controls.Add(this.siRationaleOptions);
            this.lcRationales.Controls.Add(this.memoEdit1);
            this.lcRationales.Controls.Add(this.checkEdit1);
            this.lcRationales.Controls.Add(this.textEdit1);
            this.lcRationales.Controls.Add(this.siRationales);
            this.lcRationales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcRationales.Location = new System.Drawing.Point(0, 0);
            this.lcRationales.Name = "lcRationales";
            this.lcRationales.OptionsView.UseSkinIndents = false;
            this.lcRationales.Root = this.layoutControlGroup1;
            this.lcRationales.Size = new System.Drawing.Size(656, 506);
            this.lcRationales.TabIndex = 0;
            this.lcRationales.Text = "layoutControl1";
            // 
            // ceRationalesAccepted
            // 
            this.ceRationalesAccepted.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "RationalesAccepted", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceRationalesAccepted.Location = new System.Drawing.Point(5, 5);
            this.ceRationalesAccepted.Name = "ceRationalesAccepted";
            this.ceRationalesAccepted.Properties.Caption = "The rationales are a true reflection of the recommendation and/or my selection";
            this.ceRationalesAccepted.Size = new System.Drawing.Size(646, 19);
            this.ceRationalesAccepted.StyleController = this.lcRationales;
            this.ceRationalesAccepted.TabIndex = 9;
            // 
            // siRationaleOptions
            // 
            this.siRationaleOptions.Controls.Add(this.gcRationaleOptions);
            this.siRationaleOptions.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRationale, "Options", true));
            this.siRationaleOptions.EditValue = "stateIndicator2";
            this.eepView.SetIconAlignment(this.siRationaleOptions, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.pspRationale.SetIconAlignment(this.siRationaleOptions, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.siRationaleOptions.Location = new System.Drawing.Point(342, 105);
            this.siRationaleOptions.Name = "siRationaleOptions";
            this.siRationaleOptions.Properties.ReadOnly = false;
            this.siRationaleOptions.Size = new System.Drawing.Size(306, 126);
            this.siRationaleOptions.StyleController = this.lcRationales;
            this.siRationaleOptions.TabIndex = 8;
            // 
            // gcRationaleOptions
            // 
            this.gcRationaleOptions.DataSource = this.obsRationaleItem;
            this.gcRationaleOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRationaleOptions.Location = new System.Drawing.Point(0, 0);
            this.gcRationaleOptions.MainView = this.gvRationaleOptions;
            this.gcRationaleOptions.Name = "gcRationaleOptions";
            this.gcRationaleOptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gcRationaleOptions.Size = new System.Drawing.Size(306, 126);
            this.gcRationaleOptions.TabIndex = 0;
            this.gcRationaleOptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRationaleOptions});
            // 
            // obsRationaleItem
            // 
            this.obsRationaleItem.DataMember = "Options";
            this.obsRationaleItem.DataSource = this.obsRationale;
            // 
            // obsRationale
            // 
            this.obsRationale.DataSource = typeof(EvvaRex.SalesGear.Presentation.Work.Advice.RationaleViewData);
            // 
            // gvRationaleOptions
            // 
            this.gvRationaleOptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colInfo1});
            this.gvRationaleOptions.GridControl = this.gcRationaleOptions;
            this.gvRationaleOptions.Name = "gvRationaleOptions";
            this.gvRationaleOptions.OptionsView.RowAutoHeight = true;
            this.gvRationaleOptions.OptionsView.ShowColumnHeaders = false;
            this.gvRationaleOptions.OptionsView.ShowGroupPanel = false;
            this.gvRationaleOptions.OptionsView.ShowIndicator = false;
            this.gvRationaleOptions.OptionsView.ShowVertLines = false;
            // 
            // colSelected
            // 
            this.colSelected.FieldName = "Selected";
            this.colSelected.MaxWidth = 20;
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 20;
            // 
            // colInfo1
            // 
            this.colInfo1.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colInfo1.FieldName = "Info";
            this.colInfo1.Name = "colInfo1";
            this.colInfo1.Visible = true;
            this.colInfo1.VisibleIndex = 1;
            this.colInfo1.Width = 282;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            // 
            // memoEdit1
            // 
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRationale, "Other", true));
            this.pspRationale.SetIconAlignment(this.memoEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.memoEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.memoEdit1.Location = new System.Drawing.Point(342, 270);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(306, 107);
            this.memoEdit1.StyleController = this.lcRationales;
            this.memoEdit1.TabIndex = 7;
            // 
            // checkEdit1
            // 
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRationale, "OtherSelected", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eepView.SetIconAlignment(this.checkEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.pspRationale.SetIconAlignment(this.checkEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.checkEdit1.Location = new System.Drawing.Point(342, 241);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Other";
            this.checkEdit1.Size = new System.Drawing.Size(306, 19);
            this.checkEdit1.StyleController = this.lcRationales;
            this.checkEdit1.TabIndex = 6;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRationale, "Name", true));
            this.pspRationale.SetIconAlignment(this.textEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.textEdit1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.textEdit1.Location = new System.Drawing.Point(441, 57);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(207, 20);
            this.textEdit1.StyleController = this.lcRationales;
            this.textEdit1.TabIndex = 5;
            // 
            // siRationales
            // 
            this.siRationales.Controls.Add(this.gcRationales);
            this.siRationales.EditValue = "stateIndicator1";
            this.siRationales.Location = new System.Drawing.Point(5, 34);
            this.siRationales.Name = "siRationales";
            this.siRationales.Properties.ReadOnly = false;
            this.siRationales.Size = new System.Drawing.Size(318, 467);
            this.siRationales.StyleController = this.lcRationales;
            this.siRationales.TabIndex = 4;
            // 
            // gcRationales
            // 
            this.gcRationales.DataSource = this.obsRationale;
            this.gcRationales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRationales.Location = new System.Drawing.Point(0, 0);
            this.gcRationales.MainView = this.gvRationales;
            this.gcRationales.Name = "gcRationales";
            this.gcRationales.Size = new System.Drawing.Size(318, 467);
            this.gcRationales.TabIndex = 0;
            this.gcRationales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRationales});
            // 
            // gvRationales
            // 
            this.gvRationales.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colContract,
            this.colInfo,
            this.colParty,
            this.colProductName});
            this.gvRationales.GridControl = this.gcRationales;
            this.gvRationales.GroupCount = 3;
            this.gvRationales.Name = "gvRationales";
            this.gvRationales.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvRationales.OptionsDetail.EnableMasterViewMode = false;
            this.gvRationales.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gvRationales.OptionsView.ShowGroupPanel = false;
            this.gvRationales.OptionsView.ShowIndicator = false;
            this.gvRationales.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colContract, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colParty, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colProductName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInfo, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colContract
            // 
            this.colContract.Caption = "Contract";
            this.colContract.FieldName = "ContractName";
            this.colContract.Name = "colContract";
            // 
            // colInfo
            // 
            this.colInfo.Caption = "Rationales";
            this.colInfo.FieldName = "Name";
            this.colInfo.FieldNameSortGroup = "RationaleOrder";
            this.colInfo.Name = "colInfo";
            this.colInfo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colInfo.Visible = true;
            this.colInfo.VisibleIndex = 0;
            this.colInfo.Width = 77;
            // 
            // colParty
            // 
            this.colParty.Caption = "Life Covered";
            this.colParty.FieldName = "Party";
            this.colParty.Name = "colParty";
            this.colParty.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colProductName
            // 
            this.colProductName.Caption = "Benefit";
            this.colProductName.FieldName = "ProductName";
            this.colProductName.FieldNameSortGroup = "ProductOrder";
            this.colProductName.Name = "colProductName";
            this.colProductName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRationales,
            this.lciRationaleDetails,
            this.splitterItem2,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(656, 506);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciRationales
            // 
            this.lciRationales.Control = this.siRationales;
            this.lciRationales.CustomizationFormText = "Rationales";
            this.lciRationales.Location = new System.Drawing.Point(0, 29);
            this.lciRationales.Name = "lciRationales";
            this.lciRationales.Size = new System.Drawing.Size(328, 477);
            this.lciRationales.Text = "Rationales";
            this.lciRationales.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciRationales.TextSize = new System.Drawing.Size(0, 0);
            this.lciRationales.TextToControlDistance = 0;
            this.lciRationales.TextVisible = false;
            // 
            // lciRationaleDetails
            // 
            this.lciRationaleDetails.CustomizationFormText = "Rationale Details";
            this.lciRationaleDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRationaleOptions,
            this.lciDescription,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.emptySpaceItem1});
            this.lciRationaleDetails.Location = new System.Drawing.Point(334, 29);
            this.lciRationaleDetails.Name = "lciRationaleDetails";
            this.lciRationaleDetails.OptionsItemText.TextToControlDistance = 5;
            this.lciRationaleDetails.Size = new System.Drawing.Size(322, 477);
            this.lciRationaleDetails.Text = "Rationale Details";
            // 
            // lciRationaleOptions
            // 
            this.lciRationaleOptions.Control = this.siRationaleOptions;
            this.lciRationaleOptions.CustomizationFormText = "Selected Rationales";
            this.lciRationaleOptions.Location = new System.Drawing.Point(0, 30);
            this.lciRationaleOptions.Name = "lciRationaleOptions";
            this.lciRationaleOptions.Size = new System.Drawing.Size(316, 154);
            this.lciRationaleOptions.Text = "Selected Rationales";
            this.lciRationaleOptions.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciRationaleOptions.TextSize = new System.Drawing.Size(94, 13);
            this.lciRationaleOptions.TextToControlDistance = 5;
            // 
            // lciDescription
            // 
            this.lciDescription.Control = this.textEdit1;
            this.lciDescription.CustomizationFormText = "Rationale Type";
            this.lciDescription.Location = new System.Drawing.Point(0, 0);
            this.lciDescription.Name = "lciDescription";
            this.lciDescription.Size = new System.Drawing.Size(316, 30);
            this.lciDescription.Text = "Rationale Type";
            this.lciDescription.TextSize = new System.Drawing.Size(94, 13);
            this.lciDescription.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEdit1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 184);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(316, 29);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.memoEdit1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 213);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(316, 117);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 330);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(316, 121);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(328, 29);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(6, 477);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ceRationalesAccepted;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(656, 29);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // pspRationale
            // 
            this.pspRationale.ContainerControl = this;
            this.pspRationale.DataSource = this.obsRationale;
            // 
            // RationalesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcRationales);
            this.Name = "RationalesView";
            this.Size = new System.Drawing.Size(656, 506);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRationales)).EndInit();
            this.lcRationales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceRationalesAccepted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siRationaleOptions.Properties)).EndInit();
            this.siRationaleOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcRationaleOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRationaleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRationale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRationaleOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siRationales.Properties)).EndInit();
            this.siRationales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcRationales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRationales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationaleDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRationaleOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspRationale)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
