namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    using DevExpress.XtraGrid;
    using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals;
    using EvvaRex.SalesGear.Windows.Core;
    using DevExpress.XtraLayout;
    using DevExpress.XtraEditors;
    partial class InvestmentWithdrawalView
    {
        #region Private fields
        private System.ComponentModel.IContainer components;
        #endregion

        #region Protected methods

        /// <summary>
        /// This method is called by the .NET framework. Please do not remove it and do not change the signature.
        /// This is also called from the current base class.
        /// </summary>
        /// <param name="disposing">True if called from Dispose(), false if called from the unamanged code. (Normally never).</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.colIncluded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iteIncluded = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lcWithdrawal = new DevExpress.XtraLayout.LayoutControl();
            this.rgFundAllocationType = new DevExpress.XtraEditors.RadioGroup();
            this.lcCMATopUpNote = new DevExpress.XtraEditors.LabelControl();
            this.cbeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkCMA = new DevExpress.XtraEditors.CheckEdit();
            this.siFundWithdrawals = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdFunds = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsFundWithdrawal = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvFunds = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colFundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iteAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iteSplit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cbeFundAllocationType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeFrequency = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtPercentage = new DevExpress.XtraEditors.TextEdit();
            this.edtAmount = new DevExpress.XtraEditors.TextEdit();
            this.edtDateOfFirstPayment = new DevExpress.XtraEditors.DateEdit();
            this.chkIncluded = new DevExpress.XtraEditors.CheckEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgWithdrawalDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPercentage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAmount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIncluded = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFunds = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliPaymentPreference = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliWithdrawalHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFrequency = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFundAllocationType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCMATopUpNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCMA = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateOfFirstPayment = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAllocationType = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.eepFundWithdrawal = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteIncluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWithdrawal)).BeginInit();
            this.lcWithdrawal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgFundAllocationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCMA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siFundWithdrawals.Properties)).BeginInit();
            this.siFundWithdrawals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFundWithdrawal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFundAllocationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPercentage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDateOfFirstPayment.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDateOfFirstPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncluded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgWithdrawalDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPaymentPreference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliWithdrawalHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFundAllocationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMATopUpNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateOfFirstPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAllocationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFundWithdrawal)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(InvestmentWithdrawal);
            // 
            // colIncluded
            // 
            this.colIncluded.AppearanceHeader.Options.UseTextOptions = true;
            this.colIncluded.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIncluded.ColumnEdit = this.iteIncluded;
            this.colIncluded.FieldName = "Included";
            this.colIncluded.MaxWidth = 24;
            this.colIncluded.MinWidth = 10;
            this.colIncluded.Name = "colIncluded";
            this.colIncluded.OptionsColumn.AllowMove = false;
            this.colIncluded.OptionsColumn.AllowShowHide = false;
            this.colIncluded.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIncluded.OptionsColumn.ShowCaption = false;
            this.colIncluded.Visible = true;
            this.colIncluded.VisibleIndex = 0;
            this.colIncluded.Width = 24;
            // 
            // iteIncluded
            // 
            this.iteIncluded.AutoHeight = false;
            this.iteIncluded.Name = "iteIncluded";
            this.iteIncluded.Enter += new System.EventHandler(this.iteAmount_Enter);
            // 
            // lcWithdrawal
            // 
            this.lcWithdrawal.AllowCustomizationMenu = false;
            this.lcWithdrawal.Controls.Add(this.rgFundAllocationType);
            this.lcWithdrawal.Controls.Add(this.lcCMATopUpNote);
            this.lcWithdrawal.Controls.Add(this.cbeMode);
            this.lcWithdrawal.Controls.Add(this.chkCMA);
            this.lcWithdrawal.Controls.Add(this.siFundWithdrawals);
            this.lcWithdrawal.Controls.Add(this.cbeFundAllocationType);
            this.lcWithdrawal.Controls.Add(this.cbeFrequency);
            this.lcWithdrawal.Controls.Add(this.edtPercentage);
            this.lcWithdrawal.Controls.Add(this.edtAmount);
            this.lcWithdrawal.Controls.Add(this.edtDateOfFirstPayment);
            this.lcWithdrawal.Controls.Add(this.chkIncluded);
            this.lcWithdrawal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcWithdrawal.Location = new System.Drawing.Point(0, 0);
            this.lcWithdrawal.Name = "lcWithdrawal";
            this.lcWithdrawal.OptionsView.UseSkinIndents = false;
            this.lcWithdrawal.Root = this.lcgRoot;
            this.lcWithdrawal.Size = new System.Drawing.Size(674, 421);
            this.lcWithdrawal.TabIndex = 0;
            this.lcWithdrawal.Text = "layoutControl1";
            // 
            // rgFundAllocationType
            // 
            this.rgFundAllocationType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "AllocationType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eepView.SetIconAlignment(this.rgFundAllocationType, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepFundWithdrawal.SetIconAlignment(this.rgFundAllocationType, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.rgFundAllocationType.Location = new System.Drawing.Point(5, 57);
            this.rgFundAllocationType.Name = "rgFundAllocationType";
            this.rgFundAllocationType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgFundAllocationType.Properties.Appearance.Options.UseBackColor = true;
            this.rgFundAllocationType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgFundAllocationType.Size = new System.Drawing.Size(151, 50);
            this.rgFundAllocationType.StyleController = this.lcWithdrawal;
            this.rgFundAllocationType.TabIndex = 16;
            // 
            // lcCMATopUpNote
            // 
            this.lcCMATopUpNote.Location = new System.Drawing.Point(412, 243);
            this.lcCMATopUpNote.Name = "lcCMATopUpNote";
            this.lcCMATopUpNote.Size = new System.Drawing.Size(0, 14);
            this.lcCMATopUpNote.StyleController = this.lcWithdrawal;
            this.lcCMATopUpNote.TabIndex = 15;
            // 
            // cbeMode
            // 
            this.cbeMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Mode", true));
            this.eepFundWithdrawal.SetIconAlignment(this.cbeMode, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.cbeMode, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbeMode.Location = new System.Drawing.Point(330, 179);
            this.cbeMode.Name = "cbeMode";
            this.cbeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeMode.Size = new System.Drawing.Size(130, 20);
            this.cbeMode.StyleController = this.lcWithdrawal;
            this.cbeMode.TabIndex = 14;
            // 
            // chkCMA
            // 
            this.chkCMA.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "UseCMA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eepView.SetIconAlignment(this.chkCMA, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepFundWithdrawal.SetIconAlignment(this.chkCMA, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkCMA.Location = new System.Drawing.Point(5, 149);
            this.chkCMA.Name = "chkCMA";
            this.chkCMA.Properties.Caption = " Use Cash Management Account (CMA)?";
            this.chkCMA.Size = new System.Drawing.Size(231, 19);
            this.chkCMA.StyleController = this.lcWithdrawal;
            this.chkCMA.TabIndex = 13;
            this.chkCMA.CheckedChanged += new System.EventHandler(this.chkCMA_CheckedChanged);
            // 
            // siFundWithdrawals
            // 
            this.siFundWithdrawals.Controls.Add(this.grdFunds);
            this.siFundWithdrawals.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "FundWithdrawals", true));
            this.siFundWithdrawals.EditValue = "siFunds";
            this.siFundWithdrawals.Location = new System.Drawing.Point(5, 272);
            this.siFundWithdrawals.Name = "siFundWithdrawals";
            this.siFundWithdrawals.Properties.ReadOnly = false;
            this.siFundWithdrawals.Size = new System.Drawing.Size(664, 144);
            this.siFundWithdrawals.StyleController = this.lcWithdrawal;
            this.siFundWithdrawals.TabIndex = 12;
            // 
            // grdFunds
            // 
            this.grdFunds.DataSource = this.obsFundWithdrawal;
            this.grdFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFunds.Location = new System.Drawing.Point(0, 0);
            this.grdFunds.MainView = this.gvFunds;
            this.grdFunds.Name = "grdFunds";
            this.grdFunds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.iteAmount,
            this.iteIncluded,
            this.iteSplit});
            this.grdFunds.Size = new System.Drawing.Size(664, 144);
            this.grdFunds.TabIndex = 11;
            this.grdFunds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFunds});
            // 
            // obsFundWithdrawal
            // 
            this.obsFundWithdrawal.DataSource = this.obsView;
            // 
            // gvFunds
            // 
            this.gvFunds.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIncluded,
            this.colFundName,
            this.colAmount,
            this.colSplit});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colIncluded;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = false;
            this.gvFunds.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gvFunds.GridControl = this.grdFunds;
            this.gvFunds.Name = "gvFunds";
            this.gvFunds.OptionsView.ShowFooter = true;
            this.gvFunds.OptionsView.ShowGroupPanel = false;
            this.gvFunds.OptionsView.ShowIndicator = false;
            this.gvFunds.OptionsView.ShowVertLines = false;
            this.gvFunds.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvFunds_CustomSummaryCalculate);
            // 
            // colFundName
            // 
            this.colFundName.Caption = "Fund Name";
            this.colFundName.FieldName = "Fund.Info.ContractGroupFundInfo.CoreFund.Name";
            this.colFundName.MinWidth = 10;
            this.colFundName.Name = "colFundName";
            this.colFundName.OptionsColumn.AllowEdit = false;
            this.colFundName.OptionsColumn.AllowMove = false;
            this.colFundName.OptionsColumn.AllowShowHide = false;
            this.colFundName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFundName.OptionsColumn.ReadOnly = true;
            this.colFundName.OptionsFilter.AllowAutoFilter = false;
            this.colFundName.OptionsFilter.AllowFilter = false;
            this.colFundName.Visible = true;
            this.colFundName.VisibleIndex = 1;
            this.colFundName.Width = 435;
            // colAmount
            // 
            this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
            this.colAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAmount.Caption = "Amount";
            this.colAmount.ColumnEdit = this.iteAmount;
            this.colAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmount.FieldName = "Amount";
            this.colAmount.MaxWidth = 100;
            this.colAmount.MinWidth = 10;
            this.colAmount.Name = "colAmount";
            this.colAmount.OptionsColumn.AllowMove = false;
            this.colAmount.OptionsColumn.AllowShowHide = false;
            this.colAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAmount.OptionsFilter.AllowAutoFilter = false;
            this.colAmount.OptionsFilter.AllowFilter = false;
            this.colAmount.SummaryItem.DisplayFormat = "{0:c2}";
            this.colAmount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 2;
            this.colAmount.Width = 100;
            // 
            // iteAmount
            // 
            this.iteAmount.AutoHeight = false;
            this.iteAmount.Mask.EditMask = "c";
            this.iteAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.iteAmount.Mask.UseMaskAsDisplayFormat = true;
            this.iteAmount.Name = "iteAmount";
            this.iteAmount.Enter += new System.EventHandler(this.iteAmount_Enter);
            // 
            // colSplit
            // 
            this.colSplit.AppearanceHeader.Options.UseTextOptions = true;
            this.colSplit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSplit.Caption = "% Split";
            this.colSplit.ColumnEdit = this.iteSplit;
            this.colSplit.FieldName = "Split";
            this.colSplit.MaxWidth = 100;
            this.colSplit.MinWidth = 10;
            this.colSplit.Name = "colSplit";
            this.colSplit.OptionsColumn.AllowMove = false;
            this.colSplit.OptionsColumn.AllowShowHide = false;
            this.colSplit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSplit.OptionsFilter.AllowAutoFilter = false;
            this.colSplit.OptionsFilter.AllowFilter = false;
            this.colSplit.SummaryItem.DisplayFormat = "{0:f2}%";
            this.colSplit.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.colSplit.Visible = true;
            this.colSplit.VisibleIndex = 3;
            this.colSplit.Width = 100;
            // 
            // iteSplit
            // 
            this.iteSplit.AutoHeight = false;
            this.iteSplit.Mask.EditMask = "P2";
            this.iteSplit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.iteSplit.Mask.UseMaskAsDisplayFormat = true;
            this.iteSplit.Name = "iteSplit";
            this.iteSplit.Enter += new System.EventHandler(this.iteSplit_Enter);
            // 
            // cbeFundAllocationType
            // 
            this.cbeFundAllocationType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "FundAllocationType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeFundAllocationType.Location = new System.Drawing.Point(164, 241);
            this.cbeFundAllocationType.Name = "cbeFundAllocationType";
            this.cbeFundAllocationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFundAllocationType.Size = new System.Drawing.Size(135, 20);
            this.cbeFundAllocationType.StyleController = this.lcWithdrawal;
            this.cbeFundAllocationType.TabIndex = 7;
            // 
            // cbeFrequency
            // 
            this.cbeFrequency.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "WithdrawalFrequency", true));
            this.eepFundWithdrawal.SetIconAlignment(this.cbeFrequency, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.cbeFrequency, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbeFrequency.Location = new System.Drawing.Point(165, 179);
            this.cbeFrequency.Name = "cbeFrequency";
            this.cbeFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFrequency.Size = new System.Drawing.Size(135, 20);
            this.cbeFrequency.StyleController = this.lcWithdrawal;
            this.cbeFrequency.TabIndex = 6;
            // 
            // edtPercentage
            // 
            this.edtPercentage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Percentage", true));
            this.eepFundWithdrawal.SetIconAlignment(this.edtPercentage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.edtPercentage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.edtPercentage.Location = new System.Drawing.Point(166, 85);
            this.edtPercentage.Name = "edtPercentage";
            this.edtPercentage.Properties.Mask.EditMask = "P2";
            this.edtPercentage.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtPercentage.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtPercentage.Size = new System.Drawing.Size(135, 20);
            this.edtPercentage.StyleController = this.lcWithdrawal;
            this.edtPercentage.TabIndex = 4;
            // 
            // edtAmount
            // 
            this.edtAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Amount", true));
            this.eepFundWithdrawal.SetIconAlignment(this.edtAmount, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepView.SetIconAlignment(this.edtAmount, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.edtAmount.Location = new System.Drawing.Point(166, 60);
            this.edtAmount.Name = "edtAmount";
            this.edtAmount.Properties.Mask.EditMask = "c";
            this.edtAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtAmount.Size = new System.Drawing.Size(135, 20);
            this.edtAmount.StyleController = this.lcWithdrawal;
            this.edtAmount.TabIndex = 2;
            // 
            // edtDateOfFirstPayment
            // 
            this.edtDateOfFirstPayment.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "StartDate", true));
            this.edtDateOfFirstPayment.EditValue = null;
            this.eepView.SetIconAlignment(this.edtDateOfFirstPayment, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepFundWithdrawal.SetIconAlignment(this.edtDateOfFirstPayment, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.edtDateOfFirstPayment.Location = new System.Drawing.Point(164, 210);
            this.edtDateOfFirstPayment.Name = "edtDateOfFirstPayment";
            this.edtDateOfFirstPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtDateOfFirstPayment.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.edtDateOfFirstPayment.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtDateOfFirstPayment.Size = new System.Drawing.Size(136, 20);
            this.edtDateOfFirstPayment.StyleController = this.lcWithdrawal;
            this.edtDateOfFirstPayment.TabIndex = 5;
            // 
            // chkIncluded
            // 
            this.chkIncluded.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eepView.SetIconAlignment(this.chkIncluded, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.eepFundWithdrawal.SetIconAlignment(this.chkIncluded, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkIncluded.Location = new System.Drawing.Point(5, 28);
            this.chkIncluded.Name = "chkIncluded";
            this.chkIncluded.Properties.Caption = " Regular Withdrawals required?";
            this.chkIncluded.Size = new System.Drawing.Size(664, 19);
            this.chkIncluded.StyleController = this.lcWithdrawal;
            this.chkIncluded.TabIndex = 0;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgWithdrawalDetails});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(674, 421);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgWithdrawalDetails
            // 
            this.lcgWithdrawalDetails.AllowDrawBackground = false;
            this.lcgWithdrawalDetails.CustomizationFormText = "Withdrawal Details";
            this.lcgWithdrawalDetails.GroupBordersVisible = false;
            this.lcgWithdrawalDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPercentage,
            this.lciAmount,
            this.lciIncluded,
            this.lciFunds,
            this.sliPaymentPreference,
            this.sliWithdrawalHeading,
            this.lciMode,
            this.lciFrequency,
            this.lciFundAllocationType,
            this.lciCMATopUpNote,
            this.lciCMA,
            this.lciDateOfFirstPayment,
            this.lciAllocationType,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.lcgWithdrawalDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgWithdrawalDetails.Name = "lcgWithdrawalDetails";
            this.lcgWithdrawalDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgWithdrawalDetails.Size = new System.Drawing.Size(674, 421);
            this.lcgWithdrawalDetails.Text = "Withdrawal Details";
            // 
            // lciPercentage
            // 
            this.lciPercentage.Control = this.edtPercentage;
            this.lciPercentage.CustomizationFormText = "lciPercentage";
            this.lciPercentage.Location = new System.Drawing.Point(161, 83);
            this.lciPercentage.MaxSize = new System.Drawing.Size(145, 31);
            this.lciPercentage.MinSize = new System.Drawing.Size(145, 31);
            this.lciPercentage.Name = "lciPercentage";
            this.lciPercentage.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 8);
            this.lciPercentage.Size = new System.Drawing.Size(145, 31);
            this.lciPercentage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPercentage.Text = "lciPercentage";
            this.lciPercentage.TextSize = new System.Drawing.Size(0, 0);
            this.lciPercentage.TextToControlDistance = 0;
            this.lciPercentage.TextVisible = false;
            // 
            // lciAmount
            // 
            this.lciAmount.Control = this.edtAmount;
            this.lciAmount.CustomizationFormText = "lciAmount";
            this.lciAmount.Location = new System.Drawing.Point(161, 52);
            this.lciAmount.MaxSize = new System.Drawing.Size(145, 31);
            this.lciAmount.MinSize = new System.Drawing.Size(145, 31);
            this.lciAmount.Name = "lciAmount";
            this.lciAmount.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 8, 5);
            this.lciAmount.Size = new System.Drawing.Size(145, 31);
            this.lciAmount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAmount.Text = "lciAmount";
            this.lciAmount.TextSize = new System.Drawing.Size(0, 0);
            this.lciAmount.TextToControlDistance = 0;
            this.lciAmount.TextVisible = false;
            // 
            // lciIncluded
            // 
            this.lciIncluded.Control = this.chkIncluded;
            this.lciIncluded.CustomizationFormText = "lciWithdrawRequired";
            this.lciIncluded.Location = new System.Drawing.Point(0, 23);
            this.lciIncluded.Name = "lciIncluded";
            this.lciIncluded.Size = new System.Drawing.Size(674, 29);
            this.lciIncluded.Text = "lciIncluded";
            this.lciIncluded.TextSize = new System.Drawing.Size(0, 0);
            this.lciIncluded.TextToControlDistance = 0;
            this.lciIncluded.TextVisible = false;
            // 
            // lciFunds
            // 
            this.lciFunds.AllowHtmlStringInCaption = true;
            this.lciFunds.Control = this.siFundWithdrawals;
            this.lciFunds.CustomizationFormText = "lciFunds";
            this.lciFunds.Location = new System.Drawing.Point(0, 267);
            this.lciFunds.MinSize = new System.Drawing.Size(554, 25);
            this.lciFunds.Name = "lciFunds";
            this.lciFunds.Size = new System.Drawing.Size(674, 154);
            this.lciFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFunds.Text = "lciFunds";
            this.lciFunds.TextSize = new System.Drawing.Size(0, 0);
            this.lciFunds.TextToControlDistance = 0;
            this.lciFunds.TextVisible = false;
            // 
            // sliPaymentPreference
            // 
            this.sliPaymentPreference.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.sliPaymentPreference.AppearanceItemCaption.Options.UseFont = true;
            this.sliPaymentPreference.CustomizationFormText = "Payment Preference";
            this.sliPaymentPreference.Location = new System.Drawing.Point(0, 114);
            this.sliPaymentPreference.MaxSize = new System.Drawing.Size(0, 30);
            this.sliPaymentPreference.MinSize = new System.Drawing.Size(117, 30);
            this.sliPaymentPreference.Name = "sliPaymentPreference";
            this.sliPaymentPreference.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 8, 5);
            this.sliPaymentPreference.Size = new System.Drawing.Size(674, 30);
            this.sliPaymentPreference.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliPaymentPreference.Text = "Payment Preference";
            this.sliPaymentPreference.TextSize = new System.Drawing.Size(98, 13);
            // 
            // sliWithdrawalHeading
            // 
            this.sliWithdrawalHeading.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.sliWithdrawalHeading.AppearanceItemCaption.Options.UseFont = true;
            this.sliWithdrawalHeading.CustomizationFormText = "Income Required";
            this.sliWithdrawalHeading.Location = new System.Drawing.Point(0, 0);
            this.sliWithdrawalHeading.MaxSize = new System.Drawing.Size(350, 0);
            this.sliWithdrawalHeading.MinSize = new System.Drawing.Size(350, 23);
            this.sliWithdrawalHeading.Name = "sliWithdrawalHeading";
            this.sliWithdrawalHeading.Size = new System.Drawing.Size(674, 23);
            this.sliWithdrawalHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliWithdrawalHeading.Text = "Income Required";
            this.sliWithdrawalHeading.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lciMode
            // 
            this.lciMode.Control = this.cbeMode;
            this.lciMode.CustomizationFormText = "lciMode";
            this.lciMode.Location = new System.Drawing.Point(305, 174);
            this.lciMode.MaxSize = new System.Drawing.Size(160, 31);
            this.lciMode.MinSize = new System.Drawing.Size(160, 31);
            this.lciMode.Name = "lciMode";
            this.lciMode.Size = new System.Drawing.Size(369, 31);
            this.lciMode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMode.Text = "in";
            this.lciMode.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciMode.TextSize = new System.Drawing.Size(20, 13);
            this.lciMode.TextToControlDistance = 0;
            // 
            // lciFrequency
            // 
            this.lciFrequency.Control = this.cbeFrequency;
            this.lciFrequency.CustomizationFormText = "lciFrequency";
            this.lciFrequency.Location = new System.Drawing.Point(0, 174);
            this.lciFrequency.MaxSize = new System.Drawing.Size(305, 31);
            this.lciFrequency.MinSize = new System.Drawing.Size(305, 31);
            this.lciFrequency.Name = "lciFrequency";
            this.lciFrequency.Size = new System.Drawing.Size(305, 31);
            this.lciFrequency.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFrequency.Text = "Frequency";
            this.lciFrequency.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFrequency.TextSize = new System.Drawing.Size(150, 13);
            this.lciFrequency.TextToControlDistance = 10;
            // 
            // lciFundAllocationType
            // 
            this.lciFundAllocationType.Control = this.cbeFundAllocationType;
            this.lciFundAllocationType.CustomizationFormText = "lciFundAllocationType";
            this.lciFundAllocationType.Location = new System.Drawing.Point(0, 236);
            this.lciFundAllocationType.MaxSize = new System.Drawing.Size(304, 31);
            this.lciFundAllocationType.MinSize = new System.Drawing.Size(304, 31);
            this.lciFundAllocationType.Name = "lciFundAllocationType";
            this.lciFundAllocationType.Size = new System.Drawing.Size(304, 31);
            this.lciFundAllocationType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFundAllocationType.Text = "From which unit trust funds";
            this.lciFundAllocationType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFundAllocationType.TextSize = new System.Drawing.Size(154, 20);
            this.lciFundAllocationType.TextToControlDistance = 5;
            // 
            // lciCMATopUpNote
            // 
            this.lciCMATopUpNote.Control = this.lcCMATopUpNote;
            this.lciCMATopUpNote.CustomizationFormText = "lciCMATopUpNote";
            this.lciCMATopUpNote.Location = new System.Drawing.Point(304, 236);
            this.lciCMATopUpNote.MaxSize = new System.Drawing.Size(80, 26);
            this.lciCMATopUpNote.MinSize = new System.Drawing.Size(80, 26);
            this.lciCMATopUpNote.Name = "lciCMATopUpNote";
            this.lciCMATopUpNote.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 7, 5);
            this.lciCMATopUpNote.Size = new System.Drawing.Size(370, 31);
            this.lciCMATopUpNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCMATopUpNote.Text = "(top-up option)";
            this.lciCMATopUpNote.TextSize = new System.Drawing.Size(98, 13);
            this.lciCMATopUpNote.TextToControlDistance = 5;
            // 
            // lciCMA
            // 
            this.lciCMA.Control = this.chkCMA;
            this.lciCMA.CustomizationFormText = "lciCMA";
            this.lciCMA.Location = new System.Drawing.Point(0, 144);
            this.lciCMA.MaxSize = new System.Drawing.Size(241, 30);
            this.lciCMA.MinSize = new System.Drawing.Size(241, 30);
            this.lciCMA.Name = "lciCMA";
            this.lciCMA.Size = new System.Drawing.Size(674, 30);
            this.lciCMA.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCMA.Text = "lciCMA";
            this.lciCMA.TextSize = new System.Drawing.Size(0, 0);
            this.lciCMA.TextToControlDistance = 0;
            this.lciCMA.TextVisible = false;
            // 
            // lciDateOfFirstPayment
            // 
            this.lciDateOfFirstPayment.Control = this.edtDateOfFirstPayment;
            this.lciDateOfFirstPayment.CustomizationFormText = "lciDateOfFirstPayment";
            this.lciDateOfFirstPayment.Location = new System.Drawing.Point(0, 205);
            this.lciDateOfFirstPayment.MaxSize = new System.Drawing.Size(305, 31);
            this.lciDateOfFirstPayment.MinSize = new System.Drawing.Size(305, 31);
            this.lciDateOfFirstPayment.Name = "lciDateOfFirstPayment";
            this.lciDateOfFirstPayment.Size = new System.Drawing.Size(674, 31);
            this.lciDateOfFirstPayment.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDateOfFirstPayment.Text = "Date of first payment";
            this.lciDateOfFirstPayment.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDateOfFirstPayment.TextSize = new System.Drawing.Size(154, 20);
            this.lciDateOfFirstPayment.TextToControlDistance = 5;
            // 
            // lciAllocationType
            // 
            this.lciAllocationType.Control = this.rgFundAllocationType;
            this.lciAllocationType.CustomizationFormText = "lciAllocationType";
            this.lciAllocationType.Location = new System.Drawing.Point(0, 52);
            this.lciAllocationType.MaxSize = new System.Drawing.Size(161, 60);
            this.lciAllocationType.MinSize = new System.Drawing.Size(161, 60);
            this.lciAllocationType.Name = "lciAllocationType";
            this.lciAllocationType.Size = new System.Drawing.Size(161, 62);
            this.lciAllocationType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAllocationType.Text = "lciAllocationType";
            this.lciAllocationType.TextSize = new System.Drawing.Size(0, 0);
            this.lciAllocationType.TextToControlDistance = 0;
            this.lciAllocationType.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(306, 52);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 31);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 31);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(368, 31);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(306, 83);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 31);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 31);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(368, 31);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // eepFundWithdrawal
            // 
            this.eepFundWithdrawal.ContainerControl = this;
            this.eepFundWithdrawal.DataSource = this.obsFundWithdrawal;
            // 
            // InvestmentWithdrawalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcWithdrawal);
            this.Name = "InvestmentWithdrawalView";
            this.Size = new System.Drawing.Size(674, 421);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteIncluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWithdrawal)).EndInit();
            this.lcWithdrawal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgFundAllocationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCMA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siFundWithdrawals.Properties)).EndInit();
            this.siFundWithdrawals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFundWithdrawal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFundAllocationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPercentage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDateOfFirstPayment.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDateOfFirstPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncluded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgWithdrawalDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPaymentPreference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliWithdrawalHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFundAllocationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMATopUpNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateOfFirstPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAllocationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFundWithdrawal)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private control fields
        private LayoutControl lcWithdrawal;
        private LayoutControlGroup lcgRoot;
        private DateEdit edtDateOfFirstPayment;
        private CheckEdit chkIncluded;
        private LayoutControlItem lciIncluded;
        private ExGridControl grdFunds;
        private ExGridView gvFunds;
        private LayoutControlGroup lcgWithdrawalDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colFundName;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private TextEdit edtPercentage;
        private TextEdit edtAmount;
        private ComboBoxEdit cbeFrequency;
        private ComboBoxEdit cbeFundAllocationType;
        private DevExpress.XtraGrid.Columns.GridColumn colSplit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit iteAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit iteIncluded;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit iteSplit;
        private LayoutControlItem lciFundAllocationType;
        private LayoutControlItem lciFrequency;
        private LayoutControlItem lciDateOfFirstPayment;
        private LayoutControlItem lciPercentage;
        private LayoutControlItem lciAmount;
        private StateIndicator siFundWithdrawals;
        private LayoutControlItem lciFunds;
        private DevExpress.XtraGrid.Columns.GridColumn colIncluded;
        private SimpleLabelItem sliWithdrawalHeading;
        private SimpleLabelItem sliPaymentPreference;
        private CheckEdit chkCMA;
        private LayoutControlItem lciCMA;
        private ComboBoxEdit cbeMode;
        private LayoutControlItem lciMode;
        private LabelControl lcCMATopUpNote;
        private LayoutControlItem lciCMATopUpNote;
        #endregion

        private ObjectBindingSource obsFundWithdrawal;
        private PropertyStateProvider eepFundWithdrawal;
        private RadioGroup rgFundAllocationType;
        private LayoutControlItem lciAllocationType;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;


    }
}
