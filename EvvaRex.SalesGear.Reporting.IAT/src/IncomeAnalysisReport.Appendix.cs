/*
 * Supplies the appendix, general notes and product-selection parts of the income analysis report
 * through callbacks that each take a reporting context. Methods returning a list act as section
 * gates: they return a one-item list when a condition read from the quote XML or from class state
 * holds, and an empty list otherwise, so the section is either emitted once or skipped. Methods
 * returning a string turn XML values into display text, mostly through resource lookups, and some
 * fall back to the fmtString they were given. The two high-inflation chart methods find the
 * HighInflation projection scenario and pass it to private builders. The builders turn each
 * ChartItem into one point per series and drop any series that never rises above zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Xml.XPath;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.FundsUtility;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        #region Product details section

        /// <summary>
        /// The XPath here is a boolean expression rather than a node path. It is true when any
        /// CompulsorySelection display text anywhere in the document equals either phrase. The
        /// section is included only when the returned text is exactly True, so a missing node or
        /// any other result gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryProductFeatures_Combined_IFL_IFI(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            string IncludesLACAndIAC = 
                ReportUtils.GetXMLStringValue(
                    context.XPath,
                    "//CompulsorySelection/DisplayText = 'Combination of Income for Life and Investment Funded Income'" + 
                    "or //CompulsorySelection/DisplayText = 'Living Annuity'",
                    "");

            if (IncludesLACAndIAC == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Reads the PortfolioSplit description from anywhere in the document and defaults to an
        /// empty string. fmtString plays no part.
        /// </summary>
        public string IFL_IFI_PortfolioSplitDescription(XmlReportingContext context, string fmtString)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "//PortfolioSplit/Description", "");
        }

        /// <summary>
        /// Gates only on the boolean XPath result for IncludeVoluntary being True. Unlike the
        /// preference gates below, goal has no effect here.
        /// </summary>
        public IList<XmlReportingContext> Appendix_VoluntaryInvestmentPreferences_Heading(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string IncludesVoluntary =
                    ReportUtils.GetXMLStringValue(
                        context.XPath,
                        "//IncludeVoluntary = 'True'",
                        "");

            if (IncludesVoluntary == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> Appendix_VoluntaryPreferences_IncomeStream(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string IncludesVoluntary =
                    ReportUtils.GetXMLStringValue(
                        context.XPath,
                        "//IncludeVoluntary = 'True'",
                        "");

            string PreserveCapitalSelection =
                    ReportUtils.GetXMLStringValue(
                        context.XPath,
                        "//VoluntarySelection/PreserveCapital",
                        "");

            // Because && binds tighter than ||, this reads as: voluntary is included, or goal is 5
            // or 6 and the preserve-capital choice is not None. For example, IncludeVoluntary
            // False, goal "5" and PreserveCapital "Yes" shows the section, while goal "3" hides
            // it. A missing PreserveCapital node yields an empty string, which is not None, so
            // goal 5 or 6 alone is then enough.
            if (IncludesVoluntary == "True" || 
                (goal == "5" || goal == "6") &&
                PreserveCapitalSelection != "None")
            {
                ret.Add(context);
            }
            return ret;
        }

        public string VoluntarySelection_IncomeStream(XmlReportingContext context, string fmtString)
        {
            string invSelection =
                           ReportUtils.GetXMLStringValue(
                               context.XPath,
                               "//VoluntarySelection/IncomeStream",
                               "");
            // The raw IncomeStream value is used directly as the resource key, so each value that
            // can appear in the XML needs a matching resource entry. fmtString is not used.
            return resMgr.GetString(invSelection);
        }

        public string VoluntarySelection_PreserveCapital(XmlReportingContext context, string fmtString)
        {
            string PreserveCapitalSelection =
                           ReportUtils.GetXMLStringValue(
                               context.XPath,
                               "//VoluntarySelection/PreserveCapital",
                               "");

            // Same lookup pattern as the income stream field: the stored PreserveCapital value is
            // the resource key.
            return resMgr.GetString(PreserveCapitalSelection);
        }

        public IList<XmlReportingContext> Appendix_VoluntaryPreferences_GuaranteedReturn(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string IncludesVoluntary =
                    ReportUtils.GetXMLStringValue(
                        context.XPath,
                        "//IncludeVoluntary = 'True'",
                        "");

            // This comparison is evaluated inside XPath, so the variable holds a boolean result
            // rather than the element text.
            string GuaranteedReturn =
                ReportUtils.GetXMLStringValue(
                    context.XPath,
                    "//VoluntarySelection/GuaranteedReturn = 'None'",
                    "");

            // The condition is voluntary included, or goal 5 or 6 with GuaranteedReturn not None.
            // Because the None test runs in XPath and is compared with True, a missing
            // GuaranteedReturn counts as not None and lets goal 5 or 6 include the section.
            if (IncludesVoluntary == "True" ||
                (goal == "5" || goal == "6") &&
                GuaranteedReturn != "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public string VoluntarySelection_GuaranteedReturn(XmlReportingContext context, string fmtString)
        {
            string GuaranteedReturnSelection =
                           ReportUtils.GetXMLStringValue(
                               context.XPath,
                               "//VoluntarySelection/GuaranteedReturn",
                               "");

            // Only the three known values are looked up as resource keys. Anything else, including
            // the empty string from a missing node, returns fmtString unchanged, so the template's
            // own text is shown.
            if (GuaranteedReturnSelection == "Yes" ||
                GuaranteedReturnSelection == "No" ||
                GuaranteedReturnSelection == "None")
            {
                return resMgr.GetString(GuaranteedReturnSelection);
            }
            else
            {
                return fmtString;
            }
        }

        public IList<XmlReportingContext> Appendix_VoluntaryPreferences_RequiredTerm(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string IncludesVoluntary =
                    ReportUtils.GetXMLStringValue(
                        context.XPath,
                        "//IncludeVoluntary = 'True'",
                        "");
            string RequiredTermSelection =
                ReportUtils.GetXMLStringValue(
                    context.XPath,
                    "//VoluntarySelection/RequiredTerm",
                    "");

            // Same precedence as the other preference gates: voluntary included, or goal 5 or 6
            // with a RequiredTerm other than None. An absent RequiredTerm reads as empty, so it
            // still passes the None test.
            if (IncludesVoluntary == "True" || 
                (goal == "5" || goal == "6") &&
                RequiredTermSelection != "None")
            {
                ret.Add(context);
            }
            return ret;
        }

        public string VoluntarySelection_RequiredTerm(XmlReportingContext context, string fmtString)
        {
            string RequiredTermSelection =
                ReportUtils.GetXMLStringValue(
                    context.XPath,
                    "//VoluntarySelection/RequiredTerm",
                    "");

            // Terms of 5, 10 and 15 are printed as the stored number itself. The range and
            // lifelong options map to resource text, and any other value falls back to fmtString.
            if (RequiredTermSelection == "5" ||
                RequiredTermSelection == "10" ||
                RequiredTermSelection == "15")
            {
                return RequiredTermSelection;
            }
            else if (RequiredTermSelection == "5to25")
            {
                return ReportResources.FiveToTwentyFive;
            }
            else if (RequiredTermSelection == "Life")
            {
                return ReportResources.LifeLong;
            }
            else
            {
                return fmtString;
            }
        }

        public string VoluntarySelection_DisplayText(XmlReportingContext context, string fmtString)
        {
            string invSelection =
                           ReportUtils.GetXMLStringValue(
                               context.XPath,
                               "//VoluntarySelection/AnnuityType",
                               "");
            // The AnnuityType value serves as the resource key, the same way the income stream
            // field uses its value.
            return resMgr.GetString(invSelection);
        }

        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            // Decided from the productType held by the class rather than from the XML.
            if (this.productType == ProductType.VoluntaryIncome)
                ret.Add(context);
            return ret;

        }


        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures_IFL(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            string xpath = "//VoluntarySelection[AnnuityType = 'IncomeForLife']";

            // The query runs from the root context, not from the context passed in, so the result
            // does not depend on where that context points. The // step matches a
            // VoluntarySelection at any depth.
            XPathNodeIterator node = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);

            // Only whether a match exists matters, so one MoveNext is enough. The caller's own
            // context is returned, not the matched node.
            if (node.MoveNext())
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures_IFT(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            string xpath = "//VoluntarySelection[AnnuityType = 'IncomeForTerm']";

            // Same existence test as the income-for-life gate, for the IncomeForTerm annuity type.
            XPathNodeIterator node = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);

            if (node.MoveNext())
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures_CapitalGuaranteed(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            // Matches an IncomePlan selection whose GuaranteedReturn is Yes. Its pair below covers
            // the same plan with No.
            string xpath = "//VoluntarySelection[(AnnuityType = 'IncomePlan') and (GuaranteedReturn = 'Yes')]";

            XPathNodeIterator node = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);

            if (node.MoveNext())
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> CapitalChart(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            // If one of the three capital items in the high inflation projection scenario is >0, include the report section.
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation/" +
                "ChartItems/ChartItem[(Capital > 0) or (VoluntaryCapital > 0) or (OtherVoluntaryCapital > 0)]";
            // Any ChartItem in the high-inflation scenario with at least one positive capital
            // figure qualifies.
            XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
            if (nodes.MoveNext())
            {
                // Unlike the product gates, the returned context sits on the first matching
                // ChartItem. The node is cloned so it keeps its position independently of the
                // iterator. Only the first match is used, so the section appears at most once.
                ret.Add(new XmlReportingContext(nodes.Current.Clone(), context));
            }

            return ret;
        }

        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures_CapitalReturned_IncomeSpecified(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            // IncomePlan with GuaranteedReturn No. Together with the capital-guaranteed gate, at
            // most one of the two matches the same selection.
            string xpath = "//VoluntarySelection[(AnnuityType = 'IncomePlan') and (GuaranteedReturn = 'No')]";

            XPathNodeIterator node = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);

            if (node.MoveNext())
            {
                ret.Add(context);
            }
            return ret;
        }

        public IList<XmlReportingContext> Appendix_Voluntary_ProductFeatures_InvestmentPlan(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            // Existence test for an InvestmentPlan selection anywhere in the document.
            string xpath = "//VoluntarySelection[AnnuityType = 'InvestmentPlan']";

            XPathNodeIterator node = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);

            if (node.MoveNext())
            {
                ret.Add(context);
            }
            return ret;
        }

        public string Appendix_WhatIf_Line(XmlReportingContext context, string formatStr)
        {
            // Field callback that always yields empty text; both arguments are ignored.
            return string.Empty;
        }
        
        public string Appendix_WhatIf_TypeOption(XmlReportingContext context, string formatStr)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/InflationReportOption";
            string option = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, xpath, "");
            // Only the exact value Graph selects the graphs wording. Any other value, including an
            // empty string from a missing node, gives the table wording.
            if (option == "Graph")
            {
                return ReportResources.Graphs;
            }
            else
            {
                return ReportResources.Table;
            }
        }
        
        public string Appendix_WhatIf_Income(XmlReportingContext context, string formatStr)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/InflationReportOption";
            string option = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, xpath, "");
            // Same option test as the type field, but a graph choice names the income graph
            // specifically.
            if (option == "Graph")
            {
                return ReportResources.IncomeGraph;
            }
            else
            {
                return ReportResources.Table;
            }
        }

        public string Appendix_WhatIf_Capital(XmlReportingContext context, string formatStr)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/InflationReportOption";
            string option = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, xpath, "");
            // Capital counterpart of the income field: Graph gives the capital graph wording, and
            // anything else gives the table wording.
            if (option == "Graph")
            {
                return ReportResources.CapitalGraph;
            }
            else
            {
                return ReportResources.Table;
            }
        }
        
        public ReportChart HighInflation_IncomeChart(XmlReportingContext context)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation";
            XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
            if (nodes.MoveNext())
            {
                // The new context is positioned on the HighInflation element, which lets the
                // builder use the relative paths ChartItems/ChartItem and
                // ChartItems/ProjectionStartAge.
                return GetIncomeChart(new XmlReportingContext(nodes.Current.Clone(), context));
            }
            else
            {
                // Null when the scenario is absent. The builder can also return null when no
                // series has data, so callers must handle null from either path.
                return null;
            }
        }
        
        public ReportChart HighInflation_CapitalChart(XmlReportingContext context)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation";
            XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
            if (nodes.MoveNext())
            {
                // Same scenario lookup as the income chart, passed to the capital builder instead.
                return GetCapitalChart(new XmlReportingContext(nodes.Current.Clone(), context));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Requires a context sitting on a projection scenario element. Returns null when every
        /// series is empty.
        /// </summary>
        private ReportChart GetIncomeChart(XmlReportingContext context)
        {
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.BusinessChart;
            chart.BackgroundColor = Color.Beige;
            chart.ShowLegendBox = true;
            chart.ShowGrid = true;
            chart.Depth = 5;
            chart.YTitle = ReportResources.Income;
            chart.XTitle = ReportResources.Age;
            // The X axis starts at the projection start age, or at 0 when that value is missing.
            chart.MinimumX = ReportUtils.GetXMLIntValue(context.XPath, "ChartItems/ProjectionStartAge") ?? 0;
            
            // All five series are created up front and removed later if empty. Their order lines
            // up with ChartColors indexes 0 to 4 used in the loop below.
            ChartSeries s1 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s2 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s3 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s4 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s5 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            s1.Name = ReportResources.Requirement;
            s2.Name = ReportResources.Investment;
            s3.Name = ReportResources.ForLife;
            s4.Name = ReportResources.Voluntary;
            s5.Name = ReportResources.DrawdownShortfall;
            s1.Type = SeriesType.Line;
            s2.Type = SeriesType.NumericAxis;
            s3.Type = SeriesType.Area;
            s4.Type = SeriesType.Bar;
            s5.Type = SeriesType.Logarithmic;
            s5.MarkerShape = MarkerShape.X;

            s1.XLabelType = SeriesLabelType.None;
            s1.YLabelType = SeriesLabelType.None;
            s2.XLabelType = SeriesLabelType.None;
            s2.YLabelType = SeriesLabelType.None;
            s3.XLabelType = SeriesLabelType.None;
            s3.YLabelType = SeriesLabelType.None;
            s4.XLabelType = SeriesLabelType.None;
            s4.YLabelType = SeriesLabelType.None;
            s5.XLabelType = SeriesLabelType.None;
            s5.YLabelType = SeriesLabelType.None;
            
            // The path is relative to the context node, so a context positioned anywhere else
            // finds no items.
            XPathExpression selector = context.XPath.Compile("ChartItems/ChartItem");
            XPathNodeIterator nodes = context.XPath.Select(selector);

            bool hasData1 = false;
            bool hasData2 = false;
            bool hasData3 = false;
            bool hasData4 = false;
            bool hasData5 = false;

            while (nodes.MoveNext())
            {
                // Negative shortfalls are clamped to zero before plotting. For example, -150 is
                // plotted as 0 and never marks the requirement series as having data.
                double minShortfall = Math.Max(ReportUtils.GetXMLDoubleValue(nodes.Current, "Shortfall") ?? 0d, 0d);
                double income2 = ReportUtils.GetXMLDoubleValue(nodes.Current, "LIncome") ?? 0d;
                double income3 = ReportUtils.GetXMLDoubleValue(nodes.Current, "GIncome") ?? 0d;
                double income4 = ReportUtils.GetXMLDoubleValue(nodes.Current, "VoluntaryIncome") ?? 0d;
                double drawdownshortfall = ReportUtils.GetXMLDoubleValue(nodes.Current, "DrawDownShortfall") ?? 0d;

                // Each flag latches once any item's value exceeds zero. Zero or missing values,
                // which are read as 0, leave it false.
                if (!hasData1 && minShortfall > 0d) hasData1 = true;
                if (!hasData2 && income2 > 0d) hasData2 = true;
                if (!hasData3 && income3 > 0d) hasData3 = true;
                if (!hasData4 && income4 > 0d) hasData4 = true;
                if (!hasData5 && drawdownshortfall > 0d) hasData5 = true;

                // An item without an Age attribute is plotted at age 0.
                int age = ReportUtils.GetXMLIntValue(nodes.Current, "@Age") ?? 0;
                // Every item adds a point to all five series, even when the value is zero, so the
                // series stay aligned by age.
                s1.Values.Add(new ChartItem(age, minShortfall) { ItemColor = ChartColors[0] });
                s2.Values.Add(new ChartItem(age, income2) { ItemColor = ChartColors[1] });
                s3.Values.Add(new ChartItem(age, income3) { ItemColor = ChartColors[2] });
                s4.Values.Add(new ChartItem(age, income4) { ItemColor = ChartColors[3] });
                s5.Values.Add(new ChartItem(age, drawdownshortfall) { ItemColor = ChartColors[4] });
            }

            // Removal waits until after the loop so that every point has been recorded first. A
            // series whose values are all zero or less is dropped. For example, with no voluntary
            // income at any age, the Voluntary series leaves the chart and its legend.
            if (!hasData1) chart.RemoveSeries(s1);
            if (!hasData2) chart.RemoveSeries(s2);
            if (!hasData3) chart.RemoveSeries(s3);
            if (!hasData4) chart.RemoveSeries(s4);
            if (!hasData5) chart.RemoveSeries(s5);

            // Zero series remain when there are no ChartItem elements at all or when every value
            // was zero or less. Either case returns null.
            if (chart.SeriesCollection.Count > 0)
            {
                return chart;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same build-then-prune pattern as the income chart, with three capital series and the
        /// same context requirement.
        /// </summary>
        private ReportChart GetCapitalChart(XmlReportingContext context)
        {
            ReportChart chart = new ReportChart();
            chart.Type = ChartType.BusinessChart;
            chart.BackgroundColor = Color.Beige;
            chart.ShowLegendBox = true;
            chart.ShowGrid = true;
            chart.Depth = 5;
            chart.YTitle = ReportResources.Capital;
            chart.XTitle = ReportResources.Age;
            // Axis start comes from the same relative ProjectionStartAge path and defaults to 0.
            chart.MinimumX = ReportUtils.GetXMLIntValue(context.XPath, "ChartItems/ProjectionStartAge") ?? 0;

            ChartSeries s1 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s2 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            ChartSeries s3 = chart.AddSeries(ChartValueType.Double, ChartValueType.Double);
            s1.Name = ReportResources.Compulsory;
            s2.Name = ReportResources.Voluntary;
            s3.Name = ReportResources.VoluntaryExcl;
            s1.Type = SeriesType.Line;
            s2.Type = SeriesType.NumericAxis;
            s3.Type = SeriesType.Area;

            s1.XLabelType = SeriesLabelType.None;
            s1.YLabelType = SeriesLabelType.None;
            s2.XLabelType = SeriesLabelType.None;
            s2.YLabelType = SeriesLabelType.None;
            s3.XLabelType = SeriesLabelType.None;
            s3.YLabelType = SeriesLabelType.None;

            XPathExpression selector = context.XPath.Compile("ChartItems/ChartItem");
            XPathNodeIterator nodes = context.XPath.Select(selector);

            bool hasData1 = false;
            bool hasData2 = false;
            bool hasData3 = false;
            double maxY = 0d;

            while (nodes.MoveNext())
            {
                // Capital values are not clamped, unlike the income shortfall, so a negative
                // figure is plotted as given but does not mark the series as having data.
                double capital1 = ReportUtils.GetXMLDoubleValue(nodes.Current, "Capital") ?? 0d;
                double capital2 = ReportUtils.GetXMLDoubleValue(nodes.Current, "VoluntaryCapital") ?? 0d;
                double capital3 = ReportUtils.GetXMLDoubleValue(nodes.Current, "OtherVoluntaryCapital") ?? 0d;
                
                if (!hasData1 && capital1 > 0d) hasData1 = true;
                if (!hasData2 && capital2 > 0d) hasData2 = true;
                if (!hasData3 && capital3 > 0d) hasData3 = true;

                maxY = Math.Max(maxY, capital1);
                maxY = Math.Max(maxY, capital2);
                maxY = Math.Max(maxY, capital3);

                int age = ReportUtils.GetXMLIntValue(nodes.Current, "@Age") ?? 0;
                // Colors follow the series order, ChartColors 0 to 2, in the same way as the
                // income chart.
                s1.Values.Add(new ChartItem(age, capital1) { ItemColor = ChartColors[0] });
                s2.Values.Add(new ChartItem(age, capital2) { ItemColor = ChartColors[1] });
                s3.Values.Add(new ChartItem(age, capital3) { ItemColor = ChartColors[2] });
            }

            // Any series that never exceeded zero is removed. The chart is null only if all three
            // are removed.
            if (!hasData1) chart.RemoveSeries(s1);
            if (!hasData2) chart.RemoveSeries(s2);
            if (!hasData3) chart.RemoveSeries(s3);

            if (chart.SeriesCollection.Count > 0)
            {
                return chart;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region General Notes Section

        public IList<XmlReportingContext> GeneralNotesSection(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            // The absolute path makes the result the same wherever the context points. Only the
            // text True includes the notes.
            string isOriginal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ReportGeneralNotes", "");
            if (isOriginal == "True")
            {
                ret.Add(context);
            }

            return ret;
        }

        #endregion
        
        #region Product Selection Section


        public IList<XmlReportingContext> ProductSelectionULA(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            // The section is included only when the product code found at this absolute path is
            // exactly GALULAN.
            string productSelection = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode", "");
            if (productSelection == "GALULAN")
            {
                ret.Add(context);
            }

            return ret;
        }

        public IList<BaseReportingContext> PortfolioToolProductSelectionULA(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> ret = new List<BaseReportingContext>();

            // Same product-code test as the XML version, but read from the class's productCode and
            // applied to a typed funds-utility context. That context is returned as its base type.
            if (this.productCode == "GALULAN")
            {
                ret.Add(context);
            }

            return ret;
        }

        #endregion

        #region Income Summary Header
        /// <summary>
        /// Both branches add the context, so the section is returned for every goal value.
        /// </summary>
        public IList<XmlReportingContext> WhenLIFELicense(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            if (goal == "5" || goal == "6")
            {
                ret.Add(context);
            }
            else
            {
                ret.Add(context);
            }

            return ret;
        }

        public IList<XmlReportingContext> WhenLISPLicense(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            string lisp = "LIFE";
            if (lisp == "LISP")
            {
                ret.Add(context);
            }

            return ret;
        }



        #endregion
    }
}
