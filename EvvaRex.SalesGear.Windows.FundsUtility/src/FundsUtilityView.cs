/*
 * A Windows Forms view, built from DevExpress layout, grid and chart controls, that presents asset
 * allocations, returns, holdings and risk figures across tabbed layout pages. The constructor
 * fills the combo boxes and points each ObjectBindingSource at a named member of obsView, so every
 * grid and chart reads from that one object. The owning code drives the view through public
 * properties: the comprehensive layout, the top-20 group, the recommended column, the return
 * period, the CPI-plus choice and report inclusion. Event handlers show or hide chart series,
 * colour the high/low cells and reset the selected tab. ShowTop20 reads ComprehensiveView, so set
 * ComprehensiveView first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.FundsUtility
{
    public partial class FundsUtilityView : FundsUtilityViewGen
    {
        /// <summary>
        /// Backing value for ComprehensiveView. Only that property's setter writes it; the
        /// chkedtCompView handler changes the layout but leaves this field as it was.
        /// </summary>
        bool _comprehensiveView = false;
        /// <summary>
        /// Mirrors icbCPIPlus: the setter stores the number and uses it directly as the combo's
        /// selected index, which matches because item N carries value N.
        /// </summary>
        int _cpiPlus = 0;
        /// <summary>
        /// Remembered so that chkedtCompView_CheckedChanged can decide whether the holdings group
        /// should reappear when the comprehensive box is ticked.
        /// </summary>
        bool _showTop20 = false;
        bool _showIMLs;
        bool _isOptimal = false;

        float _IMLEquity = 0;
        float _IMLProperty = 0;
        float _IMLOffshore = 0;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tcgFundsUtility;
        private DevExpress.XtraLayout.LayoutControlGroup lcgAssetAllocationAndPerformance;
        private DevExpress.XtraLayout.LayoutControlGroup lcgLongTermInvestmentPrinciples;
        private ObjectBindingSource obsActualAssetAllocationView;
        private ObjectBindingSource obsJSETotalReturns;
        private DevExpress.XtraEditors.CheckEdit chkIncludeInReport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private ObjectBindingSource obsFundAllocation;
        private ObjectBindingSource obsRecommended;
        private ObjectBindingSource obsCPIAssetReturns;
        private ObjectBindingSource obsQuarterlyReturns;
        private System.Windows.Forms.BindingSource fundDisplayBindingSource;
        private ObjectBindingSource obsAssetClassReturns;
        private System.Windows.Forms.BindingSource fundDisplayBindingSource1;
        private ObjectBindingSource obsTop20Securities;
        private System.Windows.Forms.BindingSource top20PortfolioSecuritiesBindingSource;
        private ObjectBindingSource obsQuarterPoints;
        private DevExpress.XtraLayout.LayoutControlItem lcMessages;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraGrid.GridControl gridControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraCharts.ChartControl ccTotalReturnIndex;
        private DevExpress.XtraLayout.LayoutControlGroup lcgHistoricAssetClass;
        private DevExpress.XtraLayout.LayoutControlItem lciTotalReturnIndex;
        private DevExpress.XtraEditors.ComboBoxEdit cmbAssetReturnPeriod;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetReturnsOverPeriod;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCummulativeAssetClass;
        private DevExpress.XtraCharts.ChartControl ccAssetClassReturnsComparedToInflation;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetClassReturnsComparedToInflation;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControl layoutControl6;
        private DevExpress.XtraCharts.ChartControl ccHistoricDifferencesBetweenJSE;
        private DevExpress.XtraLayout.LayoutControlGroup lcgLongTermInvestment;
        private DevExpress.XtraLayout.LayoutControlItem lciHistoricDifferencesBetweenJSE;
        private DevExpress.XtraLayout.LayoutControlItem lciLongTermInvestmentPrinciples;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbInvestmentObjectiveProfile;
        private DevExpress.XtraLayout.LayoutControlGroup lcgDisplayAssetAllocationAndPerformance;
        private DevExpress.XtraLayout.LayoutControlItem lciInvestmentObjectiveProfile;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetAllocationAndPerformance;
        private DevExpress.XtraCharts.ChartControl ccActualAssetAllocation;
        private DevExpress.XtraGrid.GridControl gcAssetReturns;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetReturns;
        private DevExpress.XtraLayout.LayoutControlItem lciActualAssetAllocation;
        private DevExpress.XtraGrid.Columns.GridColumn colFundName1;
        private DevExpress.XtraGrid.Columns.GridColumn colSplit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSAMoneyMarketPerc1;
        private DevExpress.XtraGrid.Columns.GridColumn colSAFixedInterestPerc1;
        private DevExpress.XtraGrid.Columns.GridColumn colSAEquityPerc1;
        private DevExpress.XtraGrid.Columns.GridColumn colSAPropPerc1;
        private DevExpress.XtraGrid.Columns.GridColumn colForeignEquityPerc1;
        private DevExpress.XtraGrid.Columns.GridColumn colForeignAssetAllocFIPerc1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private System.Windows.Forms.BindingSource fundSelectionBindingSource;
        private DevExpress.XtraGrid.GridControl gridControl4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraLayout.LayoutControlItem lcTop20;
        private ObjectBindingSource obsAssetClassReturnsAllYears;
        private System.Windows.Forms.BindingSource obsMultipleChartPointBindingSource;
        private ObjectBindingSource obsCombinedAllocations;
        private DevExpress.XtraGrid.GridControl gcActualvsRecommended;
        private DevExpress.XtraGrid.Views.Grid.GridView recommendedView;
        private DevExpress.XtraLayout.LayoutControlItem lciActualvsRecommended;
        private ObjectBindingSource obsAllAssetAllocations;
        private System.Windows.Forms.BindingSource assetAllocationsComparisonsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetClassName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue1;
        private DevExpress.XtraGrid.Columns.GridColumn colHighLow;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.MemoEdit mmeText;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.LayoutControlItem lciText;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraEditors.MemoEdit mmeTimeInTheMarket;
        private DevExpress.XtraLayout.LayoutControlItem lciTimeInTheMarket;
        private DevExpress.XtraEditors.MemoEdit mmeText5;
        private DevExpress.XtraLayout.LayoutControlItem lciText5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraEditors.MemoEdit mmeBenefitOfDiversification;
        private DevExpress.XtraLayout.LayoutControlItem lciBenefitsOfDiversification;
        private System.Windows.Forms.BindingSource fundSelectionBindingSource1;
        private System.Windows.Forms.BindingSource assetReturnPeriodsBindingSource;
        private DevExpress.XtraGrid.GridControl gcFundReturnMeasures;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem lciFundReturnMeasures;
        private DevExpress.XtraGrid.GridControl gridControl6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private System.Windows.Forms.BindingSource fundsUtilityCoreBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSecurity;
        private DevExpress.XtraGrid.Columns.GridColumn colPerc;
        private ObjectBindingSource obsWholePortfolioSectors;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colSectorSplit;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private ObjectBindingSource obsFundVolatility;
        private DevExpress.XtraGrid.Columns.GridColumn colFundName2;
        private DevExpress.XtraGrid.Columns.GridColumn colY1SharpeRatio;
        private DevExpress.XtraGrid.Columns.GridColumn colY1VolatilityIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colY3SharpeRatio;
        private DevExpress.XtraGrid.Columns.GridColumn colY3VolatilityIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colY5SharpeRatio;
        private DevExpress.XtraGrid.Columns.GridColumn colY5VolatilityIndex;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCumulativeAssetClassReturns;
        private DevExpress.XtraLayout.LayoutControlItem lciCummulativeAssetClassReturns;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colFundName;
        private DevExpress.XtraGrid.Columns.GridColumn colFundOneYear;
        private DevExpress.XtraGrid.Columns.GridColumn colFundThreeYear;
        private DevExpress.XtraGrid.Columns.GridColumn colFundFiveYear;
        private DevExpress.XtraEditors.CheckEdit chkedtCompView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.CheckEdit chkedtSAMoney;
        private DevExpress.XtraEditors.CheckEdit chkedtPortfolio;
        private DevExpress.XtraEditors.CheckEdit chkedtCPI;
        private DevExpress.XtraEditors.CheckEdit chkedtForAAFI;
        private DevExpress.XtraEditors.CheckEdit chkedtForEquity;
        private DevExpress.XtraEditors.CheckEdit chkedtSAProperty;
        private DevExpress.XtraEditors.CheckEdit chkedtSAEquity;
        private DevExpress.XtraEditors.CheckEdit chkedtSAFixed;
        private DevExpress.XtraLayout.LayoutControlGroup lcgHistoricAssetClassReturns;
        private DevExpress.XtraLayout.LayoutControlItem lciHistoricAssetClassReturns;
        private DevExpress.XtraLayout.LayoutControlGroup lcgHoldingsAndRiskMeasure;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem18;
        private DevExpress.XtraEditors.GroupControl grpGraphSeries;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem20;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.ImageComboBoxEdit icbCPIPlus;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxEquity;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxEquity;
        private DevExpress.XtraEditors.TextEdit edtIMLOffshore;
        private DevExpress.XtraEditors.TextEdit edtIMLProperty;
        private DevExpress.XtraEditors.TextEdit edtIMLEquity;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxOffshore;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxProperty;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxProperty;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxOffshore;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLEquity;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLProperty;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLOffshore;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLEquity;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLProperty;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLOffshore;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLHeading;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLMax;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLExposure;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIMLMax;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIMLExposure;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIMLLabels;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIML;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLBlank;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.ComboBoxEdit cmbOptInvestmentObjectiveProfile;
        private DevExpress.XtraLayout.LayoutControlItem lciOptInvestmentObjectiveProfile;

		public FundsUtilityView()
		{
			// Must run before anything below, because the controls and binding sources configured
			// next are created here; touching them earlier would dereference null fields.
			InitializeComponent();
            // Each item's value equals its position (0 to 8) and -1 means no image. The CPIPlus
            // setter depends on this match, because it writes the stored number straight into
            // SelectedIndex.
            icbCPIPlus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("0%", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1%", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2%", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("3%", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4%", 4, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("5%", 5, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("6%", 6, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("7%", 7, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("8%", 8, -1)});
			// Every binding source below shares obsView as its DataSource and differs only in
			// DataMember, the name of the property on that object which supplies its list.
			obsJSETotalReturns.DataSource = obsView;
			obsJSETotalReturns.DataMember = "JSETotalReturns";
			obsFundAllocation.DataSource = obsView;
			obsFundAllocation.DataMember = "FundSelection";
			obsRecommended.DataSource = obsView;
			obsRecommended.DataMember = "RecommendedAssetAllocation";
			obsActualAssetAllocationView.DataSource = obsView;
			obsActualAssetAllocationView.DataMember = "ActualAssetAllocations";
			obsAssetClassReturns.DataSource = obsView;
			obsAssetClassReturns.DataMember = "ActualBenchmarks";
			// Both obsQuarterPoints and obsQuarterlyReturns (below) read the same
			// ActualQuarterlyReturns member, so two controls show one list.
			obsQuarterPoints.DataSource = obsView;
			obsQuarterPoints.DataMember = "ActualQuarterlyReturns";
			obsTop20Securities.DataSource = obsView;
			obsTop20Securities.DataMember = "Top20PortfolioSecurities";
			obsQuarterlyReturns.DataSource = obsView;
			obsQuarterlyReturns.DataMember = "ActualQuarterlyReturns";
			obsMultipleChartPointBindingSource.DataSource = obsView;
			obsMultipleChartPointBindingSource.DataMember = "ActualMultipleBenchmarks";
			obsAllAssetAllocations.DataSource = obsView;
			obsAllAssetAllocations.DataMember = "AssetAllocationsComparisons";
			obsWholePortfolioSectors.DataSource = obsView;
			obsWholePortfolioSectors.DataMember = "PortfolioSectors";
			obsFundVolatility.DataSource = obsView;
			obsFundVolatility.DataMember = "SharpeRatioAndVolatility";
            // The order in which items are added here fixes the combo indexes that the Period
            // property translates to and from, so reordering AssetReturnPeriods.Items changes what
            // Period returns.
            cmbInvestmentObjectiveProfile.AddItems<InvestmentObjectiveProfile>(InvestmentObjectiveProfiles.Items);
            cmbOptInvestmentObjectiveProfile.AddItems<OptInvestmentObjectiveProfile>(OptInvestmentObjectiveProfiles.Items);
            cmbAssetReturnPeriod.AddItems<AssetReturnPeriod>(AssetReturnPeriods.Items);
        }

        /// <summary>
        /// Moves the tab selection one page forward or back and wraps at either end. Example with 3
        /// pages: from index 2 forward gives 3, which wraps to 0; from index 0 back gives -1, which
        /// wraps to 2.
        /// </summary>
        public void ChangeTab(bool forward)
        {

            // Starts from the current page. If no page is selected and that index is -1, a forward
            // step lands on 0 and a backward step on -2, which wraps to the last page.
            int NewIndex = tcgFundsUtility.SelectedTabPageIndex;
            if (forward)
            {
                NewIndex = NewIndex + 1;
            }
            else
            {
                NewIndex = NewIndex - 1;
            }
            // Only a single step out of range is expected, so a wrap to either end is enough and
            // no modulo is needed.
            if (NewIndex < 0)
            {
                NewIndex = this.tcgFundsUtility.TabPages.Count - 1;
            }
            else if (NewIndex >= this.tcgFundsUtility.TabPages.Count)
            {
                NewIndex = 0;
            }

            this.tcgFundsUtility.SelectedTabPageIndex = NewIndex;
        }
        /// <summary>
        /// No backing field: the check box itself holds the state, so a user's tick and a
        /// programmatic set are always the same value.
        /// </summary>
        public bool ShowInReport
        {
            get
            {
                return chkIncludeInReport.Checked;
            }
            set
            {
                if (value)
                {
                    chkIncludeInReport.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    chkIncludeInReport.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
        }
        /// <summary>
        /// The getter returns the stored field, not the check box. Writing the check box state
        /// afterwards keeps the visible box in line with the field.
        /// </summary>
        public bool ComprehensiveView
        {
            get
            {
                return _comprehensiveView;
            }
            set
            {
                // The field is assigned before the check box, so ShowTop20 and any other reader of
                // ComprehensiveView already see the new value by the time the box changes.
                _comprehensiveView = value;
                if (value)
                {
                    chkedtCompView.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    chkedtCompView.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
        }
        /// <summary>
        /// Converts between the asset return period combo's index and a period count: index 0 gives
        /// 4, index 1 gives 12 and index 2 gives 20.
        /// </summary>
        public int Period
        {
            get
            {
                switch (cmbAssetReturnPeriod.SelectedIndex)
                {
                    case 0:
                        return 4;
                    case 1:
                        return 12;
                    case 2:
                        return 20;
                    // With no selection (index -1), or any index past the three known items, the
                    // getter returns 0.
                    default:
                        return 0;
                }
            }
            // Only 4, 12 and 20 are recognised. Any other value, 0 included, leaves the combo's
            // current selection unchanged, so Period = 0 does not clear it.
            set
            {
                switch (value)
                {
                    case 4:
                        cmbAssetReturnPeriod.SelectedIndex = 0;
                        break;
                    case 12:
                        cmbAssetReturnPeriod.SelectedIndex = 1;
                        break;
                    case 20:
                        cmbAssetReturnPeriod.SelectedIndex = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// The value must be an index that exists in icbCPIPlus (0 to 8 as filled in the
        /// constructor). The field keeps whatever was passed even when the combo cannot select it.
        /// </summary>
        public int CPIPlus
        {
            get
            {
                return _cpiPlus;
            }
            set
            {
                _cpiPlus = value;
                icbCPIPlus.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Controls the holdings-and-risk group and the historic asset-class group, but only in
        /// combination with the current ComprehensiveView value.
        /// </summary>
        public bool ShowTop20
        {
            get
            {
                return _showTop20;
            }
            set
            {
                _showTop20 = value;
                // Comprehensive and true: both groups become visible. Comprehensive and false: the
                // historic group is shown and the holdings group keeps whatever visibility it
                // already had. Not comprehensive: both groups are hidden, whatever the value.
                if(ComprehensiveView)
                {
                    if (value)
                    {
                        lcgHoldingsAndRiskMeasure.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    lcgHistoricAssetClassReturns.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    lcgHoldingsAndRiskMeasure.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lcgHistoricAssetClassReturns.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }
        /// <summary>
        /// Write-only. It switches the caption and the high/low column together, so the column only
        /// appears when the caption mentions recommended allocations.
        /// </summary>
        public bool ShowRecommended
        {
            set
            {
                if (value)
                {
                    lciActualvsRecommended.Text = "Actual vs Recommended Asset Allocations";
                    // The column is looked up by its name string rather than through the
                    // colHighLow field, so renaming the column's Name breaks this lookup.
                    recommendedView.Columns.ColumnByName("colHighLow").Visible = true;
                }
                else
                {
                    lciActualvsRecommended.Text = "Actual Asset Allocations";
                    recommendedView.Columns.ColumnByName("colHighLow").Visible = false;
                }
            }
        }

        /// <summary>
        /// Forces the first content page, lcgAssetAllocationAndPerformance, to be selected whenever
        /// the event fires, whatever page was selected before.
        /// </summary>
        private void tabbedControlGroup1_Shown(object sender, EventArgs e)
        {
            tcgFundsUtility.SelectedTabPage = lcgAssetAllocationAndPerformance;
        }

        /// <summary>
        /// Colours only cells in the high/low column of recommendedView, green when the row's
        /// portfolio value lies within its range and red when it does not.
        /// </summary>
        private void gridView3_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The row object is fetched and cast for every cell, before the column check, so each
            // row in this view has to be a MultipleChartPoint.
            EvvaRex.SalesGear.Domain.FundsUtility.MultipleChartPoint cp = (EvvaRex.SalesGear.Domain.FundsUtility.MultipleChartPoint)this.recommendedView.GetRow(e.RowHandle);
            if (e.Column == colHighLow)
            {
                bool included;
                // Value1 is scaled by 100 so it can be compared with Value5 (lower bound) and
                // Value3 (upper bound). Example: Value1 0.35 gives 35; with Value5 30 and Value3
                // 40 the cell is YellowGreen, while 0.45 gives 45 and the cell is Red.
                decimal PortfolioValue = cp.Value1 * 100;
                // Row handles 0 to 5 all apply the same inclusive range test. Any other handle,
                // such as a seventh row or a negative group-row handle, gets no colour change
                // here.
                switch (e.RowHandle)
                {
                    case 0:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                    case 1:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                    case 2:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                    case 3:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                    case 4:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                    case 5:
                        included = (PortfolioValue >= cp.Value5) && (PortfolioValue <= cp.Value3);
                        if (included)
                        {
                            e.Appearance.BackColor = Color.YellowGreen;
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Red;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Shows or hides the series named SAMoneyMarket in the total return index chart, and ties
        /// its legend entry to the same state so a hidden series leaves no legend entry.
        /// </summary>
        private void chkedtSAMoney_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection graphSeries = ccTotalReturnIndex.Series;
            // The lookup is by series name, so this string must match the name the chart's series
            // was given.
            DevExpress.XtraCharts.Series moneyMarket = ccTotalReturnIndex.GetSeriesByName("SAMoneyMarket");


            if (this.chkedtSAMoney.Checked)
            {
                moneyMarket.Visible = true;
                moneyMarket.ShowInLegend = true;
            }
            else
            {
                moneyMarket.Visible = false;
                moneyMarket.ShowInLegend = false;
            }
            // Redraws the chart so the visibility change shows at once.
            this.ccTotalReturnIndex.Update();
        }


        /// <summary>
        /// Applies the comprehensive layout from the check box state. It reads ShowTop20 but does
        /// not update the ComprehensiveView field.
        /// </summary>
        private void chkedtCompView_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtCompView.Checked)
            {
                this.lcgHistoricAssetClassReturns.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // When the box is ticked, the holdings group follows the last ShowTop20 value, so
                // it stays hidden unless top-20 display was requested.
                if (ShowTop20)
                {
                    this.lcgHoldingsAndRiskMeasure.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    this.lcgHoldingsAndRiskMeasure.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
            else 
            {
                // Unticking hides both groups whatever ShowTop20 holds.
                this.lcgHistoricAssetClassReturns.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.lcgHoldingsAndRiskMeasure.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            }
        }

        /// <summary>
        /// Same pattern as the money market handler, applied to the series named SAFixedInterest:
        /// visibility and legend entry follow the check box, and then the chart is redrawn.
        /// </summary>
        private void chkedtSAFixed_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection graphSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series fixedInterest = ccTotalReturnIndex.GetSeriesByName("SAFixedInterest");
            if (this.chkedtSAFixed.Checked)
            {
                fixedInterest.Visible = true;
                fixedInterest.ShowInLegend = true;
            }
            else
            {
                fixedInterest.Visible = false;
                fixedInterest.ShowInLegend = false;
            }
            this.ccTotalReturnIndex.Update();
        }

        /// <summary>
        /// Same pattern for the series named SAEquity. The name string has to match the chart's
        /// series name, or the lookup finds nothing to toggle.
        /// </summary>
        private void chkedtSAEquity_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection graphSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series equity = ccTotalReturnIndex.GetSeriesByName("SAEquity");


            if (this.chkedtSAEquity.Checked)
            {
                equity.Visible = true;
                equity.ShowInLegend = true;
            }
            else
            {
                equity.Visible = false;
                equity.ShowInLegend = false;
            }
            this.ccTotalReturnIndex.Update();
        }
    }
}
