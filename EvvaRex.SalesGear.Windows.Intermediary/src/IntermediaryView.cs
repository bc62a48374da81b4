/*
 * Provides a DevExpress editor for one intermediary record. Editors bind through three binding
 * sources: obsView for the intermediary itself, obsSalesCenter chained to its SalesOffice, and
 * obsCommPaymentOption, which Activate points at the subject's CommissionPaymentOption. The
 * presenter fills the pick lists through write-only properties and supplies callbacks for person
 * lookup, info tips and the connection test, which the button handlers invoke. The XPlan password
 * has no data binding: obsView_CurrentChanged decrypts it into its editor, and edtXPlanPwd_Leave
 * encrypts it back onto the current intermediary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// Editor for one intermediary record, bound through obsView, with the linked sales office and
    /// commission payment option edited through their own binding sources.
    /// </summary>
    public class IntermediaryView : IntermediaryViewGen, IIntermediaryView
    {
        private IContainer components;
        private LayoutControl lcIntermediary;
        private LayoutControlGroup lcgRoot;
        private ObjectBindingSource obsSalesCenter;
        /// <summary>
        /// Numeric mask "000000", so the code is entered as digits only.
        /// </summary>
        private TextEdit teIMedCode;
        private ButtonEdit edtSelectIntermediaryName;
        private ComboBoxEdit cbeChannel;
        private TextEdit teDefaultComm;
        private ComboBoxEdit cbeCommissionFrequency;
        private TextEdit teAccreditationNo;
        private TextEdit teBranchName;
        private ComboBoxEdit cbeBrokerType;
        private ComboBoxEdit cbeBankBrokertype;
        private ComboBoxEdit cbeSalesOffice;
        private ComboBoxEdit cbeTerritory;
        private TextEdit teExternalPrefix;
        private RadioGroup rgImedType;
        private CheckEdit ceElecSubmission;
        /// <summary>
        /// MaxLength 4 limits the sales centre code to four characters.
        /// </summary>
        private TextEdit teSalesCentreCode;
        private ButtonEdit beSalesManager;
        private ButtonEdit beSubmitter;
        /// <summary>
        /// Drives field state for the sales-office editors from obsSalesCenter.
        /// </summary>
        private PropertyStateProvider pspSalesCenter;
        private TextEdit teSubmitterBranchName;
        private ComboBoxEdit cbeRegion;
        private TextEdit teBrokerageName;
        private TabbedControlGroup tcgIntermediary;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem lciImedType;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem lciElecSubmission;
        private LayoutControlItem lciSalesCentreCode;
        private LayoutControlItem lciIntermediaryName;
        private LayoutControlItem lciSalesOffice;
        private LayoutControlItem lciDefaultCommission;
        private LayoutControlItem lciCommissionFrequency;
        private LayoutControlItem lciAccreditationNo;
        private LayoutControlItem lciExternalPrefix;
        private LayoutControlGroup lcgSalesOffice;
        private LayoutControlItem lciBrokerType;
        private LayoutControlItem lciBankBrokerType;
        private LayoutControlItem lciTerritory;
        private LayoutControlItem lciSalesManager;
        private LayoutControlItem lciBranchName;
        private LayoutControlItem lciChannel;
        private LayoutControlItem lciRegion;
        private LayoutControlGroup lcgSubmitter;
        private LayoutControlItem lciSubmitter;
        private LayoutControlItem lciSubmitterBranchName;
        private LayoutControlItem lciBrokerageName;
        private LayoutControlGroup lcgSalesOffice2;
        private TextEdit textEdit1;
        private LayoutControlItem lciOtherRegion;
        private GroupControl groupControl1;
        private LayoutControlGroup lcgInterfaceSettings;
        private LayoutControlItem lciXPlan;
        private EmptySpaceItem emptySpaceItem2;
        private LabelControl labelControl5;
        /// <summary>
        /// The only XPlan editor without a data binding; the two password handlers keep it and
        /// XPlanPwd in step.
        /// </summary>
        private TextEdit edtXPlanURL;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private TextEdit edtXPlanUser;
        private TextEdit edtXPlanPwd;
        private CheckEdit chkUseProxy;
        private ComboBoxEdit cbeGroupScheme;
        private LayoutControlItem lciGroupScheme;
        private Label lblGroupScheme;
        private LayoutControlItem lciGroupSchemelbl;
        /// <summary>
        /// A regex mask of one to six letters or digits, plus MaxLength 6, bounds the code on
        /// entry.
        /// </summary>
        private TextEdit teRMMBrokerCode;
        private LayoutControlItem lciRMMBrokerCode;
        private EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Bound to UpfrontPercentage of the payment option with a whole-percent mask.
        /// </summary>
        private TextEdit edtImmediate;
        /// <summary>
        /// Bound to AsAndWhenPercentage of the payment option with a whole-percent mask.
        /// </summary>
        private TextEdit edtAsAndWhen;
        /// <summary>
        /// The 5 Years and Full Commission Term boxes share RadioGroupIndex 2, so they act as one
        /// radio pair over AsAndWhenCommissionPaidOver; each writes its own ValueChecked enum
        /// value.
        /// </summary>
        private CheckEdit chkFiveYears;
        private CheckEdit chkFullCommissionTerm;
        /// <summary>
        /// Upfront, As and When and Combination share RadioGroupIndex 1 over
        /// ChosenCommissionPaymentOption, so checking one stores its CommissionPaymentOptionType
        /// and clears the others.
        /// </summary>
        private CheckEdit chkCombination;
        private CheckEdit chkAsAndWhen;
        private CheckEdit chkUpfrontCommission;
        private LayoutControlGroup lcgRiskCommissionOptions;
        private LayoutControlItem lcUpfrontCommission;
        private LayoutControlItem lcAsAndWhen;
        private LayoutControlItem lcCombination;
        private LayoutControlItem lcFullCommissionTerm;
        private LayoutControlItem lcFiveYears;
        private LayoutControlItem lcCombinationAsAndWhen;
        private LayoutControlItem lcImmediate;
        private LabelControl lblPaidOver;
        private LayoutControlItem layoutControlItem2;
        private ObjectBindingSource obsCommPaymentOption;
        /// <summary>
        /// Drives field state for the payment-option editors from obsCommPaymentOption.
        /// </summary>
        private PropertyStateProvider pspCommPaymentOption;
        private SimpleButton sbUpfrontCommissionInfo;
        private LayoutControlItem lcUpfrontCommissionInfo;
        private SimpleButton sbCombinationInfo;
        private SimpleButton sbFiveYearsInfo;
        private SimpleButton sbFullCommissionTermInfo;
        private LayoutControlItem lcFullCommissionTermInfo;
        private LayoutControlItem lcFiveYearsInfo;
        private LayoutControlItem lcCombinationInfo;
        private EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// Bound to the same CommissionFrequency as cbeCommissionFrequency, so whichever group is
        /// visible edits one value.
        /// </summary>
        private ComboBoxEdit cbeCOCommissionFrequency;
        /// <summary>
        /// Bound to the same DefaultCommission as teDefaultComm.
        /// </summary>
        private TextEdit teCODefaultComm;
        private LayoutControlItem lciCODefaultCommission;
        private LayoutControlItem lciCOCommissionFrequency;
        private LayoutControlGroup lcgStdCommmissionFields;
        private SimpleButton btnTestConnection;

        public IntermediaryView()
        {
            // Must run first, because the AddItems calls below need the editors it creates.
            InitializeComponent();
            // Both commission frequency lists offer only Monthly and Yearly.
            cbeCommissionFrequency.AddItems(new Frequency[] { Frequencies.Monthly, Frequencies.Yearly });
            cbeCOCommissionFrequency.AddItems(new Frequency[] { Frequencies.Monthly, Frequencies.Yearly });
            // Broker type, group scheme, bank broker type and intermediary type lists come from
            // their static Items collections, not from the presenter.
            cbeBrokerType.AddItems<BrokerType>(BrokerTypes.Items);
            cbeGroupScheme.AddItems<GroupSchemeType>(GroupSchemeTypes.Items);
            cbeBankBrokertype.AddItems<BankBrokerType>(BankBrokerTypes.Items);
            rgImedType.AddItems<IntermediaryType>(IntermediaryTypes.Items);
            // Chaining obsSalesCenter to obsView's SalesOffice makes every sales-office editor
            // follow the current intermediary's office. Without it they stay bound to the
            // design-time type only.
            obsSalesCenter.DataSource = obsView;
            obsSalesCenter.DataMember = "SalesOffice";
        }

        /// <summary>
        /// The commission payment option is not reached through obsView, so it has to be repointed
        /// for each subject.
        /// </summary>
        public override void Activate(Domain.Intermediary.Intermediary subject)
        {
            base.Activate(subject);
            // With a null subject the payment option source keeps whatever it held before.
            if (subject != null)
            {
                // Reassigning the DataSource replaces the design-time CommissionPaymentOption type
                // with the live object, so the risk-commission editors show this subject's values.
                obsCommPaymentOption.DataSource = subject.CommissionPaymentOption;
            }
        }

        /// <summary>
        /// Only relabels the standard commission field; the risk-commission group has its own
        /// caption.
        /// </summary>
        public string CommissionText
        {
            set { lciDefaultCommission.Text = value; }
        }

        public IEntityCollection<SalesOffice> SalesOffices
        {
            // The office list is sorted and its text editor is disabled, so the user can only pick
            // an office from the items supplied here.
            set { cbeSalesOffice.AddItems<SalesOffice>(value); }
        }

        /// <summary>
        /// Invoked by the Down button of a person editor, with that editor's role.
        /// </summary>
        public Action<PersonRole> SelectPerson { get; set; }

        /// <summary>
        /// Invoked by the ellipsis button of a person editor; a plain EditorButton has the Ellipsis
        /// kind.
        /// </summary>
        public Action<PersonRole> EditPerson { get; set; }

        public Action ShowUpfrontCommissionInfoTip { get; set; }

        public Action ShowFullCommissionTermInfoTip { get; set; }

        public Action ShowFiveYearsInfoTip { get; set; }

        public Action ShowCombinationInfoTip { get; set; }

        public Func<SalesOffice> NewSalesOffice { get; set; }

        public IEnumerable<Region> Regions
        {
            set { cbeRegion.AddItems<Region>(value); }
        }

        public IEnumerable<Channel> Channels
        {
            set { cbeChannel.AddItems<Channel>(value); }
        }

        public IEnumerable<Territory> Territories
        {
            set { cbeTerritory.AddItems<Territory>(value); }
        }

        /// <summary>
        /// Invoked by the Test Connection button.
        /// </summary>
        public Action TestConnection { get; set; }

        /// <summary>
        /// Exactly one of the two groups is shown. Both bind DefaultCommission and
        /// CommissionFrequency, so either one edits the same values.
        /// </summary>
        public bool ShowRiskCommission
        {
            set
            {
                // For example, true shows the risk group and hides the standard fields; false does
                // the reverse.
                lcgRiskCommissionOptions.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
                lcgStdCommmissionFields.Visibility = !value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Shared by the intermediary, submitter and sales manager editors; each carries its
        /// PersonRole in Tag.
        /// </summary>
        private void PersonRole_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The cast to TextEdit also covers ButtonEdit senders, because ButtonEdit derives from
            // TextEdit.
            PersonRole role = (PersonRole)((TextEdit)sender).Tag;
            // Only the Submitter and Sales Manager editors carry a Delete button; the intermediary
            // name editor has just the ellipsis and Down buttons.
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    // The person callbacks are optional. An unset callback makes the button do
                    // nothing.
                    if (EditPerson != null)
                    {
                        EditPerson(role);
                    }
                    break;
                // Delete clears the editor value, and through binding it clears the bound person.
                case ButtonPredefines.Delete:
                    ((TextEdit)sender).EditValue = null;
                    break;
                // The Down button opens a search for an existing person in the given role.
                case ButtonPredefines.Down:
                    if (SelectPerson != null)
                    {
                        SelectPerson(role);
                    }
                    break;
            }
            // Runs after every button, including ones with no matching case, so pending edits are
            // pushed to the bound object.
            Validate();
        }

        private void tcgIntermediary_Shown(object sender, EventArgs e)
        {
            // The designer leaves the tab index at 2. This forces the first tab to open on
            // display.
            tcgIntermediary.SelectedTabPageIndex = 0;
        }

        private void obsSalesCenter_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // Refreshes the view's error provider after a sales-office field writes back, so its
            // markers follow the nested object.
            eepView.UpdateBinding();
        }

        private void obsView_CurrentChanged(object sender, EventArgs e)
        {
            // The as cast yields null when there is no current item, which the check below skips.
            Domain.Intermediary.Intermediary intermediary = obsView.Current as Domain.Intermediary.Intermediary;
            // The stored password is encrypted, so the editor gets the decrypted text. A null
            // password leaves the editor text as it was.
            if (intermediary != null && intermediary.XPlanPwd != null)
            {
                edtXPlanPwd.Text = EvvaRex.SalesGear.Core.Utils.Security.DecryptString(intermediary.XPlanPwd);
            }
        }

        private void edtXPlanPwd_Leave(object sender, EventArgs e)
        {
            // Looks up the current intermediary at the moment focus leaves, so the value goes to
            // whichever record is current then.
            Domain.Intermediary.Intermediary intermediary = obsView.Current as Domain.Intermediary.Intermediary;
            // An empty password box is not encrypted, so clearing the field leaves the stored
            // value unchanged.
            if (intermediary != null && !string.IsNullOrEmpty(edtXPlanPwd.Text))
            {
                // Runs on every leave with text present, so the stored value is encrypted again
                // even when the text did not change.
                intermediary.XPlanPwd = EvvaRex.SalesGear.Core.Utils.Security.EncryptString(edtXPlanPwd.Text);
            }
        }

        /// <summary>
        /// The button starts disabled in the designer and stays disabled until this is set true.
        /// </summary>
        public bool TestConnectionButtonAvailable
        {
            set { btnTestConnection.Enabled = value; }
        }

        private void sbUpfrontCommissionInfo_Click(object sender, EventArgs e)
        {
            // Called without a null check, so the presenter must assign this before the button can
            // be clicked.
            ShowUpfrontCommissionInfoTip();
        }

        private void sbFullCommissionTermInfo_Click(object sender, EventArgs e)
        {
            // Must be assigned before the button is clicked; there is no null check.
            ShowFullCommissionTermInfoTip();
        }

        private void sbFiveYearsInfo_Click(object sender, EventArgs e)
        {
            // Must be assigned before the button is clicked; there is no null check.
            ShowFiveYearsInfoTip();
        }

        private void sbCombinationInfo_Click(object sender, EventArgs e)
        {
            // Must be assigned before the button is clicked; there is no null check.
            ShowCombinationInfoTip();
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // TestConnection must be assigned while the button is enabled; there is no null check.
            TestConnection();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns both binding sources and both property state
            // providers.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, bindings and layout between BeginInit and EndInit calls. The
        /// binding sources get types here so the bindings can resolve property names; the
        /// constructor and Activate later supply live data. The tab group is left on index 2 here,
        /// and the Shown handler moves it to the first tab.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lcIntermediary = new LayoutControl();
            cbeCOCommissionFrequency = new ComboBoxEdit();
            teCODefaultComm = new TextEdit();
            sbCombinationInfo = new SimpleButton();
            sbFiveYearsInfo = new SimpleButton();
            sbFullCommissionTermInfo = new SimpleButton();
            sbUpfrontCommissionInfo = new SimpleButton();
            lblPaidOver = new LabelControl();
            edtImmediate = new TextEdit();
            obsCommPaymentOption = new ObjectBindingSource(components);
            edtAsAndWhen = new TextEdit();
            chkFiveYears = new CheckEdit();
            chkFullCommissionTerm = new CheckEdit();
            chkCombination = new CheckEdit();
            chkAsAndWhen = new CheckEdit();
            chkUpfrontCommission = new CheckEdit();
            teRMMBrokerCode = new TextEdit();
            lblGroupScheme = new Label();
            cbeGroupScheme = new ComboBoxEdit();
            obsSalesCenter = new ObjectBindingSource(components);
            groupControl1 = new GroupControl();
            btnTestConnection = new SimpleButton();
            chkUseProxy = new CheckEdit();
            edtXPlanPwd = new TextEdit();
            labelControl5 = new LabelControl();
            edtXPlanURL = new TextEdit();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            edtXPlanUser = new TextEdit();
            textEdit1 = new TextEdit();
            teBrokerageName = new TextEdit();
            teSubmitterBranchName = new TextEdit();
            cbeRegion = new ComboBoxEdit();
            beSubmitter = new ButtonEdit();
            beSalesManager = new ButtonEdit();
            teSalesCentreCode = new TextEdit();
            ceElecSubmission = new CheckEdit();
            rgImedType = new RadioGroup();
            teExternalPrefix = new TextEdit();
            cbeTerritory = new ComboBoxEdit();
            cbeSalesOffice = new ComboBoxEdit();
            cbeBankBrokertype = new ComboBoxEdit();
            cbeBrokerType = new ComboBoxEdit();
            teBranchName = new TextEdit();
            teAccreditationNo = new TextEdit();
            cbeCommissionFrequency = new ComboBoxEdit();
            teDefaultComm = new TextEdit();
            edtSelectIntermediaryName = new ButtonEdit();
            cbeChannel = new ComboBoxEdit();
            teIMedCode = new TextEdit();
            lcgRoot = new LayoutControlGroup();
            tcgIntermediary = new TabbedControlGroup();
            lcgInterfaceSettings = new LayoutControlGroup();
            lciXPlan = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlGroup2 = new LayoutControlGroup();
            lciImedType = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            lciSalesCentreCode = new LayoutControlItem();
            lciIntermediaryName = new LayoutControlItem();
            lciAccreditationNo = new LayoutControlItem();
            lciExternalPrefix = new LayoutControlItem();
            lciChannel = new LayoutControlItem();
            lciElecSubmission = new LayoutControlItem();
            lciRMMBrokerCode = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcgRiskCommissionOptions = new LayoutControlGroup();
            lcUpfrontCommission = new LayoutControlItem();
            lcAsAndWhen = new LayoutControlItem();
            lcCombination = new LayoutControlItem();
            lcFullCommissionTerm = new LayoutControlItem();
            lcFiveYears = new LayoutControlItem();
            lcCombinationAsAndWhen = new LayoutControlItem();
            lcImmediate = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            lcUpfrontCommissionInfo = new LayoutControlItem();
            lcFullCommissionTermInfo = new LayoutControlItem();
            lcFiveYearsInfo = new LayoutControlItem();
            lcCombinationInfo = new LayoutControlItem();
            emptySpaceItem3 = new EmptySpaceItem();
            lciCODefaultCommission = new LayoutControlItem();
            lciCOCommissionFrequency = new LayoutControlItem();
            lcgStdCommmissionFields = new LayoutControlGroup();
            lciDefaultCommission = new LayoutControlItem();
            lciCommissionFrequency = new LayoutControlItem();
            lcgSalesOffice = new LayoutControlGroup();
            lciSalesOffice = new LayoutControlItem();
            lcgSalesOffice2 = new LayoutControlGroup();
            lciTerritory = new LayoutControlItem();
            lciBranchName = new LayoutControlItem();
            lciRegion = new LayoutControlItem();
            lciBrokerType = new LayoutControlItem();
            lciBankBrokerType = new LayoutControlItem();
            lcgSubmitter = new LayoutControlGroup();
            lciSubmitter = new LayoutControlItem();
            lciSubmitterBranchName = new LayoutControlItem();
            lciSalesManager = new LayoutControlItem();
            lciBrokerageName = new LayoutControlItem();
            lciOtherRegion = new LayoutControlItem();
            lciGroupScheme = new LayoutControlItem();
            lciGroupSchemelbl = new LayoutControlItem();
            pspSalesCenter = new PropertyStateProvider(components);
            pspCommPaymentOption = new PropertyStateProvider(components);
            ((ISupportInitialize)obsView).BeginInit();
            ((ISupportInitialize)eepView).BeginInit();
            ((ISupportInitialize)lcIntermediary).BeginInit();
            lcIntermediary.SuspendLayout();
            ((ISupportInitialize)(cbeCOCommissionFrequency.Properties)).BeginInit();
            ((ISupportInitialize)(teCODefaultComm.Properties)).BeginInit();
            ((ISupportInitialize)(edtImmediate.Properties)).BeginInit();
            ((ISupportInitialize)obsCommPaymentOption).BeginInit();
            ((ISupportInitialize)(edtAsAndWhen.Properties)).BeginInit();
            ((ISupportInitialize)(chkFiveYears.Properties)).BeginInit();
            ((ISupportInitialize)(chkFullCommissionTerm.Properties)).BeginInit();
            ((ISupportInitialize)(chkCombination.Properties)).BeginInit();
            ((ISupportInitialize)(chkAsAndWhen.Properties)).BeginInit();
            ((ISupportInitialize)(chkUpfrontCommission.Properties)).BeginInit();
            ((ISupportInitialize)(teRMMBrokerCode.Properties)).BeginInit();
            ((ISupportInitialize)(cbeGroupScheme.Properties)).BeginInit();
            ((ISupportInitialize)obsSalesCenter).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)(chkUseProxy.Properties)).BeginInit();
            ((ISupportInitialize)(edtXPlanPwd.Properties)).BeginInit();
            ((ISupportInitialize)(edtXPlanURL.Properties)).BeginInit();
            ((ISupportInitialize)(edtXPlanUser.Properties)).BeginInit();
            ((ISupportInitialize)(textEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(teBrokerageName.Properties)).BeginInit();
            ((ISupportInitialize)(teSubmitterBranchName.Properties)).BeginInit();
            ((ISupportInitialize)(cbeRegion.Properties)).BeginInit();
            ((ISupportInitialize)(beSubmitter.Properties)).BeginInit();
            ((ISupportInitialize)(beSalesManager.Properties)).BeginInit();
            ((ISupportInitialize)(teSalesCentreCode.Properties)).BeginInit();
            ((ISupportInitialize)(ceElecSubmission.Properties)).BeginInit();
            ((ISupportInitialize)(rgImedType.Properties)).BeginInit();
            ((ISupportInitialize)(teExternalPrefix.Properties)).BeginInit();
            ((ISupportInitialize)(cbeTerritory.Properties)).BeginInit();
            ((ISupportInitialize)(cbeSalesOffice.Properties)).BeginInit();
            ((ISupportInitialize)(cbeBankBrokertype.Properties)).BeginInit();
            ((ISupportInitialize)(cbeBrokerType.Properties)).BeginInit();
            ((ISupportInitialize)(teBranchName.Properties)).BeginInit();
            ((ISupportInitialize)(teAccreditationNo.Properties)).BeginInit();
            ((ISupportInitialize)(cbeCommissionFrequency.Properties)).BeginInit();
            ((ISupportInitialize)(teDefaultComm.Properties)).BeginInit();
            ((ISupportInitialize)(edtSelectIntermediaryName.Properties)).BeginInit();
            ((ISupportInitialize)(cbeChannel.Properties)).BeginInit();
            ((ISupportInitialize)(teIMedCode.Properties)).BeginInit();
            ((ISupportInitialize)lcgRoot).BeginInit();
            ((ISupportInitialize)tcgIntermediary).BeginInit();
            ((ISupportInitialize)lcgInterfaceSettings).BeginInit();
            ((ISupportInitialize)lciXPlan).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)lciImedType).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)lciSalesCentreCode).BeginInit();
            ((ISupportInitialize)lciIntermediaryName).BeginInit();
            ((ISupportInitialize)lciAccreditationNo).BeginInit();
            ((ISupportInitialize)lciExternalPrefix).BeginInit();
            ((ISupportInitialize)lciChannel).BeginInit();
            ((ISupportInitialize)lciElecSubmission).BeginInit();
            ((ISupportInitialize)lciRMMBrokerCode).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcgRiskCommissionOptions).BeginInit();
            ((ISupportInitialize)lcUpfrontCommission).BeginInit();
            ((ISupportInitialize)lcAsAndWhen).BeginInit();
            ((ISupportInitialize)lcCombination).BeginInit();
            ((ISupportInitialize)lcFullCommissionTerm).BeginInit();
            ((ISupportInitialize)lcFiveYears).BeginInit();
            ((ISupportInitialize)lcCombinationAsAndWhen).BeginInit();
            ((ISupportInitialize)lcImmediate).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)lcUpfrontCommissionInfo).BeginInit();
            ((ISupportInitialize)lcFullCommissionTermInfo).BeginInit();
            ((ISupportInitialize)lcFiveYearsInfo).BeginInit();
            ((ISupportInitialize)lcCombinationInfo).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)lciCODefaultCommission).BeginInit();
            ((ISupportInitialize)lciCOCommissionFrequency).BeginInit();
            ((ISupportInitialize)lcgStdCommmissionFields).BeginInit();
            ((ISupportInitialize)lciDefaultCommission).BeginInit();
            ((ISupportInitialize)lciCommissionFrequency).BeginInit();
            ((ISupportInitialize)lcgSalesOffice).BeginInit();
            ((ISupportInitialize)lciSalesOffice).BeginInit();
            ((ISupportInitialize)lcgSalesOffice2).BeginInit();
            ((ISupportInitialize)lciTerritory).BeginInit();
            ((ISupportInitialize)lciBranchName).BeginInit();
            ((ISupportInitialize)lciRegion).BeginInit();
            ((ISupportInitialize)lciBrokerType).BeginInit();
            ((ISupportInitialize)lciBankBrokerType).BeginInit();
            ((ISupportInitialize)lcgSubmitter).BeginInit();
            ((ISupportInitialize)lciSubmitter).BeginInit();
            ((ISupportInitialize)lciSubmitterBranchName).BeginInit();
            ((ISupportInitialize)lciSalesManager).BeginInit();
            ((ISupportInitialize)lciBrokerageName).BeginInit();
            ((ISupportInitialize)lciOtherRegion).BeginInit();
            ((ISupportInitialize)lciGroupScheme).BeginInit();
            ((ISupportInitialize)lciGroupSchemelbl).BeginInit();
            ((ISupportInitialize)pspSalesCenter).BeginInit();
            ((ISupportInitialize)pspCommPaymentOption).BeginInit();
            SuspendLayout();
            // 
            // obsView
            // 
            obsView.DataSource = typeof(Domain.Intermediary.Intermediary);
            obsView.CurrentChanged += obsView_CurrentChanged;
            // 
            // lcIntermediary
            // 
            lcIntermediary.AllowCustomizationMenu = false;
            lcIntermediary.Controls.Add(cbeCOCommissionFrequency);
            lcIntermediary.Controls.Add(teCODefaultComm);
            lcIntermediary.Controls.Add(sbCombinationInfo);
            lcIntermediary.Controls.Add(sbFiveYearsInfo);
            lcIntermediary.Controls.Add(sbFullCommissionTermInfo);
            lcIntermediary.Controls.Add(sbUpfrontCommissionInfo);
            lcIntermediary.Controls.Add(lblPaidOver);
            lcIntermediary.Controls.Add(edtImmediate);
            lcIntermediary.Controls.Add(edtAsAndWhen);
            lcIntermediary.Controls.Add(chkFiveYears);
            lcIntermediary.Controls.Add(chkFullCommissionTerm);
            lcIntermediary.Controls.Add(chkCombination);
            lcIntermediary.Controls.Add(chkAsAndWhen);
            lcIntermediary.Controls.Add(chkUpfrontCommission);
            lcIntermediary.Controls.Add(teRMMBrokerCode);
            lcIntermediary.Controls.Add(lblGroupScheme);
            lcIntermediary.Controls.Add(cbeGroupScheme);
            lcIntermediary.Controls.Add(groupControl1);
            lcIntermediary.Controls.Add(textEdit1);
            lcIntermediary.Controls.Add(teBrokerageName);
            lcIntermediary.Controls.Add(teSubmitterBranchName);
            lcIntermediary.Controls.Add(cbeRegion);
            lcIntermediary.Controls.Add(beSubmitter);
            lcIntermediary.Controls.Add(beSalesManager);
            lcIntermediary.Controls.Add(teSalesCentreCode);
            lcIntermediary.Controls.Add(ceElecSubmission);
            lcIntermediary.Controls.Add(rgImedType);
            lcIntermediary.Controls.Add(teExternalPrefix);
            lcIntermediary.Controls.Add(cbeTerritory);
            lcIntermediary.Controls.Add(cbeSalesOffice);
            lcIntermediary.Controls.Add(cbeBankBrokertype);
            lcIntermediary.Controls.Add(cbeBrokerType);
            lcIntermediary.Controls.Add(teBranchName);
            lcIntermediary.Controls.Add(teAccreditationNo);
            lcIntermediary.Controls.Add(cbeCommissionFrequency);
            lcIntermediary.Controls.Add(teDefaultComm);
            lcIntermediary.Controls.Add(edtSelectIntermediaryName);
            lcIntermediary.Controls.Add(cbeChannel);
            lcIntermediary.Controls.Add(teIMedCode);
            lcIntermediary.Dock = DockStyle.Fill;
            lcIntermediary.Location = new System.Drawing.Point(0, 0);
            lcIntermediary.Name = "lcIntermediary";
            lcIntermediary.OptionsView.UseSkinIndents = false;
            lcIntermediary.Root = lcgRoot;
            lcIntermediary.Size = new System.Drawing.Size(650, 468);
            lcIntermediary.TabIndex = 0;
            lcIntermediary.Text = "layoutControl1";
            // 
            // cbeCOCommissionFrequency
            // 
            cbeCOCommissionFrequency.DataBindings.Add(new Binding("EditValue", obsView, "CommissionFrequency", true));
            cbeCOCommissionFrequency.Location = new System.Drawing.Point(459, 208);
            cbeCOCommissionFrequency.Name = "cbeCOCommissionFrequency";
            cbeCOCommissionFrequency.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeCOCommissionFrequency.Size = new System.Drawing.Size(160, 20);
            cbeCOCommissionFrequency.StyleController = lcIntermediary;
            cbeCOCommissionFrequency.TabIndex = 12;
            // 
            // teCODefaultComm
            // 
            teCODefaultComm.DataBindings.Add(new Binding("EditValue", obsView, "DefaultCommission", true));
            teCODefaultComm.Location = new System.Drawing.Point(168, 208);
            teCODefaultComm.Name = "teCODefaultComm";
            teCODefaultComm.Properties.Mask.EditMask = "P0";
            teCODefaultComm.Properties.Mask.MaskType = MaskType.Numeric;
            teCODefaultComm.Properties.Mask.UseMaskAsDisplayFormat = true;
            teCODefaultComm.Size = new System.Drawing.Size(124, 20);
            teCODefaultComm.StyleController = lcIntermediary;
            teCODefaultComm.TabIndex = 11;
            // 
            // sbCombinationInfo
            // 
            sbCombinationInfo.Image = Properties.Resources.Info;
            sbCombinationInfo.Location = new System.Drawing.Point(311, 385);
            sbCombinationInfo.Name = "sbCombinationInfo";
            sbCombinationInfo.Size = new System.Drawing.Size(308, 22);
            sbCombinationInfo.StyleController = lcIntermediary;
            sbCombinationInfo.TabIndex = 45;
            sbCombinationInfo.Click += sbCombinationInfo_Click;
            // 
            // sbFiveYearsInfo
            // 
            sbFiveYearsInfo.Image = Properties.Resources.Info;
            sbFiveYearsInfo.Location = new System.Drawing.Point(311, 353);
            sbFiveYearsInfo.Name = "sbFiveYearsInfo";
            sbFiveYearsInfo.Size = new System.Drawing.Size(308, 22);
            sbFiveYearsInfo.StyleController = lcIntermediary;
            sbFiveYearsInfo.TabIndex = 44;
            sbFiveYearsInfo.Click += sbFiveYearsInfo_Click;
            // 
            // sbFullCommissionTermInfo
            // 
            sbFullCommissionTermInfo.Image = Properties.Resources.Info;
            sbFullCommissionTermInfo.Location = new System.Drawing.Point(311, 321);
            sbFullCommissionTermInfo.Name = "sbFullCommissionTermInfo";
            sbFullCommissionTermInfo.Size = new System.Drawing.Size(308, 22);
            sbFullCommissionTermInfo.StyleController = lcIntermediary;
            sbFullCommissionTermInfo.TabIndex = 43;
            sbFullCommissionTermInfo.Click += sbFullCommissionTermInfo_Click;
            // 
            // sbUpfrontCommissionInfo
            // 
            sbUpfrontCommissionInfo.Image = Properties.Resources.Info;
            sbUpfrontCommissionInfo.Location = new System.Drawing.Point(311, 239);
            sbUpfrontCommissionInfo.Name = "sbUpfrontCommissionInfo";
            sbUpfrontCommissionInfo.Size = new System.Drawing.Size(308, 20);
            sbUpfrontCommissionInfo.StyleController = lcIntermediary;
            sbUpfrontCommissionInfo.TabIndex = 41;
            sbUpfrontCommissionInfo.Click += sbUpfrontCommissionInfo_Click;
            // 
            // lblPaidOver
            // 
            lblPaidOver.Location = new System.Drawing.Point(36, 298);
            lblPaidOver.Name = "lblPaidOver";
            lblPaidOver.Size = new System.Drawing.Size(583, 13);
            lblPaidOver.StyleController = lcIntermediary;
            lblPaidOver.TabIndex = 40;
            lblPaidOver.Text = "Paid Over:";
            // 
            // edtImmediate
            // 
            edtImmediate.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "UpfrontPercentage", true));
            edtImmediate.Location = new System.Drawing.Point(151, 435);
            edtImmediate.MaximumSize = new System.Drawing.Size(50, 0);
            edtImmediate.MinimumSize = new System.Drawing.Size(50, 0);
            edtImmediate.Name = "edtImmediate";
            edtImmediate.Properties.Mask.EditMask = "P0";
            edtImmediate.Properties.Mask.MaskType = MaskType.Numeric;
            edtImmediate.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtImmediate.Size = new System.Drawing.Size(50, 20);
            edtImmediate.StyleController = lcIntermediary;
            edtImmediate.TabIndex = 39;
            // 
            // obsCommPaymentOption
            // 
            obsCommPaymentOption.DataSource = typeof(CommissionPaymentOption);
            // 
            // edtAsAndWhen
            // 
            edtAsAndWhen.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "AsAndWhenPercentage", true));
            edtAsAndWhen.Location = new System.Drawing.Point(31, 435);
            edtAsAndWhen.MaximumSize = new System.Drawing.Size(50, 0);
            edtAsAndWhen.Name = "edtAsAndWhen";
            edtAsAndWhen.Properties.Mask.EditMask = "P0";
            edtAsAndWhen.Properties.Mask.MaskType = MaskType.Numeric;
            edtAsAndWhen.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtAsAndWhen.Size = new System.Drawing.Size(50, 20);
            edtAsAndWhen.StyleController = lcIntermediary;
            edtAsAndWhen.TabIndex = 38;
            // 
            // chkFiveYears
            // 
            chkFiveYears.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "AsAndWhenCommissionPaidOver", true, DataSourceUpdateMode.OnPropertyChanged));
            chkFiveYears.Location = new System.Drawing.Point(36, 353);
            chkFiveYears.Name = "chkFiveYears";
            chkFiveYears.Properties.Caption = "5 Years";
            chkFiveYears.Properties.RadioGroupIndex = 2;
            chkFiveYears.Properties.ValueChecked = AsAndWhenCommissionPaidOverType.fiveYears;
            chkFiveYears.Size = new System.Drawing.Size(265, 19);
            chkFiveYears.StyleController = lcIntermediary;
            chkFiveYears.TabIndex = 36;
            chkFiveYears.TabStop = false;
            // 
            // chkFullCommissionTerm
            // 
            chkFullCommissionTerm.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "AsAndWhenCommissionPaidOver", true, DataSourceUpdateMode.OnPropertyChanged));
            chkFullCommissionTerm.Location = new System.Drawing.Point(36, 321);
            chkFullCommissionTerm.Name = "chkFullCommissionTerm";
            chkFullCommissionTerm.Properties.Caption = "Full Commission Term";
            chkFullCommissionTerm.Properties.RadioGroupIndex = 2;
            chkFullCommissionTerm.Properties.ValueChecked = AsAndWhenCommissionPaidOverType.fullCommissionTerm;
            chkFullCommissionTerm.Size = new System.Drawing.Size(265, 19);
            chkFullCommissionTerm.StyleController = lcIntermediary;
            chkFullCommissionTerm.TabIndex = 35;
            chkFullCommissionTerm.TabStop = false;
            // 
            // chkCombination
            // 
            chkCombination.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "ChosenCommissionPaymentOption", true, DataSourceUpdateMode.OnPropertyChanged));
            chkCombination.Location = new System.Drawing.Point(11, 385);
            chkCombination.Name = "chkCombination";
            chkCombination.Properties.Caption = "Combination (Full Commission Term)";
            chkCombination.Properties.RadioGroupIndex = 1;
            chkCombination.Properties.ValueChecked = CommissionPaymentOptionType.combination;
            chkCombination.Size = new System.Drawing.Size(290, 19);
            chkCombination.StyleController = lcIntermediary;
            chkCombination.TabIndex = 34;
            chkCombination.TabStop = false;
            // 
            // chkAsAndWhen
            // 
            chkAsAndWhen.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "ChosenCommissionPaymentOption", true, DataSourceUpdateMode.OnPropertyChanged));
            chkAsAndWhen.Location = new System.Drawing.Point(11, 269);
            chkAsAndWhen.MaximumSize = new System.Drawing.Size(290, 0);
            chkAsAndWhen.Name = "chkAsAndWhen";
            chkAsAndWhen.Properties.Caption = "As and When Commission";
            chkAsAndWhen.Properties.RadioGroupIndex = 1;
            chkAsAndWhen.Properties.ValueChecked = CommissionPaymentOptionType.asAndWhenCommission;
            chkAsAndWhen.Size = new System.Drawing.Size(290, 19);
            chkAsAndWhen.StyleController = lcIntermediary;
            chkAsAndWhen.TabIndex = 33;
            chkAsAndWhen.TabStop = false;
            // 
            // chkUpfrontCommission
            // 
            chkUpfrontCommission.DataBindings.Add(new Binding("EditValue", obsCommPaymentOption, "ChosenCommissionPaymentOption", true, DataSourceUpdateMode.OnPropertyChanged));
            chkUpfrontCommission.Location = new System.Drawing.Point(11, 239);
            chkUpfrontCommission.Name = "chkUpfrontCommission";
            chkUpfrontCommission.Properties.Caption = "Upfront Commission (Primary && Secondary)";
            chkUpfrontCommission.Properties.RadioGroupIndex = 1;
            chkUpfrontCommission.Properties.ValueChecked = CommissionPaymentOptionType.upfrontCommission;
            chkUpfrontCommission.Size = new System.Drawing.Size(290, 19);
            chkUpfrontCommission.StyleController = lcIntermediary;
            chkUpfrontCommission.TabIndex = 32;
            chkUpfrontCommission.TabStop = false;
            // 
            // teRMMBrokerCode
            // 
            teRMMBrokerCode.DataBindings.Add(new Binding("EditValue", obsView, "RMMBrokerCode", true));
            teRMMBrokerCode.Location = new System.Drawing.Point(165, 511);
            teRMMBrokerCode.Name = "teRMMBrokerCode";
            teRMMBrokerCode.Properties.Mask.EditMask = "[a-zA-Z0-9]{1,6}";
            teRMMBrokerCode.Properties.Mask.MaskType = MaskType.RegEx;
            teRMMBrokerCode.Properties.Mask.UseMaskAsDisplayFormat = true;
            teRMMBrokerCode.Properties.MaxLength = 6;
            teRMMBrokerCode.Size = new System.Drawing.Size(123, 20);
            teRMMBrokerCode.StyleController = lcIntermediary;
            teRMMBrokerCode.TabIndex = 13;
            // 
            // lblGroupScheme
            // 
            lblGroupScheme.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            lblGroupScheme.Location = new System.Drawing.Point(11, 119);
            lblGroupScheme.Name = "lblGroupScheme";
            lblGroupScheme.Size = new System.Drawing.Size(188, 30);
            lblGroupScheme.TabIndex = 6;
            lblGroupScheme.Text = "Type of Group Schemes Intermediary";
            // 
            // cbeGroupScheme
            // 
            cbeGroupScheme.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "GroupSchemeType", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeGroupScheme.Location = new System.Drawing.Point(209, 119);
            cbeGroupScheme.Name = "cbeGroupScheme";
            cbeGroupScheme.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeGroupScheme.Size = new System.Drawing.Size(83, 20);
            cbeGroupScheme.StyleController = lcIntermediary;
            cbeGroupScheme.TabIndex = 20;
            // 
            // obsSalesCenter
            // 
            obsSalesCenter.DataSource = typeof(SalesOffice);
            obsSalesCenter.BindingComplete += obsSalesCenter_BindingComplete;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(btnTestConnection);
            groupControl1.Controls.Add(chkUseProxy);
            groupControl1.Controls.Add(edtXPlanPwd);
            groupControl1.Controls.Add(labelControl5);
            groupControl1.Controls.Add(edtXPlanURL);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(labelControl4);
            groupControl1.Controls.Add(edtXPlanUser);
            groupControl1.Location = new System.Drawing.Point(8, 30);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(614, 128);
            groupControl1.TabIndex = 31;
            groupControl1.Text = "XPlan";
            // 
            // btnTestConnection
            // 
            btnTestConnection.Enabled = false;
            btnTestConnection.Location = new System.Drawing.Point(378, 100);
            btnTestConnection.Name = "btnTestConnection";
            btnTestConnection.Size = new System.Drawing.Size(130, 23);
            btnTestConnection.TabIndex = 11;
            btnTestConnection.Text = "Test Connection";
            btnTestConnection.Click += btnTestConnection_Click;
            // 
            // chkUseProxy
            // 
            chkUseProxy.DataBindings.Add(new Binding("EditValue", obsView, "XPlanUseProxy", true, DataSourceUpdateMode.OnPropertyChanged));
            chkUseProxy.Location = new System.Drawing.Point(15, 98);
            chkUseProxy.Name = "chkUseProxy";
            chkUseProxy.Properties.Caption = "Use a proxy server for Internet access";
            chkUseProxy.Size = new System.Drawing.Size(231, 19);
            chkUseProxy.TabIndex = 10;
            chkUseProxy.Visible = false;
            // 
            // edtXPlanPwd
            // 
            edtXPlanPwd.Location = new System.Drawing.Point(378, 70);
            edtXPlanPwd.Name = "edtXPlanPwd";
            edtXPlanPwd.Properties.PasswordChar = '●';
            edtXPlanPwd.Size = new System.Drawing.Size(130, 20);
            edtXPlanPwd.TabIndex = 4;
            edtXPlanPwd.Leave += edtXPlanPwd_Leave;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(17, 38);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(19, 13);
            labelControl5.TabIndex = 9;
            labelControl5.Text = "URL";
            // 
            // edtXPlanURL
            // 
            edtXPlanURL.DataBindings.Add(new Binding("EditValue", obsView, "XPlanURL", true, DataSourceUpdateMode.OnPropertyChanged));
            edtXPlanURL.Location = new System.Drawing.Point(95, 35);
            edtXPlanURL.Name = "edtXPlanURL";
            edtXPlanURL.Size = new System.Drawing.Size(413, 20);
            edtXPlanURL.TabIndex = 2;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(300, 73);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(46, 13);
            labelControl3.TabIndex = 7;
            labelControl3.Text = "Password";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(17, 73);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(48, 13);
            labelControl4.TabIndex = 6;
            labelControl4.Text = "Username";
            // 
            // edtXPlanUser
            // 
            edtXPlanUser.DataBindings.Add(new Binding("EditValue", obsView, "XPlanUserName", true, DataSourceUpdateMode.OnPropertyChanged));
            edtXPlanUser.Location = new System.Drawing.Point(95, 70);
            edtXPlanUser.Name = "edtXPlanUser";
            edtXPlanUser.Size = new System.Drawing.Size(130, 20);
            edtXPlanUser.TabIndex = 3;
            // 
            // textEdit1
            // 
            textEdit1.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "OtherRegion", true));
            textEdit1.Location = new System.Drawing.Point(459, 119);
            textEdit1.Name = "textEdit1";
            textEdit1.Size = new System.Drawing.Size(160, 20);
            textEdit1.StyleController = lcIntermediary;
            textEdit1.TabIndex = 29;
            // 
            // teBrokerageName
            // 
            teBrokerageName.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "BrokerageName", true));
            teBrokerageName.EditValue = "";
            teBrokerageName.Location = new System.Drawing.Point(459, 159);
            teBrokerageName.Name = "teBrokerageName";
            teBrokerageName.Size = new System.Drawing.Size(160, 20);
            teBrokerageName.StyleController = lcIntermediary;
            teBrokerageName.TabIndex = 28;
            // 
            // teSubmitterBranchName
            // 
            teSubmitterBranchName.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "SubmitterBranchName", true));
            teSubmitterBranchName.Location = new System.Drawing.Point(171, 283);
            teSubmitterBranchName.Name = "teSubmitterBranchName";
            teSubmitterBranchName.Size = new System.Drawing.Size(445, 20);
            teSubmitterBranchName.StyleController = lcIntermediary;
            teSubmitterBranchName.TabIndex = 27;
            // 
            // cbeRegion
            // 
            cbeRegion.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "Region", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeRegion.Location = new System.Drawing.Point(459, 84);
            cbeRegion.Name = "cbeRegion";
            cbeRegion.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeRegion.Size = new System.Drawing.Size(160, 20);
            cbeRegion.StyleController = lcIntermediary;
            cbeRegion.TabIndex = 26;
            // 
            // beSubmitter
            // 
            beSubmitter.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "Submitter", true, DataSourceUpdateMode.OnPropertyChanged));
            beSubmitter.Location = new System.Drawing.Point(171, 252);
            beSubmitter.Name = "beSubmitter";
            beSubmitter.Properties.Buttons.AddRange(new[] { new EditorButton(), new EditorButton(ButtonPredefines.Down), new EditorButton(ButtonPredefines.Delete) });
            beSubmitter.Properties.NullValuePrompt = "Click \"...\" for new or \"arrow\" to search...";
            beSubmitter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            beSubmitter.Size = new System.Drawing.Size(445, 20);
            beSubmitter.StyleController = lcIntermediary;
            beSubmitter.TabIndex = 25;
            beSubmitter.Tag = PersonRole.Submitter;
            beSubmitter.ButtonClick += PersonRole_ButtonClick;
            // 
            // beSalesManager
            // 
            beSalesManager.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "SalesManager", true, DataSourceUpdateMode.OnPropertyChanged));
            beSalesManager.Location = new System.Drawing.Point(178, 317);
            beSalesManager.Name = "beSalesManager";
            beSalesManager.Properties.Buttons.AddRange(new[] { new EditorButton(), new EditorButton(ButtonPredefines.Down), new EditorButton(ButtonPredefines.Delete) });
            beSalesManager.Properties.NullValuePrompt = "Click \"...\" for new or \"arrow\" to search...";
            beSalesManager.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            beSalesManager.Size = new System.Drawing.Size(441, 20);
            beSalesManager.StyleController = lcIntermediary;
            beSalesManager.TabIndex = 24;
            beSalesManager.Tag = PersonRole.SalesManager;
            beSalesManager.ButtonClick += PersonRole_ButtonClick;
            // 
            // teSalesCentreCode
            // 
            teSalesCentreCode.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "SalesCentreCode", true));
            teSalesCentreCode.Location = new System.Drawing.Point(165, 92);
            teSalesCentreCode.Name = "teSalesCentreCode";
            teSalesCentreCode.Properties.MaxLength = 4;
            teSalesCentreCode.Size = new System.Drawing.Size(124, 20);
            teSalesCentreCode.StyleController = lcIntermediary;
            teSalesCentreCode.TabIndex = 23;
            // 
            // ceElecSubmission
            // 
            ceElecSubmission.DataBindings.Add(new Binding("EditValue", obsView, "ElectronicSubmission", true, DataSourceUpdateMode.OnPropertyChanged));
            ceElecSubmission.Location = new System.Drawing.Point(299, 92);
            ceElecSubmission.Name = "ceElecSubmission";
            ceElecSubmission.Properties.Caption = "Electronic Submission via Finalisor";
            ceElecSubmission.Properties.GlyphAlignment = HorzAlignment.Far;
            ceElecSubmission.Size = new System.Drawing.Size(323, 19);
            ceElecSubmission.StyleController = lcIntermediary;
            ceElecSubmission.TabIndex = 22;
            // 
            // rgImedType
            // 
            rgImedType.DataBindings.Add(new Binding("EditValue", obsView, "IntermediaryType", true, DataSourceUpdateMode.OnPropertyChanged));
            rgImedType.Location = new System.Drawing.Point(165, 30);
            rgImedType.Name = "rgImedType";
            rgImedType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            rgImedType.Properties.Appearance.Options.UseBackColor = true;
            rgImedType.Properties.Appearance.Options.UseTextOptions = true;
            rgImedType.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            rgImedType.Properties.BorderStyle = BorderStyles.NoBorder;
            rgImedType.Properties.Columns = 4;
            rgImedType.Size = new System.Drawing.Size(457, 21);
            rgImedType.StyleController = lcIntermediary;
            rgImedType.TabIndex = 21;
            // 
            // teExternalPrefix
            // 
            teExternalPrefix.DataBindings.Add(new Binding("EditValue", obsView, "ExternalPrefix", true));
            teExternalPrefix.Location = new System.Drawing.Point(456, 480);
            teExternalPrefix.Name = "teExternalPrefix";
            teExternalPrefix.Size = new System.Drawing.Size(166, 20);
            teExternalPrefix.StyleController = lcIntermediary;
            teExternalPrefix.TabIndex = 20;
            // 
            // cbeTerritory
            // 
            cbeTerritory.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "Territory", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeTerritory.Location = new System.Drawing.Point(168, 84);
            cbeTerritory.Name = "cbeTerritory";
            cbeTerritory.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeTerritory.Size = new System.Drawing.Size(124, 20);
            cbeTerritory.StyleController = lcIntermediary;
            cbeTerritory.TabIndex = 19;
            // 
            // cbeSalesOffice
            // 
            cbeSalesOffice.DataBindings.Add(new Binding("EditValue", obsView, "SalesOffice", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeSalesOffice.Location = new System.Drawing.Point(165, 30);
            cbeSalesOffice.Name = "cbeSalesOffice";
            cbeSalesOffice.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeSalesOffice.Properties.Sorted = true;
            cbeSalesOffice.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbeSalesOffice.Size = new System.Drawing.Size(457, 20);
            cbeSalesOffice.StyleController = lcIntermediary;
            cbeSalesOffice.TabIndex = 18;
            // 
            // cbeBankBrokertype
            // 
            cbeBankBrokertype.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "BankBrokerType", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeBankBrokertype.Location = new System.Drawing.Point(459, 194);
            cbeBankBrokertype.Name = "cbeBankBrokertype";
            cbeBankBrokertype.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeBankBrokertype.Size = new System.Drawing.Size(160, 20);
            cbeBankBrokertype.StyleController = lcIntermediary;
            cbeBankBrokertype.TabIndex = 17;
            // 
            // cbeBrokerType
            // 
            cbeBrokerType.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "BrokerType", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeBrokerType.Location = new System.Drawing.Point(168, 194);
            cbeBrokerType.Name = "cbeBrokerType";
            cbeBrokerType.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeBrokerType.Size = new System.Drawing.Size(124, 20);
            cbeBrokerType.StyleController = lcIntermediary;
            cbeBrokerType.TabIndex = 16;
            // 
            // teBranchName
            // 
            teBranchName.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "BranchName", true));
            teBranchName.Location = new System.Drawing.Point(168, 159);
            teBranchName.Name = "teBranchName";
            teBranchName.Size = new System.Drawing.Size(124, 20);
            teBranchName.StyleController = lcIntermediary;
            teBranchName.TabIndex = 15;
            // 
            // teAccreditationNo
            // 
            teAccreditationNo.DataBindings.Add(new Binding("EditValue", obsView, "AccreditationNumber", true));
            teAccreditationNo.Location = new System.Drawing.Point(165, 480);
            teAccreditationNo.Name = "teAccreditationNo";
            teAccreditationNo.Size = new System.Drawing.Size(124, 20);
            teAccreditationNo.StyleController = lcIntermediary;
            teAccreditationNo.TabIndex = 12;
            // 
            // cbeCommissionFrequency
            // 
            cbeCommissionFrequency.DataBindings.Add(new Binding("EditValue", obsView, "CommissionFrequency", true));
            cbeCommissionFrequency.Location = new System.Drawing.Point(456, 154);
            cbeCommissionFrequency.Name = "cbeCommissionFrequency";
            cbeCommissionFrequency.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeCommissionFrequency.Size = new System.Drawing.Size(166, 20);
            cbeCommissionFrequency.StyleController = lcIntermediary;
            cbeCommissionFrequency.TabIndex = 11;
            // 
            // teDefaultComm
            // 
            teDefaultComm.DataBindings.Add(new Binding("EditValue", obsView, "DefaultCommission", true));
            teDefaultComm.Location = new System.Drawing.Point(165, 154);
            teDefaultComm.Name = "teDefaultComm";
            teDefaultComm.Properties.Mask.EditMask = "P0";
            teDefaultComm.Properties.Mask.MaskType = MaskType.Numeric;
            teDefaultComm.Properties.Mask.UseMaskAsDisplayFormat = true;
            teDefaultComm.Size = new System.Drawing.Size(124, 20);
            teDefaultComm.StyleController = lcIntermediary;
            teDefaultComm.TabIndex = 10;
            // 
            // edtSelectIntermediaryName
            // 
            edtSelectIntermediaryName.DataBindings.Add(new Binding("EditValue", obsView, "Person", true, DataSourceUpdateMode.OnPropertyChanged));
            edtSelectIntermediaryName.Location = new System.Drawing.Point(165, 123);
            edtSelectIntermediaryName.Name = "edtSelectIntermediaryName";
            edtSelectIntermediaryName.Properties.Buttons.AddRange(new[] { new EditorButton(), new EditorButton(ButtonPredefines.Down) });
            edtSelectIntermediaryName.Properties.NullValuePrompt = "Click \"...\" for new or \"arrow\" to search...";
            edtSelectIntermediaryName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            edtSelectIntermediaryName.Size = new System.Drawing.Size(457, 20);
            edtSelectIntermediaryName.StyleController = lcIntermediary;
            edtSelectIntermediaryName.TabIndex = 8;
            edtSelectIntermediaryName.Tag = PersonRole.Intermediary;
            edtSelectIntermediaryName.ButtonClick += PersonRole_ButtonClick;
            // 
            // cbeChannel
            // 
            cbeChannel.DataBindings.Add(new Binding("EditValue", obsSalesCenter, "Channel", true, DataSourceUpdateMode.OnPropertyChanged));
            cbeChannel.Location = new System.Drawing.Point(456, 61);
            cbeChannel.Name = "cbeChannel";
            cbeChannel.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cbeChannel.Properties.DropDownRows = 8;
            cbeChannel.Size = new System.Drawing.Size(166, 20);
            cbeChannel.StyleController = lcIntermediary;
            cbeChannel.TabIndex = 5;
            // 
            // teIMedCode
            // 
            teIMedCode.DataBindings.Add(new Binding("EditValue", obsView, "Code", true));
            teIMedCode.Location = new System.Drawing.Point(165, 61);
            teIMedCode.Name = "teIMedCode";
            teIMedCode.Properties.Mask.EditMask = "000000";
            teIMedCode.Properties.Mask.MaskType = MaskType.Numeric;
            teIMedCode.Properties.Mask.UseMaskAsDisplayFormat = true;
            teIMedCode.Size = new System.Drawing.Size(124, 20);
            teIMedCode.StyleController = lcIntermediary;
            teIMedCode.TabIndex = 4;
            // 
            // lcgRoot
            // 
            lcgRoot.AllowDrawBackground = false;
            lcgRoot.CustomizationFormText = "layoutControlGroup1";
            lcgRoot.GroupBordersVisible = false;
            lcgRoot.Items.AddRange(new BaseLayoutItem[] { tcgIntermediary });
            lcgRoot.Location = new System.Drawing.Point(0, 0);
            lcgRoot.Name = "Root";
            lcgRoot.OptionsItemText.TextToControlDistance = 5;
            lcgRoot.Size = new System.Drawing.Size(633, 542);
            lcgRoot.Spacing = new Padding(0, 0, 0, 0);
            lcgRoot.Text = "Root";
            lcgRoot.TextVisible = false;
            // 
            // tcgIntermediary
            // 
            tcgIntermediary.CustomizationFormText = "tabbedControlGroup1";
            tcgIntermediary.Location = new System.Drawing.Point(0, 0);
            tcgIntermediary.Name = "tcgIntermediary";
            tcgIntermediary.SelectedTabPage = lcgInterfaceSettings;
            tcgIntermediary.SelectedTabPageIndex = 2;
            tcgIntermediary.Size = new System.Drawing.Size(633, 542);
            tcgIntermediary.TabPages.AddRange(new BaseLayoutItem[] { layoutControlGroup2, lcgSalesOffice, lcgInterfaceSettings });
            tcgIntermediary.Text = "Intermediary";
            tcgIntermediary.Shown += tcgIntermediary_Shown;
            // 
            // lcgInterfaceSettings
            // 
            lcgInterfaceSettings.CustomizationFormText = "External Interfaces";
            lcgInterfaceSettings.Items.AddRange(new BaseLayoutItem[] { lciXPlan, emptySpaceItem2 });
            lcgInterfaceSettings.Location = new System.Drawing.Point(0, 0);
            lcgInterfaceSettings.Name = "lcgInterfaceSettings";
            lcgInterfaceSettings.OptionsItemText.TextToControlDistance = 5;
            lcgInterfaceSettings.Size = new System.Drawing.Size(624, 511);
            lcgInterfaceSettings.Text = "External Interfaces";
            // 
            // lciXPlan
            // 
            lciXPlan.Control = groupControl1;
            lciXPlan.CustomizationFormText = "XPlan";
            lciXPlan.Location = new System.Drawing.Point(0, 0);
            lciXPlan.MaxSize = new System.Drawing.Size(0, 138);
            lciXPlan.MinSize = new System.Drawing.Size(110, 138);
            lciXPlan.Name = "lciXPlan";
            lciXPlan.Size = new System.Drawing.Size(624, 138);
            lciXPlan.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciXPlan.Text = "XPlan";
            lciXPlan.TextSize = new System.Drawing.Size(0, 0);
            lciXPlan.TextToControlDistance = 0;
            lciXPlan.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new System.Drawing.Point(0, 138);
            emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(624, 373);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "Intermediary";
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { lciImedType, layoutControlItem1, lciSalesCentreCode, lciIntermediaryName, lciAccreditationNo, lciExternalPrefix, lciChannel, lciElecSubmission, lciRMMBrokerCode, emptySpaceItem1, lcgRiskCommissionOptions, lcgStdCommmissionFields });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroup2.Size = new System.Drawing.Size(624, 511);
            layoutControlGroup2.Text = "Intermediary";
            // 
            // lciImedType
            // 
            lciImedType.Control = rgImedType;
            lciImedType.CustomizationFormText = "Type of Intermediary";
            lciImedType.Location = new System.Drawing.Point(0, 0);
            lciImedType.MaxSize = new System.Drawing.Size(631, 31);
            lciImedType.MinSize = new System.Drawing.Size(181, 31);
            lciImedType.Name = "lciImedType";
            lciImedType.Size = new System.Drawing.Size(624, 31);
            lciImedType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciImedType.Text = "Type of Intermediary";
            lciImedType.TextSize = new System.Drawing.Size(152, 13);
            lciImedType.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = teIMedCode;
            layoutControlItem1.CustomizationFormText = "Intermediary Code";
            layoutControlItem1.Location = new System.Drawing.Point(0, 31);
            layoutControlItem1.MaxSize = new System.Drawing.Size(291, 31);
            layoutControlItem1.MinSize = new System.Drawing.Size(181, 31);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(291, 31);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.Text = "Intermediary Code";
            layoutControlItem1.TextSize = new System.Drawing.Size(152, 13);
            layoutControlItem1.TextToControlDistance = 5;
            // 
            // lciSalesCentreCode
            // 
            lciSalesCentreCode.Control = teSalesCentreCode;
            lciSalesCentreCode.CustomizationFormText = "Sales Centre Code";
            lciSalesCentreCode.Location = new System.Drawing.Point(0, 62);
            lciSalesCentreCode.MaxSize = new System.Drawing.Size(291, 31);
            lciSalesCentreCode.MinSize = new System.Drawing.Size(181, 31);
            lciSalesCentreCode.Name = "lciSalesCentreCode";
            lciSalesCentreCode.Size = new System.Drawing.Size(291, 31);
            lciSalesCentreCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciSalesCentreCode.Text = "Sales Centre Code";
            lciSalesCentreCode.TextSize = new System.Drawing.Size(152, 13);
            lciSalesCentreCode.TextToControlDistance = 5;
            // 
            // lciIntermediaryName
            // 
            lciIntermediaryName.Control = edtSelectIntermediaryName;
            lciIntermediaryName.CustomizationFormText = "Intermediary Name";
            lciIntermediaryName.Location = new System.Drawing.Point(0, 93);
            lciIntermediaryName.MaxSize = new System.Drawing.Size(582, 31);
            lciIntermediaryName.MinSize = new System.Drawing.Size(181, 31);
            lciIntermediaryName.Name = "lciIntermediaryName";
            lciIntermediaryName.Size = new System.Drawing.Size(624, 31);
            lciIntermediaryName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIntermediaryName.Text = "Intermediary Name";
            lciIntermediaryName.TextSize = new System.Drawing.Size(152, 13);
            lciIntermediaryName.TextToControlDistance = 5;
            // 
            // lciAccreditationNo
            // 
            lciAccreditationNo.Control = teAccreditationNo;
            lciAccreditationNo.CustomizationFormText = "Accreditation Number";
            lciAccreditationNo.Location = new System.Drawing.Point(0, 450);
            lciAccreditationNo.MaxSize = new System.Drawing.Size(291, 31);
            lciAccreditationNo.MinSize = new System.Drawing.Size(181, 31);
            lciAccreditationNo.Name = "lciAccreditationNo";
            lciAccreditationNo.Size = new System.Drawing.Size(291, 31);
            lciAccreditationNo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciAccreditationNo.Text = "Medical Scheme Accreditation #";
            lciAccreditationNo.TextSize = new System.Drawing.Size(152, 13);
            lciAccreditationNo.TextToControlDistance = 5;
            // 
            // lciExternalPrefix
            // 
            lciExternalPrefix.Control = teExternalPrefix;
            lciExternalPrefix.CustomizationFormText = "External Ref. #";
            lciExternalPrefix.Location = new System.Drawing.Point(291, 450);
            lciExternalPrefix.MaxSize = new System.Drawing.Size(291, 31);
            lciExternalPrefix.MinSize = new System.Drawing.Size(181, 31);
            lciExternalPrefix.Name = "lciExternalPrefix";
            lciExternalPrefix.Size = new System.Drawing.Size(333, 31);
            lciExternalPrefix.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciExternalPrefix.Text = "External Ref. #";
            lciExternalPrefix.TextSize = new System.Drawing.Size(152, 13);
            lciExternalPrefix.TextToControlDistance = 5;
            // 
            // lciChannel
            // 
            lciChannel.Control = cbeChannel;
            lciChannel.CustomizationFormText = "Channel";
            lciChannel.Location = new System.Drawing.Point(291, 31);
            lciChannel.MaxSize = new System.Drawing.Size(291, 31);
            lciChannel.MinSize = new System.Drawing.Size(181, 31);
            lciChannel.Name = "lciChannel";
            lciChannel.Size = new System.Drawing.Size(333, 31);
            lciChannel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciChannel.Text = "Channel";
            lciChannel.TextSize = new System.Drawing.Size(152, 13);
            lciChannel.TextToControlDistance = 5;
            // 
            // lciElecSubmission
            // 
            lciElecSubmission.Control = ceElecSubmission;
            lciElecSubmission.CustomizationFormText = "Electronic Submission";
            lciElecSubmission.Location = new System.Drawing.Point(291, 62);
            lciElecSubmission.MaxSize = new System.Drawing.Size(211, 30);
            lciElecSubmission.MinSize = new System.Drawing.Size(194, 30);
            lciElecSubmission.Name = "lciElecSubmission";
            lciElecSubmission.Size = new System.Drawing.Size(333, 31);
            lciElecSubmission.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciElecSubmission.Text = "Electronic Submission";
            lciElecSubmission.TextSize = new System.Drawing.Size(0, 0);
            lciElecSubmission.TextToControlDistance = 0;
            lciElecSubmission.TextVisible = false;
            // 
            // lciRMMBrokerCode
            // 
            lciRMMBrokerCode.Control = teRMMBrokerCode;
            lciRMMBrokerCode.CustomizationFormText = "RMM Broker Code";
            lciRMMBrokerCode.Location = new System.Drawing.Point(0, 481);
            lciRMMBrokerCode.MaxSize = new System.Drawing.Size(290, 30);
            lciRMMBrokerCode.MinSize = new System.Drawing.Size(290, 30);
            lciRMMBrokerCode.Name = "lciRMMBrokerCode";
            lciRMMBrokerCode.Size = new System.Drawing.Size(290, 30);
            lciRMMBrokerCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciRMMBrokerCode.Text = "RMM Broker Code";
            lciRMMBrokerCode.TextSize = new System.Drawing.Size(152, 13);
            lciRMMBrokerCode.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(290, 481);
            emptySpaceItem1.MinSize = new System.Drawing.Size(110, 30);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(334, 30);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgRiskCommissionOptions
            // 
            lcgRiskCommissionOptions.CustomizationFormText = "Select Default Commission Options for Risk Benefits";
            lcgRiskCommissionOptions.Items.AddRange(new BaseLayoutItem[] { lcUpfrontCommission, lcAsAndWhen, lcCombination, lcFullCommissionTerm, lcFiveYears, lcCombinationAsAndWhen, lcImmediate, layoutControlItem2, lcUpfrontCommissionInfo, lcFullCommissionTermInfo, lcFiveYearsInfo, lcCombinationInfo, emptySpaceItem3, lciCODefaultCommission, lciCOCommissionFrequency });
            lcgRiskCommissionOptions.Location = new System.Drawing.Point(0, 155);
            lcgRiskCommissionOptions.Name = "lcgRiskCommissionOptions";
            lcgRiskCommissionOptions.OptionsItemText.TextToControlDistance = 5;
            lcgRiskCommissionOptions.Size = new System.Drawing.Size(624, 295);
            lcgRiskCommissionOptions.Text = "Select Default Commission Options for Risk Benefits";
            // 
            // lcUpfrontCommission
            // 
            lcUpfrontCommission.Control = chkUpfrontCommission;
            lcUpfrontCommission.CustomizationFormText = "lcUpfrontCommission";
            lcUpfrontCommission.Location = new System.Drawing.Point(0, 31);
            lcUpfrontCommission.MaxSize = new System.Drawing.Size(300, 29);
            lcUpfrontCommission.MinSize = new System.Drawing.Size(300, 29);
            lcUpfrontCommission.Name = "lcUpfrontCommission";
            lcUpfrontCommission.Size = new System.Drawing.Size(300, 30);
            lcUpfrontCommission.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcUpfrontCommission.Text = "lcUpfrontCommission";
            lcUpfrontCommission.TextSize = new System.Drawing.Size(0, 0);
            lcUpfrontCommission.TextToControlDistance = 0;
            lcUpfrontCommission.TextVisible = false;
            // 
            // lcAsAndWhen
            // 
            lcAsAndWhen.Control = chkAsAndWhen;
            lcAsAndWhen.CustomizationFormText = "lcAsAndWhen";
            lcAsAndWhen.Location = new System.Drawing.Point(0, 61);
            lcAsAndWhen.MaxSize = new System.Drawing.Size(0, 29);
            lcAsAndWhen.MinSize = new System.Drawing.Size(155, 29);
            lcAsAndWhen.Name = "lcAsAndWhen";
            lcAsAndWhen.Size = new System.Drawing.Size(618, 29);
            lcAsAndWhen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcAsAndWhen.Text = "lcAsAndWhen";
            lcAsAndWhen.TextSize = new System.Drawing.Size(0, 0);
            lcAsAndWhen.TextToControlDistance = 0;
            lcAsAndWhen.TextVisible = false;
            // 
            // lcCombination
            // 
            lcCombination.Control = chkCombination;
            lcCombination.CustomizationFormText = "lcCombination";
            lcCombination.Location = new System.Drawing.Point(0, 177);
            lcCombination.MaxSize = new System.Drawing.Size(300, 29);
            lcCombination.MinSize = new System.Drawing.Size(204, 29);
            lcCombination.Name = "lcCombination";
            lcCombination.Size = new System.Drawing.Size(300, 32);
            lcCombination.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcCombination.Text = "lcCombination";
            lcCombination.TextSize = new System.Drawing.Size(0, 0);
            lcCombination.TextToControlDistance = 0;
            lcCombination.TextVisible = false;
            // 
            // lcFullCommissionTerm
            // 
            lcFullCommissionTerm.Control = chkFullCommissionTerm;
            lcFullCommissionTerm.CustomizationFormText = "lcFullCommissionTerm";
            lcFullCommissionTerm.Location = new System.Drawing.Point(0, 113);
            lcFullCommissionTerm.MaxSize = new System.Drawing.Size(300, 29);
            lcFullCommissionTerm.MinSize = new System.Drawing.Size(159, 29);
            lcFullCommissionTerm.Name = "lcFullCommissionTerm";
            lcFullCommissionTerm.Padding = new Padding(30, 5, 5, 5);
            lcFullCommissionTerm.Size = new System.Drawing.Size(300, 32);
            lcFullCommissionTerm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcFullCommissionTerm.Text = "lcFullCommissionTerm";
            lcFullCommissionTerm.TextSize = new System.Drawing.Size(0, 0);
            lcFullCommissionTerm.TextToControlDistance = 0;
            lcFullCommissionTerm.TextVisible = false;
            // 
            // lcFiveYears
            // 
            lcFiveYears.Control = chkFiveYears;
            lcFiveYears.CustomizationFormText = "lcFiveYears";
            lcFiveYears.Location = new System.Drawing.Point(0, 145);
            lcFiveYears.MaxSize = new System.Drawing.Size(300, 29);
            lcFiveYears.MinSize = new System.Drawing.Size(94, 29);
            lcFiveYears.Name = "lcFiveYears";
            lcFiveYears.Padding = new Padding(30, 5, 5, 5);
            lcFiveYears.Size = new System.Drawing.Size(300, 32);
            lcFiveYears.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcFiveYears.Text = "lcFiveYears";
            lcFiveYears.TextSize = new System.Drawing.Size(0, 0);
            lcFiveYears.TextToControlDistance = 0;
            lcFiveYears.TextVisible = false;
            // 
            // lcCombinationAsAndWhen
            // 
            lcCombinationAsAndWhen.Control = edtAsAndWhen;
            lcCombinationAsAndWhen.CustomizationFormText = "As and When";
            lcCombinationAsAndWhen.Location = new System.Drawing.Point(0, 209);
            lcCombinationAsAndWhen.MaxSize = new System.Drawing.Size(140, 50);
            lcCombinationAsAndWhen.MinSize = new System.Drawing.Size(140, 50);
            lcCombinationAsAndWhen.Name = "lcCombinationAsAndWhen";
            lcCombinationAsAndWhen.Padding = new Padding(25, 5, 5, 5);
            lcCombinationAsAndWhen.Size = new System.Drawing.Size(140, 50);
            lcCombinationAsAndWhen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcCombinationAsAndWhen.Text = "As and When (% Split)";
            lcCombinationAsAndWhen.TextLocation = Locations.Top;
            lcCombinationAsAndWhen.TextSize = new System.Drawing.Size(152, 13);
            lcCombinationAsAndWhen.TextToControlDistance = 5;
            // 
            // lcImmediate
            // 
            lcImmediate.Control = edtImmediate;
            lcImmediate.CustomizationFormText = "Immediate";
            lcImmediate.Location = new System.Drawing.Point(140, 209);
            lcImmediate.MaxSize = new System.Drawing.Size(200, 50);
            lcImmediate.MinSize = new System.Drawing.Size(200, 50);
            lcImmediate.Name = "lcImmediate";
            lcImmediate.Size = new System.Drawing.Size(478, 50);
            lcImmediate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcImmediate.Text = "Immediate (% Split)";
            lcImmediate.TextLocation = Locations.Top;
            lcImmediate.TextSize = new System.Drawing.Size(152, 13);
            lcImmediate.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = lblPaidOver;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 90);
            layoutControlItem2.MaxSize = new System.Drawing.Size(86, 23);
            layoutControlItem2.MinSize = new System.Drawing.Size(86, 23);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new Padding(30, 5, 5, 5);
            layoutControlItem2.Size = new System.Drawing.Size(618, 23);
            layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextToControlDistance = 0;
            layoutControlItem2.TextVisible = false;
            // 
            // lcUpfrontCommissionInfo
            // 
            lcUpfrontCommissionInfo.Control = sbUpfrontCommissionInfo;
            lcUpfrontCommissionInfo.CustomizationFormText = "layoutControlItem3";
            lcUpfrontCommissionInfo.Location = new System.Drawing.Point(300, 31);
            lcUpfrontCommissionInfo.MaxSize = new System.Drawing.Size(36, 32);
            lcUpfrontCommissionInfo.MinSize = new System.Drawing.Size(36, 30);
            lcUpfrontCommissionInfo.Name = "lcUpfrontCommissionInfo";
            lcUpfrontCommissionInfo.Size = new System.Drawing.Size(318, 30);
            lcUpfrontCommissionInfo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcUpfrontCommissionInfo.Text = "lcUpfrontCommissionInfo";
            lcUpfrontCommissionInfo.TextSize = new System.Drawing.Size(0, 0);
            lcUpfrontCommissionInfo.TextToControlDistance = 0;
            lcUpfrontCommissionInfo.TextVisible = false;
            // 
            // lcFullCommissionTermInfo
            // 
            lcFullCommissionTermInfo.Control = sbFullCommissionTermInfo;
            lcFullCommissionTermInfo.CustomizationFormText = "lcFullCommissionTermInfo";
            lcFullCommissionTermInfo.Location = new System.Drawing.Point(300, 113);
            lcFullCommissionTermInfo.MaxSize = new System.Drawing.Size(36, 32);
            lcFullCommissionTermInfo.MinSize = new System.Drawing.Size(36, 32);
            lcFullCommissionTermInfo.Name = "lcFullCommissionTermInfo";
            lcFullCommissionTermInfo.Size = new System.Drawing.Size(318, 32);
            lcFullCommissionTermInfo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcFullCommissionTermInfo.Text = "lcFullCommissionTermInfo";
            lcFullCommissionTermInfo.TextSize = new System.Drawing.Size(0, 0);
            lcFullCommissionTermInfo.TextToControlDistance = 0;
            lcFullCommissionTermInfo.TextVisible = false;
            // 
            // lcFiveYearsInfo
            // 
            lcFiveYearsInfo.Control = sbFiveYearsInfo;
            lcFiveYearsInfo.CustomizationFormText = "layoutControlItem5";
            lcFiveYearsInfo.Location = new System.Drawing.Point(300, 145);
            lcFiveYearsInfo.MaxSize = new System.Drawing.Size(36, 32);
            lcFiveYearsInfo.MinSize = new System.Drawing.Size(36, 32);
            lcFiveYearsInfo.Name = "lcFiveYearsInfo";
            lcFiveYearsInfo.Size = new System.Drawing.Size(318, 32);
            lcFiveYearsInfo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcFiveYearsInfo.Text = "lcFiveYearsInfo";
            lcFiveYearsInfo.TextSize = new System.Drawing.Size(0, 0);
            lcFiveYearsInfo.TextToControlDistance = 0;
            lcFiveYearsInfo.TextVisible = false;
            // 
            // lcCombinationInfo
            // 
            lcCombinationInfo.Control = sbCombinationInfo;
            lcCombinationInfo.CustomizationFormText = "layoutControlItem6";
            lcCombinationInfo.Location = new System.Drawing.Point(300, 177);
            lcCombinationInfo.MaxSize = new System.Drawing.Size(36, 32);
            lcCombinationInfo.MinSize = new System.Drawing.Size(36, 32);
            lcCombinationInfo.Name = "lcCombinationInfo";
            lcCombinationInfo.Size = new System.Drawing.Size(318, 32);
            lcCombinationInfo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lcCombinationInfo.Text = "lcCombinationInfo";
            lcCombinationInfo.TextSize = new System.Drawing.Size(0, 0);
            lcCombinationInfo.TextToControlDistance = 0;
            lcCombinationInfo.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(0, 259);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(618, 10);
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCODefaultCommission
            // 
            lciCODefaultCommission.Control = teCODefaultComm;
            lciCODefaultCommission.CustomizationFormText = "Default Commission";
            lciCODefaultCommission.Location = new System.Drawing.Point(0, 0);
            lciCODefaultCommission.MaxSize = new System.Drawing.Size(291, 31);
            lciCODefaultCommission.MinSize = new System.Drawing.Size(181, 31);
            lciCODefaultCommission.Name = "lciCODefaultCommission";
            lciCODefaultCommission.Size = new System.Drawing.Size(291, 31);
            lciCODefaultCommission.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciCODefaultCommission.Text = "Total Risk Commission";
            lciCODefaultCommission.TextSize = new System.Drawing.Size(152, 13);
            lciCODefaultCommission.TextToControlDistance = 5;
            // 
            // lciCOCommissionFrequency
            // 
            lciCOCommissionFrequency.Control = cbeCOCommissionFrequency;
            lciCOCommissionFrequency.CustomizationFormText = "Commission Frequency";
            lciCOCommissionFrequency.Location = new System.Drawing.Point(291, 0);
            lciCOCommissionFrequency.MaxSize = new System.Drawing.Size(291, 31);
            lciCOCommissionFrequency.MinSize = new System.Drawing.Size(181, 31);
            lciCOCommissionFrequency.Name = "lciCOCommissionFrequency";
            lciCOCommissionFrequency.Size = new System.Drawing.Size(327, 31);
            lciCOCommissionFrequency.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciCOCommissionFrequency.Text = "Commission Frequency";
            lciCOCommissionFrequency.TextSize = new System.Drawing.Size(152, 13);
            lciCOCommissionFrequency.TextToControlDistance = 5;
            // 
            // lcgStdCommmissionFields
            // 
            lcgStdCommmissionFields.CustomizationFormText = "layoutControlGroup1";
            lcgStdCommmissionFields.GroupBordersVisible = false;
            lcgStdCommmissionFields.Items.AddRange(new BaseLayoutItem[] { lciDefaultCommission, lciCommissionFrequency });
            lcgStdCommmissionFields.Location = new System.Drawing.Point(0, 124);
            lcgStdCommmissionFields.Name = "lcgStdCommmissionFields";
            lcgStdCommmissionFields.OptionsItemText.TextToControlDistance = 5;
            lcgStdCommmissionFields.Size = new System.Drawing.Size(624, 31);
            lcgStdCommmissionFields.Text = "lcgStdCommmissionFields";
            // 
            // lciDefaultCommission
            // 
            lciDefaultCommission.Control = teDefaultComm;
            lciDefaultCommission.CustomizationFormText = "Default Commission";
            lciDefaultCommission.Location = new System.Drawing.Point(0, 0);
            lciDefaultCommission.MaxSize = new System.Drawing.Size(291, 31);
            lciDefaultCommission.MinSize = new System.Drawing.Size(181, 31);
            lciDefaultCommission.Name = "lciDefaultCommission";
            lciDefaultCommission.Size = new System.Drawing.Size(291, 31);
            lciDefaultCommission.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciDefaultCommission.Text = "Total Risk Commission";
            lciDefaultCommission.TextSize = new System.Drawing.Size(152, 13);
            lciDefaultCommission.TextToControlDistance = 5;
            // 
            // lciCommissionFrequency
            // 
            lciCommissionFrequency.Control = cbeCommissionFrequency;
            lciCommissionFrequency.CustomizationFormText = "Commission Frequency";
            lciCommissionFrequency.Location = new System.Drawing.Point(291, 0);
            lciCommissionFrequency.MaxSize = new System.Drawing.Size(291, 31);
            lciCommissionFrequency.MinSize = new System.Drawing.Size(181, 31);
            lciCommissionFrequency.Name = "lciCommissionFrequency";
            lciCommissionFrequency.Size = new System.Drawing.Size(333, 31);
            lciCommissionFrequency.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciCommissionFrequency.Text = "Commission Frequency";
            lciCommissionFrequency.TextSize = new System.Drawing.Size(152, 13);
            lciCommissionFrequency.TextToControlDistance = 5;
            // 
            // lcgSalesOffice
            // 
            lcgSalesOffice.CustomizationFormText = "Sales Office";
            lcgSalesOffice.ExpandButtonVisible = true;
            lcgSalesOffice.Items.AddRange(new BaseLayoutItem[] { lciSalesOffice, lcgSalesOffice2 });
            lcgSalesOffice.Location = new System.Drawing.Point(0, 0);
            lcgSalesOffice.Name = "lcgSalesOffice";
            lcgSalesOffice.OptionsItemText.TextToControlDistance = 5;
            lcgSalesOffice.Size = new System.Drawing.Size(624, 511);
            lcgSalesOffice.Text = "Sales / Submission Office";
            // 
            // lciSalesOffice
            // 
            lciSalesOffice.Control = cbeSalesOffice;
            lciSalesOffice.CustomizationFormText = "Sales / Submission Office";
            lciSalesOffice.Location = new System.Drawing.Point(0, 0);
            lciSalesOffice.MaxSize = new System.Drawing.Size(582, 31);
            lciSalesOffice.MinSize = new System.Drawing.Size(181, 31);
            lciSalesOffice.Name = "lciSalesOffice";
            lciSalesOffice.Size = new System.Drawing.Size(624, 31);
            lciSalesOffice.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciSalesOffice.Text = "Sales / Submission Office";
            lciSalesOffice.TextSize = new System.Drawing.Size(152, 13);
            lciSalesOffice.TextToControlDistance = 5;
            // 
            // lcgSalesOffice2
            // 
            lcgSalesOffice2.CustomizationFormText = "Sales / Submission office";
            lcgSalesOffice2.Items.AddRange(new BaseLayoutItem[] { lciTerritory, lciBranchName, lciRegion, lciBrokerType, lciBankBrokerType, lcgSubmitter, lciSalesManager, lciBrokerageName, lciOtherRegion, lciGroupScheme, lciGroupSchemelbl });
            lcgSalesOffice2.Location = new System.Drawing.Point(0, 31);
            lcgSalesOffice2.Name = "lcgSalesOffice2";
            lcgSalesOffice2.OptionsItemText.TextToControlDistance = 5;
            lcgSalesOffice2.Size = new System.Drawing.Size(624, 480);
            lcgSalesOffice2.Text = " Details";
            // 
            // lciTerritory
            // 
            lciTerritory.Control = cbeTerritory;
            lciTerritory.CustomizationFormText = "Territory";
            lciTerritory.Location = new System.Drawing.Point(0, 0);
            lciTerritory.MaxSize = new System.Drawing.Size(291, 35);
            lciTerritory.MinSize = new System.Drawing.Size(181, 35);
            lciTerritory.Name = "lciTerritory";
            lciTerritory.Size = new System.Drawing.Size(291, 35);
            lciTerritory.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciTerritory.Text = "Territory";
            lciTerritory.TextSize = new System.Drawing.Size(152, 13);
            lciTerritory.TextToControlDistance = 5;
            // 
            // lciBranchName
            // 
            lciBranchName.Control = teBranchName;
            lciBranchName.CustomizationFormText = "Branch Name";
            lciBranchName.Location = new System.Drawing.Point(0, 75);
            lciBranchName.MaxSize = new System.Drawing.Size(291, 35);
            lciBranchName.MinSize = new System.Drawing.Size(181, 35);
            lciBranchName.Name = "lciBranchName";
            lciBranchName.Size = new System.Drawing.Size(291, 35);
            lciBranchName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciBranchName.Text = "Branch Name";
            lciBranchName.TextSize = new System.Drawing.Size(152, 13);
            lciBranchName.TextToControlDistance = 5;
            // 
            // lciRegion
            // 
            lciRegion.Control = cbeRegion;
            lciRegion.CustomizationFormText = "Region";
            lciRegion.Location = new System.Drawing.Point(291, 0);
            lciRegion.MaxSize = new System.Drawing.Size(291, 35);
            lciRegion.MinSize = new System.Drawing.Size(181, 35);
            lciRegion.Name = "lciRegion";
            lciRegion.Size = new System.Drawing.Size(327, 35);
            lciRegion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciRegion.Text = "Region";
            lciRegion.TextSize = new System.Drawing.Size(152, 13);
            lciRegion.TextToControlDistance = 5;
            // 
            // lciBrokerType
            // 
            lciBrokerType.Control = cbeBrokerType;
            lciBrokerType.CustomizationFormText = "Broker Type";
            lciBrokerType.Location = new System.Drawing.Point(0, 110);
            lciBrokerType.MaxSize = new System.Drawing.Size(291, 35);
            lciBrokerType.MinSize = new System.Drawing.Size(181, 35);
            lciBrokerType.Name = "lciBrokerType";
            lciBrokerType.Size = new System.Drawing.Size(291, 35);
            lciBrokerType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciBrokerType.Text = "Broker Type";
            lciBrokerType.TextSize = new System.Drawing.Size(152, 13);
            lciBrokerType.TextToControlDistance = 5;
            // 
            // lciBankBrokerType
            // 
            lciBankBrokerType.Control = cbeBankBrokertype;
            lciBankBrokerType.CustomizationFormText = "layoutControlItem2";
            lciBankBrokerType.Location = new System.Drawing.Point(291, 110);
            lciBankBrokerType.MaxSize = new System.Drawing.Size(291, 35);
            lciBankBrokerType.MinSize = new System.Drawing.Size(181, 35);
            lciBankBrokerType.Name = "lciBankBrokerType";
            lciBankBrokerType.Size = new System.Drawing.Size(327, 35);
            lciBankBrokerType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciBankBrokerType.Text = "Bank Broker Type";
            lciBankBrokerType.TextSize = new System.Drawing.Size(152, 13);
            lciBankBrokerType.TextToControlDistance = 5;
            // 
            // lcgSubmitter
            // 
            lcgSubmitter.CustomizationFormText = "layoutControlGroup2";
            lcgSubmitter.Items.AddRange(new BaseLayoutItem[] { lciSubmitter, lciSubmitterBranchName });
            lcgSubmitter.Location = new System.Drawing.Point(0, 145);
            lcgSubmitter.Name = "lcgSubmitter";
            lcgSubmitter.OptionsItemText.TextToControlDistance = 5;
            lcgSubmitter.Size = new System.Drawing.Size(618, 88);
            lcgSubmitter.Text = "Person submitting to EvvaRex Head Office";
            // 
            // lciSubmitter
            // 
            lciSubmitter.Control = beSubmitter;
            lciSubmitter.CustomizationFormText = "Name";
            lciSubmitter.Location = new System.Drawing.Point(0, 0);
            lciSubmitter.MaxSize = new System.Drawing.Size(582, 31);
            lciSubmitter.MinSize = new System.Drawing.Size(181, 31);
            lciSubmitter.Name = "lciSubmitter";
            lciSubmitter.Size = new System.Drawing.Size(612, 31);
            lciSubmitter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciSubmitter.Text = "Name";
            lciSubmitter.TextSize = new System.Drawing.Size(152, 13);
            lciSubmitter.TextToControlDistance = 5;
            // 
            // lciSubmitterBranchName
            // 
            lciSubmitterBranchName.Control = teSubmitterBranchName;
            lciSubmitterBranchName.CustomizationFormText = "Branch Name";
            lciSubmitterBranchName.Location = new System.Drawing.Point(0, 31);
            lciSubmitterBranchName.MaxSize = new System.Drawing.Size(291, 31);
            lciSubmitterBranchName.MinSize = new System.Drawing.Size(181, 31);
            lciSubmitterBranchName.Name = "lciSubmitterBranchName";
            lciSubmitterBranchName.Size = new System.Drawing.Size(612, 31);
            lciSubmitterBranchName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciSubmitterBranchName.Text = "Branch Name";
            lciSubmitterBranchName.TextSize = new System.Drawing.Size(152, 13);
            lciSubmitterBranchName.TextToControlDistance = 5;
            // 
            // lciSalesManager
            // 
            lciSalesManager.Control = beSalesManager;
            lciSalesManager.CustomizationFormText = "Sales Manager";
            lciSalesManager.Location = new System.Drawing.Point(0, 233);
            lciSalesManager.MaxSize = new System.Drawing.Size(582, 31);
            lciSalesManager.MinSize = new System.Drawing.Size(181, 31);
            lciSalesManager.Name = "lciSalesManager";
            lciSalesManager.Size = new System.Drawing.Size(618, 221);
            lciSalesManager.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciSalesManager.Text = "Sales Manager/Franchise Principal";
            lciSalesManager.TextAlignMode = TextAlignModeItem.AutoSize;
            lciSalesManager.TextSize = new System.Drawing.Size(162, 13);
            lciSalesManager.TextToControlDistance = 5;
            // 
            // lciBrokerageName
            // 
            lciBrokerageName.Control = teBrokerageName;
            lciBrokerageName.CustomizationFormText = "Brokerage Name";
            lciBrokerageName.Location = new System.Drawing.Point(291, 75);
            lciBrokerageName.MaxSize = new System.Drawing.Size(291, 35);
            lciBrokerageName.MinSize = new System.Drawing.Size(181, 35);
            lciBrokerageName.Name = "lciBrokerageName";
            lciBrokerageName.Size = new System.Drawing.Size(327, 35);
            lciBrokerageName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciBrokerageName.Text = "Brokerage Name";
            lciBrokerageName.TextSize = new System.Drawing.Size(152, 13);
            lciBrokerageName.TextToControlDistance = 5;
            // 
            // lciOtherRegion
            // 
            lciOtherRegion.Control = textEdit1;
            lciOtherRegion.CustomizationFormText = "Other Region";
            lciOtherRegion.Location = new System.Drawing.Point(291, 35);
            lciOtherRegion.MaxSize = new System.Drawing.Size(291, 40);
            lciOtherRegion.MinSize = new System.Drawing.Size(181, 40);
            lciOtherRegion.Name = "lciOtherRegion";
            lciOtherRegion.Size = new System.Drawing.Size(327, 40);
            lciOtherRegion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciOtherRegion.Text = "Other Region";
            lciOtherRegion.TextSize = new System.Drawing.Size(152, 13);
            lciOtherRegion.TextToControlDistance = 5;
            // 
            // lciGroupScheme
            // 
            lciGroupScheme.Control = cbeGroupScheme;
            lciGroupScheme.CustomizationFormText = "layoutControlItem2";
            lciGroupScheme.Location = new System.Drawing.Point(198, 35);
            lciGroupScheme.MaxSize = new System.Drawing.Size(0, 40);
            lciGroupScheme.MinSize = new System.Drawing.Size(60, 40);
            lciGroupScheme.Name = "lciGroupScheme";
            lciGroupScheme.Size = new System.Drawing.Size(93, 40);
            lciGroupScheme.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciGroupScheme.Text = "lciGroupScheme";
            lciGroupScheme.TextSize = new System.Drawing.Size(0, 0);
            lciGroupScheme.TextToControlDistance = 0;
            lciGroupScheme.TextVisible = false;
            // 
            // lciGroupSchemelbl
            // 
            lciGroupSchemelbl.Control = lblGroupScheme;
            lciGroupSchemelbl.CustomizationFormText = "layoutControlItem3";
            lciGroupSchemelbl.Location = new System.Drawing.Point(0, 35);
            lciGroupSchemelbl.MinSize = new System.Drawing.Size(30, 40);
            lciGroupSchemelbl.Name = "lciGroupSchemelbl";
            lciGroupSchemelbl.Size = new System.Drawing.Size(198, 40);
            lciGroupSchemelbl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciGroupSchemelbl.Text = "lciGroupSchemelbl";
            lciGroupSchemelbl.TextSize = new System.Drawing.Size(0, 0);
            lciGroupSchemelbl.TextToControlDistance = 0;
            lciGroupSchemelbl.TextVisible = false;
            // 
            // pspSalesCenter
            // 
            pspSalesCenter.ContainerControl = this;
            pspSalesCenter.DataSource = obsSalesCenter;
            // 
            // pspCommPaymentOption
            // 
            pspCommPaymentOption.ContainerControl = this;
            pspCommPaymentOption.DataSource = obsCommPaymentOption;
            // 
            // IntermediaryView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lcIntermediary);
            Name = "IntermediaryView";
            Size = new System.Drawing.Size(650, 468);
            ((ISupportInitialize)obsView).EndInit();
            ((ISupportInitialize)eepView).EndInit();
            ((ISupportInitialize)lcIntermediary).EndInit();
            lcIntermediary.ResumeLayout(false);
            ((ISupportInitialize)(cbeCOCommissionFrequency.Properties)).EndInit();
            ((ISupportInitialize)(teCODefaultComm.Properties)).EndInit();
            ((ISupportInitialize)(edtImmediate.Properties)).EndInit();
            ((ISupportInitialize)obsCommPaymentOption).EndInit();
            ((ISupportInitialize)(edtAsAndWhen.Properties)).EndInit();
            ((ISupportInitialize)(chkFiveYears.Properties)).EndInit();
            ((ISupportInitialize)(chkFullCommissionTerm.Properties)).EndInit();
            ((ISupportInitialize)(chkCombination.Properties)).EndInit();
            ((ISupportInitialize)(chkAsAndWhen.Properties)).EndInit();
            ((ISupportInitialize)(chkUpfrontCommission.Properties)).EndInit();
            ((ISupportInitialize)(teRMMBrokerCode.Properties)).EndInit();
            ((ISupportInitialize)(cbeGroupScheme.Properties)).EndInit();
            ((ISupportInitialize)obsSalesCenter).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((ISupportInitialize)(chkUseProxy.Properties)).EndInit();
            ((ISupportInitialize)(edtXPlanPwd.Properties)).EndInit();
            ((ISupportInitialize)(edtXPlanURL.Properties)).EndInit();
            ((ISupportInitialize)(edtXPlanUser.Properties)).EndInit();
            ((ISupportInitialize)(textEdit1.Properties)).EndInit();
            ((ISupportInitialize)(teBrokerageName.Properties)).EndInit();
            ((ISupportInitialize)(teSubmitterBranchName.Properties)).EndInit();
            ((ISupportInitialize)(cbeRegion.Properties)).EndInit();
            ((ISupportInitialize)(beSubmitter.Properties)).EndInit();
            ((ISupportInitialize)(beSalesManager.Properties)).EndInit();
            ((ISupportInitialize)(teSalesCentreCode.Properties)).EndInit();
            ((ISupportInitialize)(ceElecSubmission.Properties)).EndInit();
            ((ISupportInitialize)(rgImedType.Properties)).EndInit();
            ((ISupportInitialize)(teExternalPrefix.Properties)).EndInit();
            ((ISupportInitialize)(cbeTerritory.Properties)).EndInit();
            ((ISupportInitialize)(cbeSalesOffice.Properties)).EndInit();
            ((ISupportInitialize)(cbeBankBrokertype.Properties)).EndInit();
            ((ISupportInitialize)(cbeBrokerType.Properties)).EndInit();
            ((ISupportInitialize)(teBranchName.Properties)).EndInit();
            ((ISupportInitialize)(teAccreditationNo.Properties)).EndInit();
            ((ISupportInitialize)(cbeCommissionFrequency.Properties)).EndInit();
            ((ISupportInitialize)(teDefaultComm.Properties)).EndInit();
            ((ISupportInitialize)(edtSelectIntermediaryName.Properties)).EndInit();
            ((ISupportInitialize)(cbeChannel.Properties)).EndInit();
            ((ISupportInitialize)(teIMedCode.Properties)).EndInit();
            ((ISupportInitialize)lcgRoot).EndInit();
            ((ISupportInitialize)tcgIntermediary).EndInit();
            ((ISupportInitialize)lcgInterfaceSettings).EndInit();
            ((ISupportInitialize)lciXPlan).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)lciImedType).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)lciSalesCentreCode).EndInit();
            ((ISupportInitialize)lciIntermediaryName).EndInit();
            ((ISupportInitialize)lciAccreditationNo).EndInit();
            ((ISupportInitialize)lciExternalPrefix).EndInit();
            ((ISupportInitialize)lciChannel).EndInit();
            ((ISupportInitialize)lciElecSubmission).EndInit();
            ((ISupportInitialize)lciRMMBrokerCode).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcgRiskCommissionOptions).EndInit();
            ((ISupportInitialize)lcUpfrontCommission).EndInit();
            ((ISupportInitialize)lcAsAndWhen).EndInit();
            ((ISupportInitialize)lcCombination).EndInit();
            ((ISupportInitialize)lcFullCommissionTerm).EndInit();
            ((ISupportInitialize)lcFiveYears).EndInit();
            ((ISupportInitialize)lcCombinationAsAndWhen).EndInit();
            ((ISupportInitialize)lcImmediate).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)lcUpfrontCommissionInfo).EndInit();
            ((ISupportInitialize)lcFullCommissionTermInfo).EndInit();
            ((ISupportInitialize)lcFiveYearsInfo).EndInit();
            ((ISupportInitialize)lcCombinationInfo).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)lciCODefaultCommission).EndInit();
            ((ISupportInitialize)lciCOCommissionFrequency).EndInit();
            ((ISupportInitialize)lcgStdCommmissionFields).EndInit();
            ((ISupportInitialize)lciDefaultCommission).EndInit();
            ((ISupportInitialize)lciCommissionFrequency).EndInit();
            ((ISupportInitialize)lcgSalesOffice).EndInit();
            ((ISupportInitialize)lciSalesOffice).EndInit();
            ((ISupportInitialize)lcgSalesOffice2).EndInit();
            ((ISupportInitialize)lciTerritory).EndInit();
            ((ISupportInitialize)lciBranchName).EndInit();
            ((ISupportInitialize)lciRegion).EndInit();
            ((ISupportInitialize)lciBrokerType).EndInit();
            ((ISupportInitialize)lciBankBrokerType).EndInit();
            ((ISupportInitialize)lcgSubmitter).EndInit();
            ((ISupportInitialize)lciSubmitter).EndInit();
            ((ISupportInitialize)lciSubmitterBranchName).EndInit();
            ((ISupportInitialize)lciSalesManager).EndInit();
            ((ISupportInitialize)lciBrokerageName).EndInit();
            ((ISupportInitialize)lciOtherRegion).EndInit();
            ((ISupportInitialize)lciGroupScheme).EndInit();
            ((ISupportInitialize)lciGroupSchemelbl).EndInit();
            ((ISupportInitialize)pspSalesCenter).EndInit();
            ((ISupportInitialize)pspCommPaymentOption).EndInit();
            ResumeLayout(false);
        }
    }
}
