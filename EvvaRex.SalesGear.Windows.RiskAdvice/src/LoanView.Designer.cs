namespace EvvaRex.SalesGear.Windows.RiskAdvice {
    partial class LoanView {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtLoanDescription = new DevExpress.XtraEditors.TextEdit();
            this.edtLoanAmount = new DevExpress.XtraEditors.TextEdit();
            this.txtLoanTerm = new DevExpress.XtraEditors.TextEdit();
            this.siLoanGrid = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.exLoan = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsSurety = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvLoan = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtClient = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tePercentage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colExistingCover = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtExistingCover = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.chkSuretySelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLoanGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLoanTerm = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLoanAmount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLoanDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.obsParticipants = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.eepSurety = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepParticipants = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLoanAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siLoanGrid.Properties)).BeginInit();
            this.siLoanGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exLoan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsSurety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuretySelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepSurety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepParticipants)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.Loan);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.txtLoanDescription);
            this.layoutControl1.Controls.Add(this.edtLoanAmount);
            this.layoutControl1.Controls.Add(this.txtLoanTerm);
            this.layoutControl1.Controls.Add(this.siLoanGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(563, 493);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtLoanDescription
            // 
            this.txtLoanDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Description", true));
            this.txtLoanDescription.Location = new System.Drawing.Point(98, 35);
            this.txtLoanDescription.Name = "txtLoanDescription";
            this.txtLoanDescription.Properties.MaxLength = 30;
            this.txtLoanDescription.Size = new System.Drawing.Size(210, 20);
            this.txtLoanDescription.StyleController = this.layoutControl1;
            this.txtLoanDescription.TabIndex = 9;
            this.txtLoanDescription.ToolTip = "NOTE: \"Loan Description\" is limited to 30 characters";
            // 
            // edtLoanAmount
            // 
            this.edtLoanAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Amount", true));
            this.edtLoanAmount.Location = new System.Drawing.Point(98, 5);
            this.edtLoanAmount.Name = "edtLoanAmount";
            this.edtLoanAmount.Properties.Mask.EditMask = "c2";
            this.edtLoanAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtLoanAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtLoanAmount.Size = new System.Drawing.Size(210, 20);
            this.edtLoanAmount.StyleController = this.layoutControl1;
            this.edtLoanAmount.TabIndex = 8;
            // 
            // txtLoanTerm
            // 
            this.txtLoanTerm.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Term", true));
            this.txtLoanTerm.Location = new System.Drawing.Point(411, 5);
            this.txtLoanTerm.Name = "txtLoanTerm";
            this.txtLoanTerm.Properties.Mask.EditMask = "n0";
            this.txtLoanTerm.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLoanTerm.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtLoanTerm.Size = new System.Drawing.Size(147, 20);
            this.txtLoanTerm.StyleController = this.layoutControl1;
            this.txtLoanTerm.TabIndex = 7;
            // 
            // siLoanGrid
            // 
            this.siLoanGrid.Controls.Add(this.exLoan);
            this.siLoanGrid.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Sureties", true));
            this.siLoanGrid.EditValue = "stateIndicator1";
            this.siLoanGrid.Location = new System.Drawing.Point(5, 65);
            this.siLoanGrid.Name = "siLoanGrid";
            this.siLoanGrid.Properties.ReadOnly = false;
            this.siLoanGrid.Size = new System.Drawing.Size(553, 423);
            this.siLoanGrid.StyleController = this.layoutControl1;
            this.siLoanGrid.TabIndex = 6;
            // 
            // exLoan
            // 
            this.exLoan.DataSource = this.obsSurety;
            this.exLoan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exLoan.Location = new System.Drawing.Point(0, 0);
            this.exLoan.MainView = this.gvLoan;
            this.exLoan.Name = "exLoan";
            this.exLoan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tePercentage,
            this.chkSuretySelected,
            this.edtExistingCover,
            this.edtClient});
            this.exLoan.Size = new System.Drawing.Size(553, 423);
            this.exLoan.TabIndex = 0;
            this.exLoan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLoan});
            // 
            // obsSurety
            // 
            this.obsSurety.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.Surety);
            // 
            // gvLoan
            // 
            this.gvLoan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colParty,
            this.colPercentage,
            this.colExistingCover});
            this.gvLoan.GridControl = this.exLoan;
            this.gvLoan.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Percentage", this.colPercentage, "Numeric \"##0\'%\'\"", "0"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ExistingCover", this.colExistingCover, "{0:c2}", "1")});
            this.gvLoan.Name = "gvLoan";
            this.gvLoan.OptionsView.ShowFooter = true;
            this.gvLoan.OptionsView.ShowGroupPanel = false;
            this.gvLoan.OptionsView.ShowIndicator = false;
            this.gvLoan.OptionsView.ShowVertLines = false;
            // 
            // colParty
            // 
            this.colParty.Caption = "Participant";
            this.colParty.ColumnEdit = this.edtClient;
            this.colParty.FieldName = "Party";
            this.colParty.Name = "colParty";
            this.colParty.OptionsColumn.AllowMove = false;
            this.colParty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colParty.OptionsColumn.ReadOnly = true;
            this.colParty.OptionsFilter.AllowFilter = false;
            this.colParty.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colParty.SummaryItem.DisplayFormat = "Total";
            this.colParty.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.colParty.Visible = true;
            this.colParty.VisibleIndex = 0;
            this.colParty.Width = 282;
            // 
            // edtClient
            // 
            this.edtClient.AutoHeight = false;
            this.edtClient.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtClient.Name = "edtClient";
            this.edtClient.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtClient_ButtonClick_1);
            // 
            // colPercentage
            // 
            this.colPercentage.AppearanceHeader.Options.UseTextOptions = true;
            this.colPercentage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colPercentage.Caption = "Percentage";
            this.colPercentage.ColumnEdit = this.tePercentage;
            this.colPercentage.FieldName = "Percentage";
            this.colPercentage.Name = "colPercentage";
            this.colPercentage.OptionsColumn.AllowMove = false;
            this.colPercentage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPercentage.OptionsFilter.AllowFilter = false;
            this.colPercentage.SummaryItem.DisplayFormat = "{0:f0}%";
            this.colPercentage.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colPercentage.Visible = true;
            this.colPercentage.VisibleIndex = 1;
            this.colPercentage.Width = 120;
            // 
            // tePercentage
            // 
            this.tePercentage.AutoHeight = false;
            this.tePercentage.EditFormat.FormatString = "P0";
            this.tePercentage.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tePercentage.Mask.EditMask = "P0";
            this.tePercentage.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tePercentage.Mask.UseMaskAsDisplayFormat = true;
            this.tePercentage.Name = "tePercentage";
            // 
            // colExistingCover
            // 
            this.colExistingCover.AppearanceHeader.Options.UseTextOptions = true;
            this.colExistingCover.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colExistingCover.Caption = "Existing Cover Amount";
            this.colExistingCover.ColumnEdit = this.edtExistingCover;
            this.colExistingCover.FieldName = "ExistingCover";
            this.colExistingCover.Name = "colExistingCover";
            this.colExistingCover.OptionsColumn.AllowMove = false;
            this.colExistingCover.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colExistingCover.OptionsFilter.AllowFilter = false;
            this.colExistingCover.Visible = true;
            this.colExistingCover.VisibleIndex = 2;
            this.colExistingCover.Width = 120;
            // 
            // edtExistingCover
            // 
            this.edtExistingCover.AutoHeight = false;
            this.edtExistingCover.Mask.EditMask = "c2";
            this.edtExistingCover.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtExistingCover.Mask.UseMaskAsDisplayFormat = true;
            this.edtExistingCover.Name = "edtExistingCover";
            // 
            // chkSuretySelected
            // 
            this.chkSuretySelected.AutoHeight = false;
            this.chkSuretySelected.Name = "chkSuretySelected";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLoanGrid,
            this.lciLoanTerm,
            this.lciLoanAmount,
            this.lciLoanDescription,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(563, 493);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciLoanGrid
            // 
            this.lciLoanGrid.Control = this.siLoanGrid;
            this.lciLoanGrid.CustomizationFormText = "lciLoanGrid";
            this.lciLoanGrid.Location = new System.Drawing.Point(0, 60);
            this.lciLoanGrid.Name = "lciLoanGrid";
            this.lciLoanGrid.Size = new System.Drawing.Size(563, 433);
            this.lciLoanGrid.Text = "lciLoanGrid";
            this.lciLoanGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lciLoanGrid.TextToControlDistance = 0;
            this.lciLoanGrid.TextVisible = false;
            // 
            // lciLoanTerm
            // 
            this.lciLoanTerm.Control = this.txtLoanTerm;
            this.lciLoanTerm.CustomizationFormText = "Loan Term";
            this.lciLoanTerm.Location = new System.Drawing.Point(313, 0);
            this.lciLoanTerm.Name = "lciLoanTerm";
            this.lciLoanTerm.Size = new System.Drawing.Size(250, 30);
            this.lciLoanTerm.Text = "Loan Term (years)";
            this.lciLoanTerm.TextSize = new System.Drawing.Size(88, 13);
            this.lciLoanTerm.TextToControlDistance = 5;
            // 
            // lciLoanAmount
            // 
            this.lciLoanAmount.Control = this.edtLoanAmount;
            this.lciLoanAmount.CustomizationFormText = "txtLoanAmount";
            this.lciLoanAmount.Location = new System.Drawing.Point(0, 0);
            this.lciLoanAmount.Name = "lciLoanAmount";
            this.lciLoanAmount.Size = new System.Drawing.Size(313, 30);
            this.lciLoanAmount.Text = "Loan Amount";
            this.lciLoanAmount.TextSize = new System.Drawing.Size(88, 13);
            this.lciLoanAmount.TextToControlDistance = 5;
            // 
            // lciLoanDescription
            // 
            this.lciLoanDescription.Control = this.txtLoanDescription;
            this.lciLoanDescription.CustomizationFormText = "Loan Description";
            this.lciLoanDescription.Location = new System.Drawing.Point(0, 30);
            this.lciLoanDescription.MaxSize = new System.Drawing.Size(0, 30);
            this.lciLoanDescription.MinSize = new System.Drawing.Size(153, 30);
            this.lciLoanDescription.Name = "lciLoanDescription";
            this.lciLoanDescription.Size = new System.Drawing.Size(313, 30);
            this.lciLoanDescription.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLoanDescription.Text = "Loan Description";
            this.lciLoanDescription.TextSize = new System.Drawing.Size(88, 13);
            this.lciLoanDescription.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(313, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(250, 30);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // obsParticipants
            // 
            this.obsParticipants.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.Participant);
            // 
            // eepSurety
            // 
            this.eepSurety.ContainerControl = this;
            this.eepSurety.DataSource = this.obsSurety;
            // 
            // eepParticipants
            // 
            this.eepParticipants.ContainerControl = this;
            this.eepParticipants.DataSource = this.obsParticipants;
            // 
            // LoanView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "LoanView";
            this.Size = new System.Drawing.Size(563, 493);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLoanAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siLoanGrid.Properties)).EndInit();
            this.siLoanGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exLoan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsSurety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuretySelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLoanDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepSurety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepParticipants)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsSurety;
        private DevExpress.XtraEditors.TextEdit txtLoanDescription;
        private DevExpress.XtraEditors.TextEdit edtLoanAmount;
        private DevExpress.XtraEditors.TextEdit txtLoanTerm;
        private DevExpress.XtraLayout.LayoutControlItem lciLoanTerm;
        private DevExpress.XtraLayout.LayoutControlItem lciLoanAmount;
        private DevExpress.XtraLayout.LayoutControlItem lciLoanDescription;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siLoanGrid;
        private DevExpress.XtraLayout.LayoutControlItem lciLoanGrid;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl exLoan;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvLoan;
        private DevExpress.XtraGrid.Columns.GridColumn colParty;
        private DevExpress.XtraGrid.Columns.GridColumn colPercentage;
        private DevExpress.XtraGrid.Columns.GridColumn colExistingCover;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit tePercentage;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsParticipants;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSuretySelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtExistingCover;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit edtClient;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepSurety;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepParticipants;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
