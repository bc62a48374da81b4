/*
 * Builds the funds utility inside one layout control: a row of profile choices and check boxes
 * sits above a tabbed group of five pages of charts, grids and text. The two profile combos bind
 * to obsView and write back on each change. The small helpers below attach every chart and grid to
 * its binding source. The total return chart gets one series per member, renamed afterwards by
 * index, so the member order must match the names array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.FundsUtility
{
    public partial class FundsUtilityView
    {
        #region Component Designer generated code

        /// <summary>
        /// Builds the funds utility: profile choices above five tabs (asset allocation and
        /// performance, historic and cumulative asset class returns, holdings and risk measures,
        /// long term investment principles).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tcgFundsUtility = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcgAssetAllocationAndPerformance = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgLongTermInvestmentPrinciples = new DevExpress.XtraLayout.LayoutControlGroup();
            this.obsActualAssetAllocationView = new ObjectBindingSource(this.components);
            this.obsJSETotalReturns = new ObjectBindingSource(this.components);
            this.chkIncludeInReport = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsFundAllocation = new ObjectBindingSource(this.components);
            this.obsRecommended = new ObjectBindingSource(this.components);
            this.obsCPIAssetReturns = new ObjectBindingSource(this.components);
            this.obsQuarterlyReturns = new ObjectBindingSource(this.components);
            this.fundDisplayBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.obsAssetClassReturns = new ObjectBindingSource(this.components);
            this.fundDisplayBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.obsTop20Securities = new ObjectBindingSource(this.components);
            this.top20PortfolioSecuritiesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.obsQuarterPoints = new ObjectBindingSource(this.components);
            this.lcMessages = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridControl5 = new DevExpress.XtraGrid.GridControl();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.ccTotalReturnIndex = new DevExpress.XtraCharts.ChartControl();
            this.lcgHistoricAssetClass = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTotalReturnIndex = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmbAssetReturnPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lciAssetReturnsOverPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.lcgCummulativeAssetClass = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ccAssetClassReturnsComparedToInflation = new DevExpress.XtraCharts.ChartControl();
            this.lciAssetClassReturnsComparedToInflation = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.ccHistoricDifferencesBetweenJSE = new DevExpress.XtraCharts.ChartControl();
            this.lcgLongTermInvestment = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciHistoricDifferencesBetweenJSE = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLongTermInvestmentPrinciples = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.cmbInvestmentObjectiveProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lcgDisplayAssetAllocationAndPerformance = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciInvestmentObjectiveProfile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAssetAllocationAndPerformance = new DevExpress.XtraLayout.LayoutControlItem();
            this.ccActualAssetAllocation = new DevExpress.XtraCharts.ChartControl();
            this.gcAssetReturns = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lciAssetReturns = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciActualAssetAllocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.colFundName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSplit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSAMoneyMarketPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSAFixedInterestPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSAEquityPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSAPropPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForeignEquityPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForeignAssetAllocFIPerc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.fundSelectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl4 = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lcTop20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsAssetClassReturnsAllYears = new ObjectBindingSource(this.components);
            this.obsMultipleChartPointBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.obsCombinedAllocations = new ObjectBindingSource(this.components);
            this.gcActualvsRecommended = new DevExpress.XtraGrid.GridControl();
            this.recommendedView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lciActualvsRecommended = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsAllAssetAllocations = new ObjectBindingSource(this.components);
            this.assetAllocationsComparisonsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colAssetClassName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHighLow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mmeText = new DevExpress.XtraEditors.MemoEdit();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciText = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mmeTimeInTheMarket = new DevExpress.XtraEditors.MemoEdit();
            this.lciTimeInTheMarket = new DevExpress.XtraLayout.LayoutControlItem();
            this.mmeText5 = new DevExpress.XtraEditors.MemoEdit();
            this.lciText5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mmeBenefitOfDiversification = new DevExpress.XtraEditors.MemoEdit();
            this.lciBenefitsOfDiversification = new DevExpress.XtraLayout.LayoutControlItem();
            this.fundSelectionBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.assetReturnPeriodsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gcFundReturnMeasures = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lciFundReturnMeasures = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridControl6 = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.fundsUtilityCoreBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colSecurity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPerc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.obsWholePortfolioSectors = new ObjectBindingSource(this.components);
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSectorSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.obsFundVolatility = new ObjectBindingSource(this.components);
            this.colFundName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY1SharpeRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY1VolatilityIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY3SharpeRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY3VolatilityIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY5SharpeRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colY5VolatilityIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lcgCumulativeAssetClassReturns = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCummulativeAssetClassReturns = new DevExpress.XtraLayout.LayoutControlItem();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.colFundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFundOneYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFundThreeYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFundFiveYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkedtCompView = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkedtSAMoney = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPortfolio = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtForAAFI = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtForEquity = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSAProperty = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSAEquity = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSAFixed = new DevExpress.XtraEditors.CheckEdit();
            this.lcgHistoricAssetClassReturns = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciHistoricAssetClassReturns = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgHoldingsAndRiskMeasure = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpGraphSeries = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem19 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem20 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.icbCPIPlus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.edtIMLMaxEquity = new DevExpress.XtraEditors.TextEdit();
            this.lciIMLMaxEquity = new DevExpress.XtraLayout.LayoutControlItem();
            this.edtIMLOffshore = new DevExpress.XtraEditors.TextEdit();
            this.edtIMLProperty = new DevExpress.XtraEditors.TextEdit();
            this.edtIMLEquity = new DevExpress.XtraEditors.TextEdit();
            this.edtIMLMaxOffshore = new DevExpress.XtraEditors.TextEdit();
            this.edtIMLMaxProperty = new DevExpress.XtraEditors.TextEdit();
            this.lciIMLMaxProperty = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIMLMaxOffshore = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIMLEquity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIMLProperty = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIMLOffshore = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliIMLEquity = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliIMLProperty = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliIMLOffshore = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliIMLHeading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliIMLMax = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliIMLExposure = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcgIMLMax = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgIMLExposure = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgIMLLabels = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgIML = new DevExpress.XtraLayout.LayoutControlGroup();
            this.sliIMLBlank = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.cmbOptInvestmentObjectiveProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lciOptInvestmentObjectiveProfile = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.FundsUtility.FundsUtilityCore);
            // 
            // charts
            // 
            SetChart(this.ccActualAssetAllocation, this.obsActualAssetAllocationView, "Name", "Actual Asset Allocation", "Value");
            SetChart(this.ccAssetClassReturnsComparedToInflation, this.obsAssetClassReturns, "Name", "Asset Class Returns", "Value");
            SetChart(this.ccHistoricDifferencesBetweenJSE, this.obsJSETotalReturns, "Description", "Average", "Average", "High", "Low");
            SetChart(this.chartControl1, this.obsWholePortfolioSectors, "Name", "Sectors", "SectorSplit");
            SetChart(this.ccTotalReturnIndex, this.obsQuarterPoints, "Date", null, "SAMoneyMarketPerc", "SAFixedInterestPerc", "SAEquityPerc", "SAPropPerc", "ForeignEquityPerc", "ForeignAAFIPerc", "CPI", "Portfolio");
            string[] seriesNames = { "SAMoneyMarket", "SAFixedInterest", "SAEquity", "SAProperty", "ForeignEquity", "ForeignAAandFI", "CPI", "Portfolio" };
            for (int i = 0; i < seriesNames.Length; i++)
                this.ccTotalReturnIndex.Series[i].Name = seriesNames[i];
            // 
            // grids
            // 
            SetGrid(this.gcAssetReturns, this.gridView2, this.obsFundAllocation,
                Column(this.colFundName1, "FundName", "Fund"), Column(this.colSplit1, "Split", "Split"),
                Column(this.colSAMoneyMarketPerc1, "SAMoneyMarketPercent", "SA Money Market"), Column(this.colSAFixedInterestPerc1, "SAFixedInterestPercent", "SA Fixed Interest"),
                Column(this.colSAEquityPerc1, "SAEquityPercent", "SA Equity"), Column(this.colSAPropPerc1, "SAPropertyPercent", "SA Property"),
                Column(this.colForeignEquityPerc1, "ForeignEquityPercent", "Foreign Equity"), Column(this.colForeignAssetAllocFIPerc1, "ForeignAAFIPercent", "Foreign AA and FI"));
            SetGrid(this.gcActualvsRecommended, this.recommendedView, this.obsAllAssetAllocations,
                Column(this.colAssetClassName, "AssetClassName", "Asset Class"), Column(this.colValue1, "Value1", "Actual"), Column(this.colHighLow, "HighLow", "Recommended"));
            this.recommendedView.RowCellStyle += new RowCellStyleEventHandler(this.gridView3_RowCellStyle);
            SetGrid(this.gcFundReturnMeasures, this.gridView1, this.obsFundAllocation,
                Column(this.colFundName, "FundName", "Fund"), Column(this.colFundOneYear, "FundOneYearReturn", "1 Year"),
                Column(this.colFundThreeYear, "FundThreeYearReturn", "3 Years"), Column(this.colFundFiveYear, "FundFiveYearReturn", "5 Years"));
            SetGrid(this.gridControl4, this.gridView4, this.obsTop20Securities,
                Column(this.colSecurity, "Security", "Security"), Column(this.colPerc, "Perc", "%"));
            SetGrid(this.gridControl5, this.gridView6, this.obsFundVolatility,
                Column(this.colFundName2, "FundName", "Fund"), Column(this.colY1SharpeRatio, "Y1SharpeRatio", "1 Year Sharpe Ratio"),
                Column(this.colY1VolatilityIndex, "Y1VolatilityIndex", "1 Year Volatility"), Column(this.colY3SharpeRatio, "Y3SharpeRatio", "3 Year Sharpe Ratio"),
                Column(this.colY3VolatilityIndex, "Y3VolatilityIndex", "3 Year Volatility"), Column(this.colY5SharpeRatio, "Y5SharpeRatio", "5 Year Sharpe Ratio"),
                Column(this.colY5VolatilityIndex, "Y5VolatilityIndex", "5 Year Volatility"));
            SetGrid(this.gridControl6, this.gridView5, this.obsWholePortfolioSectors,
                Column(this.colName, "Name", "Sector"), Column(this.colSectorSplit, "SectorSplit", "Split"));
            // 
            // editors
            // 
            this.cmbInvestmentObjectiveProfile.DataBindings.Add(new Binding("EditValue", this.obsView, "InvestmentObjectiveProfile", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cmbOptInvestmentObjectiveProfile.DataBindings.Add(new Binding("EditValue", this.obsView, "OptInvestmentObjectiveProfile", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkIncludeInReport.Properties.Caption = "Include in report";
            this.chkedtCompView.Properties.Caption = "Comprehensive view";
            this.chkedtCompView.CheckedChanged += new EventHandler(this.chkedtCompView_CheckedChanged);
            SetSeriesCheck(this.chkedtSAMoney, "SA Money Market", this.chkedtSAMoney_CheckedChanged);
            SetSeriesCheck(this.chkedtSAFixed, "SA Fixed Interest", this.chkedtSAFixed_CheckedChanged);
            SetSeriesCheck(this.chkedtSAEquity, "SA Equity", this.chkedtSAEquity_CheckedChanged);
            SetSeriesCheck(this.chkedtSAProperty, "SA Property", this.chkedtSAProperty_CheckedChanged);
            SetSeriesCheck(this.chkedtForEquity, "Foreign Equity", this.chkedtForEquity_CheckedChanged);
            SetSeriesCheck(this.chkedtForAAFI, "Foreign AA and FI", this.chkedtForAAFI_CheckedChanged);
            SetSeriesCheck(this.chkedtCPI, "CPI", this.chkedtCPI_CheckedChanged);
            SetSeriesCheck(this.chkedtPortfolio, "Portfolio", this.chkedtPortfolio_CheckedChanged);
            this.icbCPIPlus.SelectedIndexChanged += new EventHandler(this.icbCPIPlus_SelectedIndexChanged);
            this.grpGraphSeries.Text = "Series";
            this.grpGraphSeries.Size = new Size(160, 200);
            Control[] seriesChecks = { this.chkedtPortfolio, this.icbCPIPlus, this.chkedtCPI, this.chkedtForAAFI, this.chkedtForEquity, this.chkedtSAProperty, this.chkedtSAEquity, this.chkedtSAFixed, this.chkedtSAMoney };
            foreach (var check in seriesChecks)
            {
                check.Dock = DockStyle.Top;
                this.grpGraphSeries.Controls.Add(check);
            }
            this.labelControl1.Text = "Investment objective profile and fund allocation of the portfolio.";
            this.labelControl2.Text = "Cumulative asset class returns compared to inflation.";
            this.mmeText.Text = "Asset allocation explains most of the difference in returns between portfolios.";
            this.mmeText5.Text = "Returns of the asset classes differ widely from year to year.";
            this.mmeTimeInTheMarket.Text = "Time in the market, rather than timing the market, is what builds wealth.";
            this.mmeBenefitOfDiversification.Text = "Spreading the investment over asset classes lowers the risk of the portfolio.";
            this.memoEdit1.Text = "The historic differences between the JSE returns show the range of outcomes an investor can expect.";
            this.memoEdit2.Text = "Long term investment principles.";
            this.sliIMLHeading.Text = "Investment limits (IML)";
            this.sliIMLEquity.Text = "Equity";
            this.sliIMLProperty.Text = "Property";
            this.sliIMLOffshore.Text = "Offshore";
            this.sliIMLExposure.Text = "Exposure";
            this.sliIMLMax.Text = "Maximum";
            // 
            // layout: the profile row above the tabs
            // 
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControlGroup1.GroupBordersVisible = false;
            Add(this.layoutControlGroup1, this.layoutControlItem1, "Investment objective profile", this.cmbInvestmentObjectiveProfile);
            Add(this.layoutControlGroup1, this.lciOptInvestmentObjectiveProfile, "Optimal investment objective profile", this.cmbOptInvestmentObjectiveProfile);
            Add(this.layoutControlGroup1, this.layoutControlItem13, "", this.chkIncludeInReport);
            Add(this.layoutControlGroup1, this.layoutControlItem2, "", this.chkedtCompView);
            this.layoutControlGroup1.AddItem(this.tcgFundsUtility);
            this.tcgFundsUtility.Shown += new EventHandler(this.tabbedControlGroup1_Shown);
            Tab(this.lcgAssetAllocationAndPerformance, "Asset Allocation and Performance");
            Add(this.lcgAssetAllocationAndPerformance, this.lciActualAssetAllocation, "Actual Asset Allocation", this.ccActualAssetAllocation);
            Add(this.lcgAssetAllocationAndPerformance, this.lciAssetReturns, "Fund Allocation", this.gcAssetReturns);
            Add(this.lcgAssetAllocationAndPerformance, this.lciActualvsRecommended, "Actual vs Recommended Asset Allocations", this.gcActualvsRecommended);
            Add(this.lcgAssetAllocationAndPerformance, this.lciFundReturnMeasures, "Fund Returns", this.gcFundReturnMeasures);
            this.lcgAssetAllocationAndPerformance.AddItem(this.lcgIML);
            this.lcgIML.Text = "Investment limits";
            this.lcgIML.AddItem(this.sliIMLHeading);
            Add(this.lcgIML, this.lciIMLEquity, "Equity exposure", this.edtIMLEquity);
            Add(this.lcgIML, this.lciIMLProperty, "Property exposure", this.edtIMLProperty);
            Add(this.lcgIML, this.lciIMLOffshore, "Offshore exposure", this.edtIMLOffshore);
            Add(this.lcgIML, this.lciIMLMaxEquity, "Equity maximum", this.edtIMLMaxEquity);
            Add(this.lcgIML, this.lciIMLMaxProperty, "Property maximum", this.edtIMLMaxProperty);
            Add(this.lcgIML, this.lciIMLMaxOffshore, "Offshore maximum", this.edtIMLMaxOffshore);
            Tab(this.lcgHistoricAssetClassReturns, "Historic Asset Class Returns");
            Add(this.lcgHistoricAssetClassReturns, this.lciAssetReturnsOverPeriod, "Asset returns over", this.cmbAssetReturnPeriod);
            Add(this.lcgHistoricAssetClassReturns, this.lciTotalReturnIndex, "Total Return Index", this.ccTotalReturnIndex);
            Add(this.lcgHistoricAssetClassReturns, this.layoutControlItem3, "", this.grpGraphSeries);
            Tab(this.lcgCumulativeAssetClassReturns, "Cumulative Asset Class Returns");
            Add(this.lcgCumulativeAssetClassReturns, this.layoutControlItem4, "", this.labelControl2);
            Add(this.lcgCumulativeAssetClassReturns, this.lciAssetClassReturnsComparedToInflation, "Asset Class Returns Compared to Inflation", this.ccAssetClassReturnsComparedToInflation);
            Tab(this.lcgHoldingsAndRiskMeasure, "Holdings and Risk Measures");
            Add(this.lcgHoldingsAndRiskMeasure, this.lcTop20, "Top 20 Securities", this.gridControl4);
            Add(this.lcgHoldingsAndRiskMeasure, this.layoutControlItem27, "Fund Volatility", this.gridControl5);
            Add(this.lcgHoldingsAndRiskMeasure, this.layoutControlItem5, "Portfolio Sectors", this.gridControl6);
            Add(this.lcgHoldingsAndRiskMeasure, this.layoutControlItem6, "", this.chartControl1);
            Tab(this.lcgLongTermInvestmentPrinciples, "Long Term Investment Principles");
            Add(this.lcgLongTermInvestmentPrinciples, this.lciText, "", this.mmeText);
            Add(this.lcgLongTermInvestmentPrinciples, this.lciHistoricDifferencesBetweenJSE, "Historic Differences Between JSE Returns", this.ccHistoricDifferencesBetweenJSE);
            Add(this.lcgLongTermInvestmentPrinciples, this.lciText5, "", this.mmeText5);
            Add(this.lcgLongTermInvestmentPrinciples, this.lciTimeInTheMarket, "", this.mmeTimeInTheMarket);
            Add(this.lcgLongTermInvestmentPrinciples, this.lciBenefitsOfDiversification, "", this.mmeBenefitOfDiversification);
            this.tcgFundsUtility.SelectedTabPageIndex = 0;
            // 
            // FundsUtilityView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "FundsUtilityView";
            this.Size = new Size(900, 600);
            this.Text = "Funds Utility";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private static void Add(LayoutControlGroup group, LayoutControlItem item, string text, Control control)
        {
            // The caption is hidden when it is empty, so a blank text shows only the control; a
            // null text would throw on Length.
            item.Control = control;
            item.Text = text;
            item.TextVisible = text.Length > 0;
            group.AddItem(item);
        }

        /// <summary>
        /// Each call appends a page, so the tabs appear in the order the calls are made.
        /// </summary>
        private void Tab(LayoutControlGroup page, string text)
        {
            page.Text = text;
            this.tcgFundsUtility.TabPages.Add(page);
        }

        /// <summary>
        /// One series for each value member, all reading the same rows; a null title names the
        /// series by its member.
        /// </summary>
        private static void SetChart(ChartControl chart, BindingSource source, string argument, string title, params string[] values)
        {
            // Series are only appended, so indexes start at zero only on a chart that had none
            // before.
            chart.DataSource = source;
            foreach (var value in values)
                chart.Series.Add(new Series { Name = title ?? value, ArgumentDataMember = argument, ValueDataMembersSerializable = value });
        }

        private static GridColumn Column(GridColumn column, string fieldName, string caption)
        {
            column.FieldName = fieldName;
            column.Caption = caption;
            // The name comes from the field, for example "Perc" gives "colPerc".
            column.Name = "col" + fieldName;
            column.Visible = true;
            return column;
        }

        private static void SetGrid(GridControl grid, GridView view, BindingSource source, params GridColumn[] columns)
        {
            // The columns are added before the view becomes the main view and the data source is
            // set.
            view.GridControl = grid;
            view.Columns.AddRange(columns);
            view.OptionsView.ShowGroupPanel = false;
            grid.MainView = view;
            grid.DataSource = source;
        }

        private static void SetSeriesCheck(DevExpress.XtraEditors.CheckEdit check, string caption, EventHandler checkedChanged)
        {
            check.Properties.Caption = caption;
            // The box is checked before the handler is attached, so this first setting does not
            // raise it.
            check.Checked = true;
            check.CheckedChanged += checkedChanged;
        }
    }
}
