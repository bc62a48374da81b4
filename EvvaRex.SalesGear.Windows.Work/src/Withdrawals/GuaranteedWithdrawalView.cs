/*
 * A DevExpress user control for editing a guaranteed withdrawal. It has an annuity-type radio
 * group, an escalation-rate combo, a safe-income box and a read-only partner box. The owner
 * supplies data through the Func properties and is notified through the Action properties. Those
 * Func properties must be set before Activate() runs. Changing the annuity type clears the rate
 * and income and reloads the rates. Picking a rate looks up and shows the safe income for it.
 */
using System;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Windows.Core;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    public class GuaranteedWithdrawalView : GuaranteedWithdrawalSubjView, EvvaRex.SalesGear.Presentation.Work.Withdrawals.IGuaranteedWithdrawalView
    {
        private GuaranteedWithdrawal subject;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lcAnnuityWithdrawal;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlGroup lcgAnnuityWithdrawalDetails;
        private DevExpress.XtraLayout.SimpleLabelItem sliWithdrawalHeading;
        private DevExpress.XtraEditors.ComboBoxEdit cbeEscalationRate;
        private DevExpress.XtraEditors.RadioGroup rgbAnnuityType;
        private DevExpress.XtraLayout.LayoutControlItem lciAnnuityType;
        private DevExpress.XtraLayout.LayoutControlItem lciEscalationRate;
        private DevExpress.XtraEditors.TextEdit edtSafeIncome;
        private DevExpress.XtraLayout.LayoutControlItem lciSafeIncome;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private SparseObjectBindingSource sobsClients;
        private DevExpress.XtraEditors.ButtonEdit bePartner;
        private DevExpress.XtraLayout.LayoutControlItem lciPartner;

        public GuaranteedWithdrawalView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the radio group only exists once that has
            // run.
            this.rgbAnnuityType.AddItems(GuaranteedAnnuityTypes.Items);
        }

        public override void Activate(GuaranteedWithdrawal subject)
        {
            base.Activate(subject);
        }

        public override void Activate()
        {
            base.Activate();
            // GetPartnerName and GetEscalationRates are called without a null check, so both must
            // be assigned before activation.
            this.bePartner.Text = GetPartnerName();
            var escalationRates = GetEscalationRates();
            if (escalationRates != null)
                this.cbeEscalationRate.AddItems(escalationRates);

        }

        public Action AnnuityTypeChanged { get; set; }
        public Action EscalationRateChanged { get; set; }

        /// <summary>
        /// Write-only: false sets the partner row's visibility to Never instead of showing an empty
        /// row.
        /// </summary>
        public bool ShowPartner
        {
            set
            {
                if (value)
                    this.lciPartner.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                else
                    this.lciPartner.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        public Func<string> GetPartnerName { get; set; }

        public Func<int , decimal?> GetSafeIncomeRate { get; set; }

        public Func<decimal> GetDrawdownThreshold { get; set; }
        public Func<decimal> GetSafetyFee { get; set; }

        public Func<List<int>> GetEscalationRates { get; set; }

        /// <summary>
        /// A null value gives an empty combo text, because a null nullable's ToString returns "".
        /// </summary>
        public int? EscalationRate
        {
            set { cbeEscalationRate.Text = value.ToString(); }
        }

        public decimal? SafetyIncome
        {
            // Null and zero both leave the box empty. Otherwise "###,###.00" formats the value, so
            // 1234.5 shows "1,234.50" and 0.5 shows ".50", because # drops the leading zero.
            set {
            string Income = "";
            if (value.HasValue)
            {
                if (value != 0 && value != null)
                {
                     decimal IncomeValue = Convert.ToDecimal(value);
                     Income = IncomeValue.ToString("###,###.00");
                }
                    
            }
            edtSafeIncome.Text = Income;
        }
        }

        /// <summary>
        /// The callback runs before the reload, so GetEscalationRates sees any state the callback
        /// changed.
        /// </summary>
        private void rgbAnnuityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AnnuityTypeChanged != null)
                AnnuityTypeChanged();

            cbeEscalationRate.Text = "";
            edtSafeIncome.Text = "";

            var escalationRates = GetEscalationRates();
            if (escalationRates != null)
                this.cbeEscalationRate.AddItems(escalationRates);
        }

        private void cbeEscalationRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty combo text does nothing, which covers the text cleared by the annuity-type
            // handler. EditValue is converted to int and passed to GetSafeIncomeRate.
            if (GetSafeIncomeRate!=null && !string.IsNullOrEmpty(this.cbeEscalationRate.Text.ToString()))
            {
                this.SafetyIncome = GetSafeIncomeRate(Convert.ToInt32(cbeEscalationRate.EditValue));
                if (EscalationRateChanged != null)
                    EscalationRateChanged();   
            }
            }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the radio group to GuarType with OnPropertyChanged, so the subject updates on each
        /// click. The combo and income box are bound to EscalationRate and SafeIncomeRate on
        /// obsView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lcAnnuityWithdrawal = new DevExpress.XtraLayout.LayoutControl();
            this.bePartner = new DevExpress.XtraEditors.ButtonEdit();
            this.edtSafeIncome = new DevExpress.XtraEditors.TextEdit();
            this.cbeEscalationRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rgbAnnuityType = new DevExpress.XtraEditors.RadioGroup();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgAnnuityWithdrawalDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.sliWithdrawalHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciAnnuityType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEscalationRate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSafeIncome = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciPartner = new DevExpress.XtraLayout.LayoutControlItem();
            this.sobsClients = new SparseObjectBindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAnnuityWithdrawal)).BeginInit();
            this.lcAnnuityWithdrawal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bePartner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSafeIncome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeEscalationRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbAnnuityType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAnnuityWithdrawalDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliWithdrawalHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAnnuityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEscalationRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSafeIncome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPartner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsClients)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(GuaranteedWithdrawal);
            // 
            // lcAnnuityWithdrawal
            // 
            this.lcAnnuityWithdrawal.AllowCustomizationMenu = false;
            this.lcAnnuityWithdrawal.Controls.Add(this.bePartner);
            this.lcAnnuityWithdrawal.Controls.Add(this.edtSafeIncome);
            this.lcAnnuityWithdrawal.Controls.Add(this.cbeEscalationRate);
            this.lcAnnuityWithdrawal.Controls.Add(this.rgbAnnuityType);
            this.lcAnnuityWithdrawal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcAnnuityWithdrawal.Location = new System.Drawing.Point(0, 0);
            this.lcAnnuityWithdrawal.Name = "lcAnnuityWithdrawal";
            this.lcAnnuityWithdrawal.OptionsView.UseSkinIndents = false;
            this.lcAnnuityWithdrawal.Root = this.lcgRoot;
            this.lcAnnuityWithdrawal.Size = new System.Drawing.Size(674, 421);
            this.lcAnnuityWithdrawal.TabIndex = 0;
            this.lcAnnuityWithdrawal.Text = "layoutControl1";
            // 
            // bePartner
            // 
            this.bePartner.Location = new System.Drawing.Point(98, 108);
            this.bePartner.Name = "bePartner";
            this.bePartner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bePartner.Properties.ReadOnly = true;
            this.bePartner.Size = new System.Drawing.Size(197, 20);
            this.bePartner.StyleController = this.lcAnnuityWithdrawal;
            this.bePartner.TabIndex = 7;
            // 
            // edtSafeIncome
            // 
            this.edtSafeIncome.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "SafeIncomeRate", true));
            this.edtSafeIncome.EditValue = "";
            this.eepView.SetIconAlignment(this.edtSafeIncome, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.edtSafeIncome.Location = new System.Drawing.Point(98, 168);
            this.edtSafeIncome.MinimumSize = new System.Drawing.Size(35, 0);
            this.edtSafeIncome.Name = "edtSafeIncome";
            this.edtSafeIncome.Properties.Appearance.Options.UseTextOptions = true;
            this.edtSafeIncome.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.edtSafeIncome.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtSafeIncome.Properties.AppearanceDisabled.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.edtSafeIncome.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.edtSafeIncome.Properties.AppearanceFocused.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.edtSafeIncome.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.edtSafeIncome.Properties.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.edtSafeIncome.Properties.Mask.EditMask = "P2";
            this.edtSafeIncome.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSafeIncome.Properties.Mask.ShowPlaceHolders = false;
            this.edtSafeIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSafeIncome.Size = new System.Drawing.Size(97, 20);
            this.edtSafeIncome.StyleController = this.lcAnnuityWithdrawal;
            this.edtSafeIncome.TabIndex = 6;
            // 
            // cbeEscalationRate
            // 
            this.cbeEscalationRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "EscalationRate", true));
            this.eepView.SetIconAlignment(this.cbeEscalationRate, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbeEscalationRate.Location = new System.Drawing.Point(98, 138);
            this.cbeEscalationRate.MinimumSize = new System.Drawing.Size(35, 0);
            this.cbeEscalationRate.Name = "cbeEscalationRate";
            this.cbeEscalationRate.Properties.Appearance.Options.UseTextOptions = true;
            this.cbeEscalationRate.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cbeEscalationRate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.cbeEscalationRate.Properties.AppearanceDisabled.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cbeEscalationRate.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.cbeEscalationRate.Properties.AppearanceDropDown.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cbeEscalationRate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.cbeEscalationRate.Properties.AppearanceFocused.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cbeEscalationRate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.cbeEscalationRate.Properties.AppearanceReadOnly.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.cbeEscalationRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeEscalationRate.Properties.DisplayFormat.FormatString = "P0";
            this.cbeEscalationRate.Properties.EditFormat.FormatString = "P0";
            this.cbeEscalationRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeEscalationRate.Size = new System.Drawing.Size(97, 20);
            this.cbeEscalationRate.StyleController = this.lcAnnuityWithdrawal;
            this.cbeEscalationRate.TabIndex = 5;
            this.cbeEscalationRate.SelectedIndexChanged += new System.EventHandler(this.cbeEscalationRate_SelectedIndexChanged);
            // 
            // rgbAnnuityType
            // 
            this.rgbAnnuityType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "GuarType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eepView.SetIconAlignment(this.rgbAnnuityType, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.rgbAnnuityType.Location = new System.Drawing.Point(5, 28);
            this.rgbAnnuityType.Name = "rgbAnnuityType";
            this.rgbAnnuityType.Size = new System.Drawing.Size(190, 70);
            this.rgbAnnuityType.StyleController = this.lcAnnuityWithdrawal;
            this.rgbAnnuityType.TabIndex = 4;
            this.rgbAnnuityType.SelectedIndexChanged += new System.EventHandler(this.rgbAnnuityType_SelectedIndexChanged);
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgAnnuityWithdrawalDetails});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(674, 421);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgAnnuityWithdrawalDetails
            // 
            this.lcgAnnuityWithdrawalDetails.AllowDrawBackground = false;
            this.lcgAnnuityWithdrawalDetails.CustomizationFormText = "Withdrawal Details";
            this.lcgAnnuityWithdrawalDetails.GroupBordersVisible = false;
            this.lcgAnnuityWithdrawalDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.sliWithdrawalHeading,
            this.lciAnnuityType,
            this.lciEscalationRate,
            this.lciSafeIncome,
            this.emptySpaceItem1,
            this.lciPartner});
            this.lcgAnnuityWithdrawalDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgAnnuityWithdrawalDetails.Name = "lcgAnnuityWithdrawalDetails";
            this.lcgAnnuityWithdrawalDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgAnnuityWithdrawalDetails.Size = new System.Drawing.Size(674, 421);
            this.lcgAnnuityWithdrawalDetails.Text = "Withdrawal Details";
            // 
            // sliWithdrawalHeading
            // 
            this.sliWithdrawalHeading.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.sliWithdrawalHeading.AppearanceItemCaption.Options.UseFont = true;
            this.sliWithdrawalHeading.CustomizationFormText = "Income Required";
            this.sliWithdrawalHeading.Location = new System.Drawing.Point(0, 0);
            this.sliWithdrawalHeading.MaxSize = new System.Drawing.Size(350, 23);
            this.sliWithdrawalHeading.MinSize = new System.Drawing.Size(350, 23);
            this.sliWithdrawalHeading.Name = "sliWithdrawalHeading";
            this.sliWithdrawalHeading.Size = new System.Drawing.Size(674, 23);
            this.sliWithdrawalHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliWithdrawalHeading.Text = "Single or Joint Life";
            this.sliWithdrawalHeading.TextSize = new System.Drawing.Size(88, 13);
            // 
            // lciAnnuityType
            // 
            this.lciAnnuityType.Control = this.rgbAnnuityType;
            this.lciAnnuityType.CustomizationFormText = "Partner";
            this.lciAnnuityType.Location = new System.Drawing.Point(0, 23);
            this.lciAnnuityType.MaxSize = new System.Drawing.Size(200, 80);
            this.lciAnnuityType.MinSize = new System.Drawing.Size(200, 80);
            this.lciAnnuityType.Name = "lciAnnuityType";
            this.lciAnnuityType.Size = new System.Drawing.Size(674, 80);
            this.lciAnnuityType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAnnuityType.Text = "Partner";
            this.lciAnnuityType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAnnuityType.TextSize = new System.Drawing.Size(0, 0);
            this.lciAnnuityType.TextToControlDistance = 0;
            this.lciAnnuityType.TextVisible = false;
            // 
            // lciEscalationRate
            // 
            this.lciEscalationRate.Control = this.cbeEscalationRate;
            this.lciEscalationRate.CustomizationFormText = "Escalation Rate";
            this.lciEscalationRate.Location = new System.Drawing.Point(0, 133);
            this.lciEscalationRate.MaxSize = new System.Drawing.Size(200, 30);
            this.lciEscalationRate.MinSize = new System.Drawing.Size(200, 30);
            this.lciEscalationRate.Name = "lciEscalationRate";
            this.lciEscalationRate.Size = new System.Drawing.Size(674, 30);
            this.lciEscalationRate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEscalationRate.Text = "Escalation Rate %";
            this.lciEscalationRate.TextSize = new System.Drawing.Size(88, 13);
            this.lciEscalationRate.TextToControlDistance = 5;
            // 
            // lciSafeIncome
            // 
            this.lciSafeIncome.Control = this.edtSafeIncome;
            this.lciSafeIncome.CustomizationFormText = "Safe Income";
            this.lciSafeIncome.Location = new System.Drawing.Point(0, 163);
            this.lciSafeIncome.MaxSize = new System.Drawing.Size(200, 30);
            this.lciSafeIncome.MinSize = new System.Drawing.Size(200, 30);
            this.lciSafeIncome.Name = "lciSafeIncome";
            this.lciSafeIncome.Size = new System.Drawing.Size(674, 30);
            this.lciSafeIncome.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSafeIncome.Text = "Safe Income %";
            this.lciSafeIncome.TextSize = new System.Drawing.Size(88, 13);
            this.lciSafeIncome.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 193);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(674, 228);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciPartner
            // 
            this.lciPartner.Control = this.bePartner;
            this.lciPartner.CustomizationFormText = "Partner";
            this.lciPartner.Location = new System.Drawing.Point(0, 103);
            this.lciPartner.MaxSize = new System.Drawing.Size(300, 30);
            this.lciPartner.MinSize = new System.Drawing.Size(300, 30);
            this.lciPartner.Name = "lciPartner";
            this.lciPartner.Size = new System.Drawing.Size(674, 30);
            this.lciPartner.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPartner.Text = "Partner";
            this.lciPartner.TextSize = new System.Drawing.Size(88, 13);
            this.lciPartner.TextToControlDistance = 5;
            // 
            // sobsClients
            // 
            this.sobsClients.DataSource = this.obsView;
            // 
            // GuaranteedWithdrawalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcAnnuityWithdrawal);
            this.Name = "GuaranteedWithdrawalView";
            this.Size = new System.Drawing.Size(674, 421);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAnnuityWithdrawal)).EndInit();
            this.lcAnnuityWithdrawal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bePartner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSafeIncome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeEscalationRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgbAnnuityType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAnnuityWithdrawalDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliWithdrawalHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAnnuityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEscalationRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSafeIncome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPartner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsClients)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
