namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    partial class LandingView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandingView));
            this.lcLanding = new DevExpress.XtraLayout.LayoutControl();
            this.mmeCAPINote = new DevExpress.XtraEditors.MemoEdit();
            this.ceIncludeAllCAPI = new DevExpress.XtraEditors.CheckEdit();
            this.mmeStartDate = new DevExpress.XtraEditors.MemoEdit();
            this.siBusinessEntity = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdRoles = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.sobsAdviceClients = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
            this.gvAdviceClients = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colPartySelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdChkEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdBtnEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.deStartDate = new DevExpress.XtraEditors.DateEdit();
            this.siNeeds = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdNeeds = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.sobsNeeds = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
            this.gvNeedInfo = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colNeedSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNeedName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.lcgLanding = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNeeds = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStartDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBusEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliIntendedStartDate = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanding)).BeginInit();
            this.lcLanding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmeCAPINote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeAllCAPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmeStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siBusinessEntity.Properties)).BeginInit();
            this.siBusinessEntity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsAdviceClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAdviceClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siNeeds.Properties)).BeginInit();
            this.siNeeds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsNeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNeedInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgLanding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliIntendedStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Advice.AdviceItem);
            // 
            // lcLanding
            // 
            this.lcLanding.AllowCustomizationMenu = false;
            this.lcLanding.Controls.Add(this.mmeCAPINote);
            this.lcLanding.Controls.Add(this.ceIncludeAllCAPI);
            this.lcLanding.Controls.Add(this.mmeStartDate);
            this.lcLanding.Controls.Add(this.siBusinessEntity);
            this.lcLanding.Controls.Add(this.deStartDate);
            this.lcLanding.Controls.Add(this.siNeeds);
            this.lcLanding.Controls.Add(this.textEdit1);
            this.lcLanding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcLanding.Location = new System.Drawing.Point(0, 0);
            this.lcLanding.Name = "lcLanding";
            this.lcLanding.OptionsView.UseSkinIndents = false;
            this.lcLanding.Root = this.lcgLanding;
            this.lcLanding.Size = new System.Drawing.Size(737, 484);
            this.lcLanding.TabIndex = 0;
            this.lcLanding.Text = "layoutControl1";
            // 
            // mmeCAPINote
            // 
            this.mmeCAPINote.EditValue = "If you choose to include all Compulsory Annual Premium projections it may result " +
                "in additional processing time for previewing, saving and printing the quote repo" +
                "rt.";
            this.mmeCAPINote.Location = new System.Drawing.Point(5, 408);
            this.mmeCAPINote.MaximumSize = new System.Drawing.Size(0, 34);
            this.mmeCAPINote.MinimumSize = new System.Drawing.Size(0, 34);
            this.mmeCAPINote.Name = "mmeCAPINote";
            this.mmeCAPINote.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.mmeCAPINote.Properties.Appearance.Options.UseForeColor = true;
            this.mmeCAPINote.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mmeCAPINote.Properties.ReadOnly = true;
            this.mmeCAPINote.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mmeCAPINote.Size = new System.Drawing.Size(727, 34);
            this.mmeCAPINote.StyleController = this.lcLanding;
            this.mmeCAPINote.TabIndex = 4;
            // 
            // ceIncludeAllCAPI
            // 
            this.ceIncludeAllCAPI.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "IncludeAllCAPI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceIncludeAllCAPI.Location = new System.Drawing.Point(5, 361);
            this.ceIncludeAllCAPI.Name = "ceIncludeAllCAPI";
            this.ceIncludeAllCAPI.Properties.Caption = "Include all Compulsory Annual Premium Increase projections in the quote report";
            this.ceIncludeAllCAPI.Size = new System.Drawing.Size(727, 19);
            this.ceIncludeAllCAPI.StyleController = this.lcLanding;
            this.ceIncludeAllCAPI.TabIndex = 3;
            // 
            // mmeStartDate
            // 
            this.mmeStartDate.EditValue = resources.GetString("mmeStartDate.EditValue");
            this.mmeStartDate.Location = new System.Drawing.Point(5, 5);
            this.mmeStartDate.MaximumSize = new System.Drawing.Size(0, 50);
            this.mmeStartDate.MinimumSize = new System.Drawing.Size(0, 20);
            this.mmeStartDate.Name = "mmeStartDate";
            this.mmeStartDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mmeStartDate.Properties.Appearance.Options.UseFont = true;
            this.mmeStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.mmeStartDate.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.mmeStartDate.Properties.ReadOnly = true;
            this.mmeStartDate.Size = new System.Drawing.Size(727, 30);
            this.mmeStartDate.StyleController = this.lcLanding;
            this.mmeStartDate.TabIndex = 0;
            // 
            // siBusinessEntity
            // 
            this.siBusinessEntity.Controls.Add(this.grdRoles);
            this.siBusinessEntity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Roles", true));
            this.siBusinessEntity.EditValue = "stateIndicator1";
            this.siBusinessEntity.Location = new System.Drawing.Point(5, 123);
            this.siBusinessEntity.Name = "siBusinessEntity";
            this.siBusinessEntity.Properties.ReadOnly = false;
            this.siBusinessEntity.Size = new System.Drawing.Size(727, 120);
            this.siBusinessEntity.StyleController = this.lcLanding;
            this.siBusinessEntity.TabIndex = 16;
            // 
            // grdRoles
            // 
            this.grdRoles.DataSource = this.sobsAdviceClients;
            this.grdRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRoles.Location = new System.Drawing.Point(0, 0);
            this.grdRoles.MainView = this.gvAdviceClients;
            this.grdRoles.Name = "grdRoles";
            this.grdRoles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.grdChkEdtParty,
            this.grdBtnEdtParty});
            this.grdRoles.Size = new System.Drawing.Size(727, 120);
            this.grdRoles.TabIndex = 0;
            this.grdRoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAdviceClients});
            // 
            // sobsAdviceClients
            // 
            this.sobsAdviceClients.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Roles.Role);
            // 
            // gvAdviceClients
            // 
            this.gvAdviceClients.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPartySelected,
            this.colFullName});
            this.gvAdviceClients.GridControl = this.grdRoles;
            this.gvAdviceClients.Name = "gvAdviceClients";
            this.gvAdviceClients.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvAdviceClients.OptionsView.ShowColumnHeaders = false;
            this.gvAdviceClients.OptionsView.ShowDetailButtons = false;
            this.gvAdviceClients.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvAdviceClients.OptionsView.ShowGroupPanel = false;
            this.gvAdviceClients.OptionsView.ShowIndicator = false;
            this.gvAdviceClients.OptionsView.ShowVertLines = false;
            this.gvAdviceClients.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // colPartySelected
            // 
            this.colPartySelected.ColumnEdit = this.grdChkEdtParty;
            this.colPartySelected.FieldName = "Selected";
            this.colPartySelected.Name = "colPartySelected";
            this.colPartySelected.OptionsColumn.AllowMove = false;
            this.colPartySelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPartySelected.OptionsFilter.AllowFilter = false;
            this.colPartySelected.Visible = true;
            this.colPartySelected.VisibleIndex = 0;
            this.colPartySelected.Width = 31;
            // 
            // grdChkEdtParty
            // 
            this.grdChkEdtParty.AutoHeight = false;
            this.grdChkEdtParty.Name = "grdChkEdtParty";
            // 
            // colFullName
            // 
            this.colFullName.ColumnEdit = this.grdBtnEdtParty;
            this.colFullName.FieldName = "Description";
            this.colFullName.Name = "colFullName";
            this.colFullName.OptionsColumn.AllowMove = false;
            this.colFullName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFullName.OptionsColumn.ReadOnly = true;
            this.colFullName.OptionsFilter.AllowFilter = false;
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 1;
            this.colFullName.Width = 368;
            // 
            // grdBtnEdtParty
            // 
            this.grdBtnEdtParty.AutoHeight = false;
            this.grdBtnEdtParty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.grdBtnEdtParty.Name = "grdBtnEdtParty";
            this.grdBtnEdtParty.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.grdBtnEdtParty_ButtonClick);
            // 
            // deStartDate
            // 
            this.deStartDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DateOfEntry", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.deStartDate.EditValue = null;
            this.deStartDate.Location = new System.Drawing.Point(90, 45);
            this.deStartDate.Name = "deStartDate";
            this.deStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deStartDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deStartDate.Size = new System.Drawing.Size(125, 20);
            this.deStartDate.StyleController = this.lcLanding;
            this.deStartDate.TabIndex = 1;
            // 
            // siNeeds
            // 
            this.siNeeds.Controls.Add(this.grdNeeds);
            this.siNeeds.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Needs", true));
            this.siNeeds.EditValue = "stateIndicator1";
            this.siNeeds.Location = new System.Drawing.Point(5, 271);
            this.siNeeds.Name = "siNeeds";
            this.siNeeds.Properties.ReadOnly = false;
            this.siNeeds.Size = new System.Drawing.Size(727, 80);
            this.siNeeds.StyleController = this.lcLanding;
            this.siNeeds.TabIndex = 14;
            // 
            // grdNeeds
            // 
            this.grdNeeds.DataSource = this.sobsNeeds;
            this.grdNeeds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNeeds.Location = new System.Drawing.Point(0, 0);
            this.grdNeeds.MainView = this.gvNeedInfo;
            this.grdNeeds.Name = "grdNeeds";
            this.grdNeeds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.grdNeeds.Size = new System.Drawing.Size(727, 80);
            this.grdNeeds.TabIndex = 0;
            this.grdNeeds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNeedInfo});
            // 
            // sobsNeeds
            // 
            this.sobsNeeds.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Advice.Need);
            // 
            // gvNeedInfo
            // 
            this.gvNeedInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNeedSelected,
            this.colNeedName});
            this.gvNeedInfo.GridControl = this.grdNeeds;
            this.gvNeedInfo.Name = "gvNeedInfo";
            this.gvNeedInfo.OptionsNavigation.AutoFocusNewRow = true;
            this.gvNeedInfo.OptionsView.ShowColumnHeaders = false;
            this.gvNeedInfo.OptionsView.ShowDetailButtons = false;
            this.gvNeedInfo.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvNeedInfo.OptionsView.ShowGroupPanel = false;
            this.gvNeedInfo.OptionsView.ShowHorzLines = false;
            this.gvNeedInfo.OptionsView.ShowIndicator = false;
            this.gvNeedInfo.OptionsView.ShowPreviewLines = false;
            this.gvNeedInfo.OptionsView.ShowVertLines = false;
            // 
            // colNeedSelected
            // 
            this.colNeedSelected.Caption = "gridColumn1";
            this.colNeedSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colNeedSelected.FieldName = "Selected";
            this.colNeedSelected.Name = "colNeedSelected";
            this.colNeedSelected.OptionsColumn.AllowMove = false;
            this.colNeedSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNeedSelected.OptionsFilter.AllowFilter = false;
            this.colNeedSelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colNeedSelected.Visible = true;
            this.colNeedSelected.VisibleIndex = 0;
            this.colNeedSelected.Width = 31;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colNeedName
            // 
            this.colNeedName.Caption = "gridColumn2";
            this.colNeedName.FieldName = "Description";
            this.colNeedName.Name = "colNeedName";
            this.colNeedName.OptionsColumn.AllowEdit = false;
            this.colNeedName.OptionsColumn.AllowFocus = false;
            this.colNeedName.OptionsColumn.AllowMove = false;
            this.colNeedName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNeedName.OptionsFilter.AllowFilter = false;
            this.colNeedName.Visible = true;
            this.colNeedName.VisibleIndex = 1;
            this.colNeedName.Width = 304;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Description", true));
            this.textEdit1.Location = new System.Drawing.Point(90, 75);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(642, 20);
            this.textEdit1.StyleController = this.lcLanding;
            this.textEdit1.TabIndex = 2;
            // 
            // lcgLanding
            // 
            this.lcgLanding.CustomizationFormText = "layoutControlGroup1";
            this.lcgLanding.GroupBordersVisible = false;
            this.lcgLanding.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lciNeeds,
            this.lciStartDate,
            this.lciBusEntity,
            this.sliIntendedStartDate,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem4});
            this.lcgLanding.Location = new System.Drawing.Point(0, 0);
            this.lcgLanding.Name = "Root";
            this.lcgLanding.OptionsItemText.TextToControlDistance = 5;
            this.lcgLanding.Size = new System.Drawing.Size(737, 484);
            this.lcgLanding.Text = "Root";
            this.lcgLanding.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textEdit1;
            this.layoutControlItem1.CustomizationFormText = "Description:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(737, 30);
            this.layoutControlItem1.Text = "Description:";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // lciNeeds
            // 
            this.lciNeeds.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciNeeds.AppearanceItemCaption.Options.UseFont = true;
            this.lciNeeds.Control = this.siNeeds;
            this.lciNeeds.CustomizationFormText = "layoutControlItem2";
            this.lciNeeds.Location = new System.Drawing.Point(0, 248);
            this.lciNeeds.MaxSize = new System.Drawing.Size(0, 108);
            this.lciNeeds.MinSize = new System.Drawing.Size(95, 108);
            this.lciNeeds.Name = "lciNeeds";
            this.lciNeeds.Size = new System.Drawing.Size(737, 108);
            this.lciNeeds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNeeds.Text = "Needs";
            this.lciNeeds.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciNeeds.TextSize = new System.Drawing.Size(488, 13);
            this.lciNeeds.TextToControlDistance = 5;
            // 
            // lciStartDate
            // 
            this.lciStartDate.Control = this.deStartDate;
            this.lciStartDate.CustomizationFormText = "Date Of Entry";
            this.lciStartDate.Location = new System.Drawing.Point(0, 40);
            this.lciStartDate.MaxSize = new System.Drawing.Size(220, 30);
            this.lciStartDate.MinSize = new System.Drawing.Size(220, 30);
            this.lciStartDate.Name = "lciStartDate";
            this.lciStartDate.Size = new System.Drawing.Size(220, 30);
            this.lciStartDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStartDate.Text = "Date Of Entry";
            this.lciStartDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciStartDate.TextSize = new System.Drawing.Size(80, 13);
            this.lciStartDate.TextToControlDistance = 5;
            // 
            // lciBusEntity
            // 
            this.lciBusEntity.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciBusEntity.AppearanceItemCaption.Options.UseFont = true;
            this.lciBusEntity.Control = this.siBusinessEntity;
            this.lciBusEntity.CustomizationFormText = "Business Entity";
            this.lciBusEntity.Location = new System.Drawing.Point(0, 100);
            this.lciBusEntity.MaxSize = new System.Drawing.Size(0, 148);
            this.lciBusEntity.MinSize = new System.Drawing.Size(95, 140);
            this.lciBusEntity.Name = "lciBusEntity";
            this.lciBusEntity.Size = new System.Drawing.Size(737, 148);
            this.lciBusEntity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBusEntity.Text = "Business Entity";
            this.lciBusEntity.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciBusEntity.TextSize = new System.Drawing.Size(488, 13);
            this.lciBusEntity.TextToControlDistance = 5;
            // 
            // sliIntendedStartDate
            // 
            this.sliIntendedStartDate.CustomizationFormText = "LabelsliIntendedStartDate";
            this.sliIntendedStartDate.Location = new System.Drawing.Point(220, 40);
            this.sliIntendedStartDate.Name = "sliIntendedStartDate";
            this.sliIntendedStartDate.Size = new System.Drawing.Size(517, 30);
            this.sliIntendedStartDate.Text = "Warning: All GREENLIGHT new business requirements must be met before the intended" +
                " date of entry.";
            this.sliIntendedStartDate.TextSize = new System.Drawing.Size(488, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.mmeStartDate;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(30, 40);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(737, 40);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ceIncludeAllCAPI;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 356);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(737, 29);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem4.AppearanceItemCaption.ForeColor = System.Drawing.Color.Red;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem4.Control = this.mmeCAPINote;
            this.layoutControlItem4.CustomizationFormText = "Important Note:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 385);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(737, 99);
            this.layoutControlItem4.Text = "Important Note:";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(488, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // LandingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcLanding);
            this.Name = "LandingView";
            this.Size = new System.Drawing.Size(737, 484);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanding)).EndInit();
            this.lcLanding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmeCAPINote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeAllCAPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmeStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siBusinessEntity.Properties)).EndInit();
            this.siBusinessEntity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsAdviceClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAdviceClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siNeeds.Properties)).EndInit();
            this.siNeeds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsNeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNeedInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgLanding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliIntendedStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl lcLanding;
        private DevExpress.XtraLayout.LayoutControlGroup lcgLanding;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl grdNeeds;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvNeedInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colNeedSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colNeedName;
        private EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource sobsAdviceClients;
        private EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource sobsNeeds;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siNeeds;
        private DevExpress.XtraLayout.LayoutControlItem lciNeeds;
        private DevExpress.XtraEditors.DateEdit deStartDate;
        private DevExpress.XtraLayout.LayoutControlItem lciStartDate;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siBusinessEntity;
        private DevExpress.XtraLayout.LayoutControlItem lciBusEntity;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl grdRoles;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvAdviceClients;
        private DevExpress.XtraGrid.Columns.GridColumn colPartySelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit grdChkEdtParty;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit grdBtnEdtParty;
        private DevExpress.XtraLayout.SimpleLabelItem sliIntendedStartDate;
        private DevExpress.XtraEditors.MemoEdit mmeStartDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit ceIncludeAllCAPI;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.MemoEdit mmeCAPINote;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    }
}
