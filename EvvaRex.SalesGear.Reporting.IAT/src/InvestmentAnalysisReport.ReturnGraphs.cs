/*
 * Builds the data behind the investment analysis report's return graphs and decides which related
 * report sections print. Each chart method (TotalReturnGraph, AssetClassReturnGraph,
 * HistoricDifferenceGraph) creates a ReportChart, sets its look, then passes it to a private
 * Get*Values helper. That helper adds series and fills them from collections on context.Entity.
 * The list-returning methods act as gates: they return a list holding just the context when a
 * section should print, or an empty list when it should not. Options come from context.Parameters
 * by key; display flags are compared as the strings "True" and "False", and fractional returns are
 * multiplied by 100 to plot against a "%" axis.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Reference.Shared;
using System.Drawing;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        /// <summary>
        /// Fills the total-return chart with one point per quarter for each enabled series. The
        /// first actualPeriod entries of ActualQuarterlyReturns are plotted; later entries are read
        /// but skipped. The portfolio is drawn as columns and each benchmark as a line over the
        /// same quarter categories.
        /// </summary>
        private void GetTotalValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {
            // Reading with "as string" gives null when a parameter is missing or not a string, and
            // null never equals "True", so that series stays empty.
            string DisplaySAMoneyMarket = context.Parameters["DisplaySAMon"] as string;
            string DisplaySAFixed = context.Parameters["DisplaySAFixed"] as string;
            string DisplaySAEquity = context.Parameters["DisplaySAEquity"] as string;
            string DisplaySAProperty = context.Parameters["DisplaySAProperty"] as string;
            string DisplayForEquity = context.Parameters["DisplayForEquity"] as string;
            string DisplayForAA = context.Parameters["DisplayForAA"] as string;
            string DisplayCPI = context.Parameters["DisplayCPI"] as string;
            string DisplayPortfolio = context.Parameters["DisplayPortfolio"] as string;

            // All eight series are added whatever the flags say, so a switched-off series is still
            // on the chart, only without a name, type or values. Series order here is the order
            // they are added to the chart.
            ChartSeries dataseriesPortfolio = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesSAMon = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesSAFixed = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesSAEquity = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesSAProp = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesForEquity = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesForAA = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesCPI = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            
            // i is the 1-based position of the current return, compared with actualPeriod to cut
            // the history to the requested number of quarters.
            int i = 1;
            int k = 1;
            int j = 0;
            // The (int) casts unbox, so they throw if the stored value is not a boxed int.
            int cPIPlusVal = (int)context.Parameters["CPIPlusValue"];
            int actualPeriod = (int)context.Parameters["ActualPeriod"];
            if (context.Entity.ActualQuarterlyReturns != null)
            {
                foreach (var item in context.Entity.ActualQuarterlyReturns)
                {
                    // i is incremented outside this block, so counting continues past
                    // actualPeriod. For example, with actualPeriod 8, items 9 and later are
                    // ignored.
                    if (i <= actualPeriod)
                    {
                        var curYear = item.Date;
                        if (curYear.Year > j)
                        {
                            k = 1;
                        }
                        else
                        {
                            k++;
                        }

                        j++;

                        string Quarter = "";

                        // Maps the calendar month to its quarter. For example, May (month 5) gives
                        // the Quarter resource text followed by "2".
                        if (item.Date.Month == 1 || item.Date.Month == 2 || item.Date.Month == 3)
                        {
                            Quarter = ReportResources.Quarter + "1";
                        }
                        else if (item.Date.Month == 4 || item.Date.Month == 5 || item.Date.Month == 6)
                        {
                            Quarter = ReportResources.Quarter + "2";
                        }
                        else if (item.Date.Month == 7 || item.Date.Month == 8 || item.Date.Month == 9)
                        {
                            Quarter = ReportResources.Quarter + "3";
                        }
                        else if (item.Date.Month == 10 || item.Date.Month == 11 || item.Date.Month == 12)
                        {
                            Quarter = ReportResources.Quarter + "4";
                        }



                        string XValue = "";

                        // Only first- and third-quarter points get a category label, such as the
                        // Quarter text plus "3 2012" for an August 2012 date. Second- and
                        // fourth-quarter points keep an empty label, so the axis is labelled every
                        // second quarter.
                        if ((Quarter == (ReportResources.Quarter + "1") || Quarter == (ReportResources.Quarter + "3")))
                        {
                            XValue = string.Format("{0} {1}", Quarter, item.Date.Year);
                        }

                        if (DisplayPortfolio == "True")
                        {
                            // Name, marker, type and label mode are set again on every plotted
                            // quarter. They only take effect once at least one point is added, so
                            // a series with no data keeps its defaults.
                            dataseriesPortfolio.Name = ReportResources.PortfolioText;
                            dataseriesPortfolio.MarkerShape = MarkerShape.Star;
                            dataseriesPortfolio.Type = SeriesType.Column;

                            // Stored returns are fractions, so 0.075 plots as 7.5 on the "%" axis.
                            ChartItem barPortfolio = new ChartItem(XValue, item.Portfolio * 100);
                            barPortfolio.ItemColor = Color.YellowGreen;
                            dataseriesPortfolio.Values.Add(barPortfolio);

                            dataseriesPortfolio.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplaySAMoneyMarket == "True")
                        {
                            dataseriesSAMon.Name = ReportResources.SAMoneyMarket;
                            dataseriesSAMon.MarkerShape = MarkerShape.Circle;
                            dataseriesSAMon.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.SAMoneyMarketPerc * 100);
                            dataseriesSAMon.Values.Add(point);
                            point.ItemColor = Color.DarkGreen;

                            dataseriesSAMon.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplaySAFixed == "True")
                        {
                            dataseriesSAFixed.Name = ReportResources.SAFixedInterest;
                            dataseriesSAFixed.MarkerShape = MarkerShape.Rectangle;
                            dataseriesSAFixed.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.SAFixedInterestPerc * 100);
                            dataseriesSAFixed.Values.Add(point);
                            point.ItemColor = Color.DarkKhaki;

                            dataseriesSAFixed.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplaySAEquity == "True")
                        {
                            dataseriesSAEquity.Name = ReportResources.SAEquity;
                            dataseriesSAEquity.MarkerShape = MarkerShape.Cross;
                            dataseriesSAEquity.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.SAEquityPerc * 100);
                            dataseriesSAEquity.Values.Add(point);
                            point.ItemColor = Color.Olive;

                            dataseriesSAEquity.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplaySAProperty == "True")
                        {
                            dataseriesSAProp.Name = ReportResources.SAProperty;
                            dataseriesSAProp.MarkerShape = MarkerShape.Square;
                            dataseriesSAProp.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.SAPropPerc * 100);
                            dataseriesSAProp.Values.Add(point);
                            point.ItemColor = Color.Teal;

                            dataseriesSAProp.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplayForEquity == "True")
                        {
                            dataseriesForEquity.Name = ReportResources.ForeignEquity;
                            dataseriesForEquity.MarkerShape = MarkerShape.Star;
                            dataseriesForEquity.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.ForeignEquityPerc * 100);
                            dataseriesForEquity.Values.Add(point);
                            point.ItemColor = Color.DarkTurquoise;

                            dataseriesForEquity.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        if (DisplayForAA == "True")
                        {
                            dataseriesForAA.Name = ReportResources.ForeignOther;
                            dataseriesForAA.MarkerShape = MarkerShape.Diamond;
                            dataseriesForAA.Type = SeriesType.Line;

                            ChartItem point = new ChartItem(XValue, item.ForeignAAFIPerc * 100);
                            dataseriesForAA.Values.Add(point);
                            point.ItemColor = Color.SlateGray;

                            dataseriesForAA.XLabelType = SeriesLabelType.ItemLabel;
                        }
                        // The CPI series is plotted as a plain CPI line.
                        if (DisplayCPI == "True")
                        {
                            dataseriesCPI.Name = ReportResources.CPIText;
                            dataseriesCPI.MarkerShape = MarkerShape.Triangle;
                            dataseriesCPI.Type = SeriesType.Line;

                            decimal CPIValues = item.CPI;
                            ChartItem point = new ChartItem(XValue, item.CPI * 100);
                            dataseriesCPI.Values.Add(point);
                            point.ItemColor = Color.Orange;

                            dataseriesCPI.XLabelType = SeriesLabelType.ItemLabel;
                        }
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Formats the CPIPlusValue parameter with formatStr through int.ToString. Any exception,
        /// such as a value that is not a boxed int or an invalid format string, is swallowed and
        /// null is returned instead.
        /// </summary>
        public string CPIPlus(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            try
            {
                int CPIValue = (int)context.Parameters["CPIPlusValue"];
                return CPIValue.ToString(formatStr);
            }
            catch { return null; }
        }


        /// <summary>
        /// Decides whether the total return graph section prints. It returns a one-item list
        /// holding the context only when ActualQuarterlyReturns is non-null and the display flags
        /// are not all switched off.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> PrintTotalReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            string DisplaySAMoneyMarket = context.Parameters["DisplaySAMon"] as string;
            string DisplaySAFixed = context.Parameters["DisplaySAFixed"] as string;
            string DisplaySAEquity = context.Parameters["DisplaySAEquity"] as string;
            string DisplaySAProperty = context.Parameters["DisplaySAProperty"] as string;
            string DisplayForEquity = context.Parameters["DisplayForEquity"] as string;
            string DisplayForAA = context.Parameters["DisplayForAA"] as string;
            string DisplayCPI = context.Parameters["DisplayCPI"] as string;
            string DisplayPortfolio = context.Parameters["DisplayPortfolio"] as string;

            List<TypedReportingContext<FundsUtilityCore>> list = new List<TypedReportingContext<FundsUtilityCore>>();
            bool graphVisible = true;
            // Every one of the eight flags must be exactly "False" to hide the graph. A null flag
            // does not count as "False", so the graph stays visible even though GetTotalValues
            // would plot nothing for that flag.
            if (DisplayPortfolio == "False" && DisplaySAMoneyMarket == "False" && DisplaySAFixed == "False" && DisplaySAEquity == "False" && DisplaySAProperty == "False" && DisplayForEquity == "False" && DisplayForAA == "False" && DisplayCPI == "False")
            {
                graphVisible = false;
            }
            if (context.Entity.ActualQuarterlyReturns != null)
            {
                if (graphVisible)
                    list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Builds the quarterly total-return chart as a category line chart with a legend and "%"
        /// as the Y title. The series are then filled by GetTotalValues.
        /// </summary>
        public ReportChart TotalReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.CategoryLines;
            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = true;
            chart.Show3D = false;
            chart.SmallMode = false;
            chart.YTitle = "%";

            // Series are added after the chart-level settings are in place.
            GetTotalValues(chart, context);

            return chart;

        }

        /// <summary>
        /// Returns the context in a one-item list only when the DisplayCPI parameter reads "True",
        /// otherwise an empty list.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> CPISelected(TypedReportingContext<FundsUtilityCore> context)
        {
            List<TypedReportingContext<FundsUtilityCore>> list = new List<TypedReportingContext<FundsUtilityCore>>();
            // This uses ToString() rather than "as string", so a boxed bool true also matches,
            // because bool.ToString gives "True". A null parameter throws here instead of hiding
            // the section.
            string DisplayCPI = context.Parameters["DisplayCPI"].ToString();
            if (DisplayCPI == "True")
            {
                list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Adds three bar series (one, three and five year) and gives each benchmark in
        /// ActualMultipleBenchmarks one bar in every series. All three bars use the benchmark's
        /// asset class label as their category. Nothing is added when the collection is null.
        /// </summary>
        private void GetAssetClassValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {
            // assetClass is declared outside the loop and only overwritten on an exact name match.
            // A benchmark with an unrecognised AssetClassName therefore reuses the previous item's
            // label, or "" when it is the first item.
            string assetClass = "";
            decimal valueOneY = 0;
            decimal valueThreeY = 0;
            decimal valueFiveY = 0;

            ChartSeries seriesOneYear = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries seriesThreeYear = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries seriesFiveYear = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);

            seriesOneYear.Type = SeriesType.Bar;
            seriesThreeYear.Type = SeriesType.Bar;
            seriesFiveYear.Type = SeriesType.Bar;

            if (context.Entity.ActualMultipleBenchmarks != null)
            {
                foreach (var item in context.Entity.ActualMultipleBenchmarks)
                {
                    // Exact, case-sensitive comparisons on the stored English names choose the
                    // localized resource label shown on the chart.
                    if (item.AssetClassName == "SA Money Market")
                    {
                        assetClass = ReportResources.SAMoneyMarket;
                    }
                    if (item.AssetClassName == "SA Fixed Interest")
                    {
                        assetClass = ReportResources.SAFixedInterest;
                    }
                    if (item.AssetClassName == "SA Equity")
                    {
                        assetClass = ReportResources.SAEquity;
                    }
                    if (item.AssetClassName == "SA Property")
                    {
                        assetClass = ReportResources.SAProperty;
                    }
                    if (item.AssetClassName == "Foreign Equity")
                    {
                        assetClass = ReportResources.ForeignEquity;
                    }
                    if (item.AssetClassName == "Foreign AA & FI")
                    {
                        assetClass = ReportResources.ForeignOther;
                    }
                    if (item.AssetClassName == "CPI")
                    {
                        assetClass = ReportResources.CPIText;
                    }

                    valueOneY = item.Value1;
                    valueThreeY = item.Value3;
                    valueFiveY = item.Value5;


                    // Value1, Value3 and Value5 are fractions scaled to percent. For example, a
                    // Value3 of 0.12 becomes a three-year bar of 12.
                    ChartItem pointOneY = new ChartItem(assetClass, valueOneY * 100);
                    pointOneY.LegendText = ReportResources.OneYear;
                    pointOneY.ItemColor = Color.GreenYellow;
                    seriesOneYear.Name = ReportResources.OneYear;
                    seriesOneYear.Values.Add(pointOneY);

                    ChartItem pointThreeY = new ChartItem(assetClass, valueThreeY * 100);
                    pointThreeY.LegendText = ReportResources.ThreeYear;
                    pointThreeY.ItemColor = Color.SlateGray;
                    // Only the three-year series carries item labels and an ItemLabel axis mode,
                    // so each category's asset class text comes from that series.
                    pointThreeY.Label = assetClass;
                    seriesThreeYear.Name = ReportResources.ThreeYear;
                    seriesThreeYear.XLabelType = SeriesLabelType.ItemLabel;
                    seriesThreeYear.Values.Add(pointThreeY);

                    ChartItem pointFiveY = new ChartItem(assetClass, valueFiveY * 100);
                    pointFiveY.LegendText = ReportResources.FiveYear;
                    pointFiveY.ItemColor = Color.LightYellow;
                    seriesFiveYear.Name = ReportResources.FiveYear;
                    seriesFiveYear.Values.Add(pointFiveY);
                }
            }
        }

        /// <summary>
        /// Builds the asset class comparison chart as a category chart with a legend and "%" as the
        /// Y title. Its bar series come from GetAssetClassValues.
        /// </summary>
        public ReportChart AssetClassReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.CategoryLines;
            chart.ShowLegendBox = true;
            chart.Show3D = false;
            chart.SmallMode = false;
            chart.YTitle = "%";
            chart.LegendTemplate = "%Icon %Name";
            
            GetAssetClassValues(chart, context);

            return chart;

        }

        /// <summary>
        /// Plots the high, average and low JSE total returns as three lines, one category per
        /// JSETotalReturns entry, with each point labelled by its percentage.
        /// </summary>
        private void GetHistoricValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {
            // Series are added in high, average, low order, which sets their order on the chart
            // and in the legend. Names are assigned per series below.
            ChartSeries dataseriesHigh = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesAverage = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);
            ChartSeries dataseriesLow = chart.AddSeries(ChartValueType.Object, ChartValueType.Double);

            dataseriesLow.Name = ReportResources.JSELow;
            dataseriesAverage.Name = ReportResources.JSEAverage;
            dataseriesHigh.Name = ReportResources.JSEHigh;

            dataseriesHigh.MarkerShape = MarkerShape.Star;
            dataseriesHigh.Type = SeriesType.Line;
            dataseriesAverage.MarkerShape = MarkerShape.Circle;
            dataseriesAverage.Type = SeriesType.Line;
            dataseriesLow.MarkerShape = MarkerShape.Cross;
            dataseriesLow.Type = SeriesType.Line;

            // i is the holding period, in years, shown on the X axis for the current entry. It is
            // not the entry's index.
            int i = 1;

            foreach (JSETotalReturn item in context.Entity.JSETotalReturns)
            {
                // For example, the first entry is labelled with the Year resource text followed by
                // " 1".
                string XValue = String.Format(ReportResources.Year + " {0}", i);

                ChartItem pointLow = new ChartItem(XValue, item.Low * 100);
                // The "0%" format multiplies the fraction by 100 and rounds to a whole percent.
                // For example, 0.124 shows as "12%" while the point is plotted at 12.4.
                pointLow.Label = item.Low.ToString("0%");
                pointLow.TextColor = Color.Black;
                pointLow.ItemColor = Color.Goldenrod;

                ChartItem pointAverage = new ChartItem(XValue, item.Average * 100);
                pointAverage.Label = item.Average.ToString("0%");
                pointAverage.TextColor = Color.Black;
                pointAverage.ItemColor = Color.GreenYellow;

                ChartItem pointHigh = new ChartItem(XValue, item.High * 100);
                pointHigh.Label = item.High.ToString("0%");
                pointHigh.TextColor = Color.Black;
                pointHigh.ItemColor = Color.SlateGray;

                dataseriesHigh.Values.Add(pointHigh);
                dataseriesAverage.Values.Add(pointAverage);
                dataseriesLow.Values.Add(pointLow);
                string output = string.Format("{0}", pointLow);

                // Periods step by 2 below five years and by 5 from then on. Traced from i = 1 this
                // gives 1, 3, 5, 10, 15, 20, so entries are taken to be in that period order.
                if (i < 5)
                {
                    i = i + 2;
                }
                else
                {
                    i = i + 5;
                }

                // XLabel mode is set on every pass, so the axis shows the XValue text for each
                // category.
                dataseriesHigh.XLabelType = SeriesLabelType.XLabel;
                dataseriesAverage.XLabelType = SeriesLabelType.XLabel;
                dataseriesLow.XLabelType = SeriesLabelType.XLabel;    
            }

        }

        /// <summary>
        /// Builds the historic JSE high, average and low return chart with a legend and "%" as the
        /// Y title. Its line series come from GetHistoricValues.
        /// </summary>
        public ReportChart HistoricDifferenceGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.CategoryLines;
            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = true;
            chart.Show3D = false;
            chart.SmallMode = false;
            chart.YTitle = "%";

            GetHistoricValues(chart, context);

            return chart;

        }


        /// <summary>
        /// Prints the message section when at least one of the three message parameters is a
        /// non-empty string. A missing or non-string parameter counts as no message.
        /// </summary>
        public IList<BaseReportingContext> UTTop20Messages(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> list = new List<BaseReportingContext>();

            string noSecurities = context.Parameters["MessageNoSecurities"] as string;
            string lessThan20Securities = context.Parameters["MessageLessThan20Securities"] as string;
            string UnitTrustFund = context.Parameters["MessageUnitTrustFund"] as string;

            if ((noSecurities != "" && noSecurities != null) ||
                (lessThan20Securities != "" && lessThan20Securities != null) || (UnitTrustFund != "" && UnitTrustFund != null))
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Returns the fixed minimum-securities resource text when the MessageLessThan20Securities
        /// parameter is a non-empty string, and null otherwise. The parameter's own text is not
        /// part of the result.
        /// </summary>
        public string LessThan20Securities(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string noSecurities = context.Parameters["MessageNoSecurities"] as string;
            string lessThan20Securities = context.Parameters["MessageLessThan20Securities"] as string;

            if (lessThan20Securities != null && lessThan20Securities != "")
            {
                object output = ReportResources.MinimumSecuritiesMessage;

                return output.ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns the context in a one-item list only when MessageNoSecurities is a non-empty
        /// string, which gates the no-securities message line.
        /// </summary>
        public IList<BaseReportingContext> NoSecuritiesPerFundMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> list = new List<BaseReportingContext>();

            string noSecurities = context.Parameters["MessageNoSecurities"] as string;

            if ((noSecurities != "" && noSecurities != null))
            {
                list.Add(context);
            }

            return list;
        }

        public string NoSecuritiesPerFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string noSecurities = context.Parameters["MessageNoSecurities"] as string;

            if (noSecurities != null)
            {
                object output = ReportResources.SecurityHoldingsMessage + noSecurities;

                return output.ToString();
            }

            return null;
        }
    }
}
