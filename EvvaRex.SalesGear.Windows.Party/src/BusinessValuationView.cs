/*
 * A WinForms panel, built on DevExpress layout and editors, that shows and edits the valuation
 * object of a party. Activate points one binding source at that object, and every valuation
 * editor, the year field and the explanation memo read and write through it. Three groups start
 * collapsed: own valuation, net asset inputs and earnings yield inputs. A summary group shows the
 * three results as read-only figures beside check boxes that pick the chosen method. The presenter
 * drives the panel through IBusinessValuationView: Activate binds the data, ChosenValuationMethod
 * ticks a box, and DisableAll locks the editors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Party;

namespace EvvaRex.SalesGear.Windows.Party
{
    /// <summary>
    /// Panel for a party's business valuation: the owner's figure, net-asset inputs, earnings-yield
    /// inputs, a read-only summary of each method's result, and the chosen method and valuation
    /// year.
    /// </summary>
    public class BusinessValuationView : BuySellValuationSubjView, IBusinessValuationView
    {
        /// <summary>
        /// Holds obsBusinessValuation and eepBusinessValuation, because both are constructed with
        /// this container, so Dispose releases them through it.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl lciBuySell;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlItem lciInvestor;
        private DevExpress.XtraLayout.LayoutControlItem lciChkTransferFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciTransferFrom;
        /// <summary>
        /// Net asset inputs use the numeric mask C2 and are shown in currency format; each binds to
        /// the property of the same name on the valuation object.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtFixedAssets;
        private DevExpress.XtraEditors.TextEdit edtCurrentAssets;
        private DevExpress.XtraEditors.TextEdit edtCurrentLiabilities;
        private DevExpress.XtraEditors.TextEdit edtLongTermLiabilities;
        /// <summary>
        /// The read-only editors show results from the data and accept no input. EarningsYield and
        /// NetAssetValuation are each bound twice, once in their input group and once in the
        /// summary, so both copies refresh together.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtNVAValueOfEntity;
        private DevExpress.XtraEditors.TextEdit edtAntAnnualEarnings;
        /// <summary>
        /// Uses the percent mask P, unlike the currency masks on the other inputs, and binds to
        /// RateOfReturn.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtFairRateOfReturn;
        private DevExpress.XtraEditors.TextEdit edtEYValueOfEntity;
        private DevExpress.XtraEditors.TextEdit edtSOwnValuation;
        private DevExpress.XtraEditors.TextEdit edtSEarningsYield;
        /// <summary>
        /// Its design-time DataSource is the BusinessValuation type, so the bindings resolve
        /// property names before Activate supplies a real instance. siValuation is bound to the
        /// inherited obsView instead.
        /// </summary>
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsBusinessValuation;
        /// <summary>
        /// Three of these boxes bind EditValue to ChosenValuation with OnPropertyChanged, and each
        /// has its own ValuationMethod member as ValueChecked, so ticking a box writes that member
        /// at once.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEarningsYield;
        private DevExpress.XtraEditors.CheckEdit chkNetAssetValuation;
        private DevExpress.XtraEditors.CheckEdit chkOwnValuation;
        private DevExpress.XtraEditors.TextEdit edtOwnValuation;
        private DevExpress.XtraLayout.LayoutControlItem lciOwnValuation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem lciCurrentLiabilities;
        private DevExpress.XtraLayout.LayoutControlItem lciNAVValueOfEntity;
        private DevExpress.XtraLayout.LayoutControlItem lciAntAnnualEarnings;
        private DevExpress.XtraLayout.LayoutControlItem lciFairRateReturn;
        private DevExpress.XtraLayout.LayoutControlItem lciSOwnValuation;
        private DevExpress.XtraLayout.LayoutControlItem lciOwnValuationChosen;
        private DevExpress.XtraLayout.LayoutControlItem lciNetValuationChosen;
        private DevExpress.XtraLayout.LayoutControlItem lciEarningsYield;
        private DevExpress.XtraLayout.LayoutControlItem lciEarningsYieldChosen;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem5;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem6;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        /// <summary>
        /// Watches obsBusinessValuation and works on editors inside this control; DisableAll sets
        /// its DisableAll flag.
        /// </summary>
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepBusinessValuation;
        private DevExpress.XtraLayout.LayoutControlItem lciEYValueOfEntity;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// The mask "####" and MaxLength 4 limit the year to at most four digits, with no
        /// placeholders shown.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtValuationYear;
        private DevExpress.XtraLayout.LayoutControlItem lciValuationYear;
        /// <summary>
        /// Uses OnPropertyChanged, so IncludeValuation changes as soon as the box toggles rather
        /// than when focus leaves it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceIncluded;
        private DevExpress.XtraLayout.LayoutControlItem lciIncluded;
        /// <summary>
        /// Bound to the Valuation property of the party through obsView, not to the valuation
        /// source.
        /// </summary>
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siValuation;
        private DevExpress.XtraLayout.LayoutControlItem lciBusinessValuation;
        private DevExpress.XtraLayout.SimpleLabelItem sliRequiredNote;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// These editors sit in lcgSuperProfits, whose Visibility is Never, so they are laid out
        /// but not shown.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtCapitalEmployed;
        private DevExpress.XtraEditors.TextEdit edtSPFairRateOfReturn;
        private DevExpress.XtraEditors.TextEdit edtExpectedAnnIncFromCapital;
        private DevExpress.XtraEditors.TextEdit edtSPValueOfEntity;
        private DevExpress.XtraEditors.TextEdit edtNetAssets;
        private DevExpress.XtraLayout.LayoutControlItem lciNetAssets;
        private DevExpress.XtraLayout.LayoutControlItem lciSPValueOfEntity;
        private DevExpress.XtraLayout.LayoutControlItem lciExpectedAnnualIncome;
        private DevExpress.XtraLayout.LayoutControlItem lciSPFairRateOfReturn;
        private DevExpress.XtraLayout.LayoutControlItem lciCapitalEmployed;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSuperProfits;
        private DevExpress.XtraEditors.CheckEdit chkSuperProfits;
        private DevExpress.XtraEditors.TextEdit edtSuperProfits;
        private DevExpress.XtraLayout.LayoutControlItem lciSuperProfits;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSummary;
        private DevExpress.XtraEditors.TextEdit edtSNetAssetValuation;
        private DevExpress.XtraLayout.LayoutControlItem lciSumNetAssetValuation;
        /// <summary>
        /// Bound to OwnValuationSource and limited to 255 characters; whether it is enabled follows
        /// chkOwnValuation.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memValuationMethod;
        private DevExpress.XtraLayout.LayoutControlItem lciValuationMethod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        public BusinessValuationView()
        {
            InitializeComponent();
            // The designer does not raise CheckedChanged for the initial state, so the memo's
            // enabled state is synced once here; later toggles go through
            // chkOwnValuation_CheckedChanged.
            memValuationMethod.Enabled = chkOwnValuation.Checked;
        }

        /// <summary>
        /// Points the valuation editors at the subject's Valuation object; the party-level bindings
        /// are handled by the base class.
        /// </summary>
        public override void Activate(PartyCore subject)
        {
            base.Activate(subject);
            // The base activation runs first so the view's own binding source is set before the
            // nested valuation object is bound.
            if (subject != null)
            {
                // Binding happens only for a non-null subject; with null, the panel keeps whatever
                // valuation it was showing before.
                obsBusinessValuation.DataSource = subject.Valuation;
            }
        }

        /// <summary>
        /// Stored for the presenter to assign; the getter is private so only this view can invoke
        /// it.
        /// </summary>
        public Action<EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod> SetChosenValuationMethod { private get; set; }
        /// <summary>
        /// Disables both the inherited editors and those driven by eepBusinessValuation, which
        /// watches the valuation object rather than the party.
        /// </summary>
        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);
            // Runs after the base call, so the inherited editors and the valuation editors end in
            // the same disabled state. With false, both sets are enabled again.
            eepBusinessValuation.DisableAll=disabled ;
        }
        /// <summary>
        /// Write-only: selecting a method here checks its box, and because the bound boxes push to
        /// ChosenValuation on property change, the data follows the screen.
        /// </summary>
        public EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod ChosenValuationMethod
        {
            set
            {
                // The four method check boxes share RadioGroupIndex 1, so checking one clears the
                // others; a value outside these four cases leaves the current selection untouched.
                switch (value)
                {
                    case EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.NetAssetValuation: chkNetAssetValuation.Checked = true; break;
                    // Example: for EarningsYield, chkEarningsYield becomes checked, and its
                    // binding writes ValuationMethod.EarningsYield to ChosenValuation. The radio
                    // group unticks chkOwnValuation, whose CheckedChanged handler then disables
                    // the memo.
                    case EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.EarningsYield: chkEarningsYield.Checked = true; break;
                    // chkSuperProfits has its ValueChecked set to a string rather than the enum
                    // and has no binding to ChosenValuation, so this case changes only the
                    // on-screen check box, not the bound data.
                    case EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.SuperProfits: chkSuperProfits.Checked = true; break;
                    // Ticking this box raises CheckedChanged, which enables memValuationMethod so
                    // the owner's explanation can be typed.
                    case EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.OwnValuation: chkOwnValuation.Checked = true; break;
                }
            }
        }

        private void lciBuySell_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The explanation memo (bound to OwnValuationSource) is editable only while the owner's
        /// own valuation is the chosen method.
        /// </summary>
        private void chkOwnValuation_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when this box is unticked because a sibling in RadioGroupIndex 1 was
            // ticked, so choosing any other method disables the memo.
            memValuationMethod.Enabled = chkOwnValuation.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the container's components are released here; controls added to Controls are
            // disposed by the base class.
            if( disposing )
            {
                // components is assigned at the start of InitializeComponent. The check covers a
                // Dispose that runs before that assignment.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the container is released, so the base class disposes its own members
            // last.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            this.lciBuySell = new DevExpress.XtraLayout.LayoutControl();
            this.memValuationMethod = new DevExpress.XtraEditors.MemoEdit();
            this.obsBusinessValuation = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.chkSuperProfits = new DevExpress.XtraEditors.CheckEdit();
            this.edtSuperProfits = new DevExpress.XtraEditors.TextEdit();
            this.edtCapitalEmployed = new DevExpress.XtraEditors.TextEdit();
            label1 = new System.Windows.Forms.Label();
            this.edtSPFairRateOfReturn = new DevExpress.XtraEditors.TextEdit();
            this.edtExpectedAnnIncFromCapital = new DevExpress.XtraEditors.TextEdit();
            this.edtSPValueOfEntity = new DevExpress.XtraEditors.TextEdit();
            this.edtNetAssets = new DevExpress.XtraEditors.TextEdit();
            this.siValuation = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.ceIncluded = new DevExpress.XtraEditors.CheckEdit();
            this.txtValuationYear = new DevExpress.XtraEditors.TextEdit();
            this.edtOwnValuation = new DevExpress.XtraEditors.TextEdit();
            this.chkEarningsYield = new DevExpress.XtraEditors.CheckEdit();
            this.edtEYValueOfEntity = new DevExpress.XtraEditors.TextEdit();
            this.chkNetAssetValuation = new DevExpress.XtraEditors.CheckEdit();
            this.edtNVAValueOfEntity = new DevExpress.XtraEditors.TextEdit();
            this.chkOwnValuation = new DevExpress.XtraEditors.CheckEdit();
            this.edtSEarningsYield = new DevExpress.XtraEditors.TextEdit();
            this.edtFairRateOfReturn = new DevExpress.XtraEditors.TextEdit();
            this.edtSNetAssetValuation = new DevExpress.XtraEditors.TextEdit();
            this.edtAntAnnualEarnings = new DevExpress.XtraEditors.TextEdit();
            this.edtCurrentLiabilities = new DevExpress.XtraEditors.TextEdit();
            this.edtFixedAssets = new DevExpress.XtraEditors.TextEdit();
            this.edtSOwnValuation = new DevExpress.XtraEditors.TextEdit();
            this.edtCurrentAssets = new DevExpress.XtraEditors.TextEdit();
            this.edtLongTermLiabilities = new DevExpress.XtraEditors.TextEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciEYValueOfEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFairRateReturn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAntAnnualEarnings = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgSuperProfits = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciNetAssets = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExpectedAnnualIncome = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSPValueOfEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCapitalEmployed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSPFairRateOfReturn = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciNAVValueOfEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCurrentLiabilities = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciOwnValuation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIncluded = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBusinessValuation = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliRequiredNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcgSummary = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleLabelItem5 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleLabelItem6 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciValuationYear = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSuperProfits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSumNetAssetValuation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSOwnValuation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOwnValuationChosen = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEarningsYield = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciValuationMethod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEarningsYieldChosen = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNetValuationChosen = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInvestor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChkTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.eepBusinessValuation = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).BeginInit();
            this.lciBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memValuationMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsBusinessValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuperProfits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSuperProfits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCapitalEmployed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSPFairRateOfReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExpectedAnnIncFromCapital.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSPValueOfEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNetAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncluded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValuationYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOwnValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEarningsYield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEYValueOfEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNetAssetValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNVAValueOfEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOwnValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSEarningsYield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFairRateOfReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSNetAssetValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAntAnnualEarnings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrentLiabilities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFixedAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSOwnValuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrentAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLongTermLiabilities.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEYValueOfEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFairRateReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAntAnnualEarnings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSuperProfits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExpectedAnnualIncome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSPValueOfEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCapitalEmployed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSPFairRateOfReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNAVValueOfEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentLiabilities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOwnValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusinessValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliRequiredNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciValuationYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSuperProfits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSumNetAssetValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSOwnValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOwnValuationChosen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEarningsYield)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciValuationMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEarningsYieldChosen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetValuationChosen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepBusinessValuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.PartyCore);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 403);
            label1.MaximumSize = new System.Drawing.Size(540, 0);
            label1.MinimumSize = new System.Drawing.Size(375, 40);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(533, 40);
            label1.TabIndex = 29;
            label1.Text = "NOTE: Please note that while this information is captured in your underwriting st" +
                "age, it is not considered when underwriting. However, this will be considered w" +
                "hen it underwrites cover above our currently capped limits.";
            // 
            // lciBuySell
            // 
            this.lciBuySell.AllowCustomizationMenu = false;
            this.lciBuySell.Controls.Add(this.memValuationMethod);
            this.lciBuySell.Controls.Add(this.chkSuperProfits);
            this.lciBuySell.Controls.Add(this.edtSuperProfits);
            this.lciBuySell.Controls.Add(this.edtCapitalEmployed);
            this.lciBuySell.Controls.Add(label1);
            this.lciBuySell.Controls.Add(this.edtSPFairRateOfReturn);
            this.lciBuySell.Controls.Add(this.edtExpectedAnnIncFromCapital);
            this.lciBuySell.Controls.Add(this.edtSPValueOfEntity);
            this.lciBuySell.Controls.Add(this.edtNetAssets);
            this.lciBuySell.Controls.Add(this.siValuation);
            this.lciBuySell.Controls.Add(this.ceIncluded);
            this.lciBuySell.Controls.Add(this.txtValuationYear);
            this.lciBuySell.Controls.Add(this.edtOwnValuation);
            this.lciBuySell.Controls.Add(this.chkEarningsYield);
            this.lciBuySell.Controls.Add(this.edtEYValueOfEntity);
            this.lciBuySell.Controls.Add(this.chkNetAssetValuation);
            this.lciBuySell.Controls.Add(this.edtNVAValueOfEntity);
            this.lciBuySell.Controls.Add(this.chkOwnValuation);
            this.lciBuySell.Controls.Add(this.edtSEarningsYield);
            this.lciBuySell.Controls.Add(this.edtFairRateOfReturn);
            this.lciBuySell.Controls.Add(this.edtSNetAssetValuation);
            this.lciBuySell.Controls.Add(this.edtAntAnnualEarnings);
            this.lciBuySell.Controls.Add(this.edtCurrentLiabilities);
            this.lciBuySell.Controls.Add(this.edtFixedAssets);
            this.lciBuySell.Controls.Add(this.edtSOwnValuation);
            this.lciBuySell.Controls.Add(this.edtCurrentAssets);
            this.lciBuySell.Controls.Add(this.edtLongTermLiabilities);
            this.lciBuySell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lciBuySell.Location = new System.Drawing.Point(0, 0);
            this.lciBuySell.Name = "lciBuySell";
            this.lciBuySell.OptionsView.UseSkinIndents = false;
            this.lciBuySell.Root = this.lcgRoot;
            this.lciBuySell.Size = new System.Drawing.Size(711, 473);
            this.lciBuySell.TabIndex = 0;
            this.lciBuySell.Text = "layoutControl1";
            this.lciBuySell.Click += new System.EventHandler(this.lciBuySell_Click);
            // 
            // memValuationMethod
            // 
            this.memValuationMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "OwnValuationSource", true));
            this.memValuationMethod.Location = new System.Drawing.Point(8, 313);
            this.memValuationMethod.MaximumSize = new System.Drawing.Size(540, 0);
            this.memValuationMethod.Name = "memValuationMethod";
            this.memValuationMethod.Properties.MaxLength = 255;
            this.memValuationMethod.Size = new System.Drawing.Size(540, 80);
            this.memValuationMethod.StyleController = this.lciBuySell;
            this.memValuationMethod.TabIndex = 28;
            // 
            // obsBusinessValuation
            // 
            this.obsBusinessValuation.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.BusinessValuation);
            // 
            // chkSuperProfits
            // 
            this.chkSuperProfits.Location = new System.Drawing.Point(293, 263);
            this.chkSuperProfits.Name = "chkSuperProfits";
            this.chkSuperProfits.Properties.Caption = "";
            this.chkSuperProfits.Properties.RadioGroupIndex = 1;
            this.chkSuperProfits.Properties.ValueChecked = "SuperProfits";
            this.chkSuperProfits.Size = new System.Drawing.Size(35, 19);
            this.chkSuperProfits.StyleController = this.lciBuySell;
            this.chkSuperProfits.TabIndex = 16;
            this.chkSuperProfits.TabStop = false;
            // 
            // edtSuperProfits
            // 
            this.edtSuperProfits.Location = new System.Drawing.Point(133, 265);
            this.edtSuperProfits.Name = "edtSuperProfits";
            this.edtSuperProfits.Properties.Mask.EditMask = "C2";
            this.edtSuperProfits.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSuperProfits.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSuperProfits.Properties.ReadOnly = true;
            this.edtSuperProfits.Size = new System.Drawing.Size(135, 20);
            this.edtSuperProfits.StyleController = this.lciBuySell;
            this.edtSuperProfits.TabIndex = 27;
            // 
            // edtCapitalEmployed
            // 
            this.edtCapitalEmployed.Location = new System.Drawing.Point(557, 206);
            this.edtCapitalEmployed.Name = "edtCapitalEmployed";
            this.edtCapitalEmployed.Properties.Mask.EditMask = "C2";
            this.edtCapitalEmployed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtCapitalEmployed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtCapitalEmployed.Size = new System.Drawing.Size(129, 20);
            this.edtCapitalEmployed.StyleController = this.lciBuySell;
            this.edtCapitalEmployed.TabIndex = 26;
            // 
            // edtSPFairRateOfReturn
            // 
            this.edtSPFairRateOfReturn.Location = new System.Drawing.Point(557, 236);
            this.edtSPFairRateOfReturn.Name = "edtSPFairRateOfReturn";
            this.edtSPFairRateOfReturn.Properties.Mask.EditMask = "P";
            this.edtSPFairRateOfReturn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSPFairRateOfReturn.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSPFairRateOfReturn.Size = new System.Drawing.Size(129, 20);
            this.edtSPFairRateOfReturn.StyleController = this.lciBuySell;
            this.edtSPFairRateOfReturn.TabIndex = 25;
            // 
            // edtExpectedAnnIncFromCapital
            // 
            this.edtExpectedAnnIncFromCapital.Location = new System.Drawing.Point(213, 236);
            this.edtExpectedAnnIncFromCapital.Name = "edtExpectedAnnIncFromCapital";
            this.edtExpectedAnnIncFromCapital.Properties.Mask.EditMask = "C2";
            this.edtExpectedAnnIncFromCapital.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtExpectedAnnIncFromCapital.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtExpectedAnnIncFromCapital.Size = new System.Drawing.Size(129, 20);
            this.edtExpectedAnnIncFromCapital.StyleController = this.lciBuySell;
            this.edtExpectedAnnIncFromCapital.TabIndex = 24;
            // 
            // edtSPValueOfEntity
            // 
            this.edtSPValueOfEntity.Location = new System.Drawing.Point(213, 266);
            this.edtSPValueOfEntity.Name = "edtSPValueOfEntity";
            this.edtSPValueOfEntity.Properties.Mask.EditMask = "C2";
            this.edtSPValueOfEntity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSPValueOfEntity.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSPValueOfEntity.Properties.ReadOnly = true;
            this.edtSPValueOfEntity.Size = new System.Drawing.Size(473, 20);
            this.edtSPValueOfEntity.StyleController = this.lciBuySell;
            this.edtSPValueOfEntity.TabIndex = 23;
            // 
            // edtNetAssets
            // 
            this.edtNetAssets.Location = new System.Drawing.Point(213, 206);
            this.edtNetAssets.Name = "edtNetAssets";
            this.edtNetAssets.Properties.Mask.EditMask = "C2";
            this.edtNetAssets.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtNetAssets.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtNetAssets.Size = new System.Drawing.Size(129, 20);
            this.edtNetAssets.StyleController = this.lciBuySell;
            this.edtNetAssets.TabIndex = 22;
            // 
            // siValuation
            // 
            this.siValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Valuation", true));
            this.siValuation.EditValue = "stateIndicator2";
            this.siValuation.Location = new System.Drawing.Point(200, 5);
            this.siValuation.Name = "siValuation";
            this.siValuation.Properties.ReadOnly = false;
            this.siValuation.Size = new System.Drawing.Size(50, 14);
            this.siValuation.StyleController = this.lciBuySell;
            this.siValuation.TabIndex = 20;
            // 
            // ceIncluded
            // 
            this.ceIncluded.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "IncludeValuation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceIncluded.Location = new System.Drawing.Point(5, 5);
            this.ceIncluded.Name = "ceIncluded";
            this.ceIncluded.Properties.Caption = "Include Business Valuation?";
            this.ceIncluded.Size = new System.Drawing.Size(155, 19);
            this.ceIncluded.StyleController = this.lciBuySell;
            this.ceIncluded.TabIndex = 18;
            // 
            // txtValuationYear
            // 
            this.txtValuationYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "ValuationYear", true));
            this.txtValuationYear.Location = new System.Drawing.Point(493, 145);
            this.txtValuationYear.Name = "txtValuationYear";
            this.txtValuationYear.Properties.Mask.EditMask = "####";
            this.txtValuationYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValuationYear.Properties.Mask.ShowPlaceHolders = false;
            this.txtValuationYear.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValuationYear.Properties.MaxLength = 4;
            this.txtValuationYear.Size = new System.Drawing.Size(47, 20);
            this.txtValuationYear.StyleController = this.lciBuySell;
            this.txtValuationYear.TabIndex = 17;
            // 
            // edtOwnValuation
            // 
            this.edtOwnValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "OwnValuation", true));
            this.edtOwnValuation.Location = new System.Drawing.Point(210, 35);
            this.edtOwnValuation.Name = "edtOwnValuation";
            this.edtOwnValuation.Properties.Mask.EditMask = "C2";
            this.edtOwnValuation.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtOwnValuation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtOwnValuation.Size = new System.Drawing.Size(479, 20);
            this.edtOwnValuation.StyleController = this.lciBuySell;
            this.edtOwnValuation.TabIndex = 13;
            // 
            // chkEarningsYield
            // 
            this.chkEarningsYield.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "ChosenValuation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEarningsYield.Location = new System.Drawing.Point(293, 234);
            this.chkEarningsYield.Name = "chkEarningsYield";
            this.chkEarningsYield.Properties.Caption = "";
            this.chkEarningsYield.Properties.RadioGroupIndex = 1;
            this.chkEarningsYield.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.EarningsYield;
            this.chkEarningsYield.Size = new System.Drawing.Size(35, 19);
            this.chkEarningsYield.StyleController = this.lciBuySell;
            this.chkEarningsYield.TabIndex = 15;
            this.chkEarningsYield.TabStop = false;
            // 
            // edtEYValueOfEntity
            // 
            this.edtEYValueOfEntity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "EarningsYield", true));
            this.edtEYValueOfEntity.Location = new System.Drawing.Point(210, 153);
            this.edtEYValueOfEntity.Name = "edtEYValueOfEntity";
            this.edtEYValueOfEntity.Properties.Mask.EditMask = "C2";
            this.edtEYValueOfEntity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtEYValueOfEntity.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtEYValueOfEntity.Properties.ReadOnly = true;
            this.edtEYValueOfEntity.Size = new System.Drawing.Size(479, 20);
            this.edtEYValueOfEntity.StyleController = this.lciBuySell;
            this.edtEYValueOfEntity.TabIndex = 10;
            // 
            // chkNetAssetValuation
            // 
            this.chkNetAssetValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "ChosenValuation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNetAssetValuation.Location = new System.Drawing.Point(293, 205);
            this.chkNetAssetValuation.Name = "chkNetAssetValuation";
            this.chkNetAssetValuation.Properties.Caption = "";
            this.chkNetAssetValuation.Properties.RadioGroupIndex = 1;
            this.chkNetAssetValuation.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.NetAssetValuation;
            this.chkNetAssetValuation.Size = new System.Drawing.Size(35, 19);
            this.chkNetAssetValuation.StyleController = this.lciBuySell;
            this.chkNetAssetValuation.TabIndex = 14;
            this.chkNetAssetValuation.TabStop = false;
            // 
            // edtNVAValueOfEntity
            // 
            this.edtNVAValueOfEntity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "NetAssetValuation", true));
            this.edtNVAValueOfEntity.Location = new System.Drawing.Point(210, 126);
            this.edtNVAValueOfEntity.Name = "edtNVAValueOfEntity";
            this.edtNVAValueOfEntity.Properties.Mask.EditMask = "C2";
            this.edtNVAValueOfEntity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtNVAValueOfEntity.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtNVAValueOfEntity.Properties.ReadOnly = true;
            this.edtNVAValueOfEntity.Size = new System.Drawing.Size(135, 20);
            this.edtNVAValueOfEntity.StyleController = this.lciBuySell;
            this.edtNVAValueOfEntity.TabIndex = 15;
            // 
            // chkOwnValuation
            // 
            this.chkOwnValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "ChosenValuation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOwnValuation.Location = new System.Drawing.Point(293, 175);
            this.chkOwnValuation.Name = "chkOwnValuation";
            this.chkOwnValuation.Properties.Caption = "";
            this.chkOwnValuation.Properties.RadioGroupIndex = 1;
            this.chkOwnValuation.Properties.ValueChecked = EvvaRex.SalesGear.Domain.Party.Info.ValuationMethod.OwnValuation;
            this.chkOwnValuation.Size = new System.Drawing.Size(35, 19);
            this.chkOwnValuation.StyleController = this.lciBuySell;
            this.chkOwnValuation.TabIndex = 13;
            this.chkOwnValuation.TabStop = false;
            this.chkOwnValuation.CheckedChanged += new System.EventHandler(this.chkOwnValuation_CheckedChanged);
            // 
            // edtSEarningsYield
            // 
            this.edtSEarningsYield.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "EarningsYield", true));
            this.edtSEarningsYield.Location = new System.Drawing.Point(133, 235);
            this.edtSEarningsYield.Name = "edtSEarningsYield";
            this.edtSEarningsYield.Properties.Mask.EditMask = "C2";
            this.edtSEarningsYield.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSEarningsYield.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSEarningsYield.Properties.ReadOnly = true;
            this.edtSEarningsYield.Size = new System.Drawing.Size(135, 20);
            this.edtSEarningsYield.StyleController = this.lciBuySell;
            this.edtSEarningsYield.TabIndex = 8;
            // 
            // edtFairRateOfReturn
            // 
            this.edtFairRateOfReturn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "RateOfReturn", true));
            this.edtFairRateOfReturn.Location = new System.Drawing.Point(210, 123);
            this.edtFairRateOfReturn.Name = "edtFairRateOfReturn";
            this.edtFairRateOfReturn.Properties.Mask.EditMask = "P";
            this.edtFairRateOfReturn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtFairRateOfReturn.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtFairRateOfReturn.Size = new System.Drawing.Size(479, 20);
            this.edtFairRateOfReturn.StyleController = this.lciBuySell;
            this.edtFairRateOfReturn.TabIndex = 8;
            // 
            // edtSNetAssetValuation
            // 
            this.edtSNetAssetValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "NetAssetValuation", true));
            this.edtSNetAssetValuation.Location = new System.Drawing.Point(133, 205);
            this.edtSNetAssetValuation.Name = "edtSNetAssetValuation";
            this.edtSNetAssetValuation.Properties.Mask.EditMask = "C2";
            this.edtSNetAssetValuation.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSNetAssetValuation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSNetAssetValuation.Properties.ReadOnly = true;
            this.edtSNetAssetValuation.Size = new System.Drawing.Size(135, 20);
            this.edtSNetAssetValuation.StyleController = this.lciBuySell;
            this.edtSNetAssetValuation.TabIndex = 7;
            // 
            // edtAntAnnualEarnings
            // 
            this.edtAntAnnualEarnings.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "AnnualEarnings", true));
            this.edtAntAnnualEarnings.Location = new System.Drawing.Point(210, 93);
            this.edtAntAnnualEarnings.Name = "edtAntAnnualEarnings";
            this.edtAntAnnualEarnings.Properties.Mask.EditMask = "C2";
            this.edtAntAnnualEarnings.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtAntAnnualEarnings.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtAntAnnualEarnings.Size = new System.Drawing.Size(479, 20);
            this.edtAntAnnualEarnings.StyleController = this.lciBuySell;
            this.edtAntAnnualEarnings.TabIndex = 6;
            // 
            // edtCurrentLiabilities
            // 
            this.edtCurrentLiabilities.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "CurrentLiabilities", true));
            this.edtCurrentLiabilities.Location = new System.Drawing.Point(560, 95);
            this.edtCurrentLiabilities.Name = "edtCurrentLiabilities";
            this.edtCurrentLiabilities.Properties.Mask.EditMask = "C2";
            this.edtCurrentLiabilities.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtCurrentLiabilities.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtCurrentLiabilities.Size = new System.Drawing.Size(140, 20);
            this.edtCurrentLiabilities.StyleController = this.lciBuySell;
            this.edtCurrentLiabilities.TabIndex = 12;
            // 
            // edtFixedAssets
            // 
            this.edtFixedAssets.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "FixedAssets", true));
            this.edtFixedAssets.Location = new System.Drawing.Point(210, 64);
            this.edtFixedAssets.Name = "edtFixedAssets";
            this.edtFixedAssets.Properties.Mask.EditMask = "C2";
            this.edtFixedAssets.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtFixedAssets.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtFixedAssets.Size = new System.Drawing.Size(135, 20);
            this.edtFixedAssets.StyleController = this.lciBuySell;
            this.edtFixedAssets.TabIndex = 6;
            // 
            // edtSOwnValuation
            // 
            this.edtSOwnValuation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "OwnValuationTotal", true));
            this.edtSOwnValuation.Location = new System.Drawing.Point(133, 175);
            this.edtSOwnValuation.Name = "edtSOwnValuation";
            this.edtSOwnValuation.Properties.Mask.EditMask = "C2";
            this.edtSOwnValuation.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtSOwnValuation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtSOwnValuation.Properties.ReadOnly = true;
            this.edtSOwnValuation.Size = new System.Drawing.Size(135, 20);
            this.edtSOwnValuation.StyleController = this.lciBuySell;
            this.edtSOwnValuation.TabIndex = 6;
            // 
            // edtCurrentAssets
            // 
            this.edtCurrentAssets.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "CurrentAssets", true));
            this.edtCurrentAssets.Location = new System.Drawing.Point(210, 95);
            this.edtCurrentAssets.Name = "edtCurrentAssets";
            this.edtCurrentAssets.Properties.Mask.EditMask = "C2";
            this.edtCurrentAssets.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtCurrentAssets.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtCurrentAssets.Size = new System.Drawing.Size(135, 20);
            this.edtCurrentAssets.StyleController = this.lciBuySell;
            this.edtCurrentAssets.TabIndex = 8;
            // 
            // edtLongTermLiabilities
            // 
            this.edtLongTermLiabilities.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsBusinessValuation, "LongTermLiabilities", true));
            this.edtLongTermLiabilities.Location = new System.Drawing.Point(560, 64);
            this.edtLongTermLiabilities.Name = "edtLongTermLiabilities";
            this.edtLongTermLiabilities.Properties.Mask.EditMask = "C2";
            this.edtLongTermLiabilities.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtLongTermLiabilities.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtLongTermLiabilities.Size = new System.Drawing.Size(140, 20);
            this.edtLongTermLiabilities.StyleController = this.lciBuySell;
            this.edtLongTermLiabilities.TabIndex = 11;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.lciIncluded,
            this.lciBusinessValuation,
            this.sliRequiredNote,
            this.lcgSummary,
            this.layoutControlItem1});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(711, 473);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Earnings Yield";
            this.layoutControlGroup1.ExpandButtonVisible = true;
            this.layoutControlGroup1.Expanded = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciEYValueOfEntity,
            this.lciFairRateReturn,
            this.lciAntAnnualEarnings,
            this.lcgSuperProfits});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 88);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(711, 29);
            this.layoutControlGroup1.Text = "Earnings Yield Valuation";
            // 
            // lciEYValueOfEntity
            // 
            this.lciEYValueOfEntity.Control = this.edtEYValueOfEntity;
            this.lciEYValueOfEntity.CustomizationFormText = "Value of Entity";
            this.lciEYValueOfEntity.Location = new System.Drawing.Point(0, 60);
            this.lciEYValueOfEntity.MaxSize = new System.Drawing.Size(350, 30);
            this.lciEYValueOfEntity.MinSize = new System.Drawing.Size(270, 30);
            this.lciEYValueOfEntity.Name = "lciEYValueOfEntity";
            this.lciEYValueOfEntity.Size = new System.Drawing.Size(694, 30);
            this.lciEYValueOfEntity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEYValueOfEntity.Text = "Value of Entity";
            this.lciEYValueOfEntity.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciEYValueOfEntity.TextSize = new System.Drawing.Size(200, 20);
            this.lciEYValueOfEntity.TextToControlDistance = 5;
            // 
            // lciFairRateReturn
            // 
            this.lciFairRateReturn.Control = this.edtFairRateOfReturn;
            this.lciFairRateReturn.CustomizationFormText = "Fair Rate of Return";
            this.lciFairRateReturn.Location = new System.Drawing.Point(0, 30);
            this.lciFairRateReturn.MaxSize = new System.Drawing.Size(350, 30);
            this.lciFairRateReturn.MinSize = new System.Drawing.Size(270, 30);
            this.lciFairRateReturn.Name = "lciFairRateReturn";
            this.lciFairRateReturn.Size = new System.Drawing.Size(694, 30);
            this.lciFairRateReturn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFairRateReturn.Text = "Fair Rate of Return";
            this.lciFairRateReturn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFairRateReturn.TextSize = new System.Drawing.Size(200, 20);
            this.lciFairRateReturn.TextToControlDistance = 5;
            // 
            // lciAntAnnualEarnings
            // 
            this.lciAntAnnualEarnings.Control = this.edtAntAnnualEarnings;
            this.lciAntAnnualEarnings.CustomizationFormText = "Anticipated Annual Earnings (after tax)";
            this.lciAntAnnualEarnings.Location = new System.Drawing.Point(0, 0);
            this.lciAntAnnualEarnings.MaxSize = new System.Drawing.Size(350, 30);
            this.lciAntAnnualEarnings.MinSize = new System.Drawing.Size(270, 30);
            this.lciAntAnnualEarnings.Name = "lciAntAnnualEarnings";
            this.lciAntAnnualEarnings.Size = new System.Drawing.Size(694, 30);
            this.lciAntAnnualEarnings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAntAnnualEarnings.Text = "Anticipated Annual Earnings (After tax)";
            this.lciAntAnnualEarnings.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAntAnnualEarnings.TextSize = new System.Drawing.Size(200, 20);
            this.lciAntAnnualEarnings.TextToControlDistance = 5;
            // 
            // lcgSuperProfits
            // 
            this.lcgSuperProfits.CustomizationFormText = "Super Profits";
            this.lcgSuperProfits.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciNetAssets,
            this.lciExpectedAnnualIncome,
            this.lciSPValueOfEntity,
            this.lciCapitalEmployed,
            this.lciSPFairRateOfReturn});
            this.lcgSuperProfits.Location = new System.Drawing.Point(0, 90);
            this.lcgSuperProfits.Name = "lcgSuperProfits";
            this.lcgSuperProfits.OptionsItemText.TextToControlDistance = 5;
            this.lcgSuperProfits.Size = new System.Drawing.Size(694, 116);
            this.lcgSuperProfits.Text = "Super Profits";
            this.lcgSuperProfits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciNetAssets
            // 
            this.lciNetAssets.Control = this.edtNetAssets;
            this.lciNetAssets.CustomizationFormText = "Net Assets";
            this.lciNetAssets.Location = new System.Drawing.Point(0, 0);
            this.lciNetAssets.MaxSize = new System.Drawing.Size(350, 30);
            this.lciNetAssets.MinSize = new System.Drawing.Size(270, 30);
            this.lciNetAssets.Name = "lciNetAssets";
            this.lciNetAssets.Size = new System.Drawing.Size(344, 30);
            this.lciNetAssets.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNetAssets.Text = "Net Assets";
            this.lciNetAssets.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciNetAssets.TextSize = new System.Drawing.Size(200, 20);
            this.lciNetAssets.TextToControlDistance = 5;
            // 
            // lciExpectedAnnualIncome
            // 
            this.lciExpectedAnnualIncome.Control = this.edtExpectedAnnIncFromCapital;
            this.lciExpectedAnnualIncome.CustomizationFormText = "Expected annual Income from Capital";
            this.lciExpectedAnnualIncome.Location = new System.Drawing.Point(0, 30);
            this.lciExpectedAnnualIncome.MaxSize = new System.Drawing.Size(350, 30);
            this.lciExpectedAnnualIncome.MinSize = new System.Drawing.Size(270, 30);
            this.lciExpectedAnnualIncome.Name = "lciExpectedAnnualIncome";
            this.lciExpectedAnnualIncome.Size = new System.Drawing.Size(344, 30);
            this.lciExpectedAnnualIncome.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExpectedAnnualIncome.Text = "Expected annual Income from Capital";
            this.lciExpectedAnnualIncome.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciExpectedAnnualIncome.TextSize = new System.Drawing.Size(200, 20);
            this.lciExpectedAnnualIncome.TextToControlDistance = 5;
            // 
            // lciSPValueOfEntity
            // 
            this.lciSPValueOfEntity.Control = this.edtSPValueOfEntity;
            this.lciSPValueOfEntity.CustomizationFormText = "layoutControlItem3";
            this.lciSPValueOfEntity.Location = new System.Drawing.Point(0, 60);
            this.lciSPValueOfEntity.MaxSize = new System.Drawing.Size(350, 30);
            this.lciSPValueOfEntity.MinSize = new System.Drawing.Size(270, 30);
            this.lciSPValueOfEntity.Name = "lciSPValueOfEntity";
            this.lciSPValueOfEntity.Size = new System.Drawing.Size(688, 30);
            this.lciSPValueOfEntity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSPValueOfEntity.Text = "Value Of Entity";
            this.lciSPValueOfEntity.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSPValueOfEntity.TextSize = new System.Drawing.Size(200, 20);
            this.lciSPValueOfEntity.TextToControlDistance = 5;
            // 
            // lciCapitalEmployed
            // 
            this.lciCapitalEmployed.Control = this.edtCapitalEmployed;
            this.lciCapitalEmployed.CustomizationFormText = "Capital Employed";
            this.lciCapitalEmployed.Location = new System.Drawing.Point(344, 0);
            this.lciCapitalEmployed.MaxSize = new System.Drawing.Size(350, 30);
            this.lciCapitalEmployed.MinSize = new System.Drawing.Size(270, 30);
            this.lciCapitalEmployed.Name = "lciCapitalEmployed";
            this.lciCapitalEmployed.Size = new System.Drawing.Size(344, 30);
            this.lciCapitalEmployed.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCapitalEmployed.Text = "Capital Employed";
            this.lciCapitalEmployed.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciCapitalEmployed.TextSize = new System.Drawing.Size(200, 20);
            this.lciCapitalEmployed.TextToControlDistance = 5;
            // 
            // lciSPFairRateOfReturn
            // 
            this.lciSPFairRateOfReturn.Control = this.edtSPFairRateOfReturn;
            this.lciSPFairRateOfReturn.CustomizationFormText = "Fair rate of return";
            this.lciSPFairRateOfReturn.Location = new System.Drawing.Point(344, 30);
            this.lciSPFairRateOfReturn.MaxSize = new System.Drawing.Size(350, 30);
            this.lciSPFairRateOfReturn.MinSize = new System.Drawing.Size(270, 30);
            this.lciSPFairRateOfReturn.Name = "lciSPFairRateOfReturn";
            this.lciSPFairRateOfReturn.Size = new System.Drawing.Size(344, 30);
            this.lciSPFairRateOfReturn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSPFairRateOfReturn.Text = "Fair rate of return";
            this.lciSPFairRateOfReturn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSPFairRateOfReturn.TextSize = new System.Drawing.Size(200, 20);
            this.lciSPFairRateOfReturn.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Net Asset Valuation";
            this.layoutControlGroup2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Expanded = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciNAVValueOfEntity,
            this.layoutControlItem17,
            this.lciCurrentLiabilities,
            this.layoutControlItem16,
            this.layoutControlItem4,
            this.emptySpaceItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 59);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(711, 29);
            this.layoutControlGroup2.Text = "Net Asset Valuation";
            // 
            // lciNAVValueOfEntity
            // 
            this.lciNAVValueOfEntity.Control = this.edtNVAValueOfEntity;
            this.lciNAVValueOfEntity.CustomizationFormText = "Value of Entity";
            this.lciNAVValueOfEntity.Location = new System.Drawing.Point(0, 62);
            this.lciNAVValueOfEntity.MaxSize = new System.Drawing.Size(350, 31);
            this.lciNAVValueOfEntity.MinSize = new System.Drawing.Size(270, 31);
            this.lciNAVValueOfEntity.Name = "lciNAVValueOfEntity";
            this.lciNAVValueOfEntity.Size = new System.Drawing.Size(350, 31);
            this.lciNAVValueOfEntity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNAVValueOfEntity.Text = "Value of Entity";
            this.lciNAVValueOfEntity.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciNAVValueOfEntity.TextSize = new System.Drawing.Size(200, 20);
            this.lciNAVValueOfEntity.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.edtCurrentAssets;
            this.layoutControlItem17.CustomizationFormText = "Current Assets";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem17.MaxSize = new System.Drawing.Size(350, 31);
            this.layoutControlItem17.MinSize = new System.Drawing.Size(270, 31);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(350, 31);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem17.Text = "Current Assets";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(200, 20);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // lciCurrentLiabilities
            // 
            this.lciCurrentLiabilities.Control = this.edtCurrentLiabilities;
            this.lciCurrentLiabilities.CustomizationFormText = "Current Liabilities";
            this.lciCurrentLiabilities.Location = new System.Drawing.Point(350, 31);
            this.lciCurrentLiabilities.MaxSize = new System.Drawing.Size(350, 31);
            this.lciCurrentLiabilities.MinSize = new System.Drawing.Size(270, 31);
            this.lciCurrentLiabilities.Name = "lciCurrentLiabilities";
            this.lciCurrentLiabilities.Size = new System.Drawing.Size(355, 31);
            this.lciCurrentLiabilities.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCurrentLiabilities.Text = "Current Liabilities";
            this.lciCurrentLiabilities.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciCurrentLiabilities.TextSize = new System.Drawing.Size(200, 20);
            this.lciCurrentLiabilities.TextToControlDistance = 5;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.edtLongTermLiabilities;
            this.layoutControlItem16.CustomizationFormText = "Long Term Liabilities";
            this.layoutControlItem16.Location = new System.Drawing.Point(350, 0);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(350, 31);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(270, 31);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(355, 31);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.Text = "Long Term Liabilities";
            this.layoutControlItem16.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(200, 20);
            this.layoutControlItem16.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.edtFixedAssets;
            this.layoutControlItem4.CustomizationFormText = "Fixed Assets";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(350, 31);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(270, 31);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(350, 31);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "Fixed Assets";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(200, 20);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(350, 62);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(355, 31);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Own Valuation";
            this.layoutControlGroup3.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup3.ExpandButtonVisible = true;
            this.layoutControlGroup3.Expanded = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciOwnValuation});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 30);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(711, 29);
            this.layoutControlGroup3.Text = "Own Valuation";
            // 
            // lciOwnValuation
            // 
            this.lciOwnValuation.Control = this.edtOwnValuation;
            this.lciOwnValuation.CustomizationFormText = "Value of Entity";
            this.lciOwnValuation.Location = new System.Drawing.Point(0, 0);
            this.lciOwnValuation.MaxSize = new System.Drawing.Size(350, 30);
            this.lciOwnValuation.MinSize = new System.Drawing.Size(270, 30);
            this.lciOwnValuation.Name = "lciOwnValuation";
            this.lciOwnValuation.Size = new System.Drawing.Size(694, 30);
            this.lciOwnValuation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOwnValuation.Text = "Value of Entity";
            this.lciOwnValuation.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciOwnValuation.TextSize = new System.Drawing.Size(200, 20);
            this.lciOwnValuation.TextToControlDistance = 5;
            // 
            // lciIncluded
            // 
            this.lciIncluded.Control = this.ceIncluded;
            this.lciIncluded.CustomizationFormText = "lciIncluded";
            this.lciIncluded.Location = new System.Drawing.Point(0, 0);
            this.lciIncluded.MaxSize = new System.Drawing.Size(165, 29);
            this.lciIncluded.MinSize = new System.Drawing.Size(165, 29);
            this.lciIncluded.Name = "lciIncluded";
            this.lciIncluded.Size = new System.Drawing.Size(165, 30);
            this.lciIncluded.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIncluded.Text = "lciIncluded";
            this.lciIncluded.TextSize = new System.Drawing.Size(0, 0);
            this.lciIncluded.TextToControlDistance = 0;
            this.lciIncluded.TextVisible = false;
            // 
            // lciBusinessValuation
            // 
            this.lciBusinessValuation.Control = this.siValuation;
            this.lciBusinessValuation.CustomizationFormText = "Business Valuation";
            this.lciBusinessValuation.Location = new System.Drawing.Point(195, 0);
            this.lciBusinessValuation.MaxSize = new System.Drawing.Size(60, 24);
            this.lciBusinessValuation.MinSize = new System.Drawing.Size(60, 24);
            this.lciBusinessValuation.Name = "lciBusinessValuation";
            this.lciBusinessValuation.Size = new System.Drawing.Size(60, 30);
            this.lciBusinessValuation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBusinessValuation.Text = "Business Valuation";
            this.lciBusinessValuation.TextSize = new System.Drawing.Size(0, 0);
            this.lciBusinessValuation.TextToControlDistance = 0;
            this.lciBusinessValuation.TextVisible = false;
            // 
            // sliRequiredNote
            // 
            this.sliRequiredNote.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sliRequiredNote.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliRequiredNote.CustomizationFormText = "NOTE: Details only required if quoting for GREENLIGHT Business Cover";
            this.sliRequiredNote.Location = new System.Drawing.Point(255, 0);
            this.sliRequiredNote.MinSize = new System.Drawing.Size(50, 30);
            this.sliRequiredNote.Name = "sliRequiredNote";
            this.sliRequiredNote.Size = new System.Drawing.Size(456, 30);
            this.sliRequiredNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.sliRequiredNote.Text = "NOTE: Details only required if quoting for GREENLIGHT Business Cover";
            this.sliRequiredNote.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.sliRequiredNote.TextSize = new System.Drawing.Size(50, 20);
            this.sliRequiredNote.TrimClientAreaToControl = false;
            // 
            // lcgSummary
            // 
            this.lcgSummary.CustomizationFormText = "Summary";
            this.lcgSummary.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.simpleLabelItem5,
            this.simpleLabelItem6,
            this.lciValuationYear,
            this.lciSuperProfits,
            this.lciSOwnValuation,
            this.lciOwnValuationChosen,
            this.layoutControlItem3,
            this.lciEarningsYield,
            this.lciValuationMethod,
            this.layoutControlItem2,
            this.lciEarningsYieldChosen,
            this.lciSumNetAssetValuation,
            this.lciNetValuationChosen});
            this.lcgSummary.Location = new System.Drawing.Point(0, 117);
            this.lcgSummary.Name = "lcgSummary";
            this.lcgSummary.OptionsItemText.TextToControlDistance = 5;
            this.lcgSummary.Size = new System.Drawing.Size(711, 356);
            this.lcgSummary.Text = "Summary";
            // 
            // simpleLabelItem5
            // 
            this.simpleLabelItem5.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem5.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem5.CustomizationFormText = "Summary of valuation Methods";
            this.simpleLabelItem5.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem5.MaxSize = new System.Drawing.Size(270, 23);
            this.simpleLabelItem5.MinSize = new System.Drawing.Size(270, 23);
            this.simpleLabelItem5.Name = "simpleLabelItem5";
            this.simpleLabelItem5.Size = new System.Drawing.Size(270, 30);
            this.simpleLabelItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.simpleLabelItem5.Text = "Summary of Valuation Methods";
            this.simpleLabelItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem5.TextSize = new System.Drawing.Size(177, 13);
            // 
            // simpleLabelItem6
            // 
            this.simpleLabelItem6.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem6.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem6.AppearanceItemCaption.Options.UseTextOptions = true;
            this.simpleLabelItem6.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.simpleLabelItem6.CustomizationFormText = "Method Chosen";
            this.simpleLabelItem6.Location = new System.Drawing.Point(270, 0);
            this.simpleLabelItem6.MaxSize = new System.Drawing.Size(105, 80);
            this.simpleLabelItem6.MinSize = new System.Drawing.Size(1, 23);
            this.simpleLabelItem6.Name = "simpleLabelItem6";
            this.simpleLabelItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 5, 0, 0);
            this.simpleLabelItem6.Size = new System.Drawing.Size(105, 30);
            this.simpleLabelItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.simpleLabelItem6.Text = "Method Chosen";
            this.simpleLabelItem6.TextSize = new System.Drawing.Size(250, 13);
            // 
            // lciValuationYear
            // 
            this.lciValuationYear.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciValuationYear.AppearanceItemCaption.Options.UseFont = true;
            this.lciValuationYear.Control = this.txtValuationYear;
            this.lciValuationYear.CustomizationFormText = "Valuation Year";
            this.lciValuationYear.Location = new System.Drawing.Point(375, 0);
            this.lciValuationYear.MaxSize = new System.Drawing.Size(167, 110);
            this.lciValuationYear.MinSize = new System.Drawing.Size(167, 30);
            this.lciValuationYear.Name = "lciValuationYear";
            this.lciValuationYear.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.lciValuationYear.Size = new System.Drawing.Size(330, 30);
            this.lciValuationYear.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciValuationYear.Text = "Valuation Year";
            this.lciValuationYear.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciValuationYear.TextSize = new System.Drawing.Size(90, 20);
            this.lciValuationYear.TextToControlDistance = 5;
            // 
            // lciSuperProfits
            // 
            this.lciSuperProfits.Control = this.edtSuperProfits;
            this.lciSuperProfits.CustomizationFormText = "Super Profits";
            this.lciSuperProfits.FillControlToClientArea = false;
            this.lciSuperProfits.Location = new System.Drawing.Point(0, 120);
            this.lciSuperProfits.MaxSize = new System.Drawing.Size(270, 30);
            this.lciSuperProfits.MinSize = new System.Drawing.Size(270, 30);
            this.lciSuperProfits.Name = "lciSuperProfits";
            this.lciSuperProfits.Size = new System.Drawing.Size(270, 30);
            this.lciSuperProfits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSuperProfits.Text = "Super Profits";
            this.lciSuperProfits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSuperProfits.TextSize = new System.Drawing.Size(120, 13);
            this.lciSuperProfits.TextToControlDistance = 5;
            this.lciSuperProfits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciSumNetAssetValuation
            // 
            this.lciSumNetAssetValuation.Control = this.edtSNetAssetValuation;
            this.lciSumNetAssetValuation.CustomizationFormText = "layoutControlItem5";
            this.lciSumNetAssetValuation.Location = new System.Drawing.Point(0, 60);
            this.lciSumNetAssetValuation.MaxSize = new System.Drawing.Size(270, 30);
            this.lciSumNetAssetValuation.MinSize = new System.Drawing.Size(270, 30);
            this.lciSumNetAssetValuation.Name = "lciSumNetAssetValuation";
            this.lciSumNetAssetValuation.Size = new System.Drawing.Size(270, 30);
            this.lciSumNetAssetValuation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSumNetAssetValuation.Text = "Net Asset Valuation";
            this.lciSumNetAssetValuation.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSumNetAssetValuation.TextSize = new System.Drawing.Size(120, 13);
            this.lciSumNetAssetValuation.TextToControlDistance = 5;
            // 
            // lciSOwnValuation
            // 
            this.lciSOwnValuation.Control = this.edtSOwnValuation;
            this.lciSOwnValuation.CustomizationFormText = "Own Valuation";
            this.lciSOwnValuation.Location = new System.Drawing.Point(0, 30);
            this.lciSOwnValuation.MaxSize = new System.Drawing.Size(270, 30);
            this.lciSOwnValuation.MinSize = new System.Drawing.Size(270, 30);
            this.lciSOwnValuation.Name = "lciSOwnValuation";
            this.lciSOwnValuation.Size = new System.Drawing.Size(270, 30);
            this.lciSOwnValuation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSOwnValuation.Text = "Own Valuation";
            this.lciSOwnValuation.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSOwnValuation.TextSize = new System.Drawing.Size(120, 13);
            this.lciSOwnValuation.TextToControlDistance = 5;
            // 
            // lciOwnValuationChosen
            // 
            this.lciOwnValuationChosen.Control = this.chkOwnValuation;
            this.lciOwnValuationChosen.CustomizationFormText = "lciOwnValuationChosen";
            this.lciOwnValuationChosen.Location = new System.Drawing.Point(270, 30);
            this.lciOwnValuationChosen.MaxSize = new System.Drawing.Size(60, 29);
            this.lciOwnValuationChosen.MinSize = new System.Drawing.Size(50, 29);
            this.lciOwnValuationChosen.Name = "lciOwnValuationChosen";
            this.lciOwnValuationChosen.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.lciOwnValuationChosen.Size = new System.Drawing.Size(435, 30);
            this.lciOwnValuationChosen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOwnValuationChosen.Text = "lciOwnValuationChosen";
            this.lciOwnValuationChosen.TextSize = new System.Drawing.Size(0, 0);
            this.lciOwnValuationChosen.TextToControlDistance = 0;
            this.lciOwnValuationChosen.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.chkSuperProfits;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(270, 118);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(60, 29);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(50, 29);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.layoutControlItem3.Size = new System.Drawing.Size(435, 32);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciEarningsYield
            // 
            this.lciEarningsYield.Control = this.edtSEarningsYield;
            this.lciEarningsYield.CustomizationFormText = "Earnings Yield";
            this.lciEarningsYield.Location = new System.Drawing.Point(0, 90);
            this.lciEarningsYield.MaxSize = new System.Drawing.Size(270, 30);
            this.lciEarningsYield.MinSize = new System.Drawing.Size(270, 30);
            this.lciEarningsYield.Name = "lciEarningsYield";
            this.lciEarningsYield.Size = new System.Drawing.Size(270, 30);
            this.lciEarningsYield.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEarningsYield.Text = "Earnings Yield Valuation";
            this.lciEarningsYield.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciEarningsYield.TextSize = new System.Drawing.Size(120, 13);
            this.lciEarningsYield.TextToControlDistance = 5;
            // 
            // lciValuationMethod
            // 
            this.lciValuationMethod.Control = this.memValuationMethod;
            this.lciValuationMethod.CustomizationFormText = "The value of the business was calculated as follows:";
            this.lciValuationMethod.Location = new System.Drawing.Point(0, 150);
            this.lciValuationMethod.MaxSize = new System.Drawing.Size(610, 108);
            this.lciValuationMethod.MinSize = new System.Drawing.Size(610, 108);
            this.lciValuationMethod.Name = "lciValuationMethod";
            this.lciValuationMethod.Size = new System.Drawing.Size(705, 108);
            this.lciValuationMethod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciValuationMethod.Text = "The value of the business was calculated as follows:";
            this.lciValuationMethod.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciValuationMethod.TextSize = new System.Drawing.Size(250, 13);
            this.lciValuationMethod.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = label1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 258);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(543, 40);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(543, 40);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(705, 72);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // lciEarningsYieldChosen
            // 
            this.lciEarningsYieldChosen.Control = this.chkEarningsYield;
            this.lciEarningsYieldChosen.CustomizationFormText = "lciEarningsYieldChosen";
            this.lciEarningsYieldChosen.Location = new System.Drawing.Point(270, 89);
            this.lciEarningsYieldChosen.MaxSize = new System.Drawing.Size(60, 29);
            this.lciEarningsYieldChosen.MinSize = new System.Drawing.Size(50, 29);
            this.lciEarningsYieldChosen.Name = "lciEarningsYieldChosen";
            this.lciEarningsYieldChosen.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.lciEarningsYieldChosen.Size = new System.Drawing.Size(435, 29);
            this.lciEarningsYieldChosen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEarningsYieldChosen.Text = "lciEarningsYieldChosen";
            this.lciEarningsYieldChosen.TextSize = new System.Drawing.Size(0, 0);
            this.lciEarningsYieldChosen.TextToControlDistance = 0;
            this.lciEarningsYieldChosen.TextVisible = false;
            // 
            // lciNetValuationChosen
            // 
            this.lciNetValuationChosen.Control = this.chkNetAssetValuation;
            this.lciNetValuationChosen.CustomizationFormText = "layoutControlItem5";
            this.lciNetValuationChosen.Location = new System.Drawing.Point(270, 60);
            this.lciNetValuationChosen.MaxSize = new System.Drawing.Size(60, 29);
            this.lciNetValuationChosen.MinSize = new System.Drawing.Size(50, 29);
            this.lciNetValuationChosen.Name = "lciNetValuationChosen";
            this.lciNetValuationChosen.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 5, 5, 5);
            this.lciNetValuationChosen.Size = new System.Drawing.Size(435, 29);
            this.lciNetValuationChosen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNetValuationChosen.Text = "lciNetValuationChosen";
            this.lciNetValuationChosen.TextSize = new System.Drawing.Size(0, 0);
            this.lciNetValuationChosen.TextToControlDistance = 0;
            this.lciNetValuationChosen.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(165, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(30, 30);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(30, 30);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(30, 30);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // lciInvestor
            // 
            this.lciInvestor.CustomizationFormText = "Investor:";
            this.lciInvestor.Location = new System.Drawing.Point(0, 0);
            this.lciInvestor.MaxSize = new System.Drawing.Size(280, 0);
            this.lciInvestor.MinSize = new System.Drawing.Size(280, 80);
            this.lciInvestor.Name = "lciInvestor";
            this.lciInvestor.Size = new System.Drawing.Size(631, 80);
            this.lciInvestor.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciInvestor.Text = "Investor:";
            this.lciInvestor.TextSize = new System.Drawing.Size(45, 13);
            this.lciInvestor.TextToControlDistance = 5;
            this.lciInvestor.TrimClientAreaToControl = false;
            // 
            // lciChkTransferFrom
            // 
            this.lciChkTransferFrom.CustomizationFormText = "layoutControlItem1";
            this.lciChkTransferFrom.Location = new System.Drawing.Point(0, 0);
            this.lciChkTransferFrom.MaxSize = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.MinSize = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.Name = "lciChkTransferFrom";
            this.lciChkTransferFrom.Size = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciChkTransferFrom.Text = "lciChkTransferFrom";
            this.lciChkTransferFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciChkTransferFrom.TextToControlDistance = 0;
            this.lciChkTransferFrom.TextVisible = false;
            // 
            // lciTransferFrom
            // 
            this.lciTransferFrom.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciTransferFrom.CustomizationFormText = "lciTransferFrom";
            this.lciTransferFrom.Location = new System.Drawing.Point(145, 0);
            this.lciTransferFrom.Name = "lciTransferFrom";
            this.lciTransferFrom.Size = new System.Drawing.Size(135, 40);
            this.lciTransferFrom.Text = "TransferFrom";
            this.lciTransferFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciTransferFrom.TextToControlDistance = 0;
            this.lciTransferFrom.TextVisible = false;
            this.lciTransferFrom.TrimClientAreaToControl = false;
            // 
            // eepBusinessValuation
            // 
            this.eepBusinessValuation.ContainerControl = this;
            this.eepBusinessValuation.DataSource = this.obsBusinessValuation;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(328, 235);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 13);
            this.labelControl1.StyleController = this.lciBuySell;
            this.labelControl1.TabIndex = 29;
            this.labelControl1.Text = "labelControl1";
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 313);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(721, 143);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // BusinessValuationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lciBuySell);
            this.Name = "BusinessValuationView";
            this.Size = new System.Drawing.Size(711, 473);
            this.Text = "Valuation";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).EndInit();
            this.lciBuySell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memValuationMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsBusinessValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuperProfits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSuperProfits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCapitalEmployed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSPFairRateOfReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtExpectedAnnIncFromCapital.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSPValueOfEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNetAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncluded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValuationYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOwnValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEarningsYield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEYValueOfEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNetAssetValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNVAValueOfEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOwnValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSEarningsYield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFairRateOfReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSNetAssetValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAntAnnualEarnings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrentLiabilities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFixedAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSOwnValuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrentAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLongTermLiabilities.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEYValueOfEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFairRateReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAntAnnualEarnings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSuperProfits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExpectedAnnualIncome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSPValueOfEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCapitalEmployed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSPFairRateOfReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNAVValueOfEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCurrentLiabilities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOwnValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusinessValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliRequiredNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciValuationYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSuperProfits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSumNetAssetValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSOwnValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOwnValuationChosen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEarningsYield)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciValuationMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEarningsYieldChosen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetValuationChosen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepBusinessValuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
