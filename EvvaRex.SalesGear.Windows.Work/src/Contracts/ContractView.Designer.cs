namespace EvvaRex.SalesGear.Windows.Work.Contracts {
	partial class ContractView {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractView));
            this.lcContract = new DevExpress.XtraLayout.LayoutControl();
            this.memoReg28 = new DevExpress.XtraEditors.MemoEdit();
            this.lcContractNote = new DevExpress.XtraEditors.LabelControl();
            this.ceIncludeInQuote = new DevExpress.XtraEditors.CheckEdit();
            this.stiContractingParty = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdRoles = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.sobsContractingParties = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
            this.gvContractingParties = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.gcSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdChkEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdBtnEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lblRoleText = new DevExpress.XtraEditors.LabelControl();
            this.edtExistingContractNumber = new DevExpress.XtraEditors.TextEdit();
            this.chkExistingContractNumber = new DevExpress.XtraEditors.CheckEdit();
            this.edtCheckDigit = new DevExpress.XtraEditors.TextEdit();
            this.chkProposalNumber = new DevExpress.XtraEditors.CheckEdit();
            this.edtExistingFundValue = new DevExpress.XtraEditors.TextEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.edtProposalNumber = new DevExpress.XtraEditors.TextEdit();
            this.lcgContract = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciProposalNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExistingFundValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProposalNumberCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExistingContractNumberCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExistingContractNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRoleText = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciContractingParty = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliProposalNumber = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciIncludeInQuote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciContractNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliExistingContractBrand = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciReg28Note = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliExistingContractNumber = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciCheckDigit = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsWorkItem = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContract)).BeginInit();
            this.lcContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoReg28.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeInQuote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiContractingParty.Properties)).BeginInit();
            this.stiContractingParty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContractingParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingContractNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExistingContractNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCheckDigit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProposalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingFundValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtProposalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingFundValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumberCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingContractNumberCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingContractNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRoleText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractingParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliProposalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncludeInQuote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliExistingContractBrand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReg28Note)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliExistingContractNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckDigit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsWorkItem)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Contracts.Contract);
            // 
            // lcContract
            // 
            this.lcContract.AllowCustomizationMenu = false;
            this.lcContract.Controls.Add(this.memoReg28);
            this.lcContract.Controls.Add(this.lcContractNote);
            this.lcContract.Controls.Add(this.ceIncludeInQuote);
            this.lcContract.Controls.Add(this.stiContractingParty);
            this.lcContract.Controls.Add(this.lblRoleText);
            this.lcContract.Controls.Add(this.edtExistingContractNumber);
            this.lcContract.Controls.Add(this.chkExistingContractNumber);
            this.lcContract.Controls.Add(this.edtCheckDigit);
            this.lcContract.Controls.Add(this.chkProposalNumber);
            this.lcContract.Controls.Add(this.edtExistingFundValue);
            this.lcContract.Controls.Add(this.edtDescription);
            this.lcContract.Controls.Add(this.edtProposalNumber);
            this.lcContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcContract.Location = new System.Drawing.Point(0, 0);
            this.lcContract.Name = "lcContract";
            this.lcContract.OptionsView.UseSkinIndents = false;
            this.lcContract.Root = this.lcgContract;
            this.lcContract.Size = new System.Drawing.Size(575, 459);
            this.lcContract.TabIndex = 0;
            this.lcContract.Text = "lcContract";
            // 
            // memoReg28
            // 
            this.memoReg28.EditValue = resources.GetString("memoReg28.EditValue");
            this.memoReg28.Location = new System.Drawing.Point(5, 308);
            this.memoReg28.Name = "memoReg28";
            this.memoReg28.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoReg28.Properties.ReadOnly = true;
            this.memoReg28.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoReg28.Size = new System.Drawing.Size(590, 112);
            this.memoReg28.StyleController = this.lcContract;
            this.memoReg28.TabIndex = 49;
            // 
            // lcContractNote
            // 
            this.lcContractNote.Location = new System.Drawing.Point(5, 267);
            this.lcContractNote.Name = "lcContractNote";
            this.lcContractNote.Size = new System.Drawing.Size(68, 13);
            this.lcContractNote.StyleController = this.lcContract;
            this.lcContractNote.TabIndex = 16;
            this.lcContractNote.Text = "Contract Note";
            // 
            // ceIncludeInQuote
            // 
            this.ceIncludeInQuote.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceIncludeInQuote.Location = new System.Drawing.Point(5, 5);
            this.ceIncludeInQuote.Name = "ceIncludeInQuote";
            this.ceIncludeInQuote.Properties.Caption = "  Include Contract in Quote?";
            this.ceIncludeInQuote.Size = new System.Drawing.Size(190, 19);
            this.ceIncludeInQuote.StyleController = this.lcContract;
            this.ceIncludeInQuote.TabIndex = 15;
            // 
            // stiContractingParty
            // 
            this.stiContractingParty.Controls.Add(this.grdRoles);
            this.stiContractingParty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Roles", true));
            this.stiContractingParty.EditValue = "";
            this.stiContractingParty.Location = new System.Drawing.Point(175, 127);
            this.stiContractingParty.Name = "stiContractingParty";
            this.stiContractingParty.Properties.ReadOnly = false;
            this.stiContractingParty.Size = new System.Drawing.Size(390, 130);
            this.stiContractingParty.StyleController = this.lcContract;
            this.stiContractingParty.TabIndex = 14;
            // 
            // grdRoles
            // 
            this.grdRoles.DataSource = this.sobsContractingParties;
            this.grdRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRoles.Location = new System.Drawing.Point(0, 0);
            this.grdRoles.MainView = this.gvContractingParties;
            this.grdRoles.Name = "grdRoles";
            this.grdRoles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.grdChkEdtParty,
            this.grdBtnEdtParty});
            this.grdRoles.Size = new System.Drawing.Size(390, 130);
            this.grdRoles.TabIndex = 8;
            this.grdRoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvContractingParties});
            // 
            // sobsContractingParties
            // 
            this.sobsContractingParties.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Roles.ContractRole);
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
            this.gvContractingParties.OptionsView.ShowHorzLines = false;
            this.gvContractingParties.OptionsView.ShowIndicator = false;
            this.gvContractingParties.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gcSelected
            // 
            this.gcSelected.ColumnEdit = this.grdChkEdtParty;
            this.gcSelected.FieldName = "Selected";
            this.gcSelected.Name = "gcSelected";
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
            this.grdBtnEdtParty.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.grdBtnEdtParty_ButtonClick);
            // 
            // lblRoleText
            // 
            this.lblRoleText.Appearance.Options.UseTextOptions = true;
            this.lblRoleText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblRoleText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "Info.RoleText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblRoleText.Location = new System.Drawing.Point(5, 127);
            this.lblRoleText.Name = "lblRoleText";
            this.lblRoleText.Size = new System.Drawing.Size(156, 13);
            this.lblRoleText.StyleController = this.lcContract;
            this.lblRoleText.TabIndex = 13;
            this.lblRoleText.Text = "Contracting Party / Life Covered";
            // 
            // edtExistingContractNumber
            // 
            this.edtExistingContractNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ExistingContractNumber", true));
            this.edtExistingContractNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "ExistingContractNumber", true));
            this.edtExistingContractNumber.Location = new System.Drawing.Point(345, 65);
            this.edtExistingContractNumber.Name = "edtExistingContractNumber";
            this.edtExistingContractNumber.Properties.Mask.EditMask = "00000000";
            this.edtExistingContractNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtExistingContractNumber.Properties.Mask.ShowPlaceHolders = false;
            this.edtExistingContractNumber.Properties.MaxLength = 8;
            this.edtExistingContractNumber.Size = new System.Drawing.Size(90, 20);
            this.edtExistingContractNumber.StyleController = this.lcContract;
            this.edtExistingContractNumber.TabIndex = 12;
            this.edtExistingContractNumber.Leave += new System.EventHandler(this.edtExistingContractNumber_Leave);
            // 
            // chkExistingContractNumber
            // 
            this.chkExistingContractNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ExistingContractNumberSelected", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkExistingContractNumber.Location = new System.Drawing.Point(5, 65);
            this.chkExistingContractNumber.Name = "chkExistingContractNumber";
            this.chkExistingContractNumber.Properties.Caption = "Existing Contract Number";
            this.chkExistingContractNumber.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkExistingContractNumber.Properties.RadioGroupIndex = 1;
            this.chkExistingContractNumber.Size = new System.Drawing.Size(160, 19);
            this.chkExistingContractNumber.StyleController = this.lcContract;
            this.chkExistingContractNumber.TabIndex = 11;
            this.chkExistingContractNumber.TabStop = false;
            // 
            // edtCheckDigit
            // 
            this.edtCheckDigit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ProposalNumberCheckDigit", true));
            this.edtCheckDigit.Location = new System.Drawing.Point(475, 34);
            this.edtCheckDigit.Name = "edtCheckDigit";
            this.edtCheckDigit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCheckDigit.Properties.Mask.EditMask = "L";
            this.edtCheckDigit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.edtCheckDigit.Properties.Mask.ShowPlaceHolders = false;
            this.edtCheckDigit.Properties.MaxLength = 1;
            this.edtCheckDigit.Size = new System.Drawing.Size(20, 20);
            this.edtCheckDigit.StyleController = this.lcContract;
            this.edtCheckDigit.TabIndex = 50;
            // 
            // chkProposalNumber
            // 
            this.chkProposalNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ProposalNumberSelected", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkProposalNumber.Location = new System.Drawing.Point(5, 34);
            this.chkProposalNumber.Name = "chkProposalNumber";
            this.chkProposalNumber.Properties.Caption = "Proposal Number";
            this.chkProposalNumber.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkProposalNumber.Properties.RadioGroupIndex = 1;
            this.chkProposalNumber.Size = new System.Drawing.Size(160, 19);
            this.chkProposalNumber.StyleController = this.lcContract;
            this.chkProposalNumber.TabIndex = 10;
            this.chkProposalNumber.TabStop = false;
            // 
            // edtExistingFundValue
            // 
            this.edtExistingFundValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ExistingFundValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.edtExistingFundValue.Location = new System.Drawing.Point(1109, 65);
            this.edtExistingFundValue.Name = "edtExistingFundValue";
            this.edtExistingFundValue.Properties.Mask.EditMask = "c";
            this.edtExistingFundValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtExistingFundValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtExistingFundValue.Size = new System.Drawing.Size(110, 20);
            this.edtExistingFundValue.StyleController = this.lcContract;
            this.edtExistingFundValue.TabIndex = 8;
            // 
            // edtDescription
            // 
            this.edtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.edtDescription.Location = new System.Drawing.Point(175, 96);
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Size = new System.Drawing.Size(390, 20);
            this.edtDescription.StyleController = this.lcContract;
            this.edtDescription.TabIndex = 6;
            // 
            // edtProposalNumber
            // 
            this.edtProposalNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ProposalNumber", true));
            this.edtProposalNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "ProposalNumber", true));
            this.edtProposalNumber.Location = new System.Drawing.Point(345, 34);
            this.edtProposalNumber.Name = "edtProposalNumber";
            this.edtProposalNumber.Properties.Mask.EditMask = "00000000";
            this.edtProposalNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtProposalNumber.Properties.Mask.ShowPlaceHolders = false;
            this.edtProposalNumber.Properties.MaxLength = 8;
            this.edtProposalNumber.Size = new System.Drawing.Size(90, 20);
            this.edtProposalNumber.StyleController = this.lcContract;
            this.edtProposalNumber.TabIndex = 4;
            this.edtProposalNumber.Leave += new System.EventHandler(this.edtProposalNumber_Leave);
            // 
            // lcgContract
            // 
            this.lcgContract.AllowDrawBackground = false;
            this.lcgContract.CustomizationFormText = "lcContract";
            this.lcgContract.GroupBordersVisible = false;
            this.lcgContract.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciProposalNumber,
            this.lciDescription,
            this.lciExistingFundValue,
            this.lciProposalNumberCheck,
            this.lciExistingContractNumberCheck,
            this.lciExistingContractNumber,
            this.lciRoleText,
            this.emptySpaceItem4,
            this.lciContractingParty,
            this.sliProposalNumber,
            this.lciIncludeInQuote,
            this.lciContractNote,
            this.sliExistingContractBrand,
            this.lciReg28Note,
            this.sliExistingContractNumber,
            this.lciCheckDigit});
            this.lcgContract.Location = new System.Drawing.Point(0, 0);
            this.lcgContract.Name = "Root";
            this.lcgContract.OptionsItemText.TextToControlDistance = 5;
            this.lcgContract.Size = new System.Drawing.Size(1224, 442);
            this.lcgContract.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgContract.Text = "Root";
            this.lcgContract.TextVisible = false;
            // 
            // lciProposalNumber
            // 
            this.lciProposalNumber.Control = this.edtProposalNumber;
            this.lciProposalNumber.CustomizationFormText = "Proposal Number:";
            this.lciProposalNumber.DataBindings.Add(new System.Windows.Forms.Binding("CustomizationFormText", this.obsView, "ProposalNumber", true));
            this.lciProposalNumber.Location = new System.Drawing.Point(340, 29);
            this.lciProposalNumber.MaxSize = new System.Drawing.Size(100, 31);
            this.lciProposalNumber.MinSize = new System.Drawing.Size(100, 31);
            this.lciProposalNumber.Name = "lciProposalNumber";
            this.lciProposalNumber.Size = new System.Drawing.Size(100, 31);
            this.lciProposalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciProposalNumber.Text = "Proposal Number:";
            this.lciProposalNumber.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciProposalNumber.TextSize = new System.Drawing.Size(0, 0);
            this.lciProposalNumber.TextToControlDistance = 0;
            this.lciProposalNumber.TextVisible = false;
            // 
            // lciDescription
            // 
            this.lciDescription.Control = this.edtDescription;
            this.lciDescription.CustomizationFormText = "Description";
            this.lciDescription.Location = new System.Drawing.Point(0, 91);
            this.lciDescription.MaxSize = new System.Drawing.Size(570, 31);
            this.lciDescription.MinSize = new System.Drawing.Size(570, 31);
            this.lciDescription.Name = "lciDescription";
            this.lciDescription.Size = new System.Drawing.Size(1224, 31);
            this.lciDescription.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDescription.Text = "Quote Description";
            this.lciDescription.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDescription.TextSize = new System.Drawing.Size(165, 20);
            this.lciDescription.TextToControlDistance = 5;
            // 
            // lciExistingFundValue
            // 
            this.lciExistingFundValue.Control = this.edtExistingFundValue;
            this.lciExistingFundValue.CustomizationFormText = "Portfolio Value";
            this.lciExistingFundValue.Location = new System.Drawing.Point(1004, 60);
            this.lciExistingFundValue.MaxSize = new System.Drawing.Size(220, 31);
            this.lciExistingFundValue.MinSize = new System.Drawing.Size(220, 31);
            this.lciExistingFundValue.Name = "lciExistingFundValue";
            this.lciExistingFundValue.Size = new System.Drawing.Size(220, 31);
            this.lciExistingFundValue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExistingFundValue.Text = "Portfolio Value";
            this.lciExistingFundValue.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciExistingFundValue.TextSize = new System.Drawing.Size(100, 13);
            this.lciExistingFundValue.TextToControlDistance = 0;
            // 
            // lciProposalNumberCheck
            // 
            this.lciProposalNumberCheck.Control = this.chkProposalNumber;
            this.lciProposalNumberCheck.CustomizationFormText = "lciProposalNumberCheck";
            this.lciProposalNumberCheck.Location = new System.Drawing.Point(0, 29);
            this.lciProposalNumberCheck.MaxSize = new System.Drawing.Size(170, 31);
            this.lciProposalNumberCheck.MinSize = new System.Drawing.Size(170, 31);
            this.lciProposalNumberCheck.Name = "lciProposalNumberCheck";
            this.lciProposalNumberCheck.Size = new System.Drawing.Size(170, 31);
            this.lciProposalNumberCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciProposalNumberCheck.Text = "lciProposalNumberCheck";
            this.lciProposalNumberCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lciProposalNumberCheck.TextToControlDistance = 0;
            this.lciProposalNumberCheck.TextVisible = false;
            // 
            // lciExistingContractNumberCheck
            // 
            this.lciExistingContractNumberCheck.Control = this.chkExistingContractNumber;
            this.lciExistingContractNumberCheck.CustomizationFormText = "lciExistingContractNumberCheck";
            this.lciExistingContractNumberCheck.Location = new System.Drawing.Point(0, 60);
            this.lciExistingContractNumberCheck.MaxSize = new System.Drawing.Size(170, 26);
            this.lciExistingContractNumberCheck.MinSize = new System.Drawing.Size(170, 26);
            this.lciExistingContractNumberCheck.Name = "lciExistingContractNumberCheck";
            this.lciExistingContractNumberCheck.Size = new System.Drawing.Size(170, 31);
            this.lciExistingContractNumberCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExistingContractNumberCheck.Text = "lciExistingContractNumberCheck";
            this.lciExistingContractNumberCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lciExistingContractNumberCheck.TextToControlDistance = 0;
            this.lciExistingContractNumberCheck.TextVisible = false;
            // 
            // lciExistingContractNumber
            // 
            this.lciExistingContractNumber.Control = this.edtExistingContractNumber;
            this.lciExistingContractNumber.CustomizationFormText = "lciExistingContractNum";
            this.lciExistingContractNumber.Location = new System.Drawing.Point(340, 60);
            this.lciExistingContractNumber.MaxSize = new System.Drawing.Size(100, 31);
            this.lciExistingContractNumber.MinSize = new System.Drawing.Size(100, 31);
            this.lciExistingContractNumber.Name = "lciExistingContractNumber";
            this.lciExistingContractNumber.Size = new System.Drawing.Size(100, 31);
            this.lciExistingContractNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExistingContractNumber.Text = "lciExistingContractNumber";
            this.lciExistingContractNumber.TextSize = new System.Drawing.Size(0, 0);
            this.lciExistingContractNumber.TextToControlDistance = 0;
            this.lciExistingContractNumber.TextVisible = false;
            // 
            // lciRoleText
            // 
            this.lciRoleText.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciRoleText.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lciRoleText.Control = this.lblRoleText;
            this.lciRoleText.CustomizationFormText = "lciRoleText";
            this.lciRoleText.FillControlToClientArea = false;
            this.lciRoleText.Location = new System.Drawing.Point(0, 122);
            this.lciRoleText.MaxSize = new System.Drawing.Size(170, 140);
            this.lciRoleText.MinSize = new System.Drawing.Size(170, 140);
            this.lciRoleText.Name = "lciRoleText";
            this.lciRoleText.Size = new System.Drawing.Size(170, 140);
            this.lciRoleText.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRoleText.Text = "lciRoleText";
            this.lciRoleText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciRoleText.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciRoleText.TextSize = new System.Drawing.Size(0, 0);
            this.lciRoleText.TextToControlDistance = 0;
            this.lciRoleText.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(940, 60);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(64, 10);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(64, 2);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(64, 31);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciContractingParty
            // 
            this.lciContractingParty.Control = this.stiContractingParty;
            this.lciContractingParty.CustomizationFormText = "lciContractingParty";
            this.lciContractingParty.Location = new System.Drawing.Point(170, 122);
            this.lciContractingParty.MaxSize = new System.Drawing.Size(400, 140);
            this.lciContractingParty.MinSize = new System.Drawing.Size(400, 140);
            this.lciContractingParty.Name = "lciContractingParty";
            this.lciContractingParty.Size = new System.Drawing.Size(1054, 140);
            this.lciContractingParty.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciContractingParty.Text = "lciContractingParty";
            this.lciContractingParty.TextSize = new System.Drawing.Size(0, 0);
            this.lciContractingParty.TextToControlDistance = 0;
            this.lciContractingParty.TextVisible = false;
            // 
            // sliProposalNumber
            // 
            this.sliProposalNumber.CustomizationFormText = "Proposal Number";
            this.sliProposalNumber.Location = new System.Drawing.Point(170, 29);
            this.sliProposalNumber.MaxSize = new System.Drawing.Size(170, 23);
            this.sliProposalNumber.MinSize = new System.Drawing.Size(170, 23);
            this.sliProposalNumber.Name = "sliProposalNumber";
            this.sliProposalNumber.Size = new System.Drawing.Size(170, 31);
            this.sliProposalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliProposalNumber.Text = "Proposal Number";
            this.sliProposalNumber.TextSize = new System.Drawing.Size(490, 13);
            // 
            // lciIncludeInQuote
            // 
            this.lciIncludeInQuote.Control = this.ceIncludeInQuote;
            this.lciIncludeInQuote.CustomizationFormText = "lciIncludeInQuote";
            this.lciIncludeInQuote.Location = new System.Drawing.Point(0, 0);
            this.lciIncludeInQuote.MaxSize = new System.Drawing.Size(200, 29);
            this.lciIncludeInQuote.MinSize = new System.Drawing.Size(168, 29);
            this.lciIncludeInQuote.Name = "lciIncludeInQuote";
            this.lciIncludeInQuote.Size = new System.Drawing.Size(1224, 29);
            this.lciIncludeInQuote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIncludeInQuote.Text = "lciIncludeInQuote";
            this.lciIncludeInQuote.TextSize = new System.Drawing.Size(0, 0);
            this.lciIncludeInQuote.TextToControlDistance = 0;
            this.lciIncludeInQuote.TextVisible = false;
            // 
            // lciContractNote
            // 
            this.lciContractNote.Control = this.lcContractNote;
            this.lciContractNote.CustomizationFormText = "lciAddNote";
            this.lciContractNote.Location = new System.Drawing.Point(0, 262);
            this.lciContractNote.Name = "lciContractNote";
            this.lciContractNote.Size = new System.Drawing.Size(1224, 23);
            this.lciContractNote.Text = "lciContractNote";
            this.lciContractNote.TextSize = new System.Drawing.Size(0, 0);
            this.lciContractNote.TextToControlDistance = 0;
            this.lciContractNote.TextVisible = false;
            // 
            // sliExistingContractBrand
            // 
            this.sliExistingContractBrand.CustomizationFormText = "(Example Brand Name)";
            this.sliExistingContractBrand.Location = new System.Drawing.Point(440, 60);
            this.sliExistingContractBrand.Name = "sliExistingContractBrand";
            this.sliExistingContractBrand.Size = new System.Drawing.Size(500, 31);
            this.sliExistingContractBrand.Text = "Contract Brand Text";
            this.sliExistingContractBrand.TextSize = new System.Drawing.Size(490, 13);
            // 
            // lciReg28Note
            // 
            this.lciReg28Note.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciReg28Note.AppearanceItemCaption.Options.UseFont = true;
            this.lciReg28Note.Control = this.memoReg28;
            this.lciReg28Note.CustomizationFormText = "layoutControlItem1";
            this.lciReg28Note.Location = new System.Drawing.Point(0, 285);
            this.lciReg28Note.MaxSize = new System.Drawing.Size(600, 140);
            this.lciReg28Note.MinSize = new System.Drawing.Size(570, 45);
            this.lciReg28Note.Name = "lciReg28Note";
            this.lciReg28Note.Size = new System.Drawing.Size(1224, 157);
            this.lciReg28Note.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciReg28Note.Text = "Important note relating to additional investments into a Retirement Annuity contr" +
    "act: ";
            this.lciReg28Note.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciReg28Note.TextSize = new System.Drawing.Size(490, 13);
            this.lciReg28Note.TextToControlDistance = 5;
            // 
            // sliExistingContractNumber
            // 
            this.sliExistingContractNumber.CustomizationFormText = "Existing Contract Number";
            this.sliExistingContractNumber.Location = new System.Drawing.Point(170, 60);
            this.sliExistingContractNumber.MaxSize = new System.Drawing.Size(170, 23);
            this.sliExistingContractNumber.MinSize = new System.Drawing.Size(170, 23);
            this.sliExistingContractNumber.Name = "sliExistingContractNumber";
            this.sliExistingContractNumber.Size = new System.Drawing.Size(170, 31);
            this.sliExistingContractNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliExistingContractNumber.Text = "Existing Contract Number";
            this.sliExistingContractNumber.TextSize = new System.Drawing.Size(490, 13);
            // 
            // lciCheckDigit
            // 
            this.lciCheckDigit.Control = this.edtCheckDigit;
            this.lciCheckDigit.CustomizationFormText = "lciCheckDigit";
            this.lciCheckDigit.Location = new System.Drawing.Point(440, 29);
            this.lciCheckDigit.MaxSize = new System.Drawing.Size(60, 30);
            this.lciCheckDigit.MinSize = new System.Drawing.Size(40, 30);
            this.lciCheckDigit.Name = "lciCheckDigit";
            this.lciCheckDigit.Size = new System.Drawing.Size(784, 31);
            this.lciCheckDigit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCheckDigit.Text = "    - ";
            this.lciCheckDigit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciCheckDigit.TextSize = new System.Drawing.Size(20, 0);
            this.lciCheckDigit.TextToControlDistance = 10;
            // 
            // obsWorkItem
            // 
            this.obsWorkItem.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.BaseWorkItem);
            // 
            // ContractView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcContract);
            this.Name = "ContractView";
            this.Size = new System.Drawing.Size(575, 459);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContract)).EndInit();
            this.lcContract.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoReg28.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeInQuote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stiContractingParty.Properties)).EndInit();
            this.stiContractingParty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvContractingParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingContractNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExistingContractNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCheckDigit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProposalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExistingFundValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtProposalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingFundValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProposalNumberCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingContractNumberCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingContractNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRoleText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractingParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliProposalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncludeInQuote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliExistingContractBrand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReg28Note)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliExistingContractNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckDigit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsWorkItem)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        private DevExpress.XtraLayout.LayoutControl lcContract;
        private DevExpress.XtraLayout.LayoutControlGroup lcgContract;
        private DevExpress.XtraEditors.TextEdit edtProposalNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciProposalNumber;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraLayout.LayoutControlItem lciDescription;
        private DevExpress.XtraEditors.TextEdit edtExistingFundValue;
        private DevExpress.XtraLayout.LayoutControlItem lciExistingFundValue;
        private DevExpress.XtraEditors.CheckEdit chkExistingContractNumber;
        private DevExpress.XtraEditors.CheckEdit chkProposalNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciProposalNumberCheck;
        private DevExpress.XtraLayout.LayoutControlItem lciExistingContractNumberCheck;
        private DevExpress.XtraEditors.TextEdit edtExistingContractNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciExistingContractNumber;
        private DevExpress.XtraEditors.LabelControl lblRoleText;
        private DevExpress.XtraLayout.LayoutControlItem lciRoleText;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsWorkItem;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator stiContractingParty;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl grdRoles;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvContractingParties;
        private DevExpress.XtraGrid.Columns.GridColumn gcSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit grdChkEdtParty;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit grdBtnEdtParty;
        private DevExpress.XtraLayout.LayoutControlItem lciContractingParty;
        private EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource sobsContractingParties;
        private DevExpress.XtraLayout.SimpleLabelItem sliProposalNumber;
        private DevExpress.XtraEditors.CheckEdit ceIncludeInQuote;
        private DevExpress.XtraLayout.LayoutControlItem lciIncludeInQuote;
        private DevExpress.XtraEditors.LabelControl lcContractNote;
        private DevExpress.XtraLayout.LayoutControlItem lciContractNote;
        private DevExpress.XtraLayout.SimpleLabelItem sliExistingContractBrand;
        private DevExpress.XtraEditors.MemoEdit memoReg28;
        private DevExpress.XtraLayout.LayoutControlItem lciReg28Note;
        private DevExpress.XtraLayout.SimpleLabelItem sliExistingContractNumber;
        private DevExpress.XtraEditors.TextEdit edtCheckDigit;
        private DevExpress.XtraLayout.LayoutControlItem lciCheckDigit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
    }
}
