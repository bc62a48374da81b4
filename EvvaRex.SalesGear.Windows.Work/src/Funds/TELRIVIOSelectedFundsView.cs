/*
 * Shows an agreement's fund choices against an investment strategy: a strategy combo box, a
 * read-only description of the chosen strategy, a banner saying whether the funds match, a grid of
 * recommended core funds and a grid of the agreement's actual fund allocation. The inherited
 * obsView carries the agreement. The actual-funds grid reads its Funds list through obsFunds, and
 * the combo writes the chosen strategy back to EvvaRexInvStrategy. The recommended grid is fed
 * through obsCoreFund by the CoreFunds setter. Both that setter and the combo's change handler
 * point the split column at one of six rating fields, so whichever ran last decides the field. The
 * caller supplies strategies, core funds, precision and the match result through property setters.
 */
namespace EvvaRex.SalesGear.Windows.Work.Funds
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Funds.Info;
    using EvvaRex.SalesGear.Presentation.Work.Funds;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Windows.Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// obsView and eepView are used here but are not declared in this class, so they come from
    /// TELRIVIOAgreementFundsView.
    /// </summary>
    public class TELRIVIOSelectedFundsView : TELRIVIOAgreementFundsView, IOMINVSelectedFundsView
    {
        private IContainer components;
        /// <summary>
        /// Shows obsCoreFund through gvFunds with a fund name column and a split column; the group
        /// panel, row indicator and vertical lines are hidden.
        /// </summary>
        private ExGridControl gcRecommendedFunds;
        private ExGridView gvFunds;
        /// <summary>
        /// Split column of the recommended grid. Its FieldName starts at Rating1Default from the
        /// designer and is rewritten at run time to one of six rating paths under
        /// InnerFund.IATFundInfo.
        /// </summary>
        private GridColumn coreColSplit;
        /// <summary>
        /// Read-only and bound to InnerFund itself rather than to a name property; it is drawn
        /// through rpEdtFundName with its button always shown.
        /// </summary>
        private GridColumn colFundName;
        /// <summary>
        /// The designer types this to Fund, and the constructor then rebinds it to the Funds member
        /// of obsView.
        /// </summary>
        private ObjectBindingSource obsFunds;
        private ObjectBindingSource obsAssetAllocations;
        private DevExpress.XtraLayout.LayoutControl lcFunds;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFunds;
        private DevExpress.XtraLayout.LayoutControlItem lciFunds;
        /// <summary>
        /// Property state provider over obsFunds, with this view as its container control.
        /// </summary>
        private PropertyStateProvider eepFunds;
        private PropertyStateProvider eepAssetAllocations;
        private RepositoryItemTextEdit riAssetAllocationEllipse;
        /// <summary>
        /// Editor of the recommended split column. UseMaskAsDisplayFormat is set, so the mask that
        /// SplitPrecision rewrites also decides how the cells are displayed.
        /// </summary>
        private RepositoryItemTextEdit iteSplit;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSelectedFunds;
        private RepositoryItemButtonEdit rpEdtFundName;
        /// <summary>
        /// Hosts the recommended funds grid; unlike stIndActualFunds it has no data binding of its
        /// own.
        /// </summary>
        private StateIndicator siSelectedFunds;
        private RepositoryItemTextEdit iteAmount;
        private DevExpress.XtraLayout.LayoutControlGroup lcgOwnership;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        /// <summary>
        /// Bound two-way to obsView's EvvaRexInvStrategy with OnPropertyChanged. Its
        /// SelectedIndexChanged handler rebuilds the description and repoints the split column.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeStrategy;
        private DevExpress.XtraLayout.LayoutControlItem lciStrategy;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Read-only memo with an Azure background, so only the selection handler changes its text.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memStrategy;
        private DevExpress.XtraLayout.LayoutControlItem lciStrategyBlurb;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        /// <summary>
        /// Bound to obsView's Funds and hosts gdActualFunds.
        /// </summary>
        private StateIndicator stIndActualFunds;
        /// <summary>
        /// Lists the agreement's funds through obsFunds with Info, Split and Amount columns, and
        /// its footer shows the sums of split and amount.
        /// </summary>
        private ExGridControl gdActualFunds;
        private ExGridView exGridView1;
        /// <summary>
        /// Edited through itActualSplit; TabStop is off, so tabbing through the grid skips this
        /// column.
        /// </summary>
        private GridColumn clmnSplit;
        private RepositoryItemTextEdit itActualSplit;
        private RepositoryItemTextEdit itFundName;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraLayout.LayoutControlItem lciActualFunds;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        /// <summary>
        /// Bold caption "Actual Fund Allocation" placed above the actual-funds grid.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private GridColumn clmnFundName;
        /// <summary>
        /// Borderless, bold, centred and read-only banner. FundsMatchProfile sets its text and
        /// background.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtWarning;
        private DevExpress.XtraLayout.LayoutControlItem lciWarning;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        /// <summary>
        /// Typed to CoreFundSelection at design time; the CoreFunds setter replaces this with the
        /// real list.
        /// </summary>
        private ObjectBindingSource obsCoreFund;
        /// <summary>
        /// Read-only Amount column with a currency mask; its footer sums the amounts with the
        /// format {0:c2}.
        /// </summary>
        private GridColumn clmnPremium;

        public TELRIVIOSelectedFundsView()
        {
            // InitializeComponent must run first. It creates obsFunds and sets its DataSource to
            // the Fund type, which the next two lines then replace.
            this.InitializeComponent();
            // configure bindings to seperate two views in data model
            this.obsFunds.DataSource = this.obsView;
            // With DataMember set to Funds, obsFunds follows the Funds list of whichever agreement
            // obsView currently holds. gdActualFunds and eepFunds therefore track a new agreement
            // without being rebound.
            this.obsFunds.DataMember = "Funds";
        }

        public bool AssetAllocationGraphApplicable { set {} }

        /// <summary>
        /// The setter applies one precision to both the recommended split editor and its footer
        /// sum. For example, 2 gives the mask "P2" and the footer format "{0:f2} %".
        /// </summary>
        public int SplitPrecision
        {
            get { return 0; }
            // The actual-allocation split column keeps its own "P0" mask and "{0:f0}%" footer,
            // which this setter leaves unchanged.
            set 
            { 
                // For a value of 0 the mask becomes "P0". UseMaskAsDisplayFormat is on, so cells
                // then show whole percentages.
                this.iteSplit.Mask.EditMask = String.Format("P{0}", value);
                // The footer format is built by concatenation so that its braces stay literal. For
                // 0 it gives "{0:f0} %", which, unlike the designer's "{0:f2}%", has a space
                // before the percent sign.
                this.coreColSplit.SummaryItem.DisplayFormat = "{0:f" + String.Format("{0}", value) + "} %";
            }
        }

        /// <summary>
        /// The recommended split column reads one of six rating fields on each fund, and the
        /// selected strategy decides which. The field is picked before the data source is assigned,
        /// so the grid binds to the column that matches the current strategy.
        /// </summary>
        public IList<CoreFundSelection> CoreFunds
        {
            set
            {
                // If no strategy is selected, or its Id matches no case, the column keeps its
                // previous field. That is Rating1Default until a strategy has been chosen.
                TELRIVIOStrategy profile = this.cbeStrategy.SelectedItem as TELRIVIOStrategy;

                // A strategy whose text is empty is handled like no selection.
                if (profile != null && !String.IsNullOrEmpty(profile.ToString()))
                {
                    // This mapping from strategy to rating field is repeated in
                    // cbeStrategy_SelectedIndexChanged. The two switches must stay in step, or the
                    // split column will depend on which of the two paths ran last.
                    switch (profile.Id)
                    {
                        // Each Id maps to the rating field with the same number; for example,
                        // id__3 binds the split column to Rating3Default.
                        case TELRIVIOStrategies.id__1:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating1Default";
                            break;
                        case TELRIVIOStrategies.id__2:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating2Default";
                            break;
                        case TELRIVIOStrategies.id__3:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating3Default";
                            break;
                        case TELRIVIOStrategies.id__4:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating4Default";
                            break;
                        case TELRIVIOStrategies.id__5:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating5Default";
                            break;
                        case TELRIVIOStrategies.id__6:
                            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating6Default";
                            break;
                        default:
                            break;
                    }
                }

                // This is assigned after FieldName, so the first binding already uses the chosen
                // rating column.
                this.obsCoreFund.DataSource = value;
            }
        }

        /// <summary>
        /// Items are appended, not replaced, so setting this twice lists the strategies twice.
        /// </summary>
        public IEnumerable<TELRIVIOStrategy> InvestmentStrategies
        {
            set
            {
                // cbeStrategy is also bound to the agreement's EvvaRexInvStrategy with
                // OnPropertyChanged, so a selection from this list is written back as soon as it
                // changes.
                this.cbeStrategy.AddItems(value);
            }
        }

        /// <summary>
        /// When the selection changes, the description is rebuilt and the recommended split column
        /// is repointed to the rating field for that strategy. An unknown Id or empty text leaves
        /// both unchanged.
        /// </summary>
        private void cbeStrategy_SelectedIndexChanged(object sender, EventArgs e)
        {               
            // SelectedItem is cast with as, so a selected value that is not a TELRIVIOStrategy
            // leaves the view unchanged.
            TELRIVIOStrategy profile = this.cbeStrategy.SelectedItem as TELRIVIOStrategy;

            if (profile != null && !String.IsNullOrEmpty(profile.ToString()))
                switch (profile.Id)
                {
                    case TELRIVIOStrategies.id__1:
                        // The text is cleared first so the appends below build a fresh description
                        // instead of adding to the previous one.
                        this.memStrategy.Text = "";
                        // Every line but the last ends in \r\n, so each bullet starts on its own
                        // memo line and no blank line trails the text.
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Aims to achieve returns in excess of those from money markets (after asset\r\n";
                        // A wrapped bullet continues on a line indented by two spaces, so it reads
                        // as part of the bullet above.
                        this.memStrategy.Text += "  management fees), while attempting to avoid capital loss over any 12 month period \r\n";
                        this.memStrategy.Text += "- There is no guarantee against returns being eroded by inflation\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 1-2 years\r\n";
                        this.memStrategy.Text += "- Requires a diversified investment portfolio predominately holding interest bearing assets\r\n";
                        this.memStrategy.Text += "- Returns will have very low volatility";
                        // This matches the field chosen in the CoreFunds setter for the same
                        // strategy.
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating1Default";
                        break;
                    // The cases for id__2 to id__6 follow the same clear-then-append pattern as
                    // id__1, each with its own text and rating field.
                    case TELRIVIOStrategies.id__2:
                        this.memStrategy.Text = "";
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Aims to achieve returns exceeding inflation by 2% to 3% per annum (after asset\r\n";
                        this.memStrategy.Text += "  management fees), while limiting the risk of capital loss over a 12 month period\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 2-3 years\r\n";
                        this.memStrategy.Text += "- Requires a diversified investment portfolio concentrated in income bearing assets\r\n";
                        this.memStrategy.Text += "- Returns will have some volatility due to investment in growth assets";
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating2Default";
                        break;
                    case TELRIVIOStrategies.id__3:
                        this.memStrategy.Text = "";
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Targets  returns exceeding inflation by 3% to 4% per annum (after asset\r\n";
                        this.memStrategy.Text += "  management fees), while limiting the risk of capital loss over a 12 to 18 month period\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 3-5 years\r\n";
                        this.memStrategy.Text += "- Requires a diversified investment portfolio balancing income bearing and growth assets\r\n";
                        this.memStrategy.Text += "- Returns will have moderate volatility due to investment in growth assets";
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating3Default";
                        break;
                    case TELRIVIOStrategies.id__4:
                        this.memStrategy.Text = "";
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Targets returns exceeding inflation by 4% to 5% per annum (after asset\r\n";
                        this.memStrategy.Text += "  management fees)\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 5-7 years\r\n";
                        this.memStrategy.Text += "- Requires a diversified investment portfolio concentrated in growth assets\r\n";
                        this.memStrategy.Text += "- Returns will be volatile due to investment in growth assets";
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating4Default";
                        break;
                    case TELRIVIOStrategies.id__5:
                        this.memStrategy.Text = "";
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Targets returns exceeding inflation by 5% to 7% per annum (after asset\r\n";
                        this.memStrategy.Text += "  management fees)\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 7-10 years\r\n";
                        this.memStrategy.Text += "- Requires a diversified investment portfolio concentrated in growth assets\r\n";
                        this.memStrategy.Text += "- Returns will have significant volatility and extended periods of\r\n";
                        this.memStrategy.Text += "  negative returns are possible";
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating5Default";
                        break;
                    case TELRIVIOStrategies.id__6:
                        this.memStrategy.Text = "";
                        this.memStrategy.Text += "This strategy has the following characteristics:\r\n";
                        this.memStrategy.Text += "- Targets  returns in line with the maximum return available from conventional\r\n";
                        this.memStrategy.Text += "  growth assets over the long term (after asset management fees)\r\n";
                        this.memStrategy.Text += "- The recommended minimum investment period to achieve this return is 10 years\r\n";
                        this.memStrategy.Text += "- Requires an investment portfolio with close to 100% exposure to growth assets\r\n";
                        this.memStrategy.Text += "- Returns will be very volatile and long periods of negative returns are possible";
                        this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating6Default";
                        break;
                    // An unknown Id touches neither the memo nor the field, so the previous
                    // strategy's description and split column stay in place.
                    default:
                        break;
                }                
            
        }
        /// <summary>
        /// Only a setter is exposed, and the result is shown through the banner text and colour
        /// alone. The banner starts with the designer text for the matching case.
        /// </summary>
        public bool FundsMatchProfile
        {
            set
            {
                // Only the text and the background change here. The bold font, centring and
                // read-only state come from the designer.
                if (value)
                {
                    // The Azure background matches the description box, so a matching selection
                    // does not stand out.
                    this.edtWarning.Text = "The Fund selection meets the Investment Strategy";
                    this.edtWarning.BackColor = Color.Azure;
                }
                else
                {
                    // A different background marks the case where the strategy may not be met.
                    this.edtWarning.Text = "IMPORTANT: The Investment Strategy may not be met";
                    this.edtWarning.BackColor = Color.YellowGreen;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the binding sources and property state providers created in
            // InitializeComponent, so they are released together with the view.
            if (disposing && (this.components != null))
                this.components.Dispose();
            // This call runs whether or not disposing is true, so the base class can release its
            // own resources in both cases.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.obsAssetAllocations = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gcRecommendedFunds = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsCoreFund = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvFunds = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colFundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpEdtFundName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.coreColSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iteSplit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.riAssetAllocationEllipse = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.iteAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.obsFunds = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lcFunds = new DevExpress.XtraLayout.LayoutControl();
            this.edtWarning = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.stIndActualFunds = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.gdActualFunds = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.exGridView1 = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.clmnFundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itActualSplit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.clmnPremium = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.itFundName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.memStrategy = new DevExpress.XtraEditors.MemoEdit();
            this.cbeStrategy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.siSelectedFunds = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.lcgFunds = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgSelectedFunds = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciFunds = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStrategy = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciStrategyBlurb = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciActualFunds = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.eepFunds = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepAssetAllocations = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.lcgOwnership = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcRecommendedFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsCoreFund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpEdtFundName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAssetAllocationEllipse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFunds)).BeginInit();
            this.lcFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stIndActualFunds.Properties)).BeginInit();
            this.stIndActualFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdActualFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itActualSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itFundName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memStrategy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStrategy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siSelectedFunds.Properties)).BeginInit();
            this.siSelectedFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSelectedFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrategyBlurb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActualFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Agreements.Agreement);
            // 
            // obsAssetAllocations
            // 
            this.obsAssetAllocations.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Info.ChartPoint);
            // 
            // gcRecommendedFunds
            // 
            this.gcRecommendedFunds.DataSource = this.obsCoreFund;

            this.gcRecommendedFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRecommendedFunds.Location = new System.Drawing.Point(0, 0);
            this.gcRecommendedFunds.MainView = this.gvFunds;
            this.gcRecommendedFunds.Name = "gcRecommendedFunds";
            this.gcRecommendedFunds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riAssetAllocationEllipse,
            this.iteSplit,
            this.rpEdtFundName,
            this.iteAmount});
            this.gcRecommendedFunds.Size = new System.Drawing.Size(554, 65);
            this.gcRecommendedFunds.TabIndex = 4;
            this.gcRecommendedFunds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFunds});
            // 
            // obsCoreFund
            // 
            this.obsCoreFund.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Info.CoreFundSelection);
            // 
            // gvFunds
            // 
            this.gvFunds.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFundName,
            this.coreColSplit});
            this.gvFunds.GridControl = this.gcRecommendedFunds;
            this.gvFunds.Name = "gvFunds";
            this.gvFunds.OptionsView.ShowGroupPanel = false;
            this.gvFunds.OptionsView.ShowIndicator = false;
            this.gvFunds.OptionsView.ShowVertLines = false;
            // 
            // colFundName
            // 
            this.colFundName.Caption = "Recommended Fund Name";
            this.colFundName.ColumnEdit = this.rpEdtFundName;
            this.colFundName.FieldName = "InnerFund";
            this.colFundName.Name = "colFundName";
            this.colFundName.OptionsColumn.AllowMove = false;
            this.colFundName.OptionsColumn.AllowShowHide = false;
            this.colFundName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFundName.OptionsColumn.ReadOnly = true;
            this.colFundName.OptionsFilter.AllowAutoFilter = false;
            this.colFundName.OptionsFilter.AllowFilter = false;
            this.colFundName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colFundName.Visible = true;
            this.colFundName.VisibleIndex = 0;
            this.colFundName.Width = 163;
            // 
            // rpEdtFundName
            // 
            this.rpEdtFundName.AutoHeight = false;
            this.rpEdtFundName.Name = "rpEdtFundName";
            // 
            // coreColSplit
            // 
            this.coreColSplit.AppearanceHeader.Options.UseTextOptions = true;
            this.coreColSplit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.coreColSplit.Caption = "% Split";
            this.coreColSplit.ColumnEdit = this.iteSplit;
            this.coreColSplit.FieldName = "InnerFund.IATFundInfo.Rating1Default";
            this.coreColSplit.MaxWidth = 100;
            this.coreColSplit.Name = "coreColSplit";
            this.coreColSplit.OptionsColumn.AllowMove = false;
            this.coreColSplit.OptionsColumn.AllowShowHide = false;
            this.coreColSplit.OptionsColumn.AllowSize = false;
            this.coreColSplit.OptionsFilter.AllowAutoFilter = false;
            this.coreColSplit.OptionsFilter.AllowFilter = false;
            this.coreColSplit.SummaryItem.DisplayFormat = "{0:f2}%";
            this.coreColSplit.SummaryItem.FieldName = "Split";
            this.coreColSplit.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.coreColSplit.Visible = true;
            this.coreColSplit.VisibleIndex = 1;
            this.coreColSplit.Width = 66;
            // 
            // iteSplit
            // 
            this.iteSplit.AutoHeight = false;
            this.iteSplit.Mask.EditMask = "P2";
            this.iteSplit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.iteSplit.Mask.UseMaskAsDisplayFormat = true;
            this.iteSplit.Name = "iteSplit";
            // 
            // riAssetAllocationEllipse
            // 
            this.riAssetAllocationEllipse.AutoHeight = false;
            this.riAssetAllocationEllipse.Mask.EditMask = "f2";
            this.riAssetAllocationEllipse.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.riAssetAllocationEllipse.Mask.UseMaskAsDisplayFormat = true;
            this.riAssetAllocationEllipse.Name = "riAssetAllocationEllipse";
            // 
            // iteAmount
            // 
            this.iteAmount.AutoHeight = false;
            this.iteAmount.Mask.EditMask = "c";
            this.iteAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.iteAmount.Mask.UseMaskAsDisplayFormat = true;
            this.iteAmount.Name = "iteAmount";
            this.iteAmount.ReadOnly = true;
            // 
            // obsFunds
            // 
            this.obsFunds.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Fund);
            // 
            // lcFunds
            // 
            this.lcFunds.AllowCustomizationMenu = false;
            this.lcFunds.Controls.Add(this.edtWarning);
            this.lcFunds.Controls.Add(this.labelControl1);
            this.lcFunds.Controls.Add(this.stIndActualFunds);
            this.lcFunds.Controls.Add(this.memStrategy);
            this.lcFunds.Controls.Add(this.cbeStrategy);
            this.lcFunds.Controls.Add(this.siSelectedFunds);
            this.lcFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcFunds.Location = new System.Drawing.Point(0, 0);
            this.lcFunds.Name = "lcFunds";
            this.lcFunds.OptionsView.UseSkinIndents = false;
            this.lcFunds.Root = this.lcgFunds;
            this.lcFunds.Size = new System.Drawing.Size(764, 442);
            this.lcFunds.TabIndex = 6;
            this.lcFunds.Text = "layoutControl1";
            // 
            // edtWarning
            // 
            this.edtWarning.EditValue = "The fund selection meets the Investment Strategy";
            this.edtWarning.Location = new System.Drawing.Point(114, 145);
            this.edtWarning.Name = "edtWarning";
            this.edtWarning.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.edtWarning.Properties.Appearance.Options.UseFont = true;
            this.edtWarning.Properties.Appearance.Options.UseTextOptions = true;
            this.edtWarning.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.edtWarning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edtWarning.Properties.ReadOnly = true;
            this.edtWarning.Size = new System.Drawing.Size(362, 20);
            this.edtWarning.StyleController = this.lcFunds;
            this.edtWarning.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(5, 267);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(125, 13);
            this.labelControl1.StyleController = this.lcFunds;
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Actual Fund Allocation";
            // 
            // stIndActualFunds
            // 
            this.stIndActualFunds.Controls.Add(this.gdActualFunds);
            this.stIndActualFunds.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Funds", true));
            this.stIndActualFunds.EditValue = "stateIndicator1";
            this.stIndActualFunds.Location = new System.Drawing.Point(5, 290);
            this.stIndActualFunds.Name = "stIndActualFunds";
            this.stIndActualFunds.Properties.ReadOnly = false;
            this.stIndActualFunds.Size = new System.Drawing.Size(554, 118);
            this.stIndActualFunds.StyleController = this.lcFunds;
            this.stIndActualFunds.TabIndex = 10;
            // 
            // gdActualFunds
            // 
            this.gdActualFunds.DataSource = this.obsFunds;
            this.gdActualFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdActualFunds.Location = new System.Drawing.Point(0, 0);
            this.gdActualFunds.MainView = this.exGridView1;
            this.gdActualFunds.Name = "gdActualFunds";
            this.gdActualFunds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.itFundName,
            this.itActualSplit,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit3});
            this.gdActualFunds.Size = new System.Drawing.Size(554, 118);
            this.gdActualFunds.TabIndex = 5;
            this.gdActualFunds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.exGridView1});
            // 
            // exGridView1
            // 
            this.exGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clmnFundName,
            this.clmnSplit,
            this.clmnPremium});
            this.exGridView1.GridControl = this.gdActualFunds;
            this.exGridView1.Name = "exGridView1";
            this.exGridView1.OptionsView.ShowFooter = true;
            this.exGridView1.OptionsView.ShowGroupPanel = false;
            this.exGridView1.OptionsView.ShowIndicator = false;
            this.exGridView1.OptionsView.ShowVertLines = false;
            // 
            // clmnFundName
            // 
            this.clmnFundName.Caption = "Fund Name";
            this.clmnFundName.FieldName = "Info";
            this.clmnFundName.Name = "clmnFundName";
            this.clmnFundName.OptionsColumn.ReadOnly = true;
            this.clmnFundName.Visible = true;
            this.clmnFundName.VisibleIndex = 0;
            this.clmnFundName.Width = 374;
            // 
            // clmnSplit
            // 
            this.clmnSplit.AppearanceHeader.Options.UseTextOptions = true;
            this.clmnSplit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.clmnSplit.Caption = "% Split";
            this.clmnSplit.ColumnEdit = this.itActualSplit;
            this.clmnSplit.FieldName = "Split";
            this.clmnSplit.MaxWidth = 100;
            this.clmnSplit.Name = "clmnSplit";
            this.clmnSplit.OptionsColumn.AllowShowHide = false;
            this.clmnSplit.OptionsColumn.AllowSize = false;
            this.clmnSplit.OptionsColumn.TabStop = false;
            this.clmnSplit.OptionsFilter.AllowAutoFilter = false;
            this.clmnSplit.OptionsFilter.AllowFilter = false;
            this.clmnSplit.SummaryItem.DisplayFormat = "{0:f0}%";
            this.clmnSplit.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.clmnSplit.Visible = true;
            this.clmnSplit.VisibleIndex = 1;
            this.clmnSplit.Width = 66;
            // 
            // itActualSplit
            // 
            this.itActualSplit.AutoHeight = false;
            this.itActualSplit.Mask.EditMask = "P0";
            this.itActualSplit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.itActualSplit.Mask.UseMaskAsDisplayFormat = true;
            this.itActualSplit.Name = "itActualSplit";
            // 
            // clmnPremium
            // 
            this.clmnPremium.AppearanceHeader.Options.UseTextOptions = true;
            this.clmnPremium.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.clmnPremium.Caption = "Amount";
            this.clmnPremium.ColumnEdit = this.repositoryItemTextEdit3;
            this.clmnPremium.FieldName = "Amount";
            this.clmnPremium.MaxWidth = 150;
            this.clmnPremium.Name = "clmnPremium";
            this.clmnPremium.OptionsColumn.ReadOnly = true;
            this.clmnPremium.SummaryItem.DisplayFormat = "{0:c2}";
            this.clmnPremium.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.clmnPremium.Visible = true;
            this.clmnPremium.VisibleIndex = 2;
            this.clmnPremium.Width = 110;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Mask.EditMask = "c";
            this.repositoryItemTextEdit3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // itFundName
            // 
            this.itFundName.AutoHeight = false;
            this.itFundName.Mask.EditMask = "f2";
            this.itFundName.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.itFundName.Mask.UseMaskAsDisplayFormat = true;
            this.itFundName.Name = "itFundName";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // memStrategy
            // 
            this.memStrategy.EditValue = "";
            this.memStrategy.Location = new System.Drawing.Point(5, 35);
            this.memStrategy.Name = "memStrategy";
            this.memStrategy.Properties.Appearance.BackColor = System.Drawing.Color.Azure;
            this.memStrategy.Properties.Appearance.Options.UseBackColor = true;
            this.memStrategy.Properties.ReadOnly = true;
            this.memStrategy.Size = new System.Drawing.Size(554, 95);
            this.memStrategy.StyleController = this.lcFunds;
            this.memStrategy.TabIndex = 8;
            // 
            // cbeStrategy
            // 
            this.cbeStrategy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "EvvaRexInvStrategy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeStrategy.Location = new System.Drawing.Point(114, 5);
            this.cbeStrategy.Name = "cbeStrategy";
            this.cbeStrategy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeStrategy.Size = new System.Drawing.Size(145, 20);
            this.cbeStrategy.StyleController = this.lcFunds;
            this.cbeStrategy.TabIndex = 7;
            this.cbeStrategy.SelectedIndexChanged += new System.EventHandler(this.cbeStrategy_SelectedIndexChanged);
            // 
            // siSelectedFunds
            // 
            this.siSelectedFunds.Controls.Add(this.gcRecommendedFunds);
            this.siSelectedFunds.EditValue = "stateIndicator1";
            this.siSelectedFunds.Location = new System.Drawing.Point(5, 180);
            this.siSelectedFunds.Name = "siSelectedFunds";
            this.siSelectedFunds.Properties.ReadOnly = false;
            this.siSelectedFunds.Size = new System.Drawing.Size(554, 65);
            this.siSelectedFunds.StyleController = this.lcFunds;
            this.siSelectedFunds.TabIndex = 6;
            // 
            // lcgFunds
            // 
            this.lcgFunds.AllowDrawBackground = false;
            this.lcgFunds.CustomizationFormText = "Root";
            this.lcgFunds.GroupBordersVisible = false;
            this.lcgFunds.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgSelectedFunds});
            this.lcgFunds.Location = new System.Drawing.Point(0, 0);
            this.lcgFunds.Name = "Root";
            this.lcgFunds.OptionsItemText.TextToControlDistance = 5;
            this.lcgFunds.Size = new System.Drawing.Size(764, 442);
            this.lcgFunds.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgFunds.Text = "Root";
            this.lcgFunds.TextVisible = false;
            // 
            // lcgSelectedFunds
            // 
            this.lcgSelectedFunds.AllowDrawBackground = false;
            this.lcgSelectedFunds.CustomizationFormText = "lcgSelectedFunds";
            this.lcgSelectedFunds.GroupBordersVisible = false;
            this.lcgSelectedFunds.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciFunds,
            this.lciStrategy,
            this.emptySpaceItem1,
            this.lciStrategyBlurb,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.lciActualFunds,
            this.emptySpaceItem7,
            this.emptySpaceItem8,
            this.layoutControlItem1,
            this.lciWarning,
            this.emptySpaceItem6,
            this.emptySpaceItem10,
            this.emptySpaceItem9});
            this.lcgSelectedFunds.Location = new System.Drawing.Point(0, 0);
            this.lcgSelectedFunds.Name = "lcgSelectedFunds";
            this.lcgSelectedFunds.OptionsItemText.TextToControlDistance = 5;
            this.lcgSelectedFunds.Size = new System.Drawing.Size(764, 442);
            this.lcgSelectedFunds.Text = "lcgSelectedFunds";
            // 
            // lciFunds
            // 
            this.lciFunds.Control = this.siSelectedFunds;
            this.lciFunds.CustomizationFormText = "lciFunds";
            this.lciFunds.Location = new System.Drawing.Point(0, 175);
            this.lciFunds.MaxSize = new System.Drawing.Size(0, 75);
            this.lciFunds.MinSize = new System.Drawing.Size(60, 75);
            this.lciFunds.Name = "lciFunds";
            this.lciFunds.Size = new System.Drawing.Size(564, 75);
            this.lciFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFunds.Text = "lciFunds";
            this.lciFunds.TextSize = new System.Drawing.Size(0, 0);
            this.lciFunds.TextToControlDistance = 0;
            this.lciFunds.TextVisible = false;
            this.lciFunds.TrimClientAreaToControl = false;
            // 
            // lciStrategy
            // 
            this.lciStrategy.Control = this.cbeStrategy;
            this.lciStrategy.CustomizationFormText = "Investment Strategy:";
            this.lciStrategy.Location = new System.Drawing.Point(0, 0);
            this.lciStrategy.MaxSize = new System.Drawing.Size(264, 30);
            this.lciStrategy.MinSize = new System.Drawing.Size(264, 30);
            this.lciStrategy.Name = "lciStrategy";
            this.lciStrategy.Size = new System.Drawing.Size(264, 30);
            this.lciStrategy.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStrategy.Text = "Investment Strategy:";
            this.lciStrategy.TextSize = new System.Drawing.Size(104, 13);
            this.lciStrategy.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(264, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(500, 30);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciStrategyBlurb
            // 
            this.lciStrategyBlurb.Control = this.memStrategy;
            this.lciStrategyBlurb.CustomizationFormText = "lciStrategyBlurb";
            this.lciStrategyBlurb.Location = new System.Drawing.Point(0, 30);
            this.lciStrategyBlurb.MaxSize = new System.Drawing.Size(0, 105);
            this.lciStrategyBlurb.MinSize = new System.Drawing.Size(20, 105);
            this.lciStrategyBlurb.Name = "lciStrategyBlurb";
            this.lciStrategyBlurb.Size = new System.Drawing.Size(564, 105);
            this.lciStrategyBlurb.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStrategyBlurb.Text = "lciStrategyBlurb";
            this.lciStrategyBlurb.TextSize = new System.Drawing.Size(0, 0);
            this.lciStrategyBlurb.TextToControlDistance = 0;
            this.lciStrategyBlurb.TextVisible = false;
            this.lciStrategyBlurb.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(564, 30);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(200, 105);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(564, 175);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(200, 75);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 135);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(764, 5);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 170);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(110, 5);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(764, 5);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciActualFunds
            // 
            this.lciActualFunds.Control = this.stIndActualFunds;
            this.lciActualFunds.CustomizationFormText = "lciActualFunds";
            this.lciActualFunds.Location = new System.Drawing.Point(0, 285);
            this.lciActualFunds.MaxSize = new System.Drawing.Size(0, 200);
            this.lciActualFunds.MinSize = new System.Drawing.Size(60, 100);
            this.lciActualFunds.Name = "lciActualFunds";
            this.lciActualFunds.Size = new System.Drawing.Size(564, 128);
            this.lciActualFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciActualFunds.Text = "lciActualFunds";
            this.lciActualFunds.TextSize = new System.Drawing.Size(0, 0);
            this.lciActualFunds.TextToControlDistance = 0;
            this.lciActualFunds.TextVisible = false;
            this.lciActualFunds.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 250);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(764, 12);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(564, 285);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(200, 128);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 262);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(764, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // lciWarning
            // 
            this.lciWarning.Control = this.edtWarning;
            this.lciWarning.CustomizationFormText = "lciWarning";
            this.lciWarning.Location = new System.Drawing.Point(109, 140);
            this.lciWarning.MaxSize = new System.Drawing.Size(400, 30);
            this.lciWarning.MinSize = new System.Drawing.Size(320, 30);
            this.lciWarning.Name = "lciWarning";
            this.lciWarning.Size = new System.Drawing.Size(372, 30);
            this.lciWarning.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciWarning.Text = "lciWarning";
            this.lciWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lciWarning.TextToControlDistance = 0;
            this.lciWarning.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 140);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(109, 30);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 413);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(764, 29);
            this.emptySpaceItem10.Text = "emptySpaceItem10";
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(481, 140);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(283, 30);
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // eepFunds
            // 
            this.eepFunds.ContainerControl = this;
            this.eepFunds.DataSource = this.obsFunds;
            // 
            // eepAssetAllocations
            // 
            this.eepAssetAllocations.ContainerControl = this;
            this.eepAssetAllocations.DataSource = this.obsAssetAllocations;
            // 
            // lcgOwnership
            // 
            this.lcgOwnership.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgOwnership.AppearanceGroup.Options.UseFont = true;
            this.lcgOwnership.CustomizationFormText = "Ratio in which Owner\'s interest is redistributed";
            this.lcgOwnership.Location = new System.Drawing.Point(410, 32);
            this.lcgOwnership.Name = "lcgOwnership";
            this.lcgOwnership.OptionsItemText.TextToControlDistance = 5;
            this.lcgOwnership.Size = new System.Drawing.Size(290, 220);
            this.lcgOwnership.Text = "Ratio in which owner\'s interest is redistributed";
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "siFunds";
            this.splitterItem1.Location = new System.Drawing.Point(371, 0);
            this.splitterItem1.Name = "siAllocation";
            this.splitterItem1.Size = new System.Drawing.Size(6, 300);
            // 
            // TELRIVIOSelectedFundsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcFunds);
            this.Name = "TELRIVIOSelectedFundsView";
            this.Size = new System.Drawing.Size(764, 442);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcRecommendedFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsCoreFund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpEdtFundName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAssetAllocationEllipse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFunds)).EndInit();
            this.lcFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stIndActualFunds.Properties)).EndInit();
            this.stIndActualFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdActualFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itActualSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itFundName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memStrategy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStrategy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siSelectedFunds.Properties)).EndInit();
            this.siSelectedFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcgFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSelectedFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrategy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrategyBlurb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActualFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
