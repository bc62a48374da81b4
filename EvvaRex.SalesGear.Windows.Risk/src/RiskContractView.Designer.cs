namespace EvvaRex.SalesGear.Windows.Risk
{
    partial class RiskContractView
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
            this.sobsContractingParties = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
            this.obsWorkItem = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.eepContractingParties = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.edtProposal = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chkUpfrontCommission = new DevExpress.XtraEditors.CheckEdit();
            this.edtImmediate = new DevExpress.XtraEditors.TextEdit();
            this.edtAsAndWhen = new DevExpress.XtraEditors.TextEdit();
            this.chkCombination = new DevExpress.XtraEditors.CheckEdit();
            this.chkFiveYears = new DevExpress.XtraEditors.CheckEdit();
            this.chkFullCommissionTerm = new DevExpress.XtraEditors.CheckEdit();
            this.lblPaidOver = new DevExpress.XtraEditors.LabelControl();
            this.chkAsAndWhen = new DevExpress.XtraEditors.CheckEdit();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.siContractingParties = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdRoles = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.gvContractingParties = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.gcSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdChkEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdBtnEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.exGridView1 = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrevDateOfBirth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrevGender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbStopOrderCompany = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPaymentMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtRiskScale = new DevExpress.XtraEditors.TextEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.dtEntryDate = new DevExpress.XtraEditors.DateEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcContractDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciDateOfEntry = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProposalNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWarningMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgCommissionOptions = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRiskScaling = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAsAndWhen = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPaidOver = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFullCommissionTerm = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFiveYears = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCombination = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPaymentMethod = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStopOrderCompany = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciContractingParties = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDescription = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsWorkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtProposal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpfrontCommission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtImmediate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAsAndWhen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCombination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFiveYears.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFullCommissionTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAsAndWhen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siContractingParties.Properties)).BeginInit();
            this.siContractingParties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStopOrderCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRiskScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEntryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEntryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContractDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateOfEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWarningMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommissionOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRiskScaling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAsAndWhen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPaidOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFullCommissionTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFiveYears)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCombination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStopOrderCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Interop.Risk.GreenlightContract);
            // 
            // sobsContractingParties
            // 
            this.sobsContractingParties.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Roles.ContractRole);
            // 
            // obsWorkItem
            // 
            this.obsWorkItem.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.BaseWorkItem);
            // 
            // eepContractingParties
            // 
            this.eepContractingParties.ContainerControl = this;
            this.eepContractingParties.DataSource = this.sobsContractingParties;
            // 
            // edtProposal
            // 
            this.edtProposal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ProposalNumber", true));
            this.edtProposal.Location = new System.Drawing.Point(342, 28);
            this.edtProposal.Name = "edtProposal";
            this.edtProposal.Size = new System.Drawing.Size(76, 20);
            this.edtProposal.StyleController = this.layoutControl1;
            this.edtProposal.TabIndex = 4;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.chkUpfrontCommission);
            this.layoutControl1.Controls.Add(this.edtImmediate);
            this.layoutControl1.Controls.Add(this.edtAsAndWhen);
            this.layoutControl1.Controls.Add(this.chkCombination);
            this.layoutControl1.Controls.Add(this.chkFiveYears);
            this.layoutControl1.Controls.Add(this.chkFullCommissionTerm);
            this.layoutControl1.Controls.Add(this.lblPaidOver);
            this.layoutControl1.Controls.Add(this.chkAsAndWhen);
            this.layoutControl1.Controls.Add(this.lblWarningMessage);
            this.layoutControl1.Controls.Add(this.siContractingParties);
            this.layoutControl1.Controls.Add(this.cbStopOrderCompany);
            this.layoutControl1.Controls.Add(this.cbPaymentMethod);
            this.layoutControl1.Controls.Add(this.edtRiskScale);
            this.layoutControl1.Controls.Add(this.edtDescription);
            this.layoutControl1.Controls.Add(this.dtEntryDate);
            this.layoutControl1.Controls.Add(this.edtProposal);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(854, 346);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // chkUpfrontCommission
            // 
            this.chkUpfrontCommission.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ChosenCommissionPaymentOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkUpfrontCommission.Location = new System.Drawing.Point(417, 121);
            this.chkUpfrontCommission.Name = "chkUpfrontCommission";
            this.chkUpfrontCommission.Properties.Caption = "Upfront Commission (Primary && Secondary)";
            this.chkUpfrontCommission.Properties.RadioGroupIndex = 1;
            this.chkUpfrontCommission.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Intermediary.CommissionPaymentOptionType.upfrontCommission;
            this.chkUpfrontCommission.Size = new System.Drawing.Size(426, 19);
            this.chkUpfrontCommission.StyleController = this.layoutControl1;
            this.chkUpfrontCommission.TabIndex = 33;
            this.chkUpfrontCommission.TabStop = false;
            // 
            // edtImmediate
            // 
            this.edtImmediate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "UpfrontPercentage", true));
            this.edtImmediate.Location = new System.Drawing.Point(556, 307);
            this.edtImmediate.MaximumSize = new System.Drawing.Size(50, 0);
            this.edtImmediate.MinimumSize = new System.Drawing.Size(50, 0);
            this.edtImmediate.Name = "edtImmediate";
            this.edtImmediate.Properties.Mask.EditMask = "P0";
            this.edtImmediate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtImmediate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtImmediate.Size = new System.Drawing.Size(50, 20);
            this.edtImmediate.StyleController = this.layoutControl1;
            this.edtImmediate.TabIndex = 40;
            // 
            // edtAsAndWhen
            // 
            this.edtAsAndWhen.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "AsAndWhenPercentage", true));
            this.edtAsAndWhen.Location = new System.Drawing.Point(437, 307);
            this.edtAsAndWhen.MaximumSize = new System.Drawing.Size(50, 0);
            this.edtAsAndWhen.Name = "edtAsAndWhen";
            this.edtAsAndWhen.Properties.Mask.EditMask = "P0";
            this.edtAsAndWhen.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtAsAndWhen.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtAsAndWhen.Size = new System.Drawing.Size(50, 20);
            this.edtAsAndWhen.StyleController = this.layoutControl1;
            this.edtAsAndWhen.TabIndex = 39;
            // 
            // chkCombination
            // 
            this.chkCombination.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ChosenCommissionPaymentOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCombination.Location = new System.Drawing.Point(417, 260);
            this.chkCombination.Name = "chkCombination";
            this.chkCombination.Properties.Caption = "Combination (Full Commission Term)";
            this.chkCombination.Properties.RadioGroupIndex = 1;
            this.chkCombination.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Intermediary.CommissionPaymentOptionType.combination;
            this.chkCombination.Size = new System.Drawing.Size(426, 19);
            this.chkCombination.StyleController = this.layoutControl1;
            this.chkCombination.TabIndex = 35;
            this.chkCombination.TabStop = false;
            // 
            // chkFiveYears
            // 
            this.chkFiveYears.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "AsAndWhenCommissionPaidOver", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFiveYears.Location = new System.Drawing.Point(442, 231);
            this.chkFiveYears.Name = "chkFiveYears";
            this.chkFiveYears.Properties.Caption = "5 Years";
            this.chkFiveYears.Properties.RadioGroupIndex = 2;
            this.chkFiveYears.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Intermediary.AsAndWhenCommissionPaidOverType.fiveYears;
            this.chkFiveYears.Size = new System.Drawing.Size(401, 19);
            this.chkFiveYears.StyleController = this.layoutControl1;
            this.chkFiveYears.TabIndex = 37;
            this.chkFiveYears.TabStop = false;
            // 
            // chkFullCommissionTerm
            // 
            this.chkFullCommissionTerm.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "AsAndWhenCommissionPaidOver", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFullCommissionTerm.Location = new System.Drawing.Point(442, 202);
            this.chkFullCommissionTerm.Name = "chkFullCommissionTerm";
            this.chkFullCommissionTerm.Properties.Caption = "Full Commission Term";
            this.chkFullCommissionTerm.Properties.RadioGroupIndex = 2;
            this.chkFullCommissionTerm.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Intermediary.AsAndWhenCommissionPaidOverType.fullCommissionTerm;
            this.chkFullCommissionTerm.Size = new System.Drawing.Size(401, 19);
            this.chkFullCommissionTerm.StyleController = this.layoutControl1;
            this.chkFullCommissionTerm.TabIndex = 36;
            this.chkFullCommissionTerm.TabStop = false;
            // 
            // lblPaidOver
            // 
            this.lblPaidOver.Location = new System.Drawing.Point(442, 179);
            this.lblPaidOver.Name = "lblPaidOver";
            this.lblPaidOver.Size = new System.Drawing.Size(51, 13);
            this.lblPaidOver.StyleController = this.layoutControl1;
            this.lblPaidOver.TabIndex = 40;
            this.lblPaidOver.Text = "Paid Over:";
            // 
            // chkAsAndWhen
            // 
            this.chkAsAndWhen.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ChosenCommissionPaymentOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAsAndWhen.Location = new System.Drawing.Point(417, 150);
            this.chkAsAndWhen.Name = "chkAsAndWhen";
            this.chkAsAndWhen.Properties.Caption = "As and When Commission";
            this.chkAsAndWhen.Properties.RadioGroupIndex = 1;
            this.chkAsAndWhen.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Intermediary.CommissionPaymentOptionType.asAndWhenCommission;
            this.chkAsAndWhen.Size = new System.Drawing.Size(426, 19);
            this.chkAsAndWhen.StyleController = this.layoutControl1;
            this.chkAsAndWhen.TabIndex = 35;
            this.chkAsAndWhen.TabStop = false;
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.Location = new System.Drawing.Point(5, 58);
            this.lblWarningMessage.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Size = new System.Drawing.Size(841, 20);
            this.lblWarningMessage.TabIndex = 14;
            this.lblWarningMessage.Text = "Warning: All GREENLIGHT new business requirements must be met before the intended d" +
                "ate of entry.";
            // 
            // siContractingParties
            // 
            this.siContractingParties.Controls.Add(this.grdRoles);
            this.siContractingParties.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sobsContractingParties, "Party", true));
            this.siContractingParties.EditValue = "stateIndicator1";
            this.siContractingParties.Location = new System.Drawing.Point(108, 121);
            this.siContractingParties.MaximumSize = new System.Drawing.Size(220, 160);
            this.siContractingParties.MinimumSize = new System.Drawing.Size(220, 30);
            this.siContractingParties.Name = "siContractingParties";
            this.siContractingParties.Properties.ReadOnly = false;
            this.siContractingParties.Size = new System.Drawing.Size(220, 80);
            this.siContractingParties.StyleController = this.layoutControl1;
            this.siContractingParties.TabIndex = 13;
            // 
            // grdRoles
            // 
            this.grdRoles.DataSource = this.sobsContractingParties;
            this.grdRoles.Location = new System.Drawing.Point(3, 3);
            this.grdRoles.MainView = this.gvContractingParties;
            this.grdRoles.MaximumSize = new System.Drawing.Size(200, 140);
            this.grdRoles.MinimumSize = new System.Drawing.Size(200, 70);
            this.grdRoles.Name = "grdRoles";
            this.grdRoles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.grdChkEdtParty,
            this.grdBtnEdtParty});
            this.grdRoles.Size = new System.Drawing.Size(200, 70);
            this.grdRoles.TabIndex = 10;
            this.grdRoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvContractingParties,
            this.exGridView1});
            // 
            // gvContractingParties
            // 
            this.gvContractingParties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSelected,
            this.colFullName});
            this.gvContractingParties.GridControl = this.grdRoles;
            this.gvContractingParties.Name = "gvContractingParties";
            this.gvContractingParties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvContractingParties.OptionsView.ShowColumnHeaders = false;
            this.gvContractingParties.OptionsView.ShowDetailButtons = false;
            this.gvContractingParties.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvContractingParties.OptionsView.ShowGroupPanel = false;
            this.gvContractingParties.OptionsView.ShowIndicator = false;
            this.gvContractingParties.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gcSelected
            // 
            this.gcSelected.ColumnEdit = this.grdChkEdtParty;
            this.gcSelected.FieldName = "Selected";
            this.gcSelected.Name = "gcSelected";
            this.gcSelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gcSelected.Visible = true;
            this.gcSelected.VisibleIndex = 0;
            this.gcSelected.Width = 31;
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
            this.colFullName.OptionsColumn.ReadOnly = true;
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
            // 
            // exGridView1
            // 
            this.exGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colDescription,
            this.colParty,
            this.colInfo,
            this.colPrevDateOfBirth,
            this.colPrevGender,
            this.colId});
            this.exGridView1.GridControl = this.grdRoles;
            this.exGridView1.Name = "exGridView1";
            // 
            // colSelected
            // 
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // colParty
            // 
            this.colParty.FieldName = "Party";
            this.colParty.Name = "colParty";
            this.colParty.Visible = true;
            this.colParty.VisibleIndex = 2;
            // 
            // colInfo
            // 
            this.colInfo.FieldName = "Info";
            this.colInfo.Name = "colInfo";
            this.colInfo.Visible = true;
            this.colInfo.VisibleIndex = 3;
            // 
            // colPrevDateOfBirth
            // 
            this.colPrevDateOfBirth.FieldName = "PrevDateOfBirth";
            this.colPrevDateOfBirth.Name = "colPrevDateOfBirth";
            this.colPrevDateOfBirth.Visible = true;
            this.colPrevDateOfBirth.VisibleIndex = 4;
            // 
            // colPrevGender
            // 
            this.colPrevGender.FieldName = "PrevGender";
            this.colPrevGender.Name = "colPrevGender";
            this.colPrevGender.Visible = true;
            this.colPrevGender.VisibleIndex = 5;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 6;
            // 
            // cbStopOrderCompany
            // 
            this.cbStopOrderCompany.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "StopOrderCompany", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbStopOrderCompany.Location = new System.Drawing.Point(106, 211);
            this.cbStopOrderCompany.Name = "cbStopOrderCompany";
            this.cbStopOrderCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStopOrderCompany.Size = new System.Drawing.Size(145, 20);
            this.cbStopOrderCompany.StyleController = this.layoutControl1;
            this.cbStopOrderCompany.TabIndex = 12;
            // 
            // cbPaymentMethod
            // 
            this.cbPaymentMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "PaymentMethod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbPaymentMethod.Location = new System.Drawing.Point(106, 241);
            this.cbPaymentMethod.Name = "cbPaymentMethod";
            this.cbPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPaymentMethod.Size = new System.Drawing.Size(295, 20);
            this.cbPaymentMethod.StyleController = this.layoutControl1;
            this.cbPaymentMethod.TabIndex = 11;
            // 
            // edtRiskScale
            // 
            this.edtRiskScale.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "RiskScaling", true));
            this.edtRiskScale.Location = new System.Drawing.Point(542, 91);
            this.edtRiskScale.Name = "edtRiskScale";
            this.edtRiskScale.Properties.Mask.EditMask = "P0";
            this.edtRiskScale.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtRiskScale.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtRiskScale.Size = new System.Drawing.Size(50, 20);
            this.edtRiskScale.StyleController = this.layoutControl1;
            this.edtRiskScale.TabIndex = 10;
            // 
            // edtDescription
            // 
            this.edtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Description", true));
            this.edtDescription.Location = new System.Drawing.Point(106, 91);
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Size = new System.Drawing.Size(295, 20);
            this.edtDescription.StyleController = this.layoutControl1;
            this.edtDescription.TabIndex = 6;
            // 
            // dtEntryDate
            // 
            this.dtEntryDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DateOfEntry", true));
            this.dtEntryDate.EditValue = null;
            this.dtEntryDate.Location = new System.Drawing.Point(103, 28);
            this.dtEntryDate.Name = "dtEntryDate";
            this.dtEntryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEntryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtEntryDate.Size = new System.Drawing.Size(115, 20);
            this.dtEntryDate.StyleController = this.layoutControl1;
            this.dtEntryDate.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcContractDetails});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(854, 346);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcContractDetails
            // 
            this.lcContractDetails.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcContractDetails.AppearanceGroup.Options.UseFont = true;
            this.lcContractDetails.CustomizationFormText = "Contract Details";
            this.lcContractDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciDateOfEntry,
            this.lciProposalNumber,
            this.lciWarningMessage,
            this.lcgCommissionOptions,
            this.layoutControlGroup2});
            this.lcContractDetails.Location = new System.Drawing.Point(0, 0);
            this.lcContractDetails.Name = "lcContractDetails";
            this.lcContractDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcContractDetails.Size = new System.Drawing.Size(854, 346);
            this.lcContractDetails.Text = "Contract Details";
            // 
            // lciDateOfEntry
            // 
            this.lciDateOfEntry.Control = this.dtEntryDate;
            this.lciDateOfEntry.CustomizationFormText = "Date of Entry:";
            this.lciDateOfEntry.Location = new System.Drawing.Point(0, 0);
            this.lciDateOfEntry.MaxSize = new System.Drawing.Size(220, 30);
            this.lciDateOfEntry.MinSize = new System.Drawing.Size(220, 30);
            this.lciDateOfEntry.Name = "lciDateOfEntry";
            this.lciDateOfEntry.Size = new System.Drawing.Size(220, 30);
            this.lciDateOfEntry.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDateOfEntry.Text = "Date of Entry:";
            this.lciDateOfEntry.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDateOfEntry.TextSize = new System.Drawing.Size(90, 13);
            this.lciDateOfEntry.TextToControlDistance = 5;
            // 
            // lciProposalNumber
            // 
            this.lciProposalNumber.Control = this.edtProposal;
            this.lciProposalNumber.CustomizationFormText = "Proposal Number:";
            this.lciProposalNumber.Location = new System.Drawing.Point(220, 0);
            this.lciProposalNumber.MaxSize = new System.Drawing.Size(200, 0);
            this.lciProposalNumber.MinSize = new System.Drawing.Size(200, 30);
            this.lciProposalNumber.Name = "lciProposalNumber";
            this.lciProposalNumber.Size = new System.Drawing.Size(628, 30);
            this.lciProposalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciProposalNumber.Text = "Proposal Number:";
            this.lciProposalNumber.TextSize = new System.Drawing.Size(109, 13);
            this.lciProposalNumber.TextToControlDistance = 5;
            // 
            // lciWarningMessage
            // 
            this.lciWarningMessage.Control = this.lblWarningMessage;
            this.lciWarningMessage.CustomizationFormText = "layoutControlItem1";
            this.lciWarningMessage.Location = new System.Drawing.Point(0, 30);
            this.lciWarningMessage.MaxSize = new System.Drawing.Size(0, 30);
            this.lciWarningMessage.MinSize = new System.Drawing.Size(30, 30);
            this.lciWarningMessage.Name = "lciWarningMessage";
            this.lciWarningMessage.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 5, 5);
            this.lciWarningMessage.Size = new System.Drawing.Size(848, 30);
            this.lciWarningMessage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciWarningMessage.Text = "lciWarningMessage";
            this.lciWarningMessage.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciWarningMessage.TextSize = new System.Drawing.Size(0, 0);
            this.lciWarningMessage.TextToControlDistance = 0;
            this.lciWarningMessage.TextVisible = false;
            // 
            // lcgCommissionOptions
            // 
            this.lcgCommissionOptions.CustomizationFormText = "lcgCommissionOptions";
            this.lcgCommissionOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRiskScaling,
            this.layoutControlItem4,
            this.lcAsAndWhen,
            this.lcPaidOver,
            this.lcFullCommissionTerm,
            this.lcFiveYears,
            this.lcCombination,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.lcgCommissionOptions.Location = new System.Drawing.Point(406, 60);
            this.lcgCommissionOptions.Name = "lcgCommissionOptions";
            this.lcgCommissionOptions.OptionsItemText.TextToControlDistance = 5;
            this.lcgCommissionOptions.Size = new System.Drawing.Size(442, 260);
            this.lcgCommissionOptions.Text = "lcgCommissionOptions";
            this.lcgCommissionOptions.TextVisible = false;
            // 
            // lciRiskScaling
            // 
            this.lciRiskScaling.Control = this.edtRiskScale;
            this.lciRiskScaling.CustomizationFormText = "Risk Scale";
            this.lciRiskScaling.Location = new System.Drawing.Point(0, 0);
            this.lciRiskScaling.MaxSize = new System.Drawing.Size(185, 30);
            this.lciRiskScaling.MinSize = new System.Drawing.Size(185, 30);
            this.lciRiskScaling.Name = "lciRiskScaling";
            this.lciRiskScaling.Size = new System.Drawing.Size(436, 30);
            this.lciRiskScaling.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRiskScaling.Text = "Total Risk Commission";
            this.lciRiskScaling.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciRiskScaling.TextSize = new System.Drawing.Size(120, 13);
            this.lciRiskScaling.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.chkUpfrontCommission;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(436, 29);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // lcAsAndWhen
            // 
            this.lcAsAndWhen.Control = this.chkAsAndWhen;
            this.lcAsAndWhen.CustomizationFormText = "lcAsAndWhen";
            this.lcAsAndWhen.Location = new System.Drawing.Point(0, 59);
            this.lcAsAndWhen.Name = "lcAsAndWhen";
            this.lcAsAndWhen.Size = new System.Drawing.Size(436, 29);
            this.lcAsAndWhen.Text = "lcAsAndWhen";
            this.lcAsAndWhen.TextSize = new System.Drawing.Size(0, 0);
            this.lcAsAndWhen.TextToControlDistance = 0;
            this.lcAsAndWhen.TextVisible = false;
            // 
            // lcPaidOver
            // 
            this.lcPaidOver.Control = this.lblPaidOver;
            this.lcPaidOver.CustomizationFormText = "layoutControlItem1";
            this.lcPaidOver.Location = new System.Drawing.Point(0, 88);
            this.lcPaidOver.Name = "lcPaidOver";
            this.lcPaidOver.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 5, 5, 5);
            this.lcPaidOver.Size = new System.Drawing.Size(436, 23);
            this.lcPaidOver.Text = "lcPaidOver";
            this.lcPaidOver.TextSize = new System.Drawing.Size(0, 0);
            this.lcPaidOver.TextToControlDistance = 0;
            this.lcPaidOver.TextVisible = false;
            // 
            // lcFullCommissionTerm
            // 
            this.lcFullCommissionTerm.Control = this.chkFullCommissionTerm;
            this.lcFullCommissionTerm.CustomizationFormText = "layoutControlItem2";
            this.lcFullCommissionTerm.Location = new System.Drawing.Point(0, 111);
            this.lcFullCommissionTerm.Name = "lcFullCommissionTerm";
            this.lcFullCommissionTerm.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 5, 5, 5);
            this.lcFullCommissionTerm.Size = new System.Drawing.Size(436, 29);
            this.lcFullCommissionTerm.Text = "lcFullCommissionTerm";
            this.lcFullCommissionTerm.TextSize = new System.Drawing.Size(0, 0);
            this.lcFullCommissionTerm.TextToControlDistance = 0;
            this.lcFullCommissionTerm.TextVisible = false;
            // 
            // lcFiveYears
            // 
            this.lcFiveYears.Control = this.chkFiveYears;
            this.lcFiveYears.CustomizationFormText = "layoutControlItem3";
            this.lcFiveYears.Location = new System.Drawing.Point(0, 140);
            this.lcFiveYears.Name = "lcFiveYears";
            this.lcFiveYears.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 5, 5, 5);
            this.lcFiveYears.Size = new System.Drawing.Size(436, 29);
            this.lcFiveYears.Text = "lcFiveYears";
            this.lcFiveYears.TextSize = new System.Drawing.Size(0, 0);
            this.lcFiveYears.TextToControlDistance = 0;
            this.lcFiveYears.TextVisible = false;
            // 
            // lcCombination
            // 
            this.lcCombination.Control = this.chkCombination;
            this.lcCombination.CustomizationFormText = "layoutControlItem4";
            this.lcCombination.Location = new System.Drawing.Point(0, 169);
            this.lcCombination.Name = "lcCombination";
            this.lcCombination.Size = new System.Drawing.Size(436, 29);
            this.lcCombination.Text = "lcCombination";
            this.lcCombination.TextSize = new System.Drawing.Size(0, 0);
            this.lcCombination.TextToControlDistance = 0;
            this.lcCombination.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.edtAsAndWhen;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 198);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(139, 52);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(139, 52);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(25, 5, 5, 5);
            this.layoutControlItem1.Size = new System.Drawing.Size(139, 56);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "As and When (% Split)";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(109, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.edtImmediate;
            this.layoutControlItem2.CustomizationFormText = "Immediate (% Split)";
            this.layoutControlItem2.Location = new System.Drawing.Point(139, 198);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(119, 52);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(119, 52);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(297, 56);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "Immediate (% Split)";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(109, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPaymentMethod,
            this.lciStopOrderCompany,
            this.lciContractingParties,
            this.lciDescription});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 60);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(406, 260);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lciPaymentMethod
            // 
            this.lciPaymentMethod.Control = this.cbPaymentMethod;
            this.lciPaymentMethod.CustomizationFormText = "Payment Method";
            this.lciPaymentMethod.Location = new System.Drawing.Point(0, 150);
            this.lciPaymentMethod.MaxSize = new System.Drawing.Size(0, 30);
            this.lciPaymentMethod.MinSize = new System.Drawing.Size(155, 30);
            this.lciPaymentMethod.Name = "lciPaymentMethod";
            this.lciPaymentMethod.Size = new System.Drawing.Size(400, 104);
            this.lciPaymentMethod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPaymentMethod.Text = "Payment Method";
            this.lciPaymentMethod.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciPaymentMethod.TextSize = new System.Drawing.Size(90, 13);
            this.lciPaymentMethod.TextToControlDistance = 5;
            // 
            // lciStopOrderCompany
            // 
            this.lciStopOrderCompany.Control = this.cbStopOrderCompany;
            this.lciStopOrderCompany.CustomizationFormText = "Company";
            this.lciStopOrderCompany.Location = new System.Drawing.Point(0, 120);
            this.lciStopOrderCompany.MaxSize = new System.Drawing.Size(250, 30);
            this.lciStopOrderCompany.MinSize = new System.Drawing.Size(250, 30);
            this.lciStopOrderCompany.Name = "lciStopOrderCompany";
            this.lciStopOrderCompany.Size = new System.Drawing.Size(400, 30);
            this.lciStopOrderCompany.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStopOrderCompany.Text = "Company";
            this.lciStopOrderCompany.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciStopOrderCompany.TextSize = new System.Drawing.Size(90, 13);
            this.lciStopOrderCompany.TextToControlDistance = 5;
            // 
            // lciContractingParties
            // 
            this.lciContractingParties.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciContractingParties.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lciContractingParties.Control = this.siContractingParties;
            this.lciContractingParties.CustomizationFormText = "Contracting Parties";
            this.lciContractingParties.Location = new System.Drawing.Point(0, 30);
            this.lciContractingParties.MaxSize = new System.Drawing.Size(400, 90);
            this.lciContractingParties.MinSize = new System.Drawing.Size(400, 90);
            this.lciContractingParties.Name = "lciContractingParties";
            this.lciContractingParties.Size = new System.Drawing.Size(400, 90);
            this.lciContractingParties.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciContractingParties.Text = "Contracting Parties";
            this.lciContractingParties.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciContractingParties.TextSize = new System.Drawing.Size(92, 13);
            this.lciContractingParties.TextToControlDistance = 5;
            // 
            // lciDescription
            // 
            this.lciDescription.Control = this.edtDescription;
            this.lciDescription.CustomizationFormText = "layoutControlItem1";
            this.lciDescription.Location = new System.Drawing.Point(0, 0);
            this.lciDescription.MaxSize = new System.Drawing.Size(400, 30);
            this.lciDescription.MinSize = new System.Drawing.Size(400, 30);
            this.lciDescription.Name = "lciDescription";
            this.lciDescription.Size = new System.Drawing.Size(400, 30);
            this.lciDescription.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDescription.Text = "Description";
            this.lciDescription.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDescription.TextSize = new System.Drawing.Size(90, 13);
            this.lciDescription.TextToControlDistance = 5;
            // 
            // RiskContractView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "RiskContractView";
            this.Size = new System.Drawing.Size(854, 346);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsWorkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtProposal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUpfrontCommission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtImmediate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAsAndWhen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCombination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFiveYears.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFullCommissionTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAsAndWhen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siContractingParties.Properties)).EndInit();
            this.siContractingParties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStopOrderCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRiskScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEntryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEntryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContractDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateOfEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWarningMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommissionOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRiskScaling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAsAndWhen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPaidOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFullCommissionTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFiveYears)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCombination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStopOrderCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private SalesGear.Windows.Core.ObjectBindingSource obsWorkItem;
        private SalesGear.Windows.Core.SparseObjectBindingSource sobsContractingParties;
        private SalesGear.Windows.Core.PropertyStateProvider eepContractingParties;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.CheckEdit chkCombination;
        private DevExpress.XtraEditors.CheckEdit chkFiveYears;
        private DevExpress.XtraEditors.CheckEdit chkFullCommissionTerm;
        private DevExpress.XtraEditors.LabelControl lblPaidOver;
        private DevExpress.XtraEditors.CheckEdit chkAsAndWhen;
        private DevExpress.XtraEditors.CheckEdit chkUpfrontCommission;
        private System.Windows.Forms.Label lblWarningMessage;
        private SalesGear.Windows.Core.StateIndicator siContractingParties;
        private SalesGear.Windows.Core.ExGridControl grdRoles;
        private SalesGear.Windows.Core.ExGridView gvContractingParties;
        private DevExpress.XtraGrid.Columns.GridColumn gcSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit grdChkEdtParty;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit grdBtnEdtParty;
        private DevExpress.XtraEditors.ComboBoxEdit cbStopOrderCompany;
        private DevExpress.XtraEditors.ComboBoxEdit cbPaymentMethod;
        private DevExpress.XtraEditors.TextEdit edtRiskScale;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.DateEdit dtEntryDate;
        private DevExpress.XtraEditors.TextEdit edtProposal;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lcContractDetails;
        private DevExpress.XtraLayout.LayoutControlItem lciDateOfEntry;
        private DevExpress.XtraLayout.LayoutControlItem lciStopOrderCompany;
        private DevExpress.XtraLayout.LayoutControlItem lciPaymentMethod;
        private DevExpress.XtraLayout.LayoutControlItem lciRiskScaling;
        private DevExpress.XtraLayout.LayoutControlItem lciDescription;
        private DevExpress.XtraLayout.LayoutControlItem lciProposalNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciContractingParties;
        private DevExpress.XtraLayout.LayoutControlItem lciWarningMessage;
        private DevExpress.XtraLayout.LayoutControlItem lcAsAndWhen;
        private DevExpress.XtraLayout.LayoutControlItem lcPaidOver;
        private DevExpress.XtraLayout.LayoutControlItem lcFullCommissionTerm;
        private DevExpress.XtraLayout.LayoutControlItem lcFiveYears;
        private DevExpress.XtraLayout.LayoutControlItem lcCombination;
        private SalesGear.Windows.Core.ExGridView exGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colParty;
        private DevExpress.XtraGrid.Columns.GridColumn colInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colPrevDateOfBirth;
        private DevExpress.XtraGrid.Columns.GridColumn colPrevGender;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraEditors.TextEdit edtAsAndWhen;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit edtImmediate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCommissionOptions;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    }
}
