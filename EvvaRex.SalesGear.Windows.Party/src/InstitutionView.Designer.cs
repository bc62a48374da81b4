namespace EvvaRex.SalesGear.Windows.Party
{
    partial class InstitutionView 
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
            this.lcNonNatural = new DevExpress.XtraLayout.LayoutControl();
            this.cbeNatureOfBusiness = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtTaxDirectiveNumber = new DevExpress.XtraEditors.TextEdit();
            this.edtTrustDeedNumber = new DevExpress.XtraEditors.TextEdit();
            this.edtTrustTax = new DevExpress.XtraEditors.TextEdit();
            this.cbeTaxYearEnd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teIncomeTaxNo = new DevExpress.XtraEditors.TextEdit();
            this.rgLocallyOwned = new DevExpress.XtraEditors.RadioGroup();
            this.rpProvisionalTax = new DevExpress.XtraEditors.RadioGroup();
            this.teVATRegNumber = new DevExpress.XtraEditors.TextEdit();
            this.teHoldingCompany = new DevExpress.XtraEditors.TextEdit();
            this.cbeLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teNatureOfBusiness = new DevExpress.XtraEditors.TextEdit();
            this.daRegistrationDate = new DevExpress.XtraEditors.DateEdit();
            this.cbeInstitutionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teLegalName = new DevExpress.XtraEditors.TextEdit();
            this.teRegCode = new DevExpress.XtraEditors.TextEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLegalName = new DevExpress.XtraLayout.LayoutControlItem();
            this.tcgExtraDetails = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcgDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRegistrationDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciHoldingCompany = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciVATRegNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLocallyOwned = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIncomeTaxNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMarginalTaxRate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTrustDeedNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNatureOfBusiness = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgProvisionalTax = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaxYearEnd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaxDirectiveNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgContactDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgMembersTab = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgBusinessValuation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgBusinessOverhead = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRegCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInstitutionType = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNonNatural)).BeginInit();
            this.lcNonNatural.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeNatureOfBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxDirectiveNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrustDeedNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrustTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTaxYearEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIncomeTaxNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLocallyOwned.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpProvisionalTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teVATRegNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teHoldingCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNatureOfBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daRegistrationDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daRegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInstitutionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLegalName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRegCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLegalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgExtraDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegistrationDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHoldingCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATRegNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLocallyOwned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncomeTaxNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarginalTaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrustDeedNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNatureOfBusiness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgProvisionalTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxYearEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDirectiveNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContactDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMembersTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessOverhead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInstitutionType)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Institution);
            // 
            // lcNonNatural
            // 
            this.lcNonNatural.AllowCustomizationMenu = false;
            this.lcNonNatural.Controls.Add(this.cbeNatureOfBusiness);
            this.lcNonNatural.Controls.Add(this.edtTaxDirectiveNumber);
            this.lcNonNatural.Controls.Add(this.edtTrustDeedNumber);
            this.lcNonNatural.Controls.Add(this.edtTrustTax);
            this.lcNonNatural.Controls.Add(this.cbeTaxYearEnd);
            this.lcNonNatural.Controls.Add(this.teIncomeTaxNo);
            this.lcNonNatural.Controls.Add(this.rgLocallyOwned);
            this.lcNonNatural.Controls.Add(this.rpProvisionalTax);
            this.lcNonNatural.Controls.Add(this.teVATRegNumber);
            this.lcNonNatural.Controls.Add(this.teHoldingCompany);
            this.lcNonNatural.Controls.Add(this.cbeLanguage);
            this.lcNonNatural.Controls.Add(this.teNatureOfBusiness);
            this.lcNonNatural.Controls.Add(this.daRegistrationDate);
            this.lcNonNatural.Controls.Add(this.cbeInstitutionType);
            this.lcNonNatural.Controls.Add(this.teLegalName);
            this.lcNonNatural.Controls.Add(this.teRegCode);
            this.lcNonNatural.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcNonNatural.Location = new System.Drawing.Point(0, 0);
            this.lcNonNatural.Name = "lcNonNatural";
            this.lcNonNatural.OptionsView.UseSkinIndents = false;
            this.lcNonNatural.Root = this.lcgRoot;
            this.lcNonNatural.Size = new System.Drawing.Size(863, 447);
            this.lcNonNatural.TabIndex = 4;
            this.lcNonNatural.Text = "LayoutControl1";
            // 
            // cbeNatureOfBusiness
            // 
            this.cbeNatureOfBusiness.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "NatureOfBusiness", true));
            this.cbeNatureOfBusiness.Location = new System.Drawing.Point(158, 92);
            this.cbeNatureOfBusiness.Name = "cbeNatureOfBusiness";
            this.cbeNatureOfBusiness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeNatureOfBusiness.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeNatureOfBusiness.Size = new System.Drawing.Size(120, 20);
            this.cbeNatureOfBusiness.StyleController = this.lcNonNatural;
            this.cbeNatureOfBusiness.TabIndex = 38;
            // 
            // edtTaxDirectiveNumber
            // 
            this.edtTaxDirectiveNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "TaxDirectiveNumber", true));
            this.edtTaxDirectiveNumber.Location = new System.Drawing.Point(718, 154);
            this.edtTaxDirectiveNumber.Name = "edtTaxDirectiveNumber";
            this.edtTaxDirectiveNumber.Size = new System.Drawing.Size(120, 20);
            this.edtTaxDirectiveNumber.StyleController = this.lcNonNatural;
            this.edtTaxDirectiveNumber.TabIndex = 40;
            // 
            // edtTrustDeedNumber
            // 
            this.edtTrustDeedNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "TrustDeedNumber", true));
            this.edtTrustDeedNumber.Location = new System.Drawing.Point(718, 61);
            this.edtTrustDeedNumber.Name = "edtTrustDeedNumber";
            this.edtTrustDeedNumber.Size = new System.Drawing.Size(120, 20);
            this.edtTrustDeedNumber.StyleController = this.lcNonNatural;
            this.edtTrustDeedNumber.TabIndex = 39;
            // 
            // edtTrustTax
            // 
            this.edtTrustTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "MarignalTaxRate", true));
            this.edtTrustTax.Location = new System.Drawing.Point(718, 184);
            this.edtTrustTax.Name = "edtTrustTax";
            this.edtTrustTax.Properties.Mask.EditMask = "P2";
            this.edtTrustTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtTrustTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtTrustTax.Size = new System.Drawing.Size(120, 20);
            this.edtTrustTax.StyleController = this.lcNonNatural;
            this.edtTrustTax.TabIndex = 38;
            // 
            // cbeTaxYearEnd
            // 
            this.cbeTaxYearEnd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "TaxYearEnd", true));
            this.cbeTaxYearEnd.Location = new System.Drawing.Point(438, 154);
            this.cbeTaxYearEnd.Name = "cbeTaxYearEnd";
            this.cbeTaxYearEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTaxYearEnd.Size = new System.Drawing.Size(120, 20);
            this.cbeTaxYearEnd.StyleController = this.lcNonNatural;
            this.cbeTaxYearEnd.TabIndex = 37;
            this.cbeTaxYearEnd.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbeTaxYearEnd_ParseEditValue);
            this.cbeTaxYearEnd.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbeTaxYearEnd_FormatEditValue);
            // 
            // teIncomeTaxNo
            // 
            this.teIncomeTaxNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "IncomeTaxNumber", true));
            this.teIncomeTaxNo.Location = new System.Drawing.Point(718, 123);
            this.teIncomeTaxNo.Name = "teIncomeTaxNo";
            this.teIncomeTaxNo.Size = new System.Drawing.Size(120, 20);
            this.teIncomeTaxNo.StyleController = this.lcNonNatural;
            this.teIncomeTaxNo.TabIndex = 36;
            // 
            // rgLocallyOwned
            // 
            this.rgLocallyOwned.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "LocallyOwned", true));
            this.rgLocallyOwned.Location = new System.Drawing.Point(718, 92);
            this.rgLocallyOwned.Name = "rgLocallyOwned";
            this.rgLocallyOwned.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgLocallyOwned.Properties.Appearance.Options.UseBackColor = true;
            this.rgLocallyOwned.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgLocallyOwned.Properties.Columns = 2;
            this.rgLocallyOwned.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rgLocallyOwned.Size = new System.Drawing.Size(120, 21);
            this.rgLocallyOwned.StyleController = this.lcNonNatural;
            this.rgLocallyOwned.TabIndex = 35;
            // 
            // rpProvisionalTax
            // 
            this.rpProvisionalTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "ProvisionalTaxPayer", true));
            this.rpProvisionalTax.Location = new System.Drawing.Point(158, 153);
            this.rpProvisionalTax.Name = "rpProvisionalTax";
            this.rpProvisionalTax.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rpProvisionalTax.Properties.Appearance.Options.UseBackColor = true;
            this.rpProvisionalTax.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rpProvisionalTax.Properties.Columns = 2;
            this.rpProvisionalTax.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rpProvisionalTax.Size = new System.Drawing.Size(120, 24);
            this.rpProvisionalTax.StyleController = this.lcNonNatural;
            this.rpProvisionalTax.TabIndex = 34;
            // 
            // teVATRegNumber
            // 
            this.teVATRegNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "VATRegistrationNumber", true));
            this.teVATRegNumber.Location = new System.Drawing.Point(438, 123);
            this.teVATRegNumber.Name = "teVATRegNumber";
            this.teVATRegNumber.Size = new System.Drawing.Size(120, 20);
            this.teVATRegNumber.StyleController = this.lcNonNatural;
            this.teVATRegNumber.TabIndex = 19;
            // 
            // teHoldingCompany
            // 
            this.teHoldingCompany.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "HoldingCompany", true));
            this.teHoldingCompany.Location = new System.Drawing.Point(438, 92);
            this.teHoldingCompany.Name = "teHoldingCompany";
            this.teHoldingCompany.Size = new System.Drawing.Size(120, 20);
            this.teHoldingCompany.StyleController = this.lcNonNatural;
            this.teHoldingCompany.TabIndex = 16;
            // 
            // cbeLanguage
            // 
            this.cbeLanguage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Language", true));
            this.cbeLanguage.Location = new System.Drawing.Point(438, 61);
            this.cbeLanguage.Name = "cbeLanguage";
            this.cbeLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeLanguage.Size = new System.Drawing.Size(120, 20);
            this.cbeLanguage.StyleController = this.lcNonNatural;
            this.cbeLanguage.TabIndex = 14;
            // 
            // teNatureOfBusiness
            // 
            this.teNatureOfBusiness.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "NatureOfBusinessOther", true));
            this.teNatureOfBusiness.Location = new System.Drawing.Point(158, 122);
            this.teNatureOfBusiness.Name = "teNatureOfBusiness";
            this.teNatureOfBusiness.Size = new System.Drawing.Size(120, 20);
            this.teNatureOfBusiness.StyleController = this.lcNonNatural;
            this.teNatureOfBusiness.TabIndex = 13;
            // 
            // daRegistrationDate
            // 
            this.daRegistrationDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "RegistrationDate", true));
            this.daRegistrationDate.EditValue = null;
            this.daRegistrationDate.Location = new System.Drawing.Point(158, 61);
            this.daRegistrationDate.Name = "daRegistrationDate";
            this.daRegistrationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.daRegistrationDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.daRegistrationDate.Size = new System.Drawing.Size(120, 20);
            this.daRegistrationDate.StyleController = this.lcNonNatural;
            this.daRegistrationDate.TabIndex = 9;
            // 
            // cbeInstitutionType
            // 
            this.cbeInstitutionType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "InstitutionType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeInstitutionType.Location = new System.Drawing.Point(715, 5);
            this.cbeInstitutionType.Name = "cbeInstitutionType";
            this.cbeInstitutionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeInstitutionType.Size = new System.Drawing.Size(120, 20);
            this.cbeInstitutionType.StyleController = this.lcNonNatural;
            this.cbeInstitutionType.TabIndex = 8;
            // 
            // teLegalName
            // 
            this.teLegalName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "LegalName", true));
            this.teLegalName.Location = new System.Drawing.Point(155, 5);
            this.teLegalName.Name = "teLegalName";
            this.teLegalName.Size = new System.Drawing.Size(120, 20);
            this.teLegalName.StyleController = this.lcNonNatural;
            this.teLegalName.TabIndex = 4;
            // 
            // teRegCode
            // 
            this.teRegCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "RegistrationCode", true));
            this.teRegCode.Location = new System.Drawing.Point(435, 5);
            this.teRegCode.Name = "teRegCode";
            this.teRegCode.Size = new System.Drawing.Size(120, 20);
            this.teRegCode.StyleController = this.lcNonNatural;
            this.teRegCode.TabIndex = 5;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLegalName,
            this.tcgExtraDetails,
            this.lciRegCode,
            this.lciInstitutionType});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "lcgRoot";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(863, 447);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "lcgRoot";
            this.lcgRoot.TextVisible = false;
            // 
            // lciLegalName
            // 
            this.lciLegalName.Control = this.teLegalName;
            this.lciLegalName.CustomizationFormText = "Legal Name";
            this.lciLegalName.Location = new System.Drawing.Point(0, 0);
            this.lciLegalName.MaxSize = new System.Drawing.Size(280, 31);
            this.lciLegalName.MinSize = new System.Drawing.Size(170, 31);
            this.lciLegalName.Name = "lciLegalName";
            this.lciLegalName.Size = new System.Drawing.Size(280, 31);
            this.lciLegalName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLegalName.Text = "Legal Name";
            this.lciLegalName.TextSize = new System.Drawing.Size(145, 13);
            this.lciLegalName.TextToControlDistance = 5;
            // 
            // tcgExtraDetails
            // 
            this.tcgExtraDetails.CustomizationFormText = "Extra Details";
            this.tcgExtraDetails.Location = new System.Drawing.Point(0, 31);
            this.tcgExtraDetails.Name = "tcgExtraDetails";
            this.tcgExtraDetails.SelectedTabPage = this.lcgDetails;
            this.tcgExtraDetails.SelectedTabPageIndex = 0;
            this.tcgExtraDetails.Size = new System.Drawing.Size(863, 416);
            this.tcgExtraDetails.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgDetails,
            this.lcgContactDetails,
            this.lcgMembersTab,
            this.lcgBusinessValuation,
            this.lcgBusinessOverhead});
            this.tcgExtraDetails.Text = "Extra Details";
            this.tcgExtraDetails.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tcgExtraDetails_SelectedPageChanged);
            this.tcgExtraDetails.Shown += new System.EventHandler(this.tcgExtraDetails_Shown);
            // 
            // lcgDetails
            // 
            this.lcgDetails.CustomizationFormText = "Details";
            this.lcgDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRegistrationDate,
            this.lciLanguage,
            this.lciHoldingCompany,
            this.lciVATRegNumber,
            this.lciLocallyOwned,
            this.lciIncomeTaxNo,
            this.lciMarginalTaxRate,
            this.lciTrustDeedNumber,
            this.layoutControlItem1,
            this.lciNatureOfBusiness,
            this.lcgProvisionalTax,
            this.lciTaxYearEnd,
            this.lciTaxDirectiveNumber});
            this.lcgDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgDetails.Name = "lcgDetails";
            this.lcgDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgDetails.Size = new System.Drawing.Size(854, 385);
            this.lcgDetails.Text = "Details";
            // 
            // lciRegistrationDate
            // 
            this.lciRegistrationDate.Control = this.daRegistrationDate;
            this.lciRegistrationDate.CustomizationFormText = "Registration Date";
            this.lciRegistrationDate.Location = new System.Drawing.Point(0, 0);
            this.lciRegistrationDate.MaxSize = new System.Drawing.Size(280, 31);
            this.lciRegistrationDate.MinSize = new System.Drawing.Size(170, 31);
            this.lciRegistrationDate.Name = "lciRegistrationDate";
            this.lciRegistrationDate.Size = new System.Drawing.Size(280, 31);
            this.lciRegistrationDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRegistrationDate.Text = "Registration Date";
            this.lciRegistrationDate.TextSize = new System.Drawing.Size(145, 13);
            this.lciRegistrationDate.TextToControlDistance = 5;
            // 
            // lciLanguage
            // 
            this.lciLanguage.Control = this.cbeLanguage;
            this.lciLanguage.CustomizationFormText = "Corr. Language";
            this.lciLanguage.Location = new System.Drawing.Point(280, 0);
            this.lciLanguage.MaxSize = new System.Drawing.Size(280, 31);
            this.lciLanguage.MinSize = new System.Drawing.Size(170, 31);
            this.lciLanguage.Name = "lciLanguage";
            this.lciLanguage.Size = new System.Drawing.Size(280, 31);
            this.lciLanguage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLanguage.Text = "Corr. Language";
            this.lciLanguage.TextSize = new System.Drawing.Size(145, 13);
            this.lciLanguage.TextToControlDistance = 5;
            // 
            // lciHoldingCompany
            // 
            this.lciHoldingCompany.Control = this.teHoldingCompany;
            this.lciHoldingCompany.CustomizationFormText = "Holding Company";
            this.lciHoldingCompany.Location = new System.Drawing.Point(280, 31);
            this.lciHoldingCompany.MaxSize = new System.Drawing.Size(280, 31);
            this.lciHoldingCompany.MinSize = new System.Drawing.Size(170, 31);
            this.lciHoldingCompany.Name = "lciHoldingCompany";
            this.lciHoldingCompany.Size = new System.Drawing.Size(280, 31);
            this.lciHoldingCompany.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciHoldingCompany.Text = "Holding Company";
            this.lciHoldingCompany.TextSize = new System.Drawing.Size(145, 13);
            this.lciHoldingCompany.TextToControlDistance = 5;
            // 
            // lciVATRegNumber
            // 
            this.lciVATRegNumber.Control = this.teVATRegNumber;
            this.lciVATRegNumber.CustomizationFormText = "VAT Registration #";
            this.lciVATRegNumber.Location = new System.Drawing.Point(280, 62);
            this.lciVATRegNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lciVATRegNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lciVATRegNumber.Name = "lciVATRegNumber";
            this.lciVATRegNumber.Size = new System.Drawing.Size(280, 31);
            this.lciVATRegNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciVATRegNumber.Text = "VAT Registration #";
            this.lciVATRegNumber.TextSize = new System.Drawing.Size(145, 13);
            this.lciVATRegNumber.TextToControlDistance = 5;
            // 
            // lciLocallyOwned
            // 
            this.lciLocallyOwned.Control = this.rgLocallyOwned;
            this.lciLocallyOwned.CustomizationFormText = "Locally Owned";
            this.lciLocallyOwned.Location = new System.Drawing.Point(560, 31);
            this.lciLocallyOwned.MaxSize = new System.Drawing.Size(280, 34);
            this.lciLocallyOwned.MinSize = new System.Drawing.Size(170, 31);
            this.lciLocallyOwned.Name = "lciLocallyOwned";
            this.lciLocallyOwned.Size = new System.Drawing.Size(294, 31);
            this.lciLocallyOwned.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLocallyOwned.Text = "Locally Owned";
            this.lciLocallyOwned.TextSize = new System.Drawing.Size(145, 13);
            this.lciLocallyOwned.TextToControlDistance = 5;
            // 
            // lciIncomeTaxNo
            // 
            this.lciIncomeTaxNo.Control = this.teIncomeTaxNo;
            this.lciIncomeTaxNo.CustomizationFormText = "Income Tax No.";
            this.lciIncomeTaxNo.Location = new System.Drawing.Point(560, 62);
            this.lciIncomeTaxNo.MaxSize = new System.Drawing.Size(280, 31);
            this.lciIncomeTaxNo.MinSize = new System.Drawing.Size(170, 31);
            this.lciIncomeTaxNo.Name = "lciIncomeTaxNo";
            this.lciIncomeTaxNo.Size = new System.Drawing.Size(294, 31);
            this.lciIncomeTaxNo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIncomeTaxNo.Text = "Income Tax No.";
            this.lciIncomeTaxNo.TextSize = new System.Drawing.Size(145, 13);
            this.lciIncomeTaxNo.TextToControlDistance = 5;
            // 
            // lciMarginalTaxRate
            // 
            this.lciMarginalTaxRate.Control = this.edtTrustTax;
            this.lciMarginalTaxRate.CustomizationFormText = "Marginal Tax %";
            this.lciMarginalTaxRate.Location = new System.Drawing.Point(560, 123);
            this.lciMarginalTaxRate.MaxSize = new System.Drawing.Size(280, 30);
            this.lciMarginalTaxRate.MinSize = new System.Drawing.Size(170, 30);
            this.lciMarginalTaxRate.Name = "lciMarginalTaxRate";
            this.lciMarginalTaxRate.Size = new System.Drawing.Size(294, 262);
            this.lciMarginalTaxRate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMarginalTaxRate.Text = "Marginal Tax %";
            this.lciMarginalTaxRate.TextSize = new System.Drawing.Size(145, 13);
            this.lciMarginalTaxRate.TextToControlDistance = 5;
            // 
            // lciTrustDeedNumber
            // 
            this.lciTrustDeedNumber.Control = this.edtTrustDeedNumber;
            this.lciTrustDeedNumber.CustomizationFormText = "Trust Deed No.";
            this.lciTrustDeedNumber.Location = new System.Drawing.Point(560, 0);
            this.lciTrustDeedNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lciTrustDeedNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lciTrustDeedNumber.Name = "lciTrustDeedNumber";
            this.lciTrustDeedNumber.Size = new System.Drawing.Size(294, 31);
            this.lciTrustDeedNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrustDeedNumber.Text = "Trust Deed No.";
            this.lciTrustDeedNumber.TextSize = new System.Drawing.Size(145, 13);
            this.lciTrustDeedNumber.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.cbeNatureOfBusiness;
            this.layoutControlItem1.CustomizationFormText = "Nature of Business";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(280, 30);
            this.layoutControlItem1.Text = "Nature of Business";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(145, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // lciNatureOfBusiness
            // 
            this.lciNatureOfBusiness.Control = this.teNatureOfBusiness;
            this.lciNatureOfBusiness.CustomizationFormText = "Specify Service";
            this.lciNatureOfBusiness.Location = new System.Drawing.Point(0, 61);
            this.lciNatureOfBusiness.MaxSize = new System.Drawing.Size(280, 31);
            this.lciNatureOfBusiness.MinSize = new System.Drawing.Size(170, 31);
            this.lciNatureOfBusiness.Name = "lciNatureOfBusiness";
            this.lciNatureOfBusiness.Size = new System.Drawing.Size(280, 31);
            this.lciNatureOfBusiness.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNatureOfBusiness.Text = "Specify Service";
            this.lciNatureOfBusiness.TextSize = new System.Drawing.Size(145, 13);
            this.lciNatureOfBusiness.TextToControlDistance = 5;
            // 
            // lcgProvisionalTax
            // 
            this.lcgProvisionalTax.Control = this.rpProvisionalTax;
            this.lcgProvisionalTax.CustomizationFormText = "Provisional Tax";
            this.lcgProvisionalTax.Location = new System.Drawing.Point(0, 92);
            this.lcgProvisionalTax.MaxSize = new System.Drawing.Size(280, 34);
            this.lcgProvisionalTax.MinSize = new System.Drawing.Size(170, 31);
            this.lcgProvisionalTax.Name = "lcgProvisionalTax";
            this.lcgProvisionalTax.Size = new System.Drawing.Size(280, 293);
            this.lcgProvisionalTax.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcgProvisionalTax.Text = "Provisional Tax";
            this.lcgProvisionalTax.TextSize = new System.Drawing.Size(145, 13);
            this.lcgProvisionalTax.TextToControlDistance = 5;
            // 
            // lciTaxYearEnd
            // 
            this.lciTaxYearEnd.Control = this.cbeTaxYearEnd;
            this.lciTaxYearEnd.CustomizationFormText = "Tax Year End";
            this.lciTaxYearEnd.Location = new System.Drawing.Point(280, 93);
            this.lciTaxYearEnd.MaxSize = new System.Drawing.Size(280, 31);
            this.lciTaxYearEnd.MinSize = new System.Drawing.Size(170, 31);
            this.lciTaxYearEnd.Name = "lciTaxYearEnd";
            this.lciTaxYearEnd.Size = new System.Drawing.Size(280, 292);
            this.lciTaxYearEnd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaxYearEnd.Text = "Tax Year End";
            this.lciTaxYearEnd.TextSize = new System.Drawing.Size(145, 13);
            this.lciTaxYearEnd.TextToControlDistance = 5;
            // 
            // lciTaxDirectiveNumber
            // 
            this.lciTaxDirectiveNumber.Control = this.edtTaxDirectiveNumber;
            this.lciTaxDirectiveNumber.CustomizationFormText = "Tax Directive No.";
            this.lciTaxDirectiveNumber.Location = new System.Drawing.Point(560, 93);
            this.lciTaxDirectiveNumber.MaxSize = new System.Drawing.Size(280, 30);
            this.lciTaxDirectiveNumber.MinSize = new System.Drawing.Size(170, 30);
            this.lciTaxDirectiveNumber.Name = "lciTaxDirectiveNumber";
            this.lciTaxDirectiveNumber.Size = new System.Drawing.Size(294, 30);
            this.lciTaxDirectiveNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaxDirectiveNumber.Text = "Tax Directive No.";
            this.lciTaxDirectiveNumber.TextSize = new System.Drawing.Size(145, 13);
            this.lciTaxDirectiveNumber.TextToControlDistance = 5;
            // 
            // lcgContactDetails
            // 
            this.lcgContactDetails.CustomizationFormText = "Contact Details";
            this.lcgContactDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgContactDetails.Name = "lcgContactDetails";
            this.lcgContactDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgContactDetails.Size = new System.Drawing.Size(854, 385);
            this.lcgContactDetails.Text = "Contact Details";
            // 
            // lcgMembersTab
            // 
            this.lcgMembersTab.CustomizationFormText = "Members";
            this.lcgMembersTab.Location = new System.Drawing.Point(0, 0);
            this.lcgMembersTab.Name = "lcgMembersTab";
            this.lcgMembersTab.OptionsItemText.TextToControlDistance = 5;
            this.lcgMembersTab.Size = new System.Drawing.Size(854, 385);
            this.lcgMembersTab.Text = "Members";
            // 
            // lcgBusinessValuation
            // 
            this.lcgBusinessValuation.CustomizationFormText = "Business Valuation";
            this.lcgBusinessValuation.Location = new System.Drawing.Point(0, 0);
            this.lcgBusinessValuation.Name = "lcgBusinessValuation";
            this.lcgBusinessValuation.OptionsItemText.TextToControlDistance = 5;
            this.lcgBusinessValuation.Size = new System.Drawing.Size(854, 385);
            this.lcgBusinessValuation.Text = "Business Valuation";
            // 
            // lcgBusinessOverhead
            // 
            this.lcgBusinessOverhead.CustomizationFormText = "Business Overheads";
            this.lcgBusinessOverhead.Location = new System.Drawing.Point(0, 0);
            this.lcgBusinessOverhead.Name = "lcgBusinessOverhead";
            this.lcgBusinessOverhead.OptionsItemText.TextToControlDistance = 5;
            this.lcgBusinessOverhead.Size = new System.Drawing.Size(854, 385);
            this.lcgBusinessOverhead.Text = "Business Overheads";
            // 
            // lciRegCode
            // 
            this.lciRegCode.Control = this.teRegCode;
            this.lciRegCode.CustomizationFormText = "Registration #";
            this.lciRegCode.Location = new System.Drawing.Point(280, 0);
            this.lciRegCode.MaxSize = new System.Drawing.Size(280, 31);
            this.lciRegCode.MinSize = new System.Drawing.Size(170, 31);
            this.lciRegCode.Name = "lciRegCode";
            this.lciRegCode.Size = new System.Drawing.Size(280, 31);
            this.lciRegCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRegCode.Text = "Registration #";
            this.lciRegCode.TextSize = new System.Drawing.Size(145, 13);
            this.lciRegCode.TextToControlDistance = 5;
            // 
            // lciInstitutionType
            // 
            this.lciInstitutionType.Control = this.cbeInstitutionType;
            this.lciInstitutionType.CustomizationFormText = "Type of Institution/Tax Status";
            this.lciInstitutionType.Location = new System.Drawing.Point(560, 0);
            this.lciInstitutionType.MaxSize = new System.Drawing.Size(280, 31);
            this.lciInstitutionType.MinSize = new System.Drawing.Size(170, 31);
            this.lciInstitutionType.Name = "lciInstitutionType";
            this.lciInstitutionType.Size = new System.Drawing.Size(303, 31);
            this.lciInstitutionType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciInstitutionType.Text = "Type of Institution/Tax Status";
            this.lciInstitutionType.TextSize = new System.Drawing.Size(145, 13);
            this.lciInstitutionType.TextToControlDistance = 5;
            // 
            // InstitutionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcNonNatural);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "InstitutionView";
            this.Size = new System.Drawing.Size(863, 447);
            this.Enter += new System.EventHandler(this.InstitutionView_Enter);
            this.Leave += new System.EventHandler(this.InstitutionView_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNonNatural)).EndInit();
            this.lcNonNatural.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeNatureOfBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxDirectiveNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrustDeedNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrustTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTaxYearEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIncomeTaxNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLocallyOwned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpProvisionalTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teVATRegNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teHoldingCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNatureOfBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daRegistrationDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daRegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInstitutionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLegalName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRegCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLegalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgExtraDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegistrationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHoldingCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATRegNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLocallyOwned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncomeTaxNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarginalTaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrustDeedNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNatureOfBusiness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgProvisionalTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxYearEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDirectiveNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContactDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMembersTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessOverhead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInstitutionType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl lcNonNatural;
        private DevExpress.XtraEditors.TextEdit teLegalName;
        private DevExpress.XtraEditors.TextEdit teRegCode;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlItem lciLegalName;
        private DevExpress.XtraLayout.LayoutControlItem lciRegCode;
        private DevExpress.XtraLayout.TabbedControlGroup tcgExtraDetails;
        private DevExpress.XtraLayout.LayoutControlGroup lcgContactDetails;
        private DevExpress.XtraLayout.LayoutControlGroup lcgDetails;
        private DevExpress.XtraEditors.DateEdit daRegistrationDate;
        private DevExpress.XtraEditors.ComboBoxEdit cbeInstitutionType;
        private DevExpress.XtraLayout.LayoutControlItem lciInstitutionType;
        private DevExpress.XtraLayout.LayoutControlItem lciRegistrationDate;
        private DevExpress.XtraEditors.TextEdit teNatureOfBusiness;
        private DevExpress.XtraLayout.LayoutControlItem lciNatureOfBusiness;
        private DevExpress.XtraEditors.ComboBoxEdit cbeLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lciLanguage;
        private DevExpress.XtraEditors.TextEdit teHoldingCompany;
        private DevExpress.XtraLayout.LayoutControlItem lciHoldingCompany;
        private DevExpress.XtraEditors.TextEdit teVATRegNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciVATRegNumber;
        private DevExpress.XtraEditors.RadioGroup rpProvisionalTax;
        private DevExpress.XtraLayout.LayoutControlItem lcgProvisionalTax;
        private DevExpress.XtraEditors.RadioGroup rgLocallyOwned;
        private DevExpress.XtraLayout.LayoutControlItem lciLocallyOwned;
        private DevExpress.XtraEditors.TextEdit teIncomeTaxNo;
        private DevExpress.XtraLayout.LayoutControlItem lciIncomeTaxNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbeTaxYearEnd;
        private DevExpress.XtraLayout.LayoutControlItem lciTaxYearEnd;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMembersTab;
        private DevExpress.XtraLayout.LayoutControlGroup lcgBusinessValuation;
        private DevExpress.XtraLayout.LayoutControlGroup lcgBusinessOverhead;
        private DevExpress.XtraEditors.TextEdit edtTrustTax;
        private DevExpress.XtraLayout.LayoutControlItem lciMarginalTaxRate;
        private DevExpress.XtraEditors.TextEdit edtTrustDeedNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciTrustDeedNumber;
        private DevExpress.XtraEditors.TextEdit edtTaxDirectiveNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciTaxDirectiveNumber;
        private DevExpress.XtraEditors.ComboBoxEdit cbeNatureOfBusiness;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
