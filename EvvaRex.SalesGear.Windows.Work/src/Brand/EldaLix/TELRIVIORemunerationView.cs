/*
 * Shows and edits three Remuneration objects in a DevExpress layout: upfront, asset and financial
 * planning fee. Each object sits in its own ObjectBindingSource, and the editors bind to
 * Percentage, CalculatedPercentage, FinancialPlanningFee and FPFPremiumOption. Callers pass the
 * objects in through the properties, which also set the edit masks to the agreement's number of
 * decimals. Activate then hides the upfront and asset groups whose source holds no Remuneration,
 * so those properties must be set before Activate for the layout to match. DisableAll sets a
 * disabled flag on each PropertyStateProvider and then resets every binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;


using DevExpress.XtraEditors.DXErrorProvider;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    /// <summary>
    /// Builds on TELRIVIORemunerationViewGen, which supplies obsView, eepView, Activate and
    /// DisableAll used below.
    /// </summary>
    public class TELRIVIORemunerationView : TELRIVIORemunerationViewGen, IOMINVRemunerationView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lcRemuneration;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlGroup lcGrpCommission;
        /// <summary>
        /// The designer sets this source's DataSource to typeof(Remuneration), so the
        /// UpfrontRemuneration getter returns null until a Remuneration instance is assigned.
        /// </summary>
        private ObjectBindingSource obsUpfrontRemuneration;
        /// <summary>
        /// Its DataSource is obsUpfrontRemuneration and its container is this view; DisableAll sets
        /// its DisableAll flag.
        /// </summary>
        private PropertyStateProvider eepUpfrontRemuneration;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRemuneration;
        private DevExpress.XtraEditors.TextEdit teUpfrontRemunerationPerc;
        private DevExpress.XtraLayout.LayoutControlGroup lcgUpfrontRemuneration;
        private DevExpress.XtraEditors.TextEdit teUpfrontRemunerationCalcPerc;
        private ObjectBindingSource obsAssetRemuneration;
        private PropertyStateProvider eepAssetRemuneration;
        private DevExpress.XtraEditors.TextEdit teAssetRemunerationCalcPerc;
        private DevExpress.XtraEditors.TextEdit teAssetRemunerationPerc;
        private DevExpress.XtraLayout.LayoutControlGroup lcgAssetRemuneration;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetRemunerationPerc;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetRemunerationCalcPerc;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.SimpleLabelItem sliVATNote;
        private DevExpress.XtraLayout.SimpleLabelItem sliPercentageNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.SimpleLabelItem sliNoteheading;
        private DevExpress.XtraLayout.LayoutControlItem lcUpfrontRemunerationPerc;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciUpfrontRemunerationCalcPerc;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Holds true for "Amount Payable" and false for "Fund Value", bound to FPFPremiumOption on
        /// the financial planning fee source.
        /// </summary>
        private RadioGroup rgFPFPremOpt;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFinancialPlanningFeeRemuneration;
        private DevExpress.XtraLayout.LayoutControlItem lciFinancialPlanningFeeRemunerationPaymentNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private ObjectBindingSource obsFinancialPlanningFeeRemuneration;
        private PropertyStateProvider eepFinancialPlanningFeeRemuneration;
        private DevExpress.XtraEditors.TextEdit edtFinancialPlanningFee;
        private DevExpress.XtraLayout.LayoutControlItem lciFinancialPlanningFee;
        public TELRIVIORemunerationView()
        {
            InitializeComponent();
        }
        public override void Activate()
        {
            base.Activate();
            // If a source still holds only the designer's type, or was given null, the as-cast
            // fails and its group is hidden. Visibility is decided only here, so later setter
            // calls do not change it until Activate runs again.
            lcgUpfrontRemuneration.Visibility = (this.UpfrontRemuneration != null) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            lcgAssetRemuneration.Visibility = (this.AssetRemuneration != null) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        public Remuneration UpfrontRemuneration
        {
            get { return obsUpfrontRemuneration.DataSource as Remuneration; }
            set
            {
                obsUpfrontRemuneration.DataSource = value;
                if (value != null)
                {
                    // For example, NumberOfDecimals 2 gives the mask P2, so 0.0125 shows as 1.25
                    // percent. A null value leaves the previous mask in place, and the
                    // calculated-percentage editor keeps its designer mask P3.
                    teUpfrontRemunerationPerc.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public Remuneration AssetRemuneration
        {
            get { return obsAssetRemuneration.DataSource as Remuneration; }
            set
            {
                obsAssetRemuneration.DataSource = value;
                if (value != null)
                {
                    // Same rule as the upfront editor: the scaling editor follows the agreement's
                    // decimals, while the calculated editor stays at P3.
                    teAssetRemunerationPerc.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public bool ShowFPFRemuneration
        {
            set
            {
                if (value == true)
                {
                    // Hides or shows the whole group, so both the fee amount editor and the
                    // premium option radio group go with it.
                    this.lcgFinancialPlanningFeeRemuneration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    this.lcgFinancialPlanningFeeRemuneration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        public Remuneration FinancialPlanningFee
        {
            get { return this.obsFinancialPlanningFeeRemuneration.DataSource as Remuneration; }
            set
            {
                this.obsFinancialPlanningFeeRemuneration.DataSource = value;
                if (value != null)
                {
                    // A lowercase c plus the decimal count gives a currency mask; for example, c2
                    // shows 1500 as 1,500.00 in the current culture's currency.
                    this.edtFinancialPlanningFee.Properties.Mask.EditMask = String.Format("c{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public string VATNoteText
        {
            // The label starts with Visibility Never, so setting the text alone does not show it.
            set { sliVATNote.Text = value; }
        }

        #region IOMINVRemunerationView Members

        public bool ShowAdviserFeeNote
        {
            set
            {
                // Shares sliPercentageNote with TrailAdviceFeeText: this setter toggles the
                // label's visibility, and the other replaces its text.
                this.sliPercentageNote.Visibility = (value == true) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        public string TrailAdviceFeeText
        {
            set
            {
                this.sliPercentageNote.Text = value;
            }
        }

        #endregion

        #region IOMINVRemunerationView Members


        public bool? FPFPremiumOption
        {
            get
            {
                // Returns true or false from the selected radio item, and null when the editor
                // holds no bool, for example when nothing is selected.
                return this.rgFPFPremOpt.EditValue as bool?;
            }
            set
            {
            }
        }

        #endregion

        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);

            // The flags are set on the state providers first; the resets that follow refresh the
            // bound editors so the new state appears.
            eepAssetRemuneration.DisableAll = disabled;
            eepFinancialPlanningFeeRemuneration.DisableAll = disabled;
            eepUpfrontRemuneration.DisableAll = disabled;

            // obsView belongs to the base view and is reset together with the three remuneration
            // sources.
            obsView.ResetBindings(false);
            obsUpfrontRemuneration.ResetBindings(false);
            obsAssetRemuneration.ResetBindings(false);
            obsFinancialPlanningFeeRemuneration.ResetBindings(false);
        }




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding sources and state providers created with it, so
            // disposing it releases them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.lcRemuneration = new DevExpress.XtraLayout.LayoutControl();
            this.edtFinancialPlanningFee = new DevExpress.XtraEditors.TextEdit();
            this.obsFinancialPlanningFeeRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.teAssetRemunerationCalcPerc = new DevExpress.XtraEditors.TextEdit();
            this.obsAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.teAssetRemunerationPerc = new DevExpress.XtraEditors.TextEdit();
            this.teUpfrontRemunerationCalcPerc = new DevExpress.XtraEditors.TextEdit();
            this.obsUpfrontRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.teUpfrontRemunerationPerc = new DevExpress.XtraEditors.TextEdit();
            this.rgFPFPremOpt = new DevExpress.XtraEditors.RadioGroup();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgUpfrontRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcUpfrontRemunerationPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciUpfrontRemunerationCalcPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgAssetRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAssetRemunerationPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAssetRemunerationCalcPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliNoteheading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgFinancialPlanningFeeRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciFinancialPlanningFeeRemunerationPaymentNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFinancialPlanningFee = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliPercentageNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliVATNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcGrpCommission = new DevExpress.XtraLayout.LayoutControlGroup();
            this.eepUpfrontRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepFinancialPlanningFeeRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).BeginInit();
            this.lcRemuneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFinancialPlanningFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFinancialPlanningFeeRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationCalcPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationCalcPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgFPFPremOpt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUpfrontRemunerationPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationCalcPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAssetRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationCalcPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliNoteheading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFinancialPlanningFeeRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFinancialPlanningFeeRemunerationPaymentNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFinancialPlanningFee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPercentageNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFinancialPlanningFeeRemuneration)).BeginInit();
            this.SuspendLayout();
            // 
            // lcRemuneration
            // 
            this.lcRemuneration.AllowCustomizationMenu = false;
            this.lcRemuneration.Controls.Add(this.edtFinancialPlanningFee);
            this.lcRemuneration.Controls.Add(this.teAssetRemunerationCalcPerc);
            this.lcRemuneration.Controls.Add(this.teAssetRemunerationPerc);
            this.lcRemuneration.Controls.Add(this.teUpfrontRemunerationCalcPerc);
            this.lcRemuneration.Controls.Add(this.teUpfrontRemunerationPerc);
            this.lcRemuneration.Controls.Add(this.rgFPFPremOpt);
            this.lcRemuneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcRemuneration.Name = "lcRemuneration";
            this.lcRemuneration.OptionsView.UseSkinIndents = false;
            this.lcRemuneration.Root = this.lcgRoot;
            this.lcRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcRemuneration.TabIndex = 30;
            this.lcRemuneration.Text = "layoutControl1";
            // 
            // edtFinancialPlanningFee
            // 
            this.edtFinancialPlanningFee.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsFinancialPlanningFeeRemuneration, "FinancialPlanningFee", true));
            this.edtFinancialPlanningFee.Location = new System.Drawing.Point(369, 143);
            this.edtFinancialPlanningFee.MaximumSize = new System.Drawing.Size(75, 20);
            this.edtFinancialPlanningFee.Name = "edtFinancialPlanningFee";
            this.edtFinancialPlanningFee.Properties.Mask.EditMask = "c";
            this.edtFinancialPlanningFee.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtFinancialPlanningFee.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtFinancialPlanningFee.ShowToolTips = false;
            this.edtFinancialPlanningFee.Size = new System.Drawing.Size(75, 20);
            this.edtFinancialPlanningFee.StyleController = this.lcRemuneration;
            this.edtFinancialPlanningFee.TabIndex = 31;
            // 
            // obsFinancialPlanningFeeRemuneration
            // 
            this.obsFinancialPlanningFeeRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // teAssetRemunerationCalcPerc
            // 
            this.teAssetRemunerationCalcPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "CalculatedPercentage", true));
            this.teAssetRemunerationCalcPerc.Location = new System.Drawing.Point(379, 68);
            this.teAssetRemunerationCalcPerc.Name = "teAssetRemunerationCalcPerc";
            this.teAssetRemunerationCalcPerc.Properties.Mask.EditMask = "P3";
            this.teAssetRemunerationCalcPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAssetRemunerationCalcPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAssetRemunerationCalcPerc.Size = new System.Drawing.Size(65, 20);
            this.teAssetRemunerationCalcPerc.StyleController = this.lcRemuneration;
            this.teAssetRemunerationCalcPerc.TabIndex = 54;
            // 
            // obsAssetRemuneration
            // 
            this.obsAssetRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // teAssetRemunerationPerc
            // 
            this.teAssetRemunerationPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "Percentage", true));
            this.teAssetRemunerationPerc.Location = new System.Drawing.Point(379, 38);
            this.teAssetRemunerationPerc.Name = "teAssetRemunerationPerc";
            this.teAssetRemunerationPerc.Properties.Mask.EditMask = "P2";
            this.teAssetRemunerationPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAssetRemunerationPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAssetRemunerationPerc.Size = new System.Drawing.Size(65, 20);
            this.teAssetRemunerationPerc.StyleController = this.lcRemuneration;
            this.teAssetRemunerationPerc.TabIndex = 52;
            // 
            // teUpfrontRemunerationCalcPerc
            // 
            this.teUpfrontRemunerationCalcPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsUpfrontRemuneration, "CalculatedPercentage", true));
            this.teUpfrontRemunerationCalcPerc.Location = new System.Drawing.Point(143, 68);
            this.teUpfrontRemunerationCalcPerc.Name = "teUpfrontRemunerationCalcPerc";
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.EditMask = "P3";
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teUpfrontRemunerationCalcPerc.Size = new System.Drawing.Size(65, 20);
            this.teUpfrontRemunerationCalcPerc.StyleController = this.lcRemuneration;
            this.teUpfrontRemunerationCalcPerc.TabIndex = 51;
            // 
            // obsUpfrontRemuneration
            // 
            this.obsUpfrontRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // teUpfrontRemunerationPerc
            // 
            this.teUpfrontRemunerationPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsUpfrontRemuneration, "Percentage", true));
            this.teUpfrontRemunerationPerc.Location = new System.Drawing.Point(143, 38);
            this.teUpfrontRemunerationPerc.Name = "teUpfrontRemunerationPerc";
            this.teUpfrontRemunerationPerc.Properties.Mask.EditMask = "P2";
            this.teUpfrontRemunerationPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teUpfrontRemunerationPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teUpfrontRemunerationPerc.Size = new System.Drawing.Size(65, 20);
            this.teUpfrontRemunerationPerc.StyleController = this.lcRemuneration;
            this.teUpfrontRemunerationPerc.TabIndex = 49;
            // 
            // rgFPFPremOpt
            // 
            this.rgFPFPremOpt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsFinancialPlanningFeeRemuneration, "FPFPremiumOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N2"));
            this.rgFPFPremOpt.Location = new System.Drawing.Point(369, 173);
            this.rgFPFPremOpt.MaximumSize = new System.Drawing.Size(130, 0);
            this.rgFPFPremOpt.Name = "rgFPFPremOpt";
            this.rgFPFPremOpt.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgFPFPremOpt.Properties.Appearance.Options.UseBackColor = true;
            this.rgFPFPremOpt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgFPFPremOpt.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Amount Payable"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Fund Value")});
            this.rgFPFPremOpt.Size = new System.Drawing.Size(118, 45);
            this.rgFPFPremOpt.StyleController = this.lcRemuneration;
            this.rgFPFPremOpt.TabIndex = 33;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgRemuneration});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(786, 366);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgRemuneration
            // 
            this.lcgRemuneration.AllowDrawBackground = false;
            this.lcgRemuneration.CustomizationFormText = "Remuneration";
            this.lcgRemuneration.GroupBordersVisible = false;
            this.lcgRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgUpfrontRemuneration,
            this.emptySpaceItem9,
            this.emptySpaceItem10,
            this.lcgAssetRemuneration,
            this.emptySpaceItem5,
            this.emptySpaceItem8,
            this.sliNoteheading,
            this.emptySpaceItem2,
            this.lcgFinancialPlanningFeeRemuneration,
            this.emptySpaceItem7,
            this.emptySpaceItem3,
            this.sliPercentageNote,
            this.sliVATNote});
            this.lcgRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcgRemuneration.Name = "lcgRemuneration";
            this.lcgRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcgRemuneration.Text = "Remuneration";
            // 
            // lcgUpfrontRemuneration
            // 
            this.lcgUpfrontRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgUpfrontRemuneration.AppearanceGroup.Options.UseFont = true;
            this.lcgUpfrontRemuneration.AppearanceGroup.Options.UseTextOptions = true;
            this.lcgUpfrontRemuneration.CustomizationFormText = "As-and-when advice fee";
            this.lcgUpfrontRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUpfrontRemunerationPerc,
            this.emptySpaceItem1,
            this.lciUpfrontRemunerationCalcPerc});
            this.lcgUpfrontRemuneration.Location = new System.Drawing.Point(0, 10);
            this.lcgUpfrontRemuneration.Name = "lcgUpfrontRemuneration";
            this.lcgUpfrontRemuneration.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.lcgUpfrontRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgUpfrontRemuneration.Size = new System.Drawing.Size(216, 86);
            this.lcgUpfrontRemuneration.Text = "As-and-when advice fee";
            // 
            // lcUpfrontRemunerationPerc
            // 
            this.lcUpfrontRemunerationPerc.Control = this.teUpfrontRemunerationPerc;
            this.lcUpfrontRemunerationPerc.CustomizationFormText = "Scaling %";
            this.lcUpfrontRemunerationPerc.Location = new System.Drawing.Point(20, 0);
            this.lcUpfrontRemunerationPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.Name = "lcUpfrontRemunerationPerc";
            this.lcUpfrontRemunerationPerc.Size = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcUpfrontRemunerationPerc.Text = "Scaling %";
            this.lcUpfrontRemunerationPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcUpfrontRemunerationPerc.TextSize = new System.Drawing.Size(110, 13);
            this.lcUpfrontRemunerationPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(20, 30);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(20, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(20, 60);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciUpfrontRemunerationCalcPerc
            // 
            this.lciUpfrontRemunerationCalcPerc.Control = this.teUpfrontRemunerationCalcPerc;
            this.lciUpfrontRemunerationCalcPerc.CustomizationFormText = "% of Amount Payable";
            this.lciUpfrontRemunerationCalcPerc.Location = new System.Drawing.Point(20, 30);
            this.lciUpfrontRemunerationCalcPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.Name = "lciUpfrontRemunerationCalcPerc";
            this.lciUpfrontRemunerationCalcPerc.Size = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciUpfrontRemunerationCalcPerc.Text = "% of Amount Payable";
            this.lciUpfrontRemunerationCalcPerc.TextSize = new System.Drawing.Size(110, 20);
            this.lciUpfrontRemunerationCalcPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 249);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(5, 0);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(5, 10);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(5, 46);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 295);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(5, 0);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(5, 10);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(786, 10);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.Text = "emptySpaceItem10";
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgAssetRemuneration
            // 
            this.lcgAssetRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgAssetRemuneration.AppearanceGroup.Options.UseFont = true;
            this.lcgAssetRemuneration.CustomizationFormText = "lcgAssetRemuneration";
            this.lcgAssetRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAssetRemunerationPerc,
            this.lciAssetRemunerationCalcPerc,
            this.emptySpaceItem6});
            this.lcgAssetRemuneration.Location = new System.Drawing.Point(236, 10);
            this.lcgAssetRemuneration.Name = "lcgAssetRemuneration";
            this.lcgAssetRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgAssetRemuneration.Size = new System.Drawing.Size(259, 86);
            this.lcgAssetRemuneration.Text = "Ongoing advice fee";
            // 
            // lciAssetRemunerationPerc
            // 
            this.lciAssetRemunerationPerc.Control = this.teAssetRemunerationPerc;
            this.lciAssetRemunerationPerc.CustomizationFormText = "layoutControlItem1";
            this.lciAssetRemunerationPerc.Location = new System.Drawing.Point(20, 0);
            this.lciAssetRemunerationPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationPerc.Name = "lciAssetRemunerationPerc";
            this.lciAssetRemunerationPerc.Size = new System.Drawing.Size(233, 30);
            this.lciAssetRemunerationPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAssetRemunerationPerc.Text = "Scaling %";
            this.lciAssetRemunerationPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAssetRemunerationPerc.TextSize = new System.Drawing.Size(110, 13);
            this.lciAssetRemunerationPerc.TextToControlDistance = 5;
            // 
            // lciAssetRemunerationCalcPerc
            // 
            this.lciAssetRemunerationCalcPerc.Control = this.teAssetRemunerationCalcPerc;
            this.lciAssetRemunerationCalcPerc.CustomizationFormText = "layoutControlItem3";
            this.lciAssetRemunerationCalcPerc.Location = new System.Drawing.Point(20, 30);
            this.lciAssetRemunerationCalcPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationCalcPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationCalcPerc.Name = "lciAssetRemunerationCalcPerc";
            this.lciAssetRemunerationCalcPerc.Size = new System.Drawing.Size(233, 30);
            this.lciAssetRemunerationCalcPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAssetRemunerationCalcPerc.Text = "% of Fund Value";
            this.lciAssetRemunerationCalcPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAssetRemunerationCalcPerc.TextSize = new System.Drawing.Size(110, 13);
            this.lciAssetRemunerationCalcPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(20, 0);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(20, 10);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(20, 60);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(216, 10);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(20, 10);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(1, 10);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(20, 86);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(786, 10);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliNoteheading
            // 
            this.sliNoteheading.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.sliNoteheading.AppearanceItemCaption.Options.UseFont = true;
            this.sliNoteheading.CustomizationFormText = "NOTE:";
            this.sliNoteheading.Location = new System.Drawing.Point(0, 226);
            this.sliNoteheading.Name = "sliNoteheading";
            this.sliNoteheading.Size = new System.Drawing.Size(786, 23);
            this.sliNoteheading.Text = "NOTE:";
            this.sliNoteheading.TextSize = new System.Drawing.Size(395, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 305);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(786, 61);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgFinancialPlanningFeeRemuneration
            // 
            this.lcgFinancialPlanningFeeRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgFinancialPlanningFeeRemuneration.AppearanceGroup.Options.UseFont = true;
            this.lcgFinancialPlanningFeeRemuneration.CustomizationFormText = "Financial Planning Fee";
            this.lcgFinancialPlanningFeeRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciFinancialPlanningFeeRemunerationPaymentNote,
            this.lciFinancialPlanningFee});
            this.lcgFinancialPlanningFeeRemuneration.Location = new System.Drawing.Point(0, 115);
            this.lcgFinancialPlanningFeeRemuneration.Name = "lcgFinancialPlanningFeeRemuneration";
            this.lcgFinancialPlanningFeeRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgFinancialPlanningFeeRemuneration.Size = new System.Drawing.Size(495, 111);
            this.lcgFinancialPlanningFeeRemuneration.Text = "Financial Planning Fee";
            // 
            // lciFinancialPlanningFeeRemunerationPaymentNote
            // 
            this.lciFinancialPlanningFeeRemunerationPaymentNote.Control = this.rgFPFPremOpt;
            this.lciFinancialPlanningFeeRemunerationPaymentNote.CustomizationFormText = "Should the Financial Planning Fee from the, ";
            this.lciFinancialPlanningFeeRemunerationPaymentNote.Location = new System.Drawing.Point(0, 30);
            this.lciFinancialPlanningFeeRemunerationPaymentNote.MaxSize = new System.Drawing.Size(489, 55);
            this.lciFinancialPlanningFeeRemunerationPaymentNote.MinSize = new System.Drawing.Size(459, 50);
            this.lciFinancialPlanningFeeRemunerationPaymentNote.Name = "lciFinancialPlanningFeeRemunerationPaymentNote";
            this.lciFinancialPlanningFeeRemunerationPaymentNote.Size = new System.Drawing.Size(489, 55);
            this.lciFinancialPlanningFeeRemunerationPaymentNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFinancialPlanningFeeRemunerationPaymentNote.Text = "Paid from Amount Payable OR Fund Value?";
            this.lciFinancialPlanningFeeRemunerationPaymentNote.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFinancialPlanningFeeRemunerationPaymentNote.TextSize = new System.Drawing.Size(356, 13);
            this.lciFinancialPlanningFeeRemunerationPaymentNote.TextToControlDistance = 5;
            this.lciFinancialPlanningFeeRemunerationPaymentNote.TrimClientAreaToControl = false;
            // 
            // lciFinancialPlanningFee
            // 
            this.lciFinancialPlanningFee.Control = this.edtFinancialPlanningFee;
            this.lciFinancialPlanningFee.CustomizationFormText = "Please specify a Financial Planning Fee amount:";
            this.lciFinancialPlanningFee.Location = new System.Drawing.Point(0, 0);
            this.lciFinancialPlanningFee.MaxSize = new System.Drawing.Size(489, 30);
            this.lciFinancialPlanningFee.MinSize = new System.Drawing.Size(489, 30);
            this.lciFinancialPlanningFee.Name = "lciFinancialPlanningFee";
            this.lciFinancialPlanningFee.Size = new System.Drawing.Size(489, 30);
            this.lciFinancialPlanningFee.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFinancialPlanningFee.Text = "Please specify a Financial Planning Fee amount:";
            this.lciFinancialPlanningFee.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFinancialPlanningFee.TextSize = new System.Drawing.Size(356, 13);
            this.lciFinancialPlanningFee.TextToControlDistance = 5;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 96);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(495, 19);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(495, 10);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(291, 216);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliPercentageNote
            // 
            this.sliPercentageNote.CustomizationFormText = "Asset Remuneration Fee percentage is the same for Once-Off and Regular investment" +
                "s.";
            this.sliPercentageNote.Location = new System.Drawing.Point(5, 249);
            this.sliPercentageNote.MaxSize = new System.Drawing.Size(0, 23);
            this.sliPercentageNote.MinSize = new System.Drawing.Size(405, 23);
            this.sliPercentageNote.Name = "sliPercentageNote";
            this.sliPercentageNote.Size = new System.Drawing.Size(781, 23);
            this.sliPercentageNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliPercentageNote.Text = "Ongoing advice fee percentage is the same for lump sum and regular investments.";
            this.sliPercentageNote.TextSize = new System.Drawing.Size(395, 13);
            // 
            // sliVATNote
            // 
            this.sliVATNote.CustomizationFormText = "All Remuneration Fee percentages are VAT inclusive.";
            this.sliVATNote.Location = new System.Drawing.Point(5, 272);
            this.sliVATNote.Name = "sliVATNote";
            this.sliVATNote.Size = new System.Drawing.Size(781, 23);
            this.sliVATNote.Text = "All Remuneration Fee percentages are VAT inclusive.";
            this.sliVATNote.TextSize = new System.Drawing.Size(395, 13);
            this.sliVATNote.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcGrpCommission
            // 
            this.lcGrpCommission.CustomizationFormText = "Commission";
            this.lcGrpCommission.Location = new System.Drawing.Point(0, 0);
            this.lcGrpCommission.Name = "lcGrpCommission";
            this.lcGrpCommission.OptionsItemText.TextToControlDistance = 5;
            this.lcGrpCommission.Size = new System.Drawing.Size(610, 163);
            this.lcGrpCommission.Text = "Commission";
            // 
            // eepUpfrontRemuneration
            // 
            this.eepUpfrontRemuneration.ContainerControl = this;
            this.eepUpfrontRemuneration.DataSource = this.obsUpfrontRemuneration;
            // 
            // eepAssetRemuneration
            // 
            this.eepAssetRemuneration.ContainerControl = this;
            this.eepAssetRemuneration.DataSource = this.obsAssetRemuneration;
            // 
            // eepFinancialPlanningFeeRemuneration
            // 
            this.eepFinancialPlanningFeeRemuneration.ContainerControl = this;
            this.eepFinancialPlanningFeeRemuneration.DataSource = this.obsFinancialPlanningFeeRemuneration;
            // 
            // TELRIVIORemunerationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcRemuneration);
            this.Name = "TELRIVIORemunerationView";
            this.Size = new System.Drawing.Size(786, 366);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).EndInit();
            this.lcRemuneration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtFinancialPlanningFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFinancialPlanningFeeRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationCalcPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationCalcPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgFPFPremOpt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUpfrontRemunerationPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationCalcPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAssetRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationCalcPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliNoteheading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFinancialPlanningFeeRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFinancialPlanningFeeRemunerationPaymentNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFinancialPlanningFee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPercentageNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFinancialPlanningFeeRemuneration)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
