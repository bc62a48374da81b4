/*
 * Builds the asset-allocation parts of an investment analysis report from quote XML: two pie
 * charts, current and recommended allocation table cells, and the rationale sections with their
 * names, premium text and tax labels. Chart and allocation-cell methods read percentages stored as
 * whole numbers (such as 35 for 35%) through ReportUtils and divide them by 100 before percent
 * formatting. Methods that return a list of contexts act either as switches, giving an empty list
 * or one context, or as selectors giving one context per matching Rationale node. The string
 * methods then take such a rationale context and reach product data through relative paths like
 * ../../ProductOptions.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;

using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reference.Shared;



namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        /// <summary>
        /// Adds at most one pie slice for a group of asset classes. Each element name read from a
        /// Mandates node is an investment type joined to a location, such as MoneyMktOnshore. The
        /// values of every such element under every Mandates node are summed into one total. Values
        /// that ReportUtils.IsNumber rejects are skipped, so a missing element adds nothing.
        /// </summary>
        private void GetFundInvestSplitValues(string[] InvestmentTypes, string[] Locations, string title, ChartSeries series, XPathNavigator nav)
        {
            string investType = "";
            string loc = "";
            List<string> loopcases = new List<string>();
            string strcase = "";

            // Builds the list of element names to read. Each caller passes a single location, so
            // one name comes out per investment type; for example Sukuk and FixedInt with Onshore
            // give SukukOnshore and FixedIntOnshore.
            foreach (string itype in InvestmentTypes)
            {
                investType = itype;
                foreach (string l in Locations)
                {
                    loc = l;
                }
                strcase = investType + loc;
                loopcases.Add(strcase);
            }


            string fundsNodePath = string.Format("Funds/Mandates");
            XPathExpression expr = nav.Compile(fundsNodePath);
            XPathNodeIterator fundsNode = nav.Select(expr);
            {
                // The total spans all Mandates nodes, so values for the same asset class under
                // several mandates add up into a single slice.
                double totalSplit = 0;
                while (fundsNode.MoveNext())
                {
                    for (int i = 0; i < loopcases.Count; i++)
                    {
                        string strInvestTypeLoc = loopcases[i];
                        string labelSplitStr = ReportUtils.GetXMLStringValue(fundsNode.Current, strInvestTypeLoc, "");
                        if (ReportUtils.IsNumber(labelSplitStr))
                        {
                            double labelSplit = Double.Parse(labelSplitStr);
                            totalSplit += labelSplit;
                        }
                    }
                }

                // Groups whose total is zero or less get no slice, so empty asset classes do not
                // appear in the pie or its legend. The total is treated as a percentage out of
                // 100: a total of 12.5 becomes 0.125 and formats with P2 as 12.50% in the legend
                // title (exact form depends on culture).
                if (totalSplit > 0)
                {
                    title = string.Format("{0} - {1:P2}", title, totalSplit / 100);

                    // The chart item label is left empty and the title carries the percentage,
                    // because FundsPieChart shows the legend box with the template "%Icon %Name".
                    ChartItem item = new ChartItem("", totalSplit);
                    item.LegendText = title;
                    item.TextColor = Color.Black;
                    item.PatternColor = Color.FromArgb(200, 200, 200);
                    series.Values.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the asset-class pie for one product by calling GetFundInvestSplitValues six times
        /// with the same series. Slices are added in call order: SA money market, SA fixed
        /// interest, SA equity, SA property, foreign equity, and foreign other.
        /// </summary>
        public ReportChart FundsPieChart(XmlReportingContext context)
        {
            XPathNavigator nav = GetProductNodeFromSelectionNode(context.XPath);

            ReportChart chart = new ReportChart();
            chart.Type = ChartType.Pie;
            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = true;

            ChartSeries series = chart.AddSeries(ChartValueType.Double, ChartValueType.Object);
            series.XLabelType = SeriesLabelType.Value;
            series.YLabelType = SeriesLabelType.Value;

            bool? newFundSelector = ReportUtils.GetXMLBoolValue(context.XPath, "ProductOptions/ProductOption/NewFundSelector");

            string[] investTypes = { "MoneyMkt" };
            string[] localType = { "Onshore" };
            GetFundInvestSplitValues(investTypes, localType, ReportResources.SAMoneyMarket, series, nav);

            string[] investTypes1 = { "Sukuk", "FixedInt" };
            string[] localType1 = { "Onshore" };
            GetFundInvestSplitValues(investTypes1, localType1, ReportResources.SAFixedInterest, series, nav);

            // Onshore Other is counted in the SA equity slice, not in a slice of its own.
            string[] investTypes2 = { "Equity", "Other" };
            string[] localType2 = { "Onshore" };
            GetFundInvestSplitValues(investTypes2, localType2, ReportResources.SAEquity, series, nav);

            string[] investTypes3 = { "Property" };
            string[] localType3 = { "Onshore" };
            GetFundInvestSplitValues(investTypes3, localType3, ReportResources.SAProperty, series, nav);

            string[] investTypes4 = { "Equity" };
            string[] localType4 = { "Offshore" };
            GetFundInvestSplitValues(investTypes4, localType4, ReportResources.ForeignEquity, series, nav);

            // Every offshore type except Equity goes into one foreign-other slice, so offshore
            // equity and the other offshore classes stay in separate slices.
            string[] investTypes5 = { "MoneyMkt", "Property", "FixedInt", "Sukuk", "Other" };
            string[] localType5 = { "Offshore" };
            GetFundInvestSplitValues(investTypes5, localType5, ReportResources.ForeignOther, series, nav);

            return chart;
        }

        /// <summary>
        /// Builds a pie of fund managers by split. At most four managers get their own slices, and
        /// any remaining share is merged into one Other slice. The legend box is hidden, so each
        /// slice carries its own label text.
        /// </summary>
        public ReportChart FundsPieChartMultiManager(XmlReportingContext context)
        {
            XPathNavigator nav = GetProductNodeFromSelectionNode(context.XPath);

            ReportChart chart = new ReportChart();
            chart.Type = ChartType.Pie;
            chart.ShowLegendBox = false;

            //select FundManager nodes
            string expression = "Funds/Managers/FundManager";
            XPathExpression expr = nav.Compile(expression);
            XPathNodeIterator iterator = nav.Select(expr);

            ChartSeries series = chart.AddSeries(ChartValueType.Double, ChartValueType.Object);
            series.XLabelType = SeriesLabelType.Split;
            series.YLabelType = SeriesLabelType.Split;

            // Keeps fundSplits in descending order of Split by insertion. Each new entry walks
            // left past smaller splits. Because the test is strictly less-than, a tie goes after
            // the entries already present, which keeps XML order among equal splits. For example,
            // splits 30, 50, 20 give [30], then [50, 30], then [50, 30, 20].
            List<FundSplit> fundSplits = new List<FundSplit>();
            while (iterator.MoveNext())
            {
                int i = fundSplits.Count;
                // A manager with a missing or non-numeric Split counts as 0 and so sorts to the
                // end. It is then merged into the Other slice once four managers come before it.
                double split = ReportUtils.GetXMLDoubleValue(iterator.Current, "Split") ?? 0;
                while (i > 0 && fundSplits[i - 1].Split < split)
                    i--;
                // When i equals the count, the new split is the smallest so far and is appended
                // rather than inserted.
                if (i < fundSplits.Count)
                    fundSplits.Insert(i, new FundSplit(split, ReportUtils.GetXMLStringValue(iterator.Current, "Name", "")));
                else
                    fundSplits.Add(new FundSplit(split, ReportUtils.GetXMLStringValue(iterator.Current, "Name", "")));
            }
            double otherSplit = 0;
            for (int i = 0; i < fundSplits.Count; i++)
            {
                FundSplit fundSplit = fundSplits[i];
                // The first four entries are the four largest splits. For example, splits 30, 25,
                // 15, 10, 10, 10 give four slices plus Other = 20, shown with P0 as 20%.
                if (i < 4)
                {
                    ChartItem item = new ChartItem("", fundSplit.Split);
                    item.ShowValue = true;
                    item.TextColor = Color.Black;
                    item.PatternColor = Color.FromArgb(200, 200, 200);
                    // Split is a whole-number percentage, so it is divided by 100 for P0
                    // formatting; 25 shows as 25%. The same text serves as both legend and slice
                    // label.
                    item.LegendText = string.Format("{0} {1:P0}", fundSplit.Manager, fundSplit.Split / 100);
                    item.Label = item.LegendText;
                    series.Values.Add(item);
                }
                else
                    otherSplit += fundSplit.Split;
            }
            // The Other slice is added only when managers beyond the fourth have a positive total.
            // It uses a green pattern, which sets it apart from the grey manager slices.
            if (otherSplit > 0)
            {
                ChartItem item = new ChartItem("", otherSplit);
                item.ShowValue = true;
                item.TextColor = Color.Black;
                item.PatternColor = Color.FromArgb(128, 200, 128);
                item.LegendText = string.Format("{0} {1:P0}", ReportResources.Other, otherSplit / 100);
                item.Label = item.LegendText;
                series.Values.Add(item);
            }

            return chart;
        }

        /// <summary>
        /// Asset allocation text must be displayed
        /// </summary>
        public IList<XmlReportingContext> AssetAllocationSplit(XmlReportingContext context)
        {
            // Returns one context positioned on the product node when AdvancedBuilderAndNewFund
            // yields any contexts. Otherwise, or when no product node is found, it returns an
            // empty list.
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            IList<XmlReportingContext> RationalContexts = AdvancedBuilderAndNewFund(context);
            if (RationalContexts.Count > 0)
            {
                XPathNavigator nav = GetProductNodeFromSelectionNode(context.XPath);
                if (nav != null) result.Add(new XmlReportingContext(nav, context));
            }

            return result;
        }
        /// <summary>
        /// Use asset allocation text in wording
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> UseAssetAllocationsText(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // The XPath here is a comparison, not a path to an element. The context is kept only
            // when ReportUtils returns the text True for it, so the result is either empty or
            // holds this context alone.
            string showAllocs = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/ShowAssetAllocations = 'True'", "");

            if (showAllocs == "True") result.Add(context);
            return result;
        }

        /// <summary>
        /// Use asset allocation bullet points
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> DontUseAssetAllocationsText(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // This is the counterpart of UseAssetAllocationsText. It tests ShowAssetAllocations
            // against 'False' but still compares the result with True, because the comparison
            // itself yields the True text when it holds.
            string showAllocs = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/ShowAssetAllocations = 'False'", "");

            if (showAllocs == "True") result.Add(context);
            return result;
        }

        /// <summary>
        /// Asset allocations to appear in table
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> UseAssetAllocationsTable(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Uses the same test as UseAssetAllocationsText, so the table and the text sections
            // are switched on by the same flag.
            string showAllocs = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/ShowAssetAllocations = 'True'", "");

            if (showAllocs == "True") result.Add(context);
            return result;
        }


        /// <summary>
        /// Returns the current allocation for one asset class, formatted with formatStr, and
        /// brackets it in markup when it falls outside the target range. Values are stored as whole
        /// percentages and divided by 100. For example, actual 35 with target 20 to 30 gives 0.35
        /// &gt; 0.30; with "P0", one of the listed product codes and ShowAssetAllocations True, the
        /// 35% is returned wrapped in parentheses and markup.
        /// </summary>
        private string GetAssetAllocationSplit(XmlReportingContext context, string NodeName, string formatStr)
        {
            // The show flag is read by absolute path from the document root, not relative to the
            // context node, so it comes from the first product the path selects.
            string showAllocs = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/ShowAssetAllocations", "");
            string allocStr = ReportUtils.GetXMLStringValue(context.XPath, string.Format("RiskProfiler/ActualAllocation/{0}", NodeName), "");

            string allocLowStr = ReportUtils.GetXMLStringValue(context.XPath, string.Format("RiskProfiler/TargetAllocation/{0}Low", NodeName), "");
            string allocHighStr = ReportUtils.GetXMLStringValue(context.XPath, string.Format("RiskProfiler/TargetAllocation/{0}High", NodeName), "");
            double alloc = 0;
            double allocLow = 0;
            double allocHigh = 0;
            string split = string.Empty;

            // A low or high bound that is missing or non-numeric stays at 0. With a high bound of
            // 0, any positive actual allocation counts as out of range.
            if (ReportUtils.IsNumber(allocLowStr))
                allocLow = (double.Parse(allocLowStr) / 100);
            if (ReportUtils.IsNumber(allocHighStr))
                allocHigh = (double.Parse(allocHighStr) / 100);
            if (ReportUtils.IsNumber(allocStr))
            {
                alloc = (double.Parse(allocStr) / 100);
                // split stays empty when the actual allocation is not numeric, and alloc then
                // remains 0 for the range test below.
                split = alloc.ToString(formatStr);
            }


            // The leading // searches the whole document, so the product code used for the range
            // check is the first ProductCode found anywhere in it.
            string productCode = ReportUtils.GetXMLStringValue(context.XPath, "//ProductOptions/ProductOption/ProductCode", "");

            // Only these product codes get the out-of-range markup; for every other product the
            // plain formatted allocation is returned.
            if (productCode == "IFRETINCPORT" ||
                productCode == "IFINCPORTGUAR" ||
                productCode == "IFINCPORTSPEC" ||
                productCode == "INVESTOR" ||
                productCode == "GALULAN" ||
                productCode == "INV02" ||
                productCode == "PRP02" ||
                productCode == "PRV02" ||
                productCode == "INV02_" ||
                productCode == "FLEXINV" ||
                productCode == "FLEXINV_ED" ||
                productCode == "FLEXINV_ED_GUAR" ||
                productCode == "FOCUSINV" ||
                productCode == "FOCUSINV_ED" ||
                productCode == "FOCUSINV_ED_GUA")
            {

                if (alloc < allocLow || alloc > allocHigh)
                    if (showAllocs == "True")
                        return string.Format(@"`\b ({0})`\b0", split);
            }

            return split;
        }


        /// <summary>
        /// Builds the recommended range text "low - high" for one asset class from its
        /// TargetAllocation bounds. For example, 20 and 40 with "P0" give "20% - 40%". A bound that
        /// is not numeric is used as the raw string, so two missing bounds give " - ".
        /// </summary>
        private string GetAssetRecommendationSplit(XmlReportingContext context, string NodeName, string formatStr)
        {
            string allocLowStr = ReportUtils.GetXMLStringValue(context.XPath, string.Format("RiskProfiler/TargetAllocation/{0}Low", NodeName), "");
            string allocHighStr = ReportUtils.GetXMLStringValue(context.XPath, string.Format("RiskProfiler/TargetAllocation/{0}High", NodeName), "");
            double allocLow = 0;
            double allocHigh = 0;
            string split = string.Empty;

            if (ReportUtils.IsNumber(allocLowStr))
            {
                allocLow = (double.Parse(allocLowStr) / 100);
                allocLowStr = allocLow.ToString(formatStr);
            }

            if (ReportUtils.IsNumber(allocHighStr))
            {
                allocHigh = (double.Parse(allocHighStr) / 100);
                allocHighStr = allocHigh.ToString(formatStr);
            }

            split = string.Format("{0} - {1}", allocLowStr, allocHighStr);

            return split;
        }


        /// <summary>
        /// Each CurrCell method passes a fixed ActualAllocation and TargetAllocation node name to
        /// GetAssetAllocationSplit. The foreign cells map to the IntEquity and IntOther nodes.
        /// </summary>
        public string SAMoneyMarketCurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "SAMoneyMarket", formatStr);
        }

        public string SAFixedInterestCurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "SAFixedInt", formatStr);
        }

        public string SAEquityCurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "SAEquity", formatStr);
        }

        public string SAPropertyCurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "SAProperty", formatStr);
        }

        public string ForeignEquityCurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "IntEquity", formatStr);
        }

        public string ForeignAAFICurrCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetAllocationSplit(context, "IntOther", formatStr);
        }

        /// <summary>
        /// Each RecommendedCell method uses the same node name as its CurrCell partner. This keeps
        /// the current and recommended columns of a row on the same asset class.
        /// </summary>
        public string SAMoneyMarketRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "SAMoneyMarket", formatStr);
        }

        public string SAFixedInterestRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "SAFixedInt", formatStr);
        }

        public string SAEquityRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "SAEquity", formatStr);
        }

        public string SAPropertyRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "SAProperty", formatStr);
        }

        public string ForeignEquityRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "IntEquity", formatStr);
        }

        public string ForeignAAFIRecommendedCell(XmlReportingContext context, string formatStr)
        {
            return GetAssetRecommendationSplit(context, "IntOther", formatStr);
        }

        /// <summary>
        /// Returns one context per product rationale under this node, matching any of the three
        /// RationaleID values. Each iterator position is cloned, because iterator.Current moves
        /// with the iterator and all contexts would otherwise end on the last node.
        /// </summary>
        public IList<XmlReportingContext> ProductRationales(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string expression = "Rationales/Rationale[@RationaleID='Product' or @RationaleID='Prod_FLEXINV_ELEVATOR' or @RationaleID='Prod_OPTIMAL']";
            XPathExpression expr = context.XPath.Compile(expression);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
                result.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return result;
        }

        /// <summary>
        /// If guarantee option exists
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GuaranteeProductRationales(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string expression = "Rationales/Rationale[@RationaleID='SmartMAXGuarantee']";
            XPathExpression expr = context.XPath.Compile(expression);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
                result.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return result;
        }

        /// <summary>
        /// The name of the product
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string ProductRationaleName(XmlReportingContext context, string formatStr)
        {
            string productCode = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/ProductCode", "");

            string License = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/License", "");
            string SellType = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/SellType", "");
            
            string HavePremiumType = ReportUtils.GetXMLStringValue(context.XPath, "../../HavePremiumType", "");

            // These default to LISP, retirement annuity and scheduled. License LIFE switches the
            // license to Life, STANDALONE switches the type to pure investment, and a Single
            // premium type switches the schedule to once-off. For example, FLEXINV with LIFE,
            // STANDALONE and Single gives the flexible plan name followed by (once-off) (Life:
            // pure investment).
            string licenseType = ReportResources.LISP;
            string productType = ReportResources.RetirementAnnuity;
            string schedulledType = ReportResources.Scheduled;
            if (SellType != "EXT_WAIVER" && SellType != "EXT_WAIVER" && License == "LIFE")
                licenseType = ReportResources.Life;

            if (SellType == "STANDALONE")
                productType = ReportResources.PureInvestment;

            if (HavePremiumType == "Single")
                schedulledType = ReportResources.OnceOff;

            switch (productCode)
            {
                case "BANK": return ReportResources.Bank;
                case "FOCUSINV": return String.Format("{0} ({1}: {2})", ReportResources.FocussedInvestmentPlan, licenseType, productType);
                case "OPTIINV": return String.Format("{0} ({1}: {2})", ReportResources.OptimalInvestmentPlan, licenseType, productType);
                case "TELRIVIO": return ReportResources.TaxFreeProductName;
                case "TELRIVIO_": return ReportResources.FlexibleProductName;
                case "FLEXINV": return String.Format("{0} ({1}) ({2}: {3})", ReportResources.FlexibleInvestmentPlan, schedulledType, licenseType, productType);
                // The trailing-underscore codes share the plain codes' output. The elevator
                // variants add an (Xtra) suffix.
                case "FLEXINV_ELEVATOR_":
                case "FLEXINV_ELEVATOR": return String.Format("{0} ({1}) ({2}: {3}) (Xtra)", ReportResources.FlexibleInvestmentPlan, schedulledType, licenseType, productType);
                case "FOCUSINV_ED": return String.Format("{0} ({1}: {2})", ReportResources.FocussedInvestmentPlanEducation, licenseType, productType);
                case "FLEXINV_ED": return String.Format("{0} ({1}) ({2}: {3})", ReportResources.FlexibleInvestmentPlanEducation, schedulledType, licenseType, productType);
                case "FLEXINV_ED_ELEVATOR_":
                case "FLEXINV_ED_ELEVATOR": return String.Format("{0} ({1}) ({2}: {3}) (Xtra)", ReportResources.FlexibleInvestmentPlanEducation, schedulledType, licenseType, productType);
                case "FLEXINV_RA_ELEVATOR": return String.Format("{0} ({1}) ({2}: {3}) (Xtra)", ReportResources.FlexibleInvestmentPlan, schedulledType, licenseType, productType);
                case "FOCUSINV_ED_GUA": return String.Format("{0} ({1}: {2})", ReportResources.FocussedInvestmentPlanEducation, licenseType, productType);
                case "FLEXINV_ED_GUAR": return String.Format("{0} ({1}) ({2}: {3})", ReportResources.FlexibleInvestmentPlanEducation, schedulledType, licenseType, productType);


                case "IFRETINCPORT": return ReportResources.InvestmentFrontiersRetirementIncome;
                case "IFINCPORTSPEC": return ReportResources.InvestmentFrontiersIncomeSpecifiedIncome;
                case "IFINCPORTGUAR": return ReportResources.InvestmentFrontiersIncomeCapitalGuaranteed;

                // All of these codes go to the same helper, which receives the product code and
                // sell type to choose its name.
                case "INV02":
                case "PRP02":
                case "PRV02":
                case "RAP02":
                case "RAP02_":
                case "INC01_":
                case "INV02_":
                case "INV02_1":
                case "LIP01":
                case "LIP01_":
                case "INVESTOR":
                case "GALULAN":
                    return GetGalaxyEliteProductName(productCode, SellType);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Rationale as it appears on the document
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string RationaleText(XmlReportingContext context, string formatStr)
        {
            // Returns the rationale's FullText as stored, or "???" when the element is absent, so
            // a missing text shows up in the document.
            string fullText = ReportUtils.GetXMLStringValue(context.XPath, "FullText", "???");
            return fullText.ToString();
        }

        /// <summary>
        /// The amount of premium
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string ProductRationalePremium(XmlReportingContext context, string formatStr)
        {
            XPathNavigator nav = GetProductNodeFromRationaleNode(context);

            string productCode = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/ProductCode", "");

            if (productCode == "BANK")
                return string.Empty;

            string premiumAmountStr = "";

            // Elevator products report ElevatedAmount instead of Premium/Amount as their premium
            // figure.
            if (productCode == "FLEXINV_ELEVATOR" ||
                productCode == "FLEXINV_ED_ELEVATOR" || 
                productCode == "FLEXINV_RA_ELEVATOR" ||
                productCode == "FLEXINV_ELEVATOR_" ||
                productCode == "FLEXINV_ED_ELEVATOR_")
                premiumAmountStr = ReportUtils.GetXMLStringValue(nav, "ElevatedAmount", "C");
            else
                premiumAmountStr = ReportUtils.GetXMLStringValue(nav, "Premium/Amount", "C");

            string payingTerm = ReportUtils.GetXMLStringValue(nav, "Premium/PayingTerm", "");
            string investmentType = ReportUtils.GetXMLStringValue(nav, "InvestmentType", "");
            string frequency = ReportUtils.GetXMLStringValue(nav, "Premium/Frequency", "");
            string isCPIDefault = ReportUtils.GetXMLStringValue(nav, "Premium/APIisCPI", "");
            string apiRate = ReportUtils.GetXMLStringValue(nav, "Premium/APIRate", "");

            string HavePremiumType = ReportUtils.GetXMLStringValue(context.XPath, "../../HavePremiumType", "");

            string paymentFrequency = string.Empty;

            // A single premium on a tax-free product clears the frequency, so it is not inferred
            // as scheduled below.
            if (productCode == "TELRIVIO" || productCode == "TELRIVIO_")
            {
                if (HavePremiumType == "Single")
                    frequency = string.Empty;
            }
            

            // Infers the investment type when the XML omits it. A frequency implies Scheduled, and
            // otherwise a Single premium type gives OnceOff. An explicit InvestmentType is kept
            // unless the premium type is Single.
            if (frequency != "" && investmentType == string.Empty)
                investmentType = "Scheduled";
            else if (HavePremiumType == "Single")
                investmentType = "OnceOff";

            // A paying term or a scheduled type makes the premium recurring. Everything else falls
            // through to the lump-sum wording.
            if (payingTerm != string.Empty || investmentType == "Scheduled")
            {
                //Lump Sum & Scheduled
                string paymentAdjust;
                // A frequency outside these four values leaves paymentFrequency empty, and the
                // amount is then followed directly by the full stop.
                switch (frequency)
                {
                    case "Monthly":
                        paymentFrequency = ReportResources.Monthly; break;
                    case "Yearly":
                        paymentFrequency = ReportResources.Yearly; break;
                    case "Quarterly":
                        paymentFrequency = ReportResources.Quarterly; break;
                    case "HalfYearly":
                        paymentFrequency = ReportResources.HalfYearly; break;
                }

                paymentAdjust = string.Empty;

                // A CPI-linked premium escalates at CPI. Otherwise APIRate is a whole percentage:
                // 5 becomes 0.05 and formats with P as 5.00%. A missing rate gives 0.00%.
                if (isCPIDefault == "True")
                    paymentAdjust = string.Format("{0} {1}", ReportResources.EscalatingAt, ReportResources.CPI);
                else
                {
                    double cpiRate = 0;
                    if (ReportUtils.IsNumber(apiRate))
                        cpiRate = double.Parse(apiRate) / 100;

                    paymentAdjust = string.Format("{0} {1:P}", ReportResources.EscalatingAt, cpiRate);
                }

                if (productCode == "TELRIVIO" || productCode == "TELRIVIO_")
                {
                    return string.Format("{0} {1}", premiumAmountStr, paymentFrequency);
                }

                // The resulting text reads like "amount Monthly.  Escalating at 5.00%.", with two
                // spaces between the sentences.
                return string.Format("{0} {1}.  {2}.", premiumAmountStr, paymentFrequency, paymentAdjust);
            }
            else
            {
                if (productCode == "TELRIVIO" || productCode == "TELRIVIO_")
                { 
                    return premiumAmountStr;
                }
 
                return string.Format("{0} {1}.", premiumAmountStr, ReportResources.LumpSum);
            }
        }


        /// <summary>
        /// Returns one cloned context per payment-option rationale matching any of the five
        /// RationaleID values. Clones are kept for the same reason as in ProductRationales.
        /// </summary>
        public IList<XmlReportingContext> PaymentRationales(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string expression = "Rationales/Rationale[@RationaleID='PmtCommitted' or @RationaleID='PmtSelect' or @RationaleID='PmtFocussed' or @RationaleID='PmtFlexible' or @RationaleID='PmtOptimal']";
            XPathExpression expr = context.XPath.Compile(expression);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
                result.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return result;
        }

        /// <summary>
        /// The name of the payment option
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string PaymentOptionRationaleName(XmlReportingContext context, string formatStr)
        {
            // Maps the rationale's ID to a payment option name. PmtFlexible and any ID not tested
            // here both fall back to the Flexible name.
            string optionName = ReportUtils.GetXMLStringValue(context.XPath, "@RationaleID", "");

            if (optionName == "PmtCommitted")
                return ReportResources.Committed;

            if (optionName == "PmtSelect")
                return ReportResources.Select;

            if (optionName == "PmtFocussed")
                return ReportResources.Focussed;

            if (optionName == "PmtOptimal")
                return ReportResources.Optimal;

            return ReportResources.Flexible;
        }


        /// <summary>
        /// Returns one cloned context per tax rationale. The four IDs matched here are the same
        /// four that TaxRationaleName can name.
        /// </summary>
        public IList<XmlReportingContext> TaxRationales(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string expression = "Rationales/Rationale[@RationaleID='TaxLISP' or @RationaleID='TaxRA' or @RationaleID='TaxLIFE' or @RationaleID='TaxBANK']";
            XPathExpression expr = context.XPath.Compile(expression);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
                result.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return result;
        }
        /// <summary>
        /// The name of the tax option
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string TaxRationaleName(XmlReportingContext context, string formatStr)
        {
            // Maps the four tax rationale IDs to their resource names. Any other ID, including a
            // missing attribute, gives an empty string.
            string optionName = ReportUtils.GetXMLStringValue(context.XPath, "@RationaleID", "");
            switch (optionName)
            {
                case "TaxLISP":  return ReportResources.LISP;
                case "TaxLIFE":  return ReportResources.Life;
                case "TaxRA":    return ReportResources.RetirementAnnuity;
                case "TaxBANK":  return ReportResources.Bank;
            }

            return string.Empty;
            
        }

        /// <summary>
        /// Returns one cloned context per risk profile, investment profile or investment strategy
        /// rationale, in document order.
        /// </summary>
        public IList<XmlReportingContext> ProfileRationales(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string expression = "Rationales/Rationale[@RationaleID='RiskProf' or @RationaleID='InvestmentProf' or @RationaleID='InvestmentStrategy']";
            XPathExpression expr = context.XPath.Compile(expression);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
                result.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return result;
        }
    }

}
