namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
	partial class PreferenceView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.lcPreferences = new DevExpress.XtraLayout.LayoutControl ();
			this.sbShareDisposition = new DevExpress.XtraEditors.SimpleButton ();
			this.siRecommendations = new EvvaRex.SalesGear.Windows.Core.StateIndicator ();
			this.exRecommendation = new EvvaRex.SalesGear.Windows.Core.ExGridControl ();
			this.obsRecommendation = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource (this.components);
			this.gvRecommendation = new EvvaRex.SalesGear.Windows.Core.ExGridView ();
			this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.ceInclude = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.colInfo = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.colId = new DevExpress.XtraGrid.Columns.GridColumn ();
			this.siOwnership = new EvvaRex.SalesGear.Windows.Core.StateIndicator ();
			this.lblOwnershipEqually = new System.Windows.Forms.Label ();
			this.lblOwnership = new System.Windows.Forms.Label ();
			this.lblOwnershipRedistributed = new System.Windows.Forms.Label ();
			this.ceRedistributed = new DevExpress.XtraEditors.CheckEdit ();
			this.obsBuySell = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource (this.components);
			this.ceEqually = new DevExpress.XtraEditors.CheckEdit ();
			this.cbeSolutionStructure = new DevExpress.XtraEditors.ComboBoxEdit ();
			this.cbeCoverStyle = new DevExpress.XtraEditors.ComboBoxEdit ();
			this.cbePremiumIncrease = new DevExpress.XtraEditors.ComboBoxEdit ();
			this.cbeCoverIncrease = new DevExpress.XtraEditors.ComboBoxEdit ();
			this.cbeGuaranteedTerm = new DevExpress.XtraEditors.ComboBoxEdit ();
			this.rgConforming = new DevExpress.XtraEditors.RadioGroup ();
			this.lcgPreferences = new DevExpress.XtraLayout.LayoutControlGroup ();
			this.lciSolutionStructure = new DevExpress.XtraLayout.LayoutControlItem ();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem ();
			this.lcgOwnership = new DevExpress.XtraLayout.LayoutControlGroup ();
			this.lciOwnership = new DevExpress.XtraLayout.LayoutControlItem ();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem ();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem ();
			this.lcgProductAttributes = new DevExpress.XtraLayout.LayoutControlGroup ();
			this.sliCoverStyle = new DevExpress.XtraLayout.SimpleLabelItem ();
			this.sliGuaranteedTerm = new DevExpress.XtraLayout.SimpleLabelItem ();
			this.sliCoverIncrease = new DevExpress.XtraLayout.SimpleLabelItem ();
			this.sliPremiumIncrease = new DevExpress.XtraLayout.SimpleLabelItem ();
			this.sliConforming = new DevExpress.XtraLayout.SimpleLabelItem ();
			this.lciPremiumIncrease = new DevExpress.XtraLayout.LayoutControlItem ();
			this.lciConforming = new DevExpress.XtraLayout.LayoutControlItem ();
			this.lciCoverIncrease = new DevExpress.XtraLayout.LayoutControlItem ();
			this.lciGuaranteedTerm = new DevExpress.XtraLayout.LayoutControlItem ();
			this.lciCoverStyle = new DevExpress.XtraLayout.LayoutControlItem ();
			this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem ();
			this.lciRecommendations = new DevExpress.XtraLayout.LayoutControlItem ();
			this.lciShareDisposition = new DevExpress.XtraLayout.LayoutControlItem ();
			this.esiShareDisposition = new DevExpress.XtraLayout.EmptySpaceItem ();
			this.eepRecommendation = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider (this.components);
			this.eepBuySell = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider (this.components);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcPreferences)).BeginInit ();
			this.lcPreferences.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.siRecommendations.Properties)).BeginInit ();
			this.siRecommendations.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.exRecommendation)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.obsRecommendation)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.gvRecommendation)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.ceInclude)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.siOwnership.Properties)).BeginInit ();
			this.siOwnership.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.ceRedistributed.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.obsBuySell)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.ceEqually.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeSolutionStructure.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeCoverStyle.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbePremiumIncrease.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeCoverIncrease.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeGuaranteedTerm.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.rgConforming.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgPreferences)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciSolutionStructure)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgOwnership)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciOwnership)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgProductAttributes)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliCoverStyle)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliGuaranteedTerm)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliCoverIncrease)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliPremiumIncrease)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliConforming)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciPremiumIncrease)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciConforming)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciCoverIncrease)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciGuaranteedTerm)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciCoverStyle)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciRecommendations)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciShareDisposition)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.esiShareDisposition)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepRecommendation)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepBuySell)).BeginInit ();
			this.SuspendLayout ();
			// 
			// obsView
			// 
			this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.BusinessRiskNeed);
			// 
			// lcPreferences
			// 
			this.lcPreferences.AllowCustomizationMenu = false;
			this.lcPreferences.Controls.Add (this.sbShareDisposition);
			this.lcPreferences.Controls.Add (this.siRecommendations);
			this.lcPreferences.Controls.Add (this.siOwnership);
			this.lcPreferences.Controls.Add (this.cbeSolutionStructure);
			this.lcPreferences.Controls.Add (this.cbeCoverStyle);
			this.lcPreferences.Controls.Add (this.cbePremiumIncrease);
			this.lcPreferences.Controls.Add (this.cbeCoverIncrease);
			this.lcPreferences.Controls.Add (this.cbeGuaranteedTerm);
			this.lcPreferences.Controls.Add (this.rgConforming);
			this.lcPreferences.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lcPreferences.Location = new System.Drawing.Point (0, 0);
			this.lcPreferences.Name = "lcPreferences";
			this.lcPreferences.OptionsView.UseSkinIndents = false;
			this.lcPreferences.Root = this.lcgPreferences;
			this.lcPreferences.Size = new System.Drawing.Size (796, 550);
			this.lcPreferences.TabIndex = 0;
			this.lcPreferences.Text = "layoutControl1";
			// 
			// sbShareDisposition
			// 
			this.sbShareDisposition.Location = new System.Drawing.Point (5, 523);
			this.sbShareDisposition.Name = "sbShareDisposition";
			this.sbShareDisposition.Size = new System.Drawing.Size (209, 22);
			this.sbShareDisposition.StyleController = this.lcPreferences;
			this.sbShareDisposition.TabIndex = 40;
			this.sbShareDisposition.Text = "Share Disposition (TESTING ONLY)";
			this.sbShareDisposition.Click += new System.EventHandler (this.sbShareDisposition_Click);
			// 
			// siRecommendations
			// 
			this.siRecommendations.Controls.Add (this.exRecommendation);
			this.siRecommendations.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "Recommendations", true));
			this.siRecommendations.EditValue = "stateIndicator1";
			this.siRecommendations.Location = new System.Drawing.Point (5, 58);
			this.siRecommendations.Name = "siRecommendations";
			this.siRecommendations.Properties.ReadOnly = false;
			this.siRecommendations.Size = new System.Drawing.Size (400, 162);
			this.siRecommendations.StyleController = this.lcPreferences;
			this.siRecommendations.TabIndex = 39;
			// 
			// exRecommendation
			// 
			this.exRecommendation.DataSource = this.obsRecommendation;
			this.exRecommendation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exRecommendation.Location = new System.Drawing.Point (0, 0);
			this.exRecommendation.MainView = this.gvRecommendation;
			this.exRecommendation.Name = "exRecommendation";
			this.exRecommendation.RepositoryItems.AddRange (new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.ceInclude});
			this.exRecommendation.Size = new System.Drawing.Size (400, 162);
			this.exRecommendation.TabIndex = 38;
			this.exRecommendation.ViewCollection.AddRange (new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gvRecommendation});
			// 
			// obsRecommendation
			// 
			this.obsRecommendation.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Advice.SelectedRecommendation);
			// 
			// gvRecommendation
			// 
			this.gvRecommendation.Columns.AddRange (new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colSelected,
				this.colDescription,
				this.colInfo,
				this.colId});
			this.gvRecommendation.GridControl = this.exRecommendation;
			this.gvRecommendation.Name = "gvRecommendation";
			this.gvRecommendation.OptionsView.ShowGroupPanel = false;
			this.gvRecommendation.OptionsView.ShowIndicator = false;
			this.gvRecommendation.OptionsView.ShowVertLines = false;
			// 
			// colSelected
			// 
			this.colSelected.AppearanceHeader.Options.UseTextOptions = true;
			this.colSelected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colSelected.Caption = " ";
			this.colSelected.ColumnEdit = this.ceInclude;
			this.colSelected.FieldName = "Selected";
			this.colSelected.MaxWidth = 20;
			this.colSelected.Name = "colSelected";
			this.colSelected.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.colSelected.OptionsColumn.AllowMove = false;
			this.colSelected.OptionsColumn.AllowShowHide = false;
			this.colSelected.OptionsColumn.AllowSize = false;
			this.colSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSelected.OptionsFilter.AllowFilter = false;
			this.colSelected.Visible = true;
			this.colSelected.VisibleIndex = 0;
			this.colSelected.Width = 20;
			// 
			// ceInclude
			// 
			this.ceInclude.AutoHeight = false;
			this.ceInclude.Name = "ceInclude";
			this.ceInclude.Enter += new System.EventHandler (this.ceInclude_Enter);
			// 
			// colDescription
			// 
			this.colDescription.Caption = "Option";
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			this.colDescription.OptionsColumn.AllowFocus = false;
			this.colDescription.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.colDescription.OptionsColumn.AllowMove = false;
			this.colDescription.OptionsColumn.AllowShowHide = false;
			this.colDescription.OptionsColumn.AllowSize = false;
			this.colDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colDescription.OptionsColumn.ReadOnly = true;
			this.colDescription.OptionsFilter.AllowFilter = false;
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 1;
			this.colDescription.Width = 569;
			// 
			// colInfo
			// 
			this.colInfo.FieldName = "Info";
			this.colInfo.Name = "colInfo";
			// 
			// colId
			// 
			this.colId.FieldName = "Selected";
			this.colId.Name = "colId";
			this.colId.OptionsColumn.ReadOnly = true;
			this.colId.Width = 60;
			// 
			// siOwnership
			// 
			this.siOwnership.Controls.Add (this.lblOwnershipEqually);
			this.siOwnership.Controls.Add (this.lblOwnership);
			this.siOwnership.Controls.Add (this.lblOwnershipRedistributed);
			this.siOwnership.Controls.Add (this.ceRedistributed);
			this.siOwnership.Controls.Add (this.ceEqually);
			this.siOwnership.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsBuySell, "SplitOwnershipEqually", true));
			this.siOwnership.EditValue = "stateIndicator1";
			this.siOwnership.Location = new System.Drawing.Point (418, 33);
			this.siOwnership.MaximumSize = new System.Drawing.Size (267, 185);
			this.siOwnership.MinimumSize = new System.Drawing.Size (267, 185);
			this.siOwnership.Name = "siOwnership";
			this.siOwnership.Properties.ReadOnly = false;
			this.siOwnership.Size = new System.Drawing.Size (267, 185);
			this.siOwnership.StyleController = this.lcPreferences;
			this.siOwnership.TabIndex = 38;
			// 
			// lblOwnershipEqually
			// 
			this.lblOwnershipEqually.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblOwnershipEqually.Location = new System.Drawing.Point (30, 130);
			this.lblOwnershipEqually.Name = "lblOwnershipEqually";
			this.lblOwnershipEqually.Size = new System.Drawing.Size (221, 43);
			this.lblOwnershipEqually.TabIndex = 8;
			this.lblOwnershipEqually.Text = "The interest of the deceased or permanently disabled owner is redistributed equally amongst the surviving owners";
			// 
			// lblOwnership
			// 
			this.lblOwnership.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblOwnership.Location = new System.Drawing.Point (7, 9);
			this.lblOwnership.Name = "lblOwnership";
			this.lblOwnership.Size = new System.Drawing.Size (257, 43);
			this.lblOwnership.TabIndex = 5;
			this.lblOwnership.Text = "In what proportion do the owners purchase the interest of their fellow shareholders or partners should any of them die or become disabled?";
			// 
			// lblOwnershipRedistributed
			// 
			this.lblOwnershipRedistributed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblOwnershipRedistributed.Location = new System.Drawing.Point (30, 64);
			this.lblOwnershipRedistributed.Name = "lblOwnershipRedistributed";
			this.lblOwnershipRedistributed.Size = new System.Drawing.Size (234, 53);
			this.lblOwnershipRedistributed.TabIndex = 9;
			this.lblOwnershipRedistributed.Text = "The ratio in which total ownership is allocated among the remaining owners shall apply to redistribution of the interest of the deceased or permanently disabled owner";
			// 
			// ceRedistributed
			// 
			this.ceRedistributed.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsBuySell, "SplitOwnershipEqually", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ceRedistributed.Location = new System.Drawing.Point (8, 82);
			this.ceRedistributed.Margin = new System.Windows.Forms.Padding (4);
			this.ceRedistributed.Name = "ceRedistributed";
			this.ceRedistributed.Properties.Caption = "";
			this.ceRedistributed.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.ceRedistributed.Properties.RadioGroupIndex = 1;
			this.ceRedistributed.Properties.ValueChecked = false;
			this.ceRedistributed.Properties.ValueUnchecked = true;
			this.ceRedistributed.Size = new System.Drawing.Size (25, 19);
			this.ceRedistributed.TabIndex = 6;
			// 
			// obsBuySell
			// 
			this.obsBuySell.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.BuySellNeed);
			// 
			// ceEqually
			// 
			this.ceEqually.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsBuySell, "SplitOwnershipEqually", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ceEqually.Location = new System.Drawing.Point (8, 141);
			this.ceEqually.Margin = new System.Windows.Forms.Padding (4);
			this.ceEqually.Name = "ceEqually";
			this.ceEqually.Properties.Caption = "";
			this.ceEqually.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.ceEqually.Properties.RadioGroupIndex = 1;
			this.ceEqually.Size = new System.Drawing.Size (23, 19);
			this.ceEqually.TabIndex = 7;
			this.ceEqually.TabStop = false;
			// 
			// cbeSolutionStructure
			// 
			this.cbeSolutionStructure.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "SolutionStructure", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbeSolutionStructure.Location = new System.Drawing.Point (274, 10);
			this.cbeSolutionStructure.Name = "cbeSolutionStructure";
			this.cbeSolutionStructure.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeSolutionStructure.Size = new System.Drawing.Size (127, 20);
			this.cbeSolutionStructure.StyleController = this.lcPreferences;
			this.cbeSolutionStructure.TabIndex = 11;
			// 
			// cbeCoverStyle
			// 
			this.cbeCoverStyle.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "CoverStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbeCoverStyle.Location = new System.Drawing.Point (407, 258);
			this.cbeCoverStyle.Name = "cbeCoverStyle";
			this.cbeCoverStyle.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeCoverStyle.Size = new System.Drawing.Size (325, 20);
			this.cbeCoverStyle.StyleController = this.lcPreferences;
			this.cbeCoverStyle.TabIndex = 10;
			// 
			// cbePremiumIncrease
			// 
			this.cbePremiumIncrease.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "PremiumIncrease", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbePremiumIncrease.Location = new System.Drawing.Point (407, 348);
			this.cbePremiumIncrease.Name = "cbePremiumIncrease";
			this.cbePremiumIncrease.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbePremiumIncrease.Size = new System.Drawing.Size (325, 20);
			this.cbePremiumIncrease.StyleController = this.lcPreferences;
			this.cbePremiumIncrease.TabIndex = 11;
			// 
			// cbeCoverIncrease
			// 
			this.cbeCoverIncrease.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "CoverIncrease", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbeCoverIncrease.Location = new System.Drawing.Point (407, 318);
			this.cbeCoverIncrease.Name = "cbeCoverIncrease";
			this.cbeCoverIncrease.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeCoverIncrease.Size = new System.Drawing.Size (325, 20);
			this.cbeCoverIncrease.StyleController = this.lcPreferences;
			this.cbeCoverIncrease.TabIndex = 10;
			// 
			// cbeGuaranteedTerm
			// 
			this.cbeGuaranteedTerm.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "GuaranteedTerm", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbeGuaranteedTerm.Location = new System.Drawing.Point (407, 288);
			this.cbeGuaranteedTerm.Name = "cbeGuaranteedTerm";
			this.cbeGuaranteedTerm.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeGuaranteedTerm.Size = new System.Drawing.Size (325, 20);
			this.cbeGuaranteedTerm.StyleController = this.lcPreferences;
			this.cbeGuaranteedTerm.TabIndex = 9;
			// 
			// rgConforming
			// 
			this.rgConforming.AutoSizeInLayoutControl = true;
			this.rgConforming.DataBindings.Add (new System.Windows.Forms.Binding ("EditValue", this.obsView, "Conforming", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.rgConforming.Location = new System.Drawing.Point (168, 396);
			this.rgConforming.Name = "rgConforming";
			this.rgConforming.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgConforming.Properties.Appearance.Font = new System.Drawing.Font ("Tahoma", 7.1F);
			this.rgConforming.Properties.Appearance.Options.UseBackColor = true;
			this.rgConforming.Properties.Appearance.Options.UseFont = true;
			this.rgConforming.Properties.Appearance.Options.UseTextOptions = true;
			this.rgConforming.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rgConforming.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.rgConforming.Properties.AppearanceDisabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rgConforming.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.rgConforming.Properties.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rgConforming.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.rgConforming.Properties.AppearanceReadOnly.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rgConforming.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgConforming.Properties.Columns = 1;
			this.rgConforming.Properties.Items.AddRange (new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem (true, "Yes, the Cover Amount calculated will make provision for the tax payable on the proceeds at the current corporate tax rate"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem (false, "No, the Cover Amount calculated will not make provision for tax payable on the proceeds")});
			this.rgConforming.Size = new System.Drawing.Size (564, 62);
			this.rgConforming.StyleController = this.lcPreferences;
			this.rgConforming.TabIndex = 35;
			this.rgConforming.SelectedIndexChanged += new System.EventHandler (this.rgConforming_SelectedIndexChanged);
			// 
			// lcgPreferences
			// 
			this.lcgPreferences.CustomizationFormText = "lcgPreferences";
			this.lcgPreferences.GroupBordersVisible = false;
			this.lcgPreferences.Items.AddRange (new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciSolutionStructure,
				this.emptySpaceItem1,
				this.lcgOwnership,
				this.emptySpaceItem4,
				this.emptySpaceItem3,
				this.lcgProductAttributes,
				this.emptySpaceItem6,
				this.lciRecommendations,
				this.lciShareDisposition,
				this.esiShareDisposition});
			this.lcgPreferences.Location = new System.Drawing.Point (0, 0);
			this.lcgPreferences.Name = "Root";
			this.lcgPreferences.OptionsItemText.TextToControlDistance = 5;
			this.lcgPreferences.Size = new System.Drawing.Size (796, 550);
			this.lcgPreferences.Spacing = new DevExpress.XtraLayout.Utils.Padding (0, 0, 0, 0);
			this.lcgPreferences.Text = "Root";
			this.lcgPreferences.TextVisible = false;
			// 
			// lciSolutionStructure
			// 
			this.lciSolutionStructure.AppearanceItemCaption.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciSolutionStructure.AppearanceItemCaption.Options.UseFont = true;
			this.lciSolutionStructure.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciSolutionStructure.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciSolutionStructure.Control = this.cbeSolutionStructure;
			this.lciSolutionStructure.CustomizationFormText = "Select the structure you would like to use";
			this.lciSolutionStructure.Location = new System.Drawing.Point (0, 5);
			this.lciSolutionStructure.MaxSize = new System.Drawing.Size (406, 30);
			this.lciSolutionStructure.MinSize = new System.Drawing.Size (406, 30);
			this.lciSolutionStructure.Name = "lciSolutionStructure";
			this.lciSolutionStructure.Size = new System.Drawing.Size (410, 30);
			this.lciSolutionStructure.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciSolutionStructure.Text = "Please select the buy and sell structure to use";
			this.lciSolutionStructure.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciSolutionStructure.TextSize = new System.Drawing.Size (268, 13);
			this.lciSolutionStructure.TextToControlDistance = 1;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point (0, 225);
			this.emptySpaceItem1.MaxSize = new System.Drawing.Size (0, 5);
			this.emptySpaceItem1.MinSize = new System.Drawing.Size (10, 5);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size (740, 5);
			this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size (0, 0);
			// 
			// lcgOwnership
			// 
			this.lcgOwnership.AppearanceGroup.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lcgOwnership.AppearanceGroup.Options.UseFont = true;
			this.lcgOwnership.CustomizationFormText = "Ratio in which Owner's interest is redistributed";
			this.lcgOwnership.Items.AddRange (new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciOwnership});
			this.lcgOwnership.Location = new System.Drawing.Point (410, 5);
			this.lcgOwnership.Name = "lcgOwnership";
			this.lcgOwnership.OptionsItemText.TextToControlDistance = 5;
			this.lcgOwnership.Size = new System.Drawing.Size (330, 220);
			this.lcgOwnership.Text = "Ratio in which owner's interest is redistributed";
			// 
			// lciOwnership
			// 
			this.lciOwnership.Control = this.siOwnership;
			this.lciOwnership.CustomizationFormText = "layoutControlItem6";
			this.lciOwnership.Location = new System.Drawing.Point (0, 0);
			this.lciOwnership.MaxSize = new System.Drawing.Size (280, 98);
			this.lciOwnership.MinSize = new System.Drawing.Size (280, 98);
			this.lciOwnership.Name = "lciOwnership";
			this.lciOwnership.Size = new System.Drawing.Size (324, 194);
			this.lciOwnership.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciOwnership.Text = "lciOwnership";
			this.lciOwnership.TextSize = new System.Drawing.Size (0, 0);
			this.lciOwnership.TextToControlDistance = 0;
			this.lciOwnership.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point (0, 0);
			this.emptySpaceItem4.MaxSize = new System.Drawing.Size (0, 5);
			this.emptySpaceItem4.MinSize = new System.Drawing.Size (10, 5);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size (740, 5);
			this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem4.Text = "emptySpaceItem4";
			this.emptySpaceItem4.TextSize = new System.Drawing.Size (0, 0);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point (740, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size (56, 466);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size (0, 0);
			// 
			// lcgProductAttributes
			// 
			this.lcgProductAttributes.AppearanceGroup.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lcgProductAttributes.AppearanceGroup.Options.UseFont = true;
			this.lcgProductAttributes.CustomizationFormText = "Please select the following product attributes:";
			this.lcgProductAttributes.Items.AddRange (new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.sliCoverStyle,
				this.sliGuaranteedTerm,
				this.sliCoverIncrease,
				this.sliPremiumIncrease,
				this.sliConforming,
				this.lciPremiumIncrease,
				this.lciConforming,
				this.lciCoverIncrease,
				this.lciGuaranteedTerm,
				this.lciCoverStyle});
			this.lcgProductAttributes.Location = new System.Drawing.Point (0, 230);
			this.lcgProductAttributes.Name = "lcgProductAttributes";
			this.lcgProductAttributes.OptionsItemText.TextToControlDistance = 5;
			this.lcgProductAttributes.Size = new System.Drawing.Size (740, 236);
			this.lcgProductAttributes.Text = "Please select the following benefit attributes:";
			// 
			// sliCoverStyle
			// 
			this.sliCoverStyle.CustomizationFormText = "Cover Style";
			this.sliCoverStyle.Location = new System.Drawing.Point (0, 0);
			this.sliCoverStyle.MinSize = new System.Drawing.Size (160, 23);
			this.sliCoverStyle.Name = "sliCoverStyle";
			this.sliCoverStyle.Size = new System.Drawing.Size (160, 30);
			this.sliCoverStyle.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliCoverStyle.Text = "Cover Style for Death Benefit";
			this.sliCoverStyle.TextSize = new System.Drawing.Size (232, 13);
			// 
			// sliGuaranteedTerm
			// 
			this.sliGuaranteedTerm.CustomizationFormText = "Guaranteed Term";
			this.sliGuaranteedTerm.Location = new System.Drawing.Point (0, 30);
			this.sliGuaranteedTerm.MaxSize = new System.Drawing.Size (120, 23);
			this.sliGuaranteedTerm.MinSize = new System.Drawing.Size (120, 23);
			this.sliGuaranteedTerm.Name = "sliGuaranteedTerm";
			this.sliGuaranteedTerm.Size = new System.Drawing.Size (160, 30);
			this.sliGuaranteedTerm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliGuaranteedTerm.Text = "Guaranteed Term";
			this.sliGuaranteedTerm.TextSize = new System.Drawing.Size (232, 13);
			// 
			// sliCoverIncrease
			// 
			this.sliCoverIncrease.CustomizationFormText = "Cover Pattern";
			this.sliCoverIncrease.Location = new System.Drawing.Point (0, 60);
			this.sliCoverIncrease.MaxSize = new System.Drawing.Size (120, 23);
			this.sliCoverIncrease.MinSize = new System.Drawing.Size (120, 23);
			this.sliCoverIncrease.Name = "sliCoverIncrease";
			this.sliCoverIncrease.Size = new System.Drawing.Size (160, 30);
			this.sliCoverIncrease.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliCoverIncrease.Text = "Cover Pattern";
			this.sliCoverIncrease.TextSize = new System.Drawing.Size (232, 13);
			// 
			// sliPremiumIncrease
			// 
			this.sliPremiumIncrease.CustomizationFormText = "Premium Pattern";
			this.sliPremiumIncrease.Location = new System.Drawing.Point (0, 90);
			this.sliPremiumIncrease.MaxSize = new System.Drawing.Size (120, 23);
			this.sliPremiumIncrease.MinSize = new System.Drawing.Size (120, 23);
			this.sliPremiumIncrease.Name = "sliPremiumIncrease";
			this.sliPremiumIncrease.Size = new System.Drawing.Size (160, 30);
			this.sliPremiumIncrease.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliPremiumIncrease.Text = "Premium Pattern";
			this.sliPremiumIncrease.TextSize = new System.Drawing.Size (232, 13);
			// 
			// sliConforming
			// 
			this.sliConforming.AppearanceItemCaption.Options.UseTextOptions = true;
			this.sliConforming.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.sliConforming.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.sliConforming.CustomizationFormText = "Conforming Status";
			this.sliConforming.Location = new System.Drawing.Point (0, 120);
			this.sliConforming.MaxSize = new System.Drawing.Size (120, 30);
			this.sliConforming.MinSize = new System.Drawing.Size (120, 30);
			this.sliConforming.Name = "sliConforming";
			this.sliConforming.Size = new System.Drawing.Size (160, 90);
			this.sliConforming.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliConforming.Text = "Company Owned Policies";
			this.sliConforming.TextSize = new System.Drawing.Size (232, 13);
			// 
			// lciPremiumIncrease
			// 
			this.lciPremiumIncrease.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciPremiumIncrease.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciPremiumIncrease.Control = this.cbePremiumIncrease;
			this.lciPremiumIncrease.CustomizationFormText = "lciPremiumIncrease";
			this.lciPremiumIncrease.Location = new System.Drawing.Point (160, 90);
			this.lciPremiumIncrease.MaxSize = new System.Drawing.Size (574, 30);
			this.lciPremiumIncrease.MinSize = new System.Drawing.Size (574, 30);
			this.lciPremiumIncrease.Name = "lciPremiumIncrease";
			this.lciPremiumIncrease.Size = new System.Drawing.Size (574, 30);
			this.lciPremiumIncrease.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciPremiumIncrease.Text = "Do you want your premiums to...";
			this.lciPremiumIncrease.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciPremiumIncrease.TextSize = new System.Drawing.Size (229, 13);
			this.lciPremiumIncrease.TextToControlDistance = 10;
			// 
			// lciConforming
			// 
			this.lciConforming.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciConforming.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciConforming.Control = this.rgConforming;
			this.lciConforming.CustomizationFormText = "lciConforming";
			this.lciConforming.Location = new System.Drawing.Point (160, 120);
			this.lciConforming.MaxSize = new System.Drawing.Size (600, 90);
			this.lciConforming.MinSize = new System.Drawing.Size (434, 90);
			this.lciConforming.Name = "lciConforming";
			this.lciConforming.Size = new System.Drawing.Size (574, 90);
			this.lciConforming.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciConforming.Text = "Are you structuring your solution so that premiums are tax-deductible i.t.o. s11(w) of the Income Tax Act?";
			this.lciConforming.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciConforming.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciConforming.TextSize = new System.Drawing.Size (229, 13);
			this.lciConforming.TextToControlDistance = 5;
			// 
			// lciCoverIncrease
			// 
			this.lciCoverIncrease.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciCoverIncrease.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciCoverIncrease.Control = this.cbeCoverIncrease;
			this.lciCoverIncrease.CustomizationFormText = "lciCoverIncrease";
			this.lciCoverIncrease.Location = new System.Drawing.Point (160, 60);
			this.lciCoverIncrease.MaxSize = new System.Drawing.Size (574, 30);
			this.lciCoverIncrease.MinSize = new System.Drawing.Size (574, 30);
			this.lciCoverIncrease.Name = "lciCoverIncrease";
			this.lciCoverIncrease.Size = new System.Drawing.Size (574, 30);
			this.lciCoverIncrease.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciCoverIncrease.Text = "Do you want your cover to...";
			this.lciCoverIncrease.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciCoverIncrease.TextSize = new System.Drawing.Size (229, 13);
			this.lciCoverIncrease.TextToControlDistance = 10;
			// 
			// lciGuaranteedTerm
			// 
			this.lciGuaranteedTerm.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciGuaranteedTerm.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciGuaranteedTerm.Control = this.cbeGuaranteedTerm;
			this.lciGuaranteedTerm.CustomizationFormText = "lciGuaranteedTerm";
			this.lciGuaranteedTerm.Location = new System.Drawing.Point (160, 30);
			this.lciGuaranteedTerm.MaxSize = new System.Drawing.Size (574, 30);
			this.lciGuaranteedTerm.MinSize = new System.Drawing.Size (574, 30);
			this.lciGuaranteedTerm.Name = "lciGuaranteedTerm";
			this.lciGuaranteedTerm.Size = new System.Drawing.Size (574, 30);
			this.lciGuaranteedTerm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciGuaranteedTerm.Text = "How important are premium guarantees to you?";
			this.lciGuaranteedTerm.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciGuaranteedTerm.TextSize = new System.Drawing.Size (229, 13);
			this.lciGuaranteedTerm.TextToControlDistance = 10;
			// 
			// lciCoverStyle
			// 
			this.lciCoverStyle.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciCoverStyle.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lciCoverStyle.Control = this.cbeCoverStyle;
			this.lciCoverStyle.CustomizationFormText = "Do you want your cover to apply for...";
			this.lciCoverStyle.Location = new System.Drawing.Point (160, 0);
			this.lciCoverStyle.MaxSize = new System.Drawing.Size (574, 30);
			this.lciCoverStyle.MinSize = new System.Drawing.Size (574, 30);
			this.lciCoverStyle.Name = "lciCoverStyle";
			this.lciCoverStyle.Size = new System.Drawing.Size (574, 30);
			this.lciCoverStyle.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciCoverStyle.Text = "Do you want your cover to apply for...";
			this.lciCoverStyle.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciCoverStyle.TextSize = new System.Drawing.Size (229, 13);
			this.lciCoverStyle.TextToControlDistance = 10;
			// 
			// emptySpaceItem6
			// 
			this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
			this.emptySpaceItem6.FillControlToClientArea = false;
			this.emptySpaceItem6.Location = new System.Drawing.Point (0, 466);
			this.emptySpaceItem6.MinSize = new System.Drawing.Size (110, 30);
			this.emptySpaceItem6.Name = "emptySpaceItem6";
			this.emptySpaceItem6.Size = new System.Drawing.Size (796, 52);
			this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem6.Text = "emptySpaceItem6";
			this.emptySpaceItem6.TextSize = new System.Drawing.Size (0, 0);
			this.emptySpaceItem6.TrimClientAreaToControl = false;
			// 
			// lciRecommendations
			// 
			this.lciRecommendations.AppearanceItemCaption.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciRecommendations.AppearanceItemCaption.Options.UseFont = true;
			this.lciRecommendations.Control = this.siRecommendations;
			this.lciRecommendations.CustomizationFormText = "lciRecommendations";
			this.lciRecommendations.Location = new System.Drawing.Point (0, 35);
			this.lciRecommendations.MaxSize = new System.Drawing.Size (800, 190);
			this.lciRecommendations.MinSize = new System.Drawing.Size (410, 190);
			this.lciRecommendations.Name = "lciRecommendations";
			this.lciRecommendations.Size = new System.Drawing.Size (410, 190);
			this.lciRecommendations.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecommendations.Text = "Please select the following cover options:";
			this.lciRecommendations.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciRecommendations.TextSize = new System.Drawing.Size (232, 13);
			this.lciRecommendations.TextToControlDistance = 5;
			// 
			// lciShareDisposition
			// 
			this.lciShareDisposition.Control = this.sbShareDisposition;
			this.lciShareDisposition.CustomizationFormText = "lciShareDisposition";
			this.lciShareDisposition.Location = new System.Drawing.Point (0, 518);
			this.lciShareDisposition.Name = "lciShareDisposition";
			this.lciShareDisposition.Size = new System.Drawing.Size (219, 32);
			this.lciShareDisposition.Text = "lciShareDisposition";
			this.lciShareDisposition.TextSize = new System.Drawing.Size (0, 0);
			this.lciShareDisposition.TextToControlDistance = 0;
			this.lciShareDisposition.TextVisible = false;
			// 
			// esiShareDisposition
			// 
			this.esiShareDisposition.CustomizationFormText = "esiShareDisposition";
			this.esiShareDisposition.Location = new System.Drawing.Point (219, 518);
			this.esiShareDisposition.Name = "esiShareDisposition";
			this.esiShareDisposition.Size = new System.Drawing.Size (577, 32);
			this.esiShareDisposition.Text = "esiShareDisposition";
			this.esiShareDisposition.TextSize = new System.Drawing.Size (0, 0);
			// 
			// eepRecommendation
			// 
			this.eepRecommendation.ContainerControl = this;
			this.eepRecommendation.DataSource = this.obsRecommendation;
			// 
			// eepBuySell
			// 
			this.eepBuySell.ContainerControl = this;
			this.eepBuySell.DataSource = this.obsBuySell;
			// 
			// PreferenceView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.lcPreferences);
			this.Name = "PreferenceView";
			this.Size = new System.Drawing.Size (796, 550);
			this.Text = "Preferences";
			((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcPreferences)).EndInit ();
			this.lcPreferences.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.siRecommendations.Properties)).EndInit ();
			this.siRecommendations.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.exRecommendation)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.obsRecommendation)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.gvRecommendation)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.ceInclude)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.siOwnership.Properties)).EndInit ();
			this.siOwnership.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.ceRedistributed.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.obsBuySell)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.ceEqually.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeSolutionStructure.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeCoverStyle.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbePremiumIncrease.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeCoverIncrease.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.cbeGuaranteedTerm.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.rgConforming.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgPreferences)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciSolutionStructure)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgOwnership)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciOwnership)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lcgProductAttributes)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliCoverStyle)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliGuaranteedTerm)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliCoverIncrease)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliPremiumIncrease)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.sliConforming)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciPremiumIncrease)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciConforming)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciCoverIncrease)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciGuaranteedTerm)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciCoverStyle)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciRecommendations)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.lciShareDisposition)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.esiShareDisposition)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepRecommendation)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.eepBuySell)).EndInit ();
			this.ResumeLayout (false);
		}

		private DevExpress.XtraLayout.LayoutControl lcPreferences;
		private DevExpress.XtraLayout.LayoutControlGroup lcgPreferences;
		private DevExpress.XtraEditors.ComboBoxEdit cbeGuaranteedTerm;
		private DevExpress.XtraEditors.ComboBoxEdit cbePremiumIncrease;
		private DevExpress.XtraEditors.ComboBoxEdit cbeCoverIncrease;
		private DevExpress.XtraEditors.RadioGroup rgConforming;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepRecommendation;
		private DevExpress.XtraEditors.ComboBoxEdit cbeCoverStyle;
		private EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource obsRecommendation;
		private DevExpress.XtraEditors.ComboBoxEdit cbeSolutionStructure;
		private DevExpress.XtraLayout.LayoutControlItem lciSolutionStructure;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private System.Windows.Forms.Label lblOwnershipRedistributed;
		private System.Windows.Forms.Label lblOwnershipEqually;
		private DevExpress.XtraEditors.CheckEdit ceEqually;
		private DevExpress.XtraEditors.CheckEdit ceRedistributed;
		private System.Windows.Forms.Label lblOwnership;
		private EvvaRex.SalesGear.Windows.Core.StateIndicator siOwnership;
		private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsBuySell;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepBuySell;
		private DevExpress.XtraLayout.LayoutControlItem lciOwnership;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.LayoutControlItem lciConforming;
		private DevExpress.XtraLayout.LayoutControlItem lciPremiumIncrease;
		private DevExpress.XtraLayout.LayoutControlItem lciCoverIncrease;
		private DevExpress.XtraLayout.LayoutControlItem lciGuaranteedTerm;
		private DevExpress.XtraLayout.LayoutControlItem lciCoverStyle;
		private DevExpress.XtraLayout.SimpleLabelItem sliCoverStyle;
		private DevExpress.XtraLayout.SimpleLabelItem sliGuaranteedTerm;
		private DevExpress.XtraLayout.SimpleLabelItem sliCoverIncrease;
		private DevExpress.XtraLayout.SimpleLabelItem sliPremiumIncrease;
		private DevExpress.XtraLayout.SimpleLabelItem sliConforming;
		private DevExpress.XtraLayout.LayoutControlGroup lcgOwnership;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
		private DevExpress.XtraLayout.LayoutControlGroup lcgProductAttributes;
		private EvvaRex.SalesGear.Windows.Core.StateIndicator siRecommendations;
		private EvvaRex.SalesGear.Windows.Core.ExGridControl exRecommendation;
		private EvvaRex.SalesGear.Windows.Core.ExGridView gvRecommendation;
		private DevExpress.XtraGrid.Columns.GridColumn colSelected;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ceInclude;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colInfo;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraLayout.LayoutControlItem lciRecommendations;
		private DevExpress.XtraEditors.SimpleButton sbShareDisposition;
		private DevExpress.XtraLayout.LayoutControlItem lciShareDisposition;
		private DevExpress.XtraLayout.EmptySpaceItem esiShareDisposition;
	}
}
