/*
 * Supplies the proposed-investment sections of the income analysis report: list methods decide
 * whether a block appears and with which XML context, string methods return single cell values,
 * and two methods build pie charts. List methods return an empty list when their condition fails,
 * the given context once when it holds, or one cloned child context per matched node. Some
 * conditions look at the whole quote through XMLRootContext or "//" paths, while others read only
 * the nodes under the given context or its parent and grandparent. Several methods pass a whole
 * XPath boolean expression to GetXMLStringValue and compare the result with the text "True".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Returns at most one context, the product context of the first voluntary or untyped
        /// product selection whose product has a RiskProfiler child, and not the context passed in.
        /// That context serves only as the parent of each selection context.
        /// </summary>
        public IList<XmlReportingContext> Proposed_Investment_Structure_Heading(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            //First need to determine if any compulsory or additional investments were made - otherwise don't show the "Selected products" rows.
            XPathNodeIterator NSP = ReportUtils.GetNodes(XMLRootContext.XPath, "//TypeAllocations/TypeAllocation[(@AllocationType != 'IncomeForLife') and (@AllocationType != 'IncomeForLifeCPO') and (@AllocationType != 'IncomeForTerm') and (Amount > 0)]");
            // The matched allocations are only tested for existence. Allocations with zero or
            // missing Amount, and the three income-for-life or term types, do not count.
            if(NSP.MoveNext())
            {
                // Selections with no ProductSelectionType element are included along with
                // voluntary ones. The path is absolute, so the result does not depend on the given
                // context.
                string xPathFunds = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[not(ProductSelectionType) or (ProductSelectionType='VoluntaryProductSelection')]";
                XPathExpression excludeVolExpr = XMLRootContext.XPath.Compile(xPathFunds);
                XPathNodeIterator fundNodes;
                fundNodes = XMLRootContext.XPath.Select(excludeVolExpr);

                while (fundNodes.MoveNext())
                {
                    // Clone is needed because the iterator's Current navigator moves on each
                    // MoveNext, and the stored context has to keep pointing at this selection.
                    XmlReportingContext nodeContext = new XmlReportingContext(fundNodes.Current.Clone(), context);
                    var productNodeCtx = GetProductContextFromSelection(nodeContext);

                    // A null result means no product was found for the selection, and the loop
                    // goes on to the next one.
                    if (productNodeCtx != null)
                    {
                        // Code to check if fund was funded so as to show the text
                        XPathNodeIterator fundNode = ReportUtils.GetNodes(productNodeCtx.XPath, "RiskProfiler");

                        if (fundNode.MoveNext())
                        {
                            // There are investments made in the advice - so return the product context
                            result.Add(productNodeCtx);
                            // Returning at the first funded product keeps the list at zero or one
                            // entry.
                            return result;
                        }
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// This and the voluntary introduction test the same flag in opposite ways, so for a given
        /// context exactly one of the two returns the context. The parameter must hold a boxed
        /// bool, or the cast fails.
        /// </summary>
        public IList<XmlReportingContext> Proposed_Investment_Structure_IFI_Introduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            if (!(bool)context.Parameters["IsVoluntary"])
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> Proposed_Investment_Structure_Voluntary_Introduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            if ((bool)context.Parameters["IsVoluntary"])
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> Inc_RF_RiskProf_FundSelect(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // The amount and type are read two levels up, so the grandparent must be an
            // XmlReportingContext; any other type makes the cast throw. A missing Amount counts as
            // 0 and a missing type as "".
            double amount = ReportUtils.GetXMLDoubleValue(((XmlReportingContext)context.ParentContext.ParentContext).XPath, "Amount") ?? 0;
            string allocationType = ReportUtils.GetXMLStringValue(((XmlReportingContext)context.ParentContext.ParentContext).XPath, "@AllocationType", "");

            // Only a positive InvestmentFunded allocation passes. The objective profiling heading
            // below takes every other type, so when the amount is zero neither block is shown.
            if (allocationType == "InvestmentFunded" && amount > 0)
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> Voluntary_Investment_Objective_Profiling_Heading(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            double amount = ReportUtils.GetXMLDoubleValue(((XmlReportingContext)context.ParentContext.ParentContext).XPath, "Amount") ?? 0;
            string allocationType = ReportUtils.GetXMLStringValue(((XmlReportingContext)context.ParentContext.ParentContext).XPath, "@AllocationType", "");

            if (allocationType != "InvestmentFunded" && amount > 0)
                result.Add(context);

            return result;
        }

        
        public string AnswerA0_MuchMore(XmlReportingContext context, string fmtString)
        {
            // The "//" path searches the whole document and takes the first compulsory risk filter
            // answer, so every answer method reads the same value wherever it is called. The
            // format string is not used.
            string answer = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/CompulsorySelection/RiskStatements/FilterStatement/Answer", "");
            string returnVal = String.Empty;
            // The four answer methods check for AMuchMore, AMore, BMore and BMuchMore. At most one
            // returns "X", and all of them return a single space when the answer is missing or has
            // some other value.
            if (answer == "AMuchMore"){
                returnVal = "X";
            }
            else
            {
                returnVal = " ";
            }
            return returnVal;

        }
        public string AnswerA0_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string returnVal = String.Empty;
            string answer = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/CompulsorySelection/RiskStatements/FilterStatement/Answer", "");
            if (answer == "AMore")
            {
                returnVal = "X";
            }
            else
            {
                returnVal = " "; 
            }
            return returnVal;
        }

        public string AnswerB0_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string returnVal = String.Empty;
            string answer = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/CompulsorySelection/RiskStatements/FilterStatement/Answer", "");
            if (answer == "BMore")
            {
                returnVal = "X";
            }
            else
            {
                returnVal = " "; 
            }
            return returnVal;

        }

        public string AnswerB0_MuchMore(XmlReportingContext context, string fmtString)
        {
            string returnVal = String.Empty;
            string answer = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/CompulsorySelection/RiskStatements/FilterStatement/Answer", "");
            if (answer == "BMuchMore")
            {
                returnVal = "X";
            }
            else
            {
                returnVal = " "; 
            }
            return returnVal;



        }
        // Create a list of funds matching the ratings
        public IList<XmlReportingContext> PortfolioSplit_RecommendedFundRow(XmlReportingContext context)
        {
            // Funds of any split are included, even zero, unlike the selected-fund rows. Funds
            // rated 0, or with no rating, are left out.
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            string xpath = "Funds/Fund[(FundInfo/Rating='1') or (FundInfo/Rating='2') or (FundInfo/Rating='3')]";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            while (invNodes.MoveNext())
            {
                XmlReportingContext rec = new XmlReportingContext(invNodes.Current.Clone(), context);
                result.Add(rec);
            }

            return result;
        }

        public string FundName(XmlReportingContext context, string fmtString)
        {
            // The "//" lookup takes the first ProductCode in the whole document, so every fund row
            // uses the same product code. For ANNUITY the name is read under FundInfo, and for
            // other products it is read directly under the context node. The format string goes in
            // as the third argument.
            string productCode = ReportUtils.GetXMLStringValue(context.XPath, "//ProductCode", "");
            if (IsAfrikaans)
            {
                if (productCode == "ANNUITY")
                    return ReportUtils.GetXMLStringValue(context.XPath, "FundInfo/FundName_AFR", fmtString);
                else
                    return ReportUtils.GetXMLStringValue(context.XPath, "FundName_AFR", fmtString);
            }
            else
            {
                if (productCode == "ANNUITY")
                    return ReportUtils.GetXMLStringValue(context.XPath, "FundInfo/FundName", fmtString);
                else
                    return ReportUtils.GetXMLStringValue(context.XPath, "FundName", fmtString);
            }
        }
        public IList<XmlReportingContext> Funds_IFI(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Each part is tested for existence: ContractID is read two levels above the context,
            // the rating clause holds if any fund is rated 1, and IncludeVoluntary may be anywhere
            // in the document. All three must hold.
            string test = ReportUtils.GetXMLStringValue(context.XPath, "../../@ContractID = '6' and Funds/Fund/FundInfo/Rating = '1' and //ProductSelector/IncludeVoluntary = 'True'", "");

            if (test == "True")
                result.Add(context);  

            return result;
        }

        public IList<XmlReportingContext> Funds_Selected(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // This filter must match the one in Funds_SelectedFundRow, or the block could show
            // with no rows, or rows could appear without their block. A missing Split fails the ">
            // 0" test.
            string xpath = "Funds/Fund[(Split > 0) and ((FundInfo/Rating='1') or (FundInfo/Rating='2') or (FundInfo/Rating='3'))]";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            // Only existence matters here. The block receives its own context, and the rows are
            // built by the next method.
            if (invNodes.MoveNext())
                result.Add(context);

            return result;
        }

        // Create a list of funds matching the fund criteria and amount greater than zero (selected)
        public IList<XmlReportingContext> Funds_SelectedFundRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // Selected funds are those with a positive split and a rating of 1 to 3. Each matched
            // Fund becomes its own row context.
            string xpath = "Funds/Fund[(Split > 0) and ((FundInfo/Rating='1') or (FundInfo/Rating='2') or (FundInfo/Rating='3'))]";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            while (invNodes.MoveNext())
            {
                XmlReportingContext rec = new XmlReportingContext(invNodes.Current.Clone(), context);
                result.Add(rec);
            }

            return result;
        }

        public IList<XmlReportingContext> Funds_Additional(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Funds rated 0 with a positive split form the additional group. They are kept apart
            // from the rated 1 to 3 groups above.
            string xpath = "Funds/Fund[(Split > 0) and (FundInfo/Rating = '0')]";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            if (invNodes.MoveNext())
                result.Add(context);

            return result;
        }

        // Create a list of funds matching the fund criteria and amount greater than zero (selected)
        public IList<XmlReportingContext> Funds_Additional_FundRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // Same predicate as Funds_Additional, so the block and its rows stay consistent with
            // each other.
            string xpath = "Funds/Fund[(Split > 0) and (FundInfo/Rating = '0')]";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            while (invNodes.MoveNext())
            {
                XmlReportingContext rec = new XmlReportingContext(invNodes.Current.Clone(), context);
                result.Add(rec);
            }

            return result;
        }

        public IList<XmlReportingContext> Funds_UT_Charge(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // This is true if any fund under the context has a TrustRate above zero, not only the
            // first one.
            string charge = ReportUtils.GetXMLStringValue(context.XPath, "Funds/Fund/FundInfo/TrustRate > 0", "");

            if (charge == "True")
                result.Add(context);

            return result;
        }

        /// <summary>
        /// Builds one pie slice from the Funds/Mandates children of nav by adding up percentage
        /// fields. Field names join each investment type with a location, for example types
        /// {"Equity","Other"} with {"Onshore"} give EquityOnshore and OtherOnshore.
        /// </summary>
        void GetFundInvestSplitValues(string[] InvestmentTypes, string[] Locations, string title, ChartSeries series, XPathNavigator nav)
        {
            string investType = "";
            string location = "";

            List<string> InvestFieldNames = new List<string>();
            string invTypeAndLoc = "";

            //we don't know which PI field we are after, get it from the types
            foreach (var investmentType in InvestmentTypes)
            {
                investType = investmentType;

                //Get the locations for each investment type
                foreach (var locationT in Locations)
                {
                    location = locationT;
                }

                //Get the PI field name from the combination of investment type and location
                invTypeAndLoc = investType + location;

                //Fill a list with all the PI field names - which will be used to retrieve the correct fund split value
                InvestFieldNames.Add(invTypeAndLoc);
            }


            string xpath = string.Format("Funds/Mandates");
            XPathExpression invExpr = nav.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = nav.Select(invExpr);

            double Perc = 0;

            // Values are added up across all Mandates nodes and all the field names, so one slice
            // can combine several nodes.
            while (invNodes.MoveNext())
            {
                //Loop around the PI field names that were retrieved for each investment type 
                for (int j = 0; j < InvestFieldNames.Count; j++)
                {
                  string investField = InvestFieldNames[j];

                  // The field name is evaluated as a child path of the current Mandates node. A
                  // missing element gives "" and is skipped by the number check.
                  string val = ReportUtils.GetXMLStringValue(invNodes.Current, investField, "");

                  if (ReportUtils.IsNumber(val))
                    {
                      // double.Parse uses the current culture.
                      double perc = double.Parse(val);
                      Perc += perc;
                    }
                }
            }

            // A total of zero or less adds no slice, so the legend never shows empty categories.
            if (Perc > 0)
            {
                // Perc is in percentage points. For example, EquityOnshore 30.25 plus OtherOnshore
                // 5.25 gives 35.5, formatted as P2 of 0.355, giving "SA equity - 35.50 %" in a
                // culture that puts a space before the percent sign. The new title is used only
                // for this slice.
                title = string.Format("{0} - {1:P2}", title, Perc / 100.0);
                ChartItem ci = new ChartItem("", Perc);
                ci.LegendText = title;
                ci.TextColor = Color.Black;
                ci.PatternColor = Color.FromArgb(200, 200, 200);
                series.Values.Add(ci);
            }

        }

        /// <summary>
        /// Slices appear in the order of the six calls below: money market, fixed interest, equity,
        /// property, foreign equity, then other foreign assets. Within each location, every type
        /// appears in only one call, so no field is counted twice.
        /// </summary>
        public ReportChart FundsPieChart(XmlReportingContext context)
        {
            XPathNavigator nav = context.XPath;

            ReportChart chart = new ReportChart();
            chart.Type = ChartType.Pie;
            chart.LegendTemplate = "%Icon %Name";
            chart.ShowLegendBox = true;

            ChartSeries series = chart.AddSeries(ChartValueType.Double, ChartValueType.String);
            series.XLabelType = SeriesLabelType.None;
            series.YLabelType = SeriesLabelType.None;

            var requestedPolicyMustGroup = ReportUtils.GetXMLBoolValue(((XmlReportingContext)context.ParentContext).XPath,
                "ProductOptions/ProductOption/NewFundSelector");

            var moneyMarketFund = new[] { "MoneyMkt" };

            GetFundInvestSplitValues(moneyMarketFund, new[] { "Onshore" }, 
              ReportResources.SAMoneyMarket, series, nav);

          // Sukuk and fixed interest fields are added together into a single onshore slice.
          var fixedIntFund = new[] { "Sukuk", "FixedInt" };

          GetFundInvestSplitValues(fixedIntFund, new[] { "Onshore" }, 
            ReportResources.SAFixedInterest, series, nav);

            // Onshore Equity and Other are combined into the SA equity slice.
            GetFundInvestSplitValues(new[] { "Equity", "Other" }, new[] { "Onshore" }, 
              ReportResources.SAEquity, series, nav);

          var propertyFund = new[] { "Property" };

          GetFundInvestSplitValues(propertyFund, new[] { "Onshore" }, 
            ReportResources.SAProperty, series, nav);

            GetFundInvestSplitValues(new[] { "Equity" }, new[] { "Offshore" }, ReportResources.ForeignEquity, series, nav);
          
          var offshoreInvestments = new[] { "MoneyMkt", "Property", "FixedInt", "Sukuk", "Other" };

          // Every offshore type except Equity goes into this last slice, which holds the offshore
          // remainder.
          GetFundInvestSplitValues(offshoreInvestments, new[] { "Offshore" }, ReportResources.ForeignOther, series, nav);

            return chart;
        }

        /// <summary>
        /// Shows the four largest fund manager splits as their own slices, and puts the sum of all
        /// the others into one "Other" slice with a different colour.
        /// </summary>
        public ReportChart FundsPieChartMultiManager(XmlReportingContext context)
        {
            XPathNavigator nav = context.XPath;

            ReportChart chart = new ReportChart();
            chart.Type = ChartType.Pie;
            chart.ShowLegendBox = true;

            string xpath = "Funds/Managers/FundManager";
            XPathExpression invExpr = nav.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = nav.Select(invExpr);

            ChartSeries series = chart.AddSeries(ChartValueType.Double, ChartValueType.String);
            series.XLabelType = SeriesLabelType.None;
            series.YLabelType = SeriesLabelType.None;

            List<FundSplit> fundSplits = new List<FundSplit>();

            // This is an insertion sort in descending order of Split. A missing Split counts as 0
            // and ends up near the end.
            while (invNodes.MoveNext())
            {
                int i = fundSplits.Count;
                double v = ReportUtils.GetXMLDoubleValue(invNodes.Current, "Split") ?? 0;
                while (i > 0 && fundSplits[i - 1].Split < v) i--;
                // When i equals Count, no earlier split was smaller, so the item is added at the
                // end.
                if (i < fundSplits.Count)
                    fundSplits.Insert(i, new FundSplit(v, ReportUtils.GetXMLStringValue(invNodes.Current, "Name", "")));
                else
                    fundSplits.Add(new FundSplit(v, ReportUtils.GetXMLStringValue(invNodes.Current, "Name", "")));
            }

            double otherPer = 0;

            for (int i = 0; i < fundSplits.Count; i++)
            {
                FundSplit s = fundSplits[i];

                // Example: splits 40, 25, 15, 10, 6 and 4 give slices for 40, 25, 15 and 10, and
                // otherPer is 10.
                if (i < 4)
                {
                    ChartItem ci = new ChartItem("", s.Split);
                    ci.ShowValue = false;
                    ci.TextColor = Color.Black;
                    ci.PatternColor = Color.FromArgb(200, 200, 200);
                    // Split is in percentage points, so it is divided by 100 for P0. A split of
                    // 12.6 shows as 13%.
                    ci.LegendText = string.Format("{0} {1:P0}", s.Manager, s.Split / 100.0);
                    series.Values.Add(ci);
                }
                else
                {
                    otherPer += s.Split;
                }
            }

            if (otherPer > 0)
            {
                ChartItem ci = new ChartItem("", otherPer);
                ci.ShowValue = false;
                ci.TextColor = Color.Black;
                ci.PatternColor = Color.FromArgb(128, 200, 128);
                ci.LegendText = string.Format("{0} {1:P0}", ReportResources.Other, otherPer / 100.0);
                series.Values.Add(ci);
            }

            return chart;
        }

        public IList<XmlReportingContext> Portfolio_Asset_Allocation(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // The two tests are checked separately. One allocation must have the funded-income
            // description, and any allocation, not necessarily the same one, must have a positive
            // Amount.
            string income_amount = ReportUtils.GetXMLStringValue(context.XPath, "//TypeAllocations/TypeAllocation/Description = 'Investment Funded Income' and //TypeAllocations/TypeAllocation/Amount > 0", "");

            if (income_amount == "True")
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> Portfolio_Asset_Allocation_MatchedFundRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // Rows are FundInfo nodes, not Fund nodes, so lookups in these rows are relative to
            // FundInfo. Only funds with a positive split take part.
            string xpath = "Funds/Fund[Split > 0]/FundInfo";
            XPathExpression invExpr = context.XPath.Compile(xpath);
            XPathNodeIterator invNodes;
            invNodes = context.XPath.Select(invExpr);

            while (invNodes.MoveNext())
            {
                XmlReportingContext rec = new XmlReportingContext(invNodes.Current.Clone(), context);
                result.Add(rec);
            }

            return result;
        }

        public string IMLValueEquity(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // The parameter is turned into text and parsed as a decimal in the current culture,
            // then divided by 100. A stored 60 becomes 0.60, which "P0" shows as 60%.
            return (decimal.Parse(context.Parameters["IMLEquity"].ToString()) / 100).ToString(formatStr);

        }
        public string IMLValueProperty(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (decimal.Parse(context.Parameters["IMLProperty"].ToString()) / 100).ToString(formatStr);
        }
        public string IMLValueOffshore(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (decimal.Parse(context.Parameters["IMLOffshore"].ToString()) / 100).ToString(formatStr);
        }
        public string IMLEquityMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // The three maximum methods return fixed values of 75, 25 and 25 with no division by
            // 100. They do not use the context.
            return (75M).ToString(formatStr);
        }
        public string IMLPropertyMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (25M).ToString(formatStr);
        }
        public string IMLOffshoreMax(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return (25M).ToString(formatStr);
        }

        public IList<XmlReportingContext> Voluntary_Investment_Objective_Profiling(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // The NewFundSelector test searches every product selection in the document. The
            // CalcProfile test looks only at the RiskProfiler under this context.
            string vcActiveNewFundSelectors = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelection/ProductOptions/ProductOption/NewFundSelector = 'True' and RiskProfiler/CalcProfile = 'True'", "");

            if (vcActiveNewFundSelectors == "True")
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> CurrentProduct(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // An empty or missing unique ID returns an empty list without running the product
            // lookup.
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductUniqueID", "");

            if (productID != string.Empty)
            {
                // Matches products anywhere in the quote by UniqueID, keeping only their
                // single-premium RiskProfiler nodes. More than one match gives more than one row.
                string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/RiskProfiler[PremiumType='Single']", productID);

                XPathNodeIterator invNodes;

                invNodes = XMLRootContext.XPath.Select(xpath);

                while (invNodes.MoveNext())
                {
                    XmlReportingContext rec = new XmlReportingContext(invNodes.Current.Clone(), context);
                    // Each row keeps the context object of the selection it came from, while its
                    // XML position moves to the RiskProfiler node.
                    rec.ContextObject = context.ContextObject;
                    result.Add(rec);
                }
            }

            return result;
        }

        public IList<XmlReportingContext> InvestmentObjectiveProfileDone(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // This and InvestmentObjectiveProfileNotDone test 'True' and 'False' in turn. If
            // CalcProfile is missing or holds another value, neither one returns the context.
            string vcPvDone = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/CalcProfile = 'True'", "");

            if (vcPvDone == "True")
                result.Add(context);

            return result;
        }

        public string InvestmentProfileDescription(XmlReportingContext context, string formatStr)
        {
            // A missing profile is passed on as "". The two "False" arguments are fixed for this
            // report.
            string vcProfile = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile", "");

            return GetProfileDescription(vcProfile, "False", "False");

        }

        public IList<XmlReportingContext> InvestmentObjectiveProfileNotDone(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string vcPvNotDone = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/CalcProfile = 'False'", "");

            if (vcPvNotDone == "True")
                result.Add(context);

            return result;
        }

        public IList<XmlReportingContext> HighIncomeCapitalSecurityProfile(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // The comparison with 1 is numeric, so a text value such as "1.0" also matches, while
            // a missing or non-numeric Profile does not.
            string profileValue = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile = 1", "");

            if (profileValue == "True")
                result.Add(context);

            return result;
        }
    }
}
