namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
	partial class GalaxyFCashProductView
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.cePremiumIncreaseOnAnniversary = new DevExpress.XtraEditors.CheckEdit();
			this.obsRecurringAgreement = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
			this.teAssetRemuneration = new DevExpress.XtraEditors.TextEdit();
			this.obsAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
			this.cbRecurringEscMonth = new DevExpress.XtraEditors.ComboBoxEdit();
			this.teRecurringEscRate = new DevExpress.XtraEditors.TextEdit();
			this.cbRecurringFrequency = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbRecurringPaymentMethod = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbSinglePaymentMethod = new DevExpress.XtraEditors.ComboBoxEdit();
			this.obsSingleAgreement = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
			this.deRecurringDateOfEntry = new DevExpress.XtraEditors.DateEdit();
			this.deSingleDateOfEntry = new DevExpress.XtraEditors.DateEdit();
			this.teRecurringAmount = new DevExpress.XtraEditors.TextEdit();
			this.teSingleAmount = new DevExpress.XtraEditors.TextEdit();
			this.ceSingleInclude = new DevExpress.XtraEditors.CheckEdit();
			this.ceRecurringInclude = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciSingleInclude = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciSingleAmount = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciSingleDateOfEntry = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciSinglePaymentMethod = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciRecurringInclude = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringAmount = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringDateOfEntry = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringPaymentMethod = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringFrequency = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringEscRate = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRecurringEscMonth = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcgRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciAssetRemuneration = new DevExpress.XtraLayout.LayoutControlItem();
			this.sliVATNote = new DevExpress.XtraLayout.SimpleLabelItem();
			this.sliVATNoteHeading = new DevExpress.XtraLayout.SimpleLabelItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.eepSingleAgreement = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
			this.eepRecurringAgreement = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
			this.eepAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cePremiumIncreaseOnAnniversary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsRecurringAgreement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAssetRemuneration.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringEscMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRecurringEscRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringFrequency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringPaymentMethod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSinglePaymentMethod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsSingleAgreement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deRecurringDateOfEntry.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deRecurringDateOfEntry.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deSingleDateOfEntry.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deSingleDateOfEntry.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRecurringAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSingleAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceSingleInclude.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceRecurringInclude.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleInclude)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleDateOfEntry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSinglePaymentMethod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringInclude)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringDateOfEntry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringPaymentMethod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringFrequency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringEscRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringEscMonth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciAssetRemuneration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sliVATNoteHeading)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepSingleAgreement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepRecurringAgreement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(15, 19);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(70, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "FCash Product";
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomizationMenu = false;
			this.layoutControl1.Controls.Add(this.cePremiumIncreaseOnAnniversary);
			this.layoutControl1.Controls.Add(this.teAssetRemuneration);
			this.layoutControl1.Controls.Add(this.cbRecurringEscMonth);
			this.layoutControl1.Controls.Add(this.teRecurringEscRate);
			this.layoutControl1.Controls.Add(this.cbRecurringFrequency);
			this.layoutControl1.Controls.Add(this.cbRecurringPaymentMethod);
			this.layoutControl1.Controls.Add(this.cbSinglePaymentMethod);
			this.layoutControl1.Controls.Add(this.deRecurringDateOfEntry);
			this.layoutControl1.Controls.Add(this.deSingleDateOfEntry);
			this.layoutControl1.Controls.Add(this.teRecurringAmount);
			this.layoutControl1.Controls.Add(this.teSingleAmount);
			this.layoutControl1.Controls.Add(this.ceSingleInclude);
			this.layoutControl1.Controls.Add(this.ceRecurringInclude);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsView.UseSkinIndents = false;
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(687, 441);
			this.layoutControl1.TabIndex = 1;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// cePremiumIncreaseOnAnniversary
			// 
			this.cePremiumIncreaseOnAnniversary.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "PremiumIncreaseOnAnniversary", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cePremiumIncreaseOnAnniversary.Location = new System.Drawing.Point(304, 218);
			this.cePremiumIncreaseOnAnniversary.Name = "cePremiumIncreaseOnAnniversary";
			this.cePremiumIncreaseOnAnniversary.Properties.Caption = "Premium Increase on Anniversary?";
			this.cePremiumIncreaseOnAnniversary.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.cePremiumIncreaseOnAnniversary.Size = new System.Drawing.Size(250, 19);
			this.cePremiumIncreaseOnAnniversary.StyleController = this.layoutControl1;
			this.cePremiumIncreaseOnAnniversary.TabIndex = 29;
			// 
			// obsRecurringAgreement
			// 
			this.obsRecurringAgreement.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Agreements.RecurringAgreement);
			this.obsRecurringAgreement.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.obsSingleAgreement_BindingComplete);
			// 
			// teAssetRemuneration
			// 
			this.teAssetRemuneration.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "Percentage", true));
			this.teAssetRemuneration.Location = new System.Drawing.Point(133, 169);
			this.teAssetRemuneration.Name = "teAssetRemuneration";
			this.teAssetRemuneration.Properties.Mask.EditMask = "P2";
			this.teAssetRemuneration.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teAssetRemuneration.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.teAssetRemuneration.Size = new System.Drawing.Size(135, 20);
			this.teAssetRemuneration.StyleController = this.layoutControl1;
			this.teAssetRemuneration.TabIndex = 15;
			// 
			// obsAssetRemuneration
			// 
			this.obsAssetRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
			// 
			// cbRecurringEscMonth
			// 
			this.cbRecurringEscMonth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "PremiumIncreaseMonth", true));
			this.cbRecurringEscMonth.Location = new System.Drawing.Point(429, 188);
			this.cbRecurringEscMonth.Name = "cbRecurringEscMonth";
			this.cbRecurringEscMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRecurringEscMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbRecurringEscMonth.Size = new System.Drawing.Size(125, 20);
			this.cbRecurringEscMonth.StyleController = this.layoutControl1;
			this.cbRecurringEscMonth.TabIndex = 14;
			this.cbRecurringEscMonth.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbRecurringEscMonth_FormatEditValue);
			this.cbRecurringEscMonth.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbRecurringEscMonth_ParseEditValue);
			// 
			// teRecurringEscRate
			// 
			this.teRecurringEscRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "PremiumIncreaseRate", true));
			this.teRecurringEscRate.Location = new System.Drawing.Point(429, 158);
			this.teRecurringEscRate.Name = "teRecurringEscRate";
			this.teRecurringEscRate.Properties.Mask.EditMask = "P1";
			this.teRecurringEscRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teRecurringEscRate.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.teRecurringEscRate.Size = new System.Drawing.Size(125, 20);
			this.teRecurringEscRate.StyleController = this.layoutControl1;
			this.teRecurringEscRate.TabIndex = 13;
			// 
			// cbRecurringFrequency
			// 
			this.cbRecurringFrequency.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "Frequency", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbRecurringFrequency.Location = new System.Drawing.Point(429, 128);
			this.cbRecurringFrequency.Name = "cbRecurringFrequency";
			this.cbRecurringFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRecurringFrequency.Size = new System.Drawing.Size(125, 20);
			this.cbRecurringFrequency.StyleController = this.layoutControl1;
			this.cbRecurringFrequency.TabIndex = 12;
			// 
			// cbRecurringPaymentMethod
			// 
			this.cbRecurringPaymentMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "PaymentMethod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbRecurringPaymentMethod.Location = new System.Drawing.Point(429, 98);
			this.cbRecurringPaymentMethod.Name = "cbRecurringPaymentMethod";
			this.cbRecurringPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRecurringPaymentMethod.Size = new System.Drawing.Size(125, 20);
			this.cbRecurringPaymentMethod.StyleController = this.layoutControl1;
			this.cbRecurringPaymentMethod.TabIndex = 11;
			// 
			// cbSinglePaymentMethod
			// 
			this.cbSinglePaymentMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsSingleAgreement, "PaymentMethod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbSinglePaymentMethod.Location = new System.Drawing.Point(133, 97);
			this.cbSinglePaymentMethod.Name = "cbSinglePaymentMethod";
			this.cbSinglePaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSinglePaymentMethod.Size = new System.Drawing.Size(135, 20);
			this.cbSinglePaymentMethod.StyleController = this.layoutControl1;
			this.cbSinglePaymentMethod.TabIndex = 10;
			// 
			// obsSingleAgreement
			// 
			this.obsSingleAgreement.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Agreements.SingleAgreement);
			this.obsSingleAgreement.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.obsSingleAgreement_BindingComplete);
			// 
			// deRecurringDateOfEntry
			// 
			this.deRecurringDateOfEntry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "DateOfEntry", true));
			this.deRecurringDateOfEntry.EditValue = null;
			this.deRecurringDateOfEntry.Location = new System.Drawing.Point(429, 68);
			this.deRecurringDateOfEntry.Name = "deRecurringDateOfEntry";
			this.deRecurringDateOfEntry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deRecurringDateOfEntry.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.deRecurringDateOfEntry.Size = new System.Drawing.Size(125, 20);
			this.deRecurringDateOfEntry.StyleController = this.layoutControl1;
			this.deRecurringDateOfEntry.TabIndex = 9;
			// 
			// deSingleDateOfEntry
			// 
			this.deSingleDateOfEntry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsSingleAgreement, "DateOfEntry", true));
			this.deSingleDateOfEntry.EditValue = null;
			this.deSingleDateOfEntry.Location = new System.Drawing.Point(133, 67);
			this.deSingleDateOfEntry.Name = "deSingleDateOfEntry";
			this.deSingleDateOfEntry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deSingleDateOfEntry.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.deSingleDateOfEntry.Size = new System.Drawing.Size(135, 20);
			this.deSingleDateOfEntry.StyleController = this.layoutControl1;
			this.deSingleDateOfEntry.TabIndex = 8;
			// 
			// teRecurringAmount
			// 
			this.teRecurringAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "Payment", true));
			this.teRecurringAmount.Location = new System.Drawing.Point(429, 38);
			this.teRecurringAmount.Name = "teRecurringAmount";
			this.teRecurringAmount.Properties.Mask.EditMask = "c2";
			this.teRecurringAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teRecurringAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.teRecurringAmount.Size = new System.Drawing.Size(125, 20);
			this.teRecurringAmount.StyleController = this.layoutControl1;
			this.teRecurringAmount.TabIndex = 7;
			// 
			// teSingleAmount
			// 
			this.teSingleAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsSingleAgreement, "Payment", true));
			this.teSingleAmount.Location = new System.Drawing.Point(133, 37);
			this.teSingleAmount.Name = "teSingleAmount";
			this.teSingleAmount.Properties.Mask.EditMask = "c2";
			this.teSingleAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teSingleAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.teSingleAmount.Size = new System.Drawing.Size(135, 20);
			this.teSingleAmount.StyleController = this.layoutControl1;
			this.teSingleAmount.TabIndex = 6;
			// 
			// ceSingleInclude
			// 
			this.ceSingleInclude.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsSingleAgreement, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ceSingleInclude.Location = new System.Drawing.Point(8, 8);
			this.ceSingleInclude.Name = "ceSingleInclude";
			this.ceSingleInclude.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ceSingleInclude.Properties.Appearance.Options.UseFont = true;
			this.ceSingleInclude.Properties.Caption = "  Single Premium Investment required?";
			this.ceSingleInclude.Size = new System.Drawing.Size(260, 19);
			this.ceSingleInclude.StyleController = this.layoutControl1;
			this.ceSingleInclude.TabIndex = 4;
			// 
			// ceRecurringInclude
			// 
			this.ceRecurringInclude.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRecurringAgreement, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ceRecurringInclude.Location = new System.Drawing.Point(304, 8);
			this.ceRecurringInclude.Name = "ceRecurringInclude";
			this.ceRecurringInclude.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ceRecurringInclude.Properties.Appearance.Options.UseFont = true;
			this.ceRecurringInclude.Properties.Caption = "  Scheduled Investment required?";
			this.ceRecurringInclude.Size = new System.Drawing.Size(250, 19);
			this.ceRecurringInclude.StyleController = this.layoutControl1;
			this.ceRecurringInclude.TabIndex = 5;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.emptySpaceItem2,
			this.emptySpaceItem3,
			this.layoutControlGroup2,
			this.layoutControlGroup3,
			this.lcgRemuneration,
			this.emptySpaceItem4,
			this.emptySpaceItem1});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup1.Size = new System.Drawing.Size(687, 441);
			this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Text = "Root";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(276, 0);
			this.emptySpaceItem2.MaxSize = new System.Drawing.Size(20, 250);
			this.emptySpaceItem2.MinSize = new System.Drawing.Size(20, 250);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(20, 250);
			this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 125);
			this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 16);
			this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 16);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(276, 16);
			this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciSingleInclude,
			this.lciSingleAmount,
			this.lciSingleDateOfEntry,
			this.lciSinglePaymentMethod});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup2.Size = new System.Drawing.Size(276, 125);
			this.layoutControlGroup2.Text = "layoutControlGroup2";
			this.layoutControlGroup2.TextVisible = false;
			// 
			// lciSingleInclude
			// 
			this.lciSingleInclude.Control = this.ceSingleInclude;
			this.lciSingleInclude.CustomizationFormText = "Single Premium Investment required?";
			this.lciSingleInclude.Location = new System.Drawing.Point(0, 0);
			this.lciSingleInclude.Name = "lciSingleInclude";
			this.lciSingleInclude.Size = new System.Drawing.Size(270, 29);
			this.lciSingleInclude.Text = "  Single Premium Investment required?";
			this.lciSingleInclude.TextSize = new System.Drawing.Size(0, 0);
			this.lciSingleInclude.TextToControlDistance = 0;
			this.lciSingleInclude.TextVisible = false;
			// 
			// lciSingleAmount
			// 
			this.lciSingleAmount.Control = this.teSingleAmount;
			this.lciSingleAmount.CustomizationFormText = "Investment Amount";
			this.lciSingleAmount.Location = new System.Drawing.Point(0, 29);
			this.lciSingleAmount.Name = "lciSingleAmount";
			this.lciSingleAmount.Size = new System.Drawing.Size(270, 30);
			this.lciSingleAmount.Text = "Investment Amount";
			this.lciSingleAmount.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciSingleAmount.TextSize = new System.Drawing.Size(120, 13);
			this.lciSingleAmount.TextToControlDistance = 5;
			// 
			// lciSingleDateOfEntry
			// 
			this.lciSingleDateOfEntry.Control = this.deSingleDateOfEntry;
			this.lciSingleDateOfEntry.CustomizationFormText = "Transaction Date";
			this.lciSingleDateOfEntry.Location = new System.Drawing.Point(0, 59);
			this.lciSingleDateOfEntry.Name = "lciSingleDateOfEntry";
			this.lciSingleDateOfEntry.Size = new System.Drawing.Size(270, 30);
			this.lciSingleDateOfEntry.Text = "Transaction Date";
			this.lciSingleDateOfEntry.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciSingleDateOfEntry.TextSize = new System.Drawing.Size(120, 13);
			this.lciSingleDateOfEntry.TextToControlDistance = 5;
			// 
			// lciSinglePaymentMethod
			// 
			this.lciSinglePaymentMethod.Control = this.cbSinglePaymentMethod;
			this.lciSinglePaymentMethod.CustomizationFormText = "Payment Method";
			this.lciSinglePaymentMethod.Location = new System.Drawing.Point(0, 89);
			this.lciSinglePaymentMethod.Name = "lciSinglePaymentMethod";
			this.lciSinglePaymentMethod.Size = new System.Drawing.Size(270, 30);
			this.lciSinglePaymentMethod.Text = "Payment Method";
			this.lciSinglePaymentMethod.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciSinglePaymentMethod.TextSize = new System.Drawing.Size(120, 13);
			this.lciSinglePaymentMethod.TextToControlDistance = 5;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciRecurringInclude,
			this.lciRecurringAmount,
			this.lciRecurringDateOfEntry,
			this.lciRecurringPaymentMethod,
			this.lciRecurringFrequency,
			this.lciRecurringEscRate,
			this.lciRecurringEscMonth,
			this.layoutControlItem1});
			this.layoutControlGroup3.Location = new System.Drawing.Point(296, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup3.Size = new System.Drawing.Size(266, 250);
			this.layoutControlGroup3.Text = "layoutControlGroup3";
			this.layoutControlGroup3.TextVisible = false;
			// 
			// lciRecurringInclude
			// 
			this.lciRecurringInclude.Control = this.ceRecurringInclude;
			this.lciRecurringInclude.CustomizationFormText = "lciRecurringInclude";
			this.lciRecurringInclude.Location = new System.Drawing.Point(0, 0);
			this.lciRecurringInclude.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringInclude.MinSize = new System.Drawing.Size(224, 29);
			this.lciRecurringInclude.Name = "lciRecurringInclude";
			this.lciRecurringInclude.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringInclude.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringInclude.Text = "lciRecurringInclude";
			this.lciRecurringInclude.TextSize = new System.Drawing.Size(0, 0);
			this.lciRecurringInclude.TextToControlDistance = 0;
			this.lciRecurringInclude.TextVisible = false;
			// 
			// lciRecurringAmount
			// 
			this.lciRecurringAmount.Control = this.teRecurringAmount;
			this.lciRecurringAmount.CustomizationFormText = "Investment Amount";
			this.lciRecurringAmount.Location = new System.Drawing.Point(0, 30);
			this.lciRecurringAmount.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringAmount.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringAmount.Name = "lciRecurringAmount";
			this.lciRecurringAmount.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringAmount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringAmount.Text = "Investment Amount";
			this.lciRecurringAmount.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringAmount.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringAmount.TextToControlDistance = 5;
			// 
			// lciRecurringDateOfEntry
			// 
			this.lciRecurringDateOfEntry.Control = this.deRecurringDateOfEntry;
			this.lciRecurringDateOfEntry.CustomizationFormText = "Transaction Date";
			this.lciRecurringDateOfEntry.Location = new System.Drawing.Point(0, 60);
			this.lciRecurringDateOfEntry.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringDateOfEntry.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringDateOfEntry.Name = "lciRecurringDateOfEntry";
			this.lciRecurringDateOfEntry.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringDateOfEntry.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringDateOfEntry.Text = "Transaction Date";
			this.lciRecurringDateOfEntry.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringDateOfEntry.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringDateOfEntry.TextToControlDistance = 5;
			// 
			// lciRecurringPaymentMethod
			// 
			this.lciRecurringPaymentMethod.Control = this.cbRecurringPaymentMethod;
			this.lciRecurringPaymentMethod.CustomizationFormText = "Payment Method";
			this.lciRecurringPaymentMethod.Location = new System.Drawing.Point(0, 90);
			this.lciRecurringPaymentMethod.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringPaymentMethod.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringPaymentMethod.Name = "lciRecurringPaymentMethod";
			this.lciRecurringPaymentMethod.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringPaymentMethod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringPaymentMethod.Text = "Payment Method";
			this.lciRecurringPaymentMethod.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringPaymentMethod.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringPaymentMethod.TextToControlDistance = 5;
			// 
			// lciRecurringFrequency
			// 
			this.lciRecurringFrequency.Control = this.cbRecurringFrequency;
			this.lciRecurringFrequency.CustomizationFormText = "Frequency";
			this.lciRecurringFrequency.Location = new System.Drawing.Point(0, 120);
			this.lciRecurringFrequency.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringFrequency.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringFrequency.Name = "lciRecurringFrequency";
			this.lciRecurringFrequency.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringFrequency.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringFrequency.Text = "Frequency";
			this.lciRecurringFrequency.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringFrequency.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringFrequency.TextToControlDistance = 5;
			// 
			// lciRecurringEscRate
			// 
			this.lciRecurringEscRate.Control = this.teRecurringEscRate;
			this.lciRecurringEscRate.CustomizationFormText = "Escalation Rate";
			this.lciRecurringEscRate.Location = new System.Drawing.Point(0, 150);
			this.lciRecurringEscRate.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringEscRate.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringEscRate.Name = "lciRecurringEscRate";
			this.lciRecurringEscRate.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringEscRate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringEscRate.Text = "Escalation Rate";
			this.lciRecurringEscRate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringEscRate.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringEscRate.TextToControlDistance = 5;
			// 
			// lciRecurringEscMonth
			// 
			this.lciRecurringEscMonth.Control = this.cbRecurringEscMonth;
			this.lciRecurringEscMonth.CustomizationFormText = "Escalation Month";
			this.lciRecurringEscMonth.Location = new System.Drawing.Point(0, 180);
			this.lciRecurringEscMonth.MaxSize = new System.Drawing.Size(270, 30);
			this.lciRecurringEscMonth.MinSize = new System.Drawing.Size(185, 30);
			this.lciRecurringEscMonth.Name = "lciRecurringEscMonth";
			this.lciRecurringEscMonth.Size = new System.Drawing.Size(260, 30);
			this.lciRecurringEscMonth.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciRecurringEscMonth.Text = "Escalation Month";
			this.lciRecurringEscMonth.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRecurringEscMonth.TextSize = new System.Drawing.Size(120, 13);
			this.lciRecurringEscMonth.TextToControlDistance = 5;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.cePremiumIncreaseOnAnniversary;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 210);
			this.layoutControlItem1.MaxSize = new System.Drawing.Size(270, 30);
			this.layoutControlItem1.MinSize = new System.Drawing.Size(199, 29);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(260, 34);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// lcgRemuneration
			// 
			this.lcgRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lcgRemuneration.AppearanceGroup.Options.UseFont = true;
			this.lcgRemuneration.CustomizationFormText = "layoutControlGroup4";
			this.lcgRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciAssetRemuneration,
			this.sliVATNote,
			this.sliVATNoteHeading});
			this.lcgRemuneration.Location = new System.Drawing.Point(0, 141);
			this.lcgRemuneration.Name = "lcgRemuneration";
			this.lcgRemuneration.OptionsItemText.TextToControlDistance = 5;
			this.lcgRemuneration.Size = new System.Drawing.Size(276, 109);
			this.lcgRemuneration.Text = "Remuneration";
			// 
			// lciAssetRemuneration
			// 
			this.lciAssetRemuneration.Control = this.teAssetRemuneration;
			this.lciAssetRemuneration.CustomizationFormText = "Annual Adviser Fee";
			this.lciAssetRemuneration.Location = new System.Drawing.Point(0, 0);
			this.lciAssetRemuneration.MaxSize = new System.Drawing.Size(270, 30);
			this.lciAssetRemuneration.MinSize = new System.Drawing.Size(185, 30);
			this.lciAssetRemuneration.Name = "lciAssetRemuneration";
			this.lciAssetRemuneration.Size = new System.Drawing.Size(270, 30);
			this.lciAssetRemuneration.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciAssetRemuneration.Text = "Annual Adviser Fee";
			this.lciAssetRemuneration.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciAssetRemuneration.TextSize = new System.Drawing.Size(120, 13);
			this.lciAssetRemuneration.TextToControlDistance = 5;
			// 
			// sliVATNote
			// 
			this.sliVATNote.CustomizationFormText = "Note: ";
			this.sliVATNote.Location = new System.Drawing.Point(0, 53);
			this.sliVATNote.MaxSize = new System.Drawing.Size(270, 30);
			this.sliVATNote.MinSize = new System.Drawing.Size(60, 30);
			this.sliVATNote.Name = "sliVATNote";
			this.sliVATNote.Size = new System.Drawing.Size(270, 30);
			this.sliVATNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliVATNote.Text = "Note: ";
			this.sliVATNote.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.sliVATNote.TextSize = new System.Drawing.Size(50, 20);
			// 
			// sliVATNoteHeading
			// 
			this.sliVATNoteHeading.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.sliVATNoteHeading.AppearanceItemCaption.Options.UseFont = true;
			this.sliVATNoteHeading.CustomizationFormText = "NOTE:";
			this.sliVATNoteHeading.Location = new System.Drawing.Point(0, 30);
			this.sliVATNoteHeading.MaxSize = new System.Drawing.Size(270, 30);
			this.sliVATNoteHeading.MinSize = new System.Drawing.Size(41, 23);
			this.sliVATNoteHeading.Name = "sliVATNoteHeading";
			this.sliVATNoteHeading.Size = new System.Drawing.Size(270, 23);
			this.sliVATNoteHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.sliVATNoteHeading.Text = "NOTE:";
			this.sliVATNoteHeading.TextSize = new System.Drawing.Size(31, 13);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point(562, 0);
			this.emptySpaceItem4.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(125, 250);
			this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem4.Text = "emptySpaceItem4";
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 250);
			this.emptySpaceItem1.MinSize = new System.Drawing.Size(110, 30);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(687, 191);
			this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// eepSingleAgreement
			// 
			this.eepSingleAgreement.ContainerControl = this;
			this.eepSingleAgreement.DataSource = this.obsSingleAgreement;
			// 
			// eepRecurringAgreement
			// 
			this.eepRecurringAgreement.ContainerControl = this;
			this.eepRecurringAgreement.DataSource = this.obsRecurringAgreement;
			// 
			// eepAssetRemuneration
			// 
			this.eepAssetRemuneration.ContainerControl = this;
			this.eepAssetRemuneration.DataSource = this.obsAssetRemuneration;
			// 
			// GalaxyFCashProductView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.labelControl1);
			this.Name = "GalaxyFCashProductView";
			this.Size = new System.Drawing.Size(687, 441);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cePremiumIncreaseOnAnniversary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsRecurringAgreement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAssetRemuneration.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringEscMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRecurringEscRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringFrequency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecurringPaymentMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSinglePaymentMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsSingleAgreement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deRecurringDateOfEntry.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deRecurringDateOfEntry.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deSingleDateOfEntry.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deSingleDateOfEntry.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRecurringAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSingleAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceSingleInclude.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceRecurringInclude.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleInclude)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSingleDateOfEntry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSinglePaymentMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringInclude)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringDateOfEntry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringPaymentMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringFrequency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringEscRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRecurringEscMonth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciAssetRemuneration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sliVATNoteHeading)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepSingleAgreement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepRecurringAgreement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.DateEdit deRecurringDateOfEntry;
		private DevExpress.XtraEditors.DateEdit deSingleDateOfEntry;
		private DevExpress.XtraEditors.TextEdit teRecurringAmount;
		private DevExpress.XtraEditors.TextEdit teSingleAmount;
		private DevExpress.XtraEditors.CheckEdit ceSingleInclude;
		private DevExpress.XtraEditors.CheckEdit ceRecurringInclude;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lciSingleInclude;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringInclude;
		private DevExpress.XtraLayout.LayoutControlItem lciSingleAmount;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringAmount;
		private DevExpress.XtraLayout.LayoutControlItem lciSingleDateOfEntry;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringDateOfEntry;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecurringPaymentMethod;
		private DevExpress.XtraEditors.ComboBoxEdit cbSinglePaymentMethod;
		private DevExpress.XtraLayout.LayoutControlItem lciSinglePaymentMethod;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringPaymentMethod;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.TextEdit teAssetRemuneration;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecurringEscMonth;
		private DevExpress.XtraEditors.TextEdit teRecurringEscRate;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecurringFrequency;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringFrequency;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringEscRate;
		private DevExpress.XtraLayout.LayoutControlItem lciRecurringEscMonth;
		private DevExpress.XtraLayout.LayoutControlItem lciAssetRemuneration;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlGroup lcgRemuneration;
		private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsSingleAgreement;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepSingleAgreement;
		private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsRecurringAgreement;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepRecurringAgreement;
		private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsAssetRemuneration;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepAssetRemuneration;
		private DevExpress.XtraEditors.CheckEdit cePremiumIncreaseOnAnniversary;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.SimpleLabelItem sliVATNote;
		private DevExpress.XtraLayout.SimpleLabelItem sliVATNoteHeading;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
	}
}
