/*
 * Builds the charts and optional message sections of an income analysis report from a funds
 * context's parameters and entity data. Each public chart method creates a flat column chart with
 * a "%" Y title, then hands it to a private filler that adds the series and their points, scaling
 * stored fractions by 100. The methods that return lists act as gates: each returns a list holding
 * the given context when its parameter condition holds, and an empty list otherwise. Display flags
 * are compared with the exact strings "True" or "False", and message parameters count as present
 * only when they hold non-empty text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Adds eight series to the chart, one for each benchmark plus CPI and portfolio, and fills
        /// a series only when its display flag equals "True". Series whose flag is off are still
        /// added but stay empty. Points come from the entity's quarterly returns in their stored
        /// order, limited to the first ActualPeriod entries.
        /// </summary>
        private void GetTotalValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {
            // A parameter that is not a string reads as null here, which never equals "True", so
            // its series is left empty.
            string DisplaySAMon = context.Parameters["DisplaySAMon"] as string;
            string DisplaySAFixed = context.Parameters["DisplaySAFixed"] as string;
            string DisplaySAEquity = context.Parameters["DisplaySAEquity"] as string;
            string DisplaySAProperty = context.Parameters["DisplaySAProperty"] as string;
            string DisplayForEquity = context.Parameters["DisplayForEquity"] as string;
            string DisplayForAA = context.Parameters["DisplayForAA"] as string;
            string DisplayCPI = context.Parameters["DisplayCPI"] as string;
            string DisplayPortfolio = context.Parameters["DisplayPortfolio"] as string;

            // The series are added in this fixed order whatever the flags, so the chart's series
            // order is money market, fixed interest, equity, property, foreign equity, foreign
            // other, CPI, portfolio.
            ChartSeries itemSAM = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemSAF = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemSAES = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemSAP = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemFES = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemFOT = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemCPI = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemPort = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            // displayPosition is the 1-based index of the current quarterly return, checked
            // against displayValue to cap how many quarters are plotted.
            int displayPosition = 1;
            int displayPosition2 = 1;
            int previousYear = 0;
            // The cast needs ActualPeriod to hold a boxed int, and any other value throws here.
            // Example: with ActualPeriod 8 and 20 stored quarters, only the first 8 are plotted.
            int displayValue = (int)context.Parameters["ActualPeriod"];

            // A null list of returns leaves all eight series empty rather than failing.
            if (context.Entity.ActualQuarterlyReturns != null)
            {
                foreach (QuarterlyBenchmarkHistory returns in context.Entity.ActualQuarterlyReturns)
                {

                    // Entries past the period are skipped, but the increment at the end of the
                    // loop still counts them.
                    if (displayPosition <= displayValue)
                    {
                        {
                            if (returns.Date.Year > previousYear)
                            {
                                displayPosition2 = 1;
                            }
                            else
                            {
                                displayPosition2 += 1;
                            }
                            previousYear += 1;
                            string quarter = "";
                            // Maps the month to a calendar quarter label. For example, a date in
                            // May gives the Quarter resource text followed by "2".
                            if (returns.Date.Month == 1 || returns.Date.Month == 2 || returns.Date.Month == 3)
                            { quarter = ReportResources.Quarter + "1"; }
                            else
                                if (returns.Date.Month == 4 || returns.Date.Month == 5 || returns.Date.Month == 6)
                            { quarter = ReportResources.Quarter + "2"; }
                            else
                                    if (returns.Date.Month == 7 || returns.Date.Month == 8 || returns.Date.Month == 9)
                            { quarter = ReportResources.Quarter + "3"; }
                            else
                                        if (returns.Date.Month == 10 || returns.Date.Month == 11 || returns.Date.Month == 12)
                            { quarter = ReportResources.Quarter + "4"; }

                            string xlabeldate = "";

                            // Only first and third quarters get an x label, made of the quarter
                            // text and the year. Second and fourth quarter points keep an empty
                            // label, so the axis shows every other quarter.
                            if (quarter == ReportResources.Quarter + "1" || quarter == ReportResources.Quarter + "3")
                            {
                                xlabeldate = string.Format("{0} {1}", quarter, returns.Date.Year);
                            }
                            
                            // Series properties are set again on each plotted quarter. The values
                            // never change, so the effect is the same as setting them once while
                            // the flag is on.
                            if (DisplayPortfolio == "True")
                            {
                                itemPort.Name = ReportResources.PortfolioText;
                                itemPort.MarkerShape = MarkerShape.UpTriangle;
                                itemPort.Type = SeriesType.Area;
                                // Returns are held as fractions, and multiplying by 100 plots them
                                // in percent to match the "%" Y title. For example, 0.025 plots as
                                // 2.5.
                                ChartItem Port = new ChartItem(xlabeldate, returns.Portfolio * 100);
                                Port.ItemColor = Color.GreenYellow;
                                itemPort.Values.Add(Port);
                                itemPort.XLabelType = SeriesLabelType.HorizontalRotate;
                            }


                            // Each block below follows the portfolio pattern: the flag, then the
                            // series name, marker and line type, then one point per quarter taken
                            // from that benchmark's field.
                            if (DisplaySAMon == "True")
                            {
                                itemSAM.Name = ReportResources.SAMoneyMarket;
                                itemSAM.MarkerShape = MarkerShape.XCross;
                                itemSAM.Type = SeriesType.Line;
                                ChartItem SAM = new ChartItem(xlabeldate, returns.SAMoneyMarketPerc * 100);
                                itemSAM.Values.Add(SAM);
                                SAM.ItemColor = Color.DarkGreen;
                                itemSAM.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            if (DisplaySAFixed == "True")
                            {
                                itemSAF.Name = ReportResources.SAFixedInterest;
                                itemSAF.MarkerShape = MarkerShape.Rectangle;
                                itemSAF.Type = SeriesType.Line;
                                ChartItem SAF = new ChartItem(xlabeldate, returns.SAFixedInterestPerc * 100);
                                itemSAF.Values.Add(SAF);
                                SAF.ItemColor = Color.DarkKhaki;

                                itemSAF.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            if (DisplaySAEquity == "True")
                            {
                                itemSAES.Name = ReportResources.SAEquity;
                                itemSAES.MarkerShape = MarkerShape.Circle;
                                itemSAES.Type = SeriesType.Line;
                                ChartItem SEE = new ChartItem(xlabeldate, returns.SAEquityPerc * 100);
                                itemSAES.Values.Add(SEE);
                                SEE.ItemColor = Color.Olive;

                                itemSAES.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            if (DisplaySAProperty == "True")
                            {
                                itemSAP.Name = ReportResources.SAProperty;
                                itemSAP.MarkerShape = MarkerShape.Star;
                                itemSAP.Type = SeriesType.Line;
                                ChartItem SAP = new ChartItem(xlabeldate, returns.SAPropPerc * 100);
                                itemSAP.Values.Add(SAP);
                                SAP.ItemColor = Color.Teal;

                                itemSAP.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            if (DisplayForEquity == "True")
                            {
                                itemFES.Name = ReportResources.ForeignEquity;
                                itemFES.MarkerShape = MarkerShape.UpTriangle;
                                itemFES.Type = SeriesType.Line;
                                ChartItem FEQ = new ChartItem(xlabeldate, returns.ForeignEquityPerc * 100);
                                itemFES.Values.Add(FEQ);
                                FEQ.ItemColor = Color.DarkTurquoise;

                                itemFES.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            if (DisplayForAA == "True")
                            {
                                itemFOT.Name = ReportResources.ForeignOther;
                                itemFOT.MarkerShape = MarkerShape.Pentagon;
                                itemFOT.Type = SeriesType.Line;
                                ChartItem FAA = new ChartItem(xlabeldate, returns.ForeignAAFIPerc * 100);
                                itemFOT.Values.Add(FAA);
                                FAA.ItemColor = Color.SlateGray ;

                                itemFOT.XLabelType = SeriesLabelType.HorizontalRotate;
                            }

                            // CPI is plotted with the benchmarks, from the same quarterly record's
                            // CPI field and with the same percent scaling.
                            if (DisplayCPI == "True")
                            {

                                itemCPI.Name = ReportResources.CPIText;
                                itemCPI.MarkerShape = MarkerShape.Asterisk;
                                itemCPI.Type = SeriesType.Line;
                                ChartItem Inflation = new ChartItem(xlabeldate, returns.CPI * 100);
                                itemCPI.Values.Add(Inflation);
                                Inflation.ItemColor = Color.Orange;

                                itemCPI.XLabelType = SeriesLabelType.HorizontalRotate;
                            }
                        }
                    }
                    // This runs for every entry, plotted or not, so the cap counts positions in
                    // the list rather than plotted points.
                    displayPosition += 1;
                }


            }
        }

        /// <summary>
        /// Formats the CPIPlusValue parameter as an int using formatStr, so a value of 3 with
        /// format "0" gives "3". A missing value, a value that is not a boxed int, or an invalid
        /// format string all land in the catch and give null.
        /// </summary>
        public string CPIPlus(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            try
            {
                int cpiValue = (int)context.Parameters["CPIPlusValue"];
                return cpiValue.ToString(formatStr);
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a one-element list holding the context when quarterly returns exist and not
        /// every flag is exactly "False". Otherwise it returns an empty list. A flag that reads as
        /// null is not "False", so it keeps the graph enabled.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> PrintTotalReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            string DisplaySAMon = context.Parameters["DisplaySAMon"] as string;
            string DisplaySAFixed = context.Parameters["DisplaySAFixed"] as string;
            string DisplaySAEquity = context.Parameters["DisplaySAEquity"] as string;
            string DisplaySAProperty = context.Parameters["DisplaySAProperty"] as string;
            string DisplayForEquity = context.Parameters["DisplayForEquity"] as string;
            string DisplayForAA = context.Parameters["DisplayForAA"] as string;
            string DisplayCPI = context.Parameters["DisplayCPI"] as string;
            string DisplayPortfolio = context.Parameters["DisplayPortfolio"] as string;
            List<TypedReportingContext<FundsUtilityCore>> contexts = new List<TypedReportingContext<FundsUtilityCore>>();
            bool constructReport = true;

            // All eight flags must be "False" to suppress the graph. For example, seven "False"
            // flags with DisplayCPI "True" still build it.
            if ((DisplayPortfolio == "False")&& (DisplaySAMon == "False") && (DisplaySAFixed == "False") && (DisplaySAEquity == "False") && (DisplaySAProperty == "False")
                && (DisplayForEquity == "False") && (DisplayForAA == "False") && (DisplayCPI == "False"))
            {
                constructReport = false;
            }
               
            // A null returns list also gives an empty list, whatever the flags.
            if (context.Entity.ActualQuarterlyReturns != null)
            {
                if (constructReport == true)
                {
                    contexts.Add(context);
                }
            }
            return contexts;
        }

        /// <summary>
        /// Creates a flat column chart with an icon-and-name legend and a "%" Y title.
        /// GetTotalValues then adds the quarterly series and gives each its own Area or Line type.
        /// </summary>
        public ReportChart TotalReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart reportChart = new ReportChart();
            reportChart.Type = ChartType.Column;
            reportChart.LegendTemplate = "%Icon %Name";
            reportChart.ShowLegendBox = true;
            reportChart.Show3D = false;
            reportChart.SmallMode = false;
            reportChart.YTitle = "%";

            GetTotalValues(reportChart, context);

            return reportChart;


        }

        /// <summary>
        /// Includes the context only when the text of DisplayCPI is "True". Unlike the other
        /// readers it calls ToString, so a boxed bool true also matches, because bool.ToString
        /// gives "True".
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> CPISelected(TypedReportingContext<FundsUtilityCore> context)
        {
            List<TypedReportingContext<FundsUtilityCore>> contexts = new List<TypedReportingContext<FundsUtilityCore>>();

            string DisplayCPI = context.Parameters["DisplayCPI"].ToString();
            
            if (DisplayCPI == "True")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        /// <summary>
        /// Adds three step-area series for one-, three- and five-year returns. Each benchmark entry
        /// gives one point on each series under the translated asset class name, so the three
        /// periods group under each class.
        /// </summary>
        private void GetAssetClassValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {

            // name is declared outside the loop and never reset. An entry whose class name matches
            // none of the cases therefore reuses the previous entry's label, or "" for the first
            // entry.
            string name = "";
            decimal oneyearValue = 0; ;
            decimal threeyearValue = 0;
            decimal fiveyearValue = 0;

            ChartSeries itemOY = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemTY = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemFY = chart.AddSeries(ChartValueType.Number, ChartValueType.String);

            itemOY.Type = SeriesType.StepArea;
            itemTY.Type = SeriesType.StepArea;
            itemFY.Type = SeriesType.StepArea;

            // A null benchmark list leaves the three series empty.
            if (context.Entity.ActualMultipleBenchmarks != null)
            {
                foreach (MultipleChartPoint returns in context.Entity.ActualMultipleBenchmarks)
                {
                    // Matches are exact and case-sensitive against fixed English class names, and
                    // each match swaps in the localized resource text for the label.
                    if (returns.AssetClassName == "SA Money Market")
                    {
                        name = ReportResources.SAMoneyMarket;
                    }

                    if (returns.AssetClassName == "SA Fixed Interest")
                    {
                        name = ReportResources.SAFixedInterest;
                    }

                    if (returns.AssetClassName == "SA Equity")
                    {
                        name = ReportResources.SAEquity;
                    }

                    if (returns.AssetClassName == "SA Property")
                    {
                        name = ReportResources.SAProperty;
                    }

                    if (returns.AssetClassName == "Foreign Equity")
                    {
                        name = ReportResources.ForeignEquity;
                    }

                    if (returns.AssetClassName == "Foreign AA & FI")
                    {
                        name = ReportResources.ForeignOther;
                    }

                    if (returns.AssetClassName == "CPI")
                    {
                        name = ReportResources.CPIText;
                    }

                    // These fractions are scaled by 100 below. For example, a Value3 of 0.08 plots
                    // as 8 on the three-year series.
                    oneyearValue = returns.Value1;
                    threeyearValue = returns.Value3;
                    fiveyearValue = returns.Value5;

                    ChartItem OY = new ChartItem(name, oneyearValue * 100);
                    OY.LegendText = ReportResources.OneYear ;
                    OY.ItemColor = Color.GreenYellow;
                    // The series names are reassigned on every pass to the same resource text.
                    itemOY.Name = ReportResources.OneYear;
                    itemOY.Values.Add(OY);

                    ChartItem TY = new ChartItem(name, threeyearValue * 100);
                    TY.LegendText = ReportResources.ThreeYear ;
                    TY.ItemColor = Color.SlateGray;
                    // Only the three-year item gets an explicit label, and only its series gets
                    // rotated x labels.
                    TY.Label = name;
                    itemTY.Name = ReportResources.ThreeYear;
                    
                    itemTY.XLabelType = SeriesLabelType.HorizontalRotate;
                    itemTY.Values.Add(TY);
                    
                    ChartItem FY = new ChartItem(name, fiveyearValue * 100);
                    FY.LegendText = ReportResources.FiveYear;
                    FY.ItemColor = Color.LightYellow ;
                    itemFY.Name = ReportResources.FiveYear;
                    itemFY.Values.Add(FY);
                    
                }
            }

        }

        public ReportChart AssetClassReturnGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart reportChart = new ReportChart();
            reportChart.Type = ChartType.Column;
            reportChart.ShowLegendBox = true;
            reportChart.Show3D = false;
            reportChart.SmallMode = false;
            reportChart.YTitle = "%";
            reportChart.LegendTemplate = "%Icon %Name";
            GetAssetClassValues(reportChart, context);

            return reportChart;
        }

        /// <summary>
        /// Plots the high, average and low JSE total returns as three line series, with one point
        /// per entry in stored order. The x labels count years at uneven steps.
        /// </summary>
        private void GetHistoricValues(ReportChart chart, TypedReportingContext<FundsUtilityCore> context)
        {
            // The series are added high first, then average, then low, which sets their order in
            // the chart. Their names are set separately below.
            ChartSeries itemHigh = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemAverage = chart.AddSeries(ChartValueType.Number, ChartValueType.String);
            ChartSeries itemLow = chart.AddSeries(ChartValueType.Number, ChartValueType.String);

            itemLow.Name = ReportResources.JSELow;
            itemAverage.Name = ReportResources.JSEAverage;
            itemHigh.Name = ReportResources.JSEHigh;

            itemHigh.MarkerShape = MarkerShape.UpTriangle;
            itemHigh.Type = SeriesType.Line;
            itemAverage.MarkerShape = MarkerShape.XCross;
            itemAverage.Type = SeriesType.Line;
            itemLow.MarkerShape = MarkerShape.Circle;
            itemLow.Type = SeriesType.Line;

            int itemCount = 1;

            // A null JSE list leaves the three series empty.
            if (context.Entity.JSETotalReturns != null)
            {
                foreach (JSETotalReturn returns in context.Entity.JSETotalReturns)
                {
                    // itemCount supplies the year number, so the labels read the Year text
                    // followed by 1, 3, 5, 10, 15 and so on.
                    string xLabelValue = string.Format(ReportResources.Year + " {0}", itemCount);
                    ChartItem low = new ChartItem(xLabelValue, returns.Low * 100);
                    // The "0%" format multiplies by 100 and rounds. For example, a Low of 0.123 is
                    // labelled "12%" while its plotted value is 12.3.
                    low.Label = returns.Low.ToString("0%");
                    low.TextColor = Color.Black;
                    low.ItemColor = Color.Yellow;

                    ChartItem average = new ChartItem(xLabelValue, returns.Average * 100);
                    average.Label = returns.Average.ToString("0%");
                    average.TextColor = Color.Black;
                    average.ItemColor = Color.Chocolate;

                    ChartItem high = new ChartItem(xLabelValue, returns.High * 100);
                    high.Label = returns.High.ToString("0%");
                    high.TextColor = Color.Black;
                    high.ItemColor = Color.Green;

                    // All three points share the same x label, so each year lines up across the
                    // series.
                    itemHigh.Values.Add(high);
                    itemAverage.Values.Add(average);
                    itemLow.Values.Add(low);

                    // Trace of the steps: 1 to 3 to 5 in steps of two while below 5, then 5 to 10
                    // to 15 in steps of five.
                    if (itemCount < 5)
                    {
                        itemCount = itemCount + 2;
                    }
                    else
                    {
                        itemCount = itemCount + 5;
                    }

                    // This is set inside the loop, so it only takes effect when at least one entry
                    // exists.
                    itemHigh.XLabelType = SeriesLabelType.FixedTicks;
                    itemAverage.XLabelType = SeriesLabelType.FixedTicks;
                    itemLow.XLabelType = SeriesLabelType.FixedTicks;

                }
            }
        }

        /// <summary>
        /// Uses the same chart settings as TotalReturnGraph and fills them with the historic high,
        /// average and low series.
        /// </summary>
        public ReportChart HistoricDifferenceGraph(TypedReportingContext<FundsUtilityCore> context)
        {
            ReportChart reportChart = new ReportChart();
            reportChart.Type = ChartType.Column;
            reportChart.LegendTemplate = "%Icon %Name";
            reportChart.ShowLegendBox = true;
            reportChart.Show3D = false;
            reportChart.SmallMode = false;
            reportChart.YTitle = "%";

            GetHistoricValues(reportChart, context);

            return reportChart;

        }

        /// <summary>
        /// Includes the context when any of the three message parameters holds non-empty text. Null
        /// or non-string values count as absent.
        /// </summary>
        public IList<BaseReportingContext> UTTop20Messages(TypedReportingContext<FundsUtilityCore> context)
        {

            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            string NoSecurities = context.Parameters["MessageNoSecurities"] as string;
            string Less20Sec = context.Parameters["MessageLessThan20Securities"] as string;
            string NotUTF = context.Parameters["MessageUnitTrustFund"] as string;

            if ((NoSecurities != "" && NoSecurities != null) || (Less20Sec != "" && Less20Sec != null) || ( NotUTF != "" && NotUTF != null))
            {

                contexts.Add(context);
            }

            return contexts;
        }

        /// <summary>
        /// Returns the fixed MinimumSecuritiesMessage resource when MessageLessThan20Securities has
        /// text, and null otherwise. The parameter's own text does not appear in the result, and
        /// formatStr plays no part.
        /// </summary>
        public String LessThan20Securities(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            String NoSecurities = context.Parameters["MessageNoSecurities"] as string;
            String Less20Sec = context.Parameters["MessageLessThan20Securities"] as string;

            if (Less20Sec != null && Less20Sec != "")
            {
                object message = ReportResources.MinimumSecuritiesMessage;
                return message.ToString();
            }
            return null;
        }

        /// <summary>
        /// Includes the context only when MessageNoSecurities holds non-empty text.
        /// </summary>
        public IList<BaseReportingContext> NoSecuritiesPerFundMessage(TypedReportingContext<FundsUtilityCore> context)
        {

            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            string NoSecurities = context.Parameters["MessageNoSecurities"] as string;

            if (NoSecurities != "" && NoSecurities != null)
            { contexts.Add(context); }

            return contexts;
        }

        public String NoSecuritiesPerFund(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            String NoSecurities = context.Parameters["MessageNoSecurities"] as string;
            if (NoSecurities != null)
            {
                object message =ReportResources.SecurityHoldingsMessage + NoSecurities;
                return message.ToString();
            }
            return null;
        }

        /// <summary>
        /// Includes the context only when MessageUnitTrustFund holds non-empty text, following the
        /// same check as the other message gates.
        /// </summary>
        public IList<BaseReportingContext> NotUnitTrustFundMessage(TypedReportingContext<FundsUtilityCore> context)
        {

            List<BaseReportingContext> contexts = new List<BaseReportingContext>();

            string NotUTF = context.Parameters["MessageUnitTrustFund"] as string;
            if (NotUTF != "" && NotUTF != null)
            { contexts.Add(context); }
            return contexts;
        }
    }
} 
