using System;
using EvvaRex.SalesGear.Presentation.FundsUtility.Interfaces;

namespace EvvaRex.SalesGear.Windows.FundsUtility
{
    public partial class FundsUtilityView : FundsUtilityViewGen, IFundsUtilityView
    {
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

        /// <summary>
        /// Handle the SA property chart line visibility and show in legend
        /// based on properties setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkedtSAProperty_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection lstSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series seriesProperty = (DevExpress.XtraCharts.Series)this.ccTotalReturnIndex.GetSeriesByName("SAProperty");
            if (chkedtSAProperty.Checked == true)
            {
                seriesProperty.Visible = true;
                seriesProperty.ShowInLegend = true;
            }
            else
            {
                seriesProperty.Visible = false;
                seriesProperty.ShowInLegend = false;
            }
            ccTotalReturnIndex.Update();
        }

        /// <summary>
        /// Handle the foreign equity chart line visibility and show in legend
        /// based on properties setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkedtForEquity_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection lstSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series seriesProperty = (DevExpress.XtraCharts.Series)this.ccTotalReturnIndex.GetSeriesByName("ForeignEquity");
            if (chkedtForEquity.Checked == true)
            {
                seriesProperty.Visible = true;
                seriesProperty.ShowInLegend = true;
            }
            else
            {
                seriesProperty.Visible = false;
                seriesProperty.ShowInLegend = false;
            }
            ccTotalReturnIndex.Update();
        }

        /// <summary>
        /// Handle the foreign AAandFI chart line visibility and show in legend
        /// based on properties setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkedtForAAFI_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection lstSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series seriesProperty = (DevExpress.XtraCharts.Series)this.ccTotalReturnIndex.GetSeriesByName("ForeignAAandFI");
            if (chkedtForAAFI.Checked == true)
            {
                seriesProperty.Visible = true;
                seriesProperty.ShowInLegend = true;
            }
            else
            {
                seriesProperty.Visible = false;
                seriesProperty.ShowInLegend = false;
            }
            ccTotalReturnIndex.Update();
        }

        /// <summary>
        /// Handle the Cpi chart line visibility and show in legend
        /// based on properties setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkedtCPI_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection lstSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series seriesProperty = (DevExpress.XtraCharts.Series)this.ccTotalReturnIndex.GetSeriesByName("CPI");
            if (chkedtCPI.Checked == true)
            {
                seriesProperty.Visible = true;
                seriesProperty.ShowInLegend = true;
                icbCPIPlus.Enabled = true;
            }
            else
            {
                seriesProperty.Visible = false;
                seriesProperty.ShowInLegend = false;
                icbCPIPlus.Enabled = false;
            }
            ccTotalReturnIndex.Update();
        }

        /// <summary>
        /// Handle the portfolio chart line visibility and show in legend
        /// based on properties setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkedtPortfolio_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraCharts.SeriesCollection lstSeries = ccTotalReturnIndex.Series;
            DevExpress.XtraCharts.Series seriesProperty = (DevExpress.XtraCharts.Series)this.ccTotalReturnIndex.GetSeriesByName("Portfolio");
            if (chkedtPortfolio.Checked == true)
            {
                seriesProperty.Visible = true;
                seriesProperty.ShowInLegend = true;
            }
            else
            {
                seriesProperty.Visible = false;
                seriesProperty.ShowInLegend = false;
            }
            ccTotalReturnIndex.Update();
        }
        /// <summary>
        /// If ShowIMLs is true, show the IML groupcontrol and IML heading label
        /// If ShowIMLs is false, hide the IML groupcontrol and IML heading label
        /// </summary>
        public bool ShowIMLs
        {
            get { return this._showIMLs; }
            set
            {
                this._showIMLs = value;
                if (value)
                {
                    this.lcgIML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.sliIMLHeading.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    this.lcgIML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.sliIMLHeading.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }
        /// <summary>
        /// Whether the client is using an optimal portfolio
        /// </summary>
        public bool IsOptimal
        {
            get { return this._isOptimal; }
            set
            {
                this._isOptimal = value;
            }
        }
        /// <summary>
        /// Set the 'exceeded' colors for each IML
        /// </summary>
        public bool IMLEquityMaxExceeded
        {
            set
            {
                if (value)
                {
                    edtIMLEquity.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    edtIMLEquity.BackColor = System.Drawing.Color.YellowGreen;
                }
            }

        }
        public bool IMLPropertyMaxExceeded
        {
            set
            {
                if (value)
                {
                    edtIMLProperty.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    edtIMLProperty.BackColor = System.Drawing.Color.YellowGreen;
                }
            }
        }
        public bool IMLOffshoreMaxExceeded
        {
            set
            {
                if (value)
                {
                    edtIMLOffshore.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    edtIMLOffshore.BackColor = System.Drawing.Color.YellowGreen;
                }
            }
        }

        public float IMLEquity
        {
            get { return _IMLEquity; }
            set { edtIMLEquity.EditValue = value; _IMLEquity = value; }
        }
        public float IMLProperty
        {
            get { return _IMLProperty; }
            set { edtIMLProperty.EditValue = value; _IMLProperty = value; }
        }
        public float IMLOffshore
        {
            get { return _IMLOffshore; }
            set { edtIMLOffshore.EditValue = value; _IMLOffshore = value; }
        }
        /// <summary>
        /// Only need a setter for IML max
        /// </summary>
        public decimal IMLEquityMax
        {
            set
            {
                edtIMLMaxEquity.EditValue = value;
            }
        }
        public decimal IMLPropertyMax
        {
            set
            {
                edtIMLMaxProperty.EditValue = value;
            }
        }
        public decimal IMLOffshoreMax
        {
            set
            {
                edtIMLMaxOffshore.EditValue = value;
            }
        }
        /// <summary>
        /// Set if we want to be able to see the SA Money Market
        /// </summary>
        public bool ShowSAMoneyMarket
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the SA Fixed Interest
        /// </summary>
        public bool ShowSAFixedInterest
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the SA Equity
        /// </summary>
        public bool ShowSAEquity
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the SA Property
        /// </summary>
        public bool ShowSAProperty
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the Foreign Equity
        /// </summary>
        public bool ShowForeignEquity
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the Foreign AAandFI
        /// </summary>
        public bool ShowForeignAAandFI
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the CPI
        /// </summary>
        public bool ShowCPI
        {
            get;
            set;
        }
        /// <summary>
        /// Set if we want to be able to see the Portfolio
        /// </summary>
        public bool ShowPortfolio
        {
            get;
            set;
        }
        public string MessageFundQuarterlyReturns
        {
            set;
            get;
        }

        public string MessagePortfolioQuarterlyReturns
        {
            set;
            get;
        }

        public string MessageNotEnoughQuarterlyReturns
        {
            set;
            get;
        }

        public string MessageFundUnitTrusts
        {
            set;
            get;
        }

        public string MessagePortfolioUnitTrusts
        {
            set;
            get;
        }

        public string MessageNotUnitTrustFund
        {
            set;
            get;
        }

        public string MessageLess20Securities
        {
            set;
            get;
        }

        public string MessageNoSecurities
        {
            get;
            set;
        }

        /// <summary>
        /// Need to refresh the chart series to be able to see the change in value of the series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void icbCPIPlus_SelectedIndexChanged(object sender, EventArgs e)
        {
            ccTotalReturnIndex.RefreshData();
        }
    }
}
