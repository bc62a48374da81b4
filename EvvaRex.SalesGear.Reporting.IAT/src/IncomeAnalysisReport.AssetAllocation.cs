/*
 * Supplies the report callbacks for the asset allocation and rationale parts of an income analysis
 * report, reading everything from XML through each XmlReportingContext's XPath navigator. The
 * methods returning a list of contexts decide how often a report block is emitted: an empty list
 * suppresses it, the passed context shows it once, and a list of child contexts repeats it once
 * per matched node. The string methods return cell text, and stored percentages are divided by 100
 * before formatting, so a stored 25 becomes 0.25. Rationale rows go from RationalesRow_RA or
 * RationalesRow_Pension into GetRationaleContext, which looks up option and description rows in
 * dsNIT and lets GetRationaleDescription pick the final text by rationale id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;
using System.Resources;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport: IATBase
    {
        /// <summary>
        /// Shows the offshore money market and fixed interest row once, or not at all when the
        /// summed mandate Split comes back as the text "0". An empty match set sums to 0 in XPath,
        /// so a portfolio with no such mandates hides the row.
        /// </summary>
        public IList<XmlReportingContext> OffshoreInterestBearing_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            // Only funds with a positive Split are considered, but the value summed is each
            // matching FundMandate's own Split, not the fund's Split.
            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or InvestmentType = 'FixedInt') and Location = 'Offshore']/Split)", "");

            if(nodeValue != "0")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Uses the same expression as OffshoreInterestBearing_Row, so the printed value and the
        /// row's visibility test agree; change both together.
        /// </summary>
        public string OffshoreInterestBearing_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or InvestmentType = 'FixedInt') and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Same show-once-or-hide test as the interest bearing row, restricted to offshore mandates
        /// of type Equity.
        /// </summary>
        public IList<XmlReportingContext> OffshoreEquity_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' and Location = 'Offshore']/Split)", "");

            if(nodeValue != "0")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Must keep the same XPath as OffshoreEquity_Row so a shown row never prints a zero total.
        /// </summary>
        public string OffshoreEquity_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Show-once-or-hide test for offshore Property mandates, summing their Split across funds
        /// with a positive Split.
        /// </summary>
        public IList<XmlReportingContext> OffshoreProperty_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property' and Location = 'Offshore']/Split)", "");

            if(nodeValue != "0")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Mirrors the OffshoreProperty_Row expression, with formatStr applied to the sum.
        /// </summary>
        public string OffshoreProperty_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property' and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Show-once-or-hide test for offshore Sukuk mandates.
        /// </summary>
        public IList<XmlReportingContext> OffshoreSukuk_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Sukuk' and Location = 'Offshore']/Split)", "");

            if(nodeValue != "0")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Mirrors the OffshoreSukuk_Row expression, with formatStr applied to the sum.
        /// </summary>
        public string OffshoreSukuk_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Sukuk' and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Show-once-or-hide test for offshore mandates of type Other.
        /// </summary>
        public IList<XmlReportingContext> OffshoreOther_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Other' and Location = 'Offshore']/Split)", "");

            if(nodeValue != "0")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Mirrors the OffshoreOther_Row expression, with formatStr applied to the sum.
        /// </summary>
        public string OffshoreOther_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Other' and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// A missing Split reads as 0; otherwise the stored figure is divided by 100, so a Split of
        /// 40 is formatted from 0.4.
        /// </summary>
        public string PortAssetAllocSplit(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "Funds/Fund/Split");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        /// <summary>
        /// The XPath is a comparison, so the lookup yields a boolean, and the block appears once
        /// only when it is rendered as "True"; any other AdvancedBuilder value, or a missing node,
        /// gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> Portfolio_Asset_Allocation_BuildingBlock_Option(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string nodeValue = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/AdvancedBuilder = 'True'", "");

            if(nodeValue == "True")
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Builds the current allocation cell for one asset class: NodeName selects
        /// RiskProfiler/ActualAllocation/NodeName and the target bounds NodeNameLow and
        /// NodeNameHigh. All three are divided by 100, and a bound that is not a number stays at 0.
        /// Only the actual value is formatted, and it is empty when not numeric. For actual 35, low
        /// 20 and high 30, val is 0.35, which exceeds 0.30, so with ShowAssetAllocations set the
        /// text is wrapped in parentheses between the `\b and `\b0 sequences.
        /// </summary>
        private string GetAssetAllocationSplit(XmlReportingContext context, string NodeName, string formatStr)
        {
            string displayAssetRange = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/ShowAssetAllocations = 'True'", "");
            string currentAlloc = ReportUtils.GetXMLStringValue(context.XPath, String.Format("RiskProfiler/ActualAllocation/{0}", NodeName), "");
            string low = ReportUtils.GetXMLStringValue(context.XPath, String.Format("RiskProfiler/TargetAllocation/{0}Low", NodeName), "");
            string high = ReportUtils.GetXMLStringValue(context.XPath, String.Format("RiskProfiler/TargetAllocation/{0}High", NodeName), "");

            double val = 0.0;
            double lowValue = 0.0;
            double highValue = 0.0;
            string retVal = String.Empty;

            if(ReportUtils.IsNumber(low))
            {
                lowValue = double.Parse(low) / 100;
            }

            if(ReportUtils.IsNumber(high))
            {
                highValue = double.Parse(high) / 100;
            }

            if(ReportUtils.IsNumber(currentAlloc))
            {
                val = double.Parse(currentAlloc) / 100;
                retVal = val.ToString(formatStr);
            }

            // Bounds are inclusive: a value equal to low or high counts as within range and is
            // returned plain.
            if(val < lowValue || val > highValue)
            {
                // Out-of-range values are flagged only when ShowAssetAllocations is 'True';
                // otherwise the plain formatted value is returned either way.
                if(displayAssetRange == "True")
                {
                    return String.Format("`\\b ({0})`\\b0", retVal);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds the recommended range cell as "low - high". Each bound that is a number is
        /// divided by 100 and formatted; a bound that is not a number is inserted as read. For
        /// example, 20 and 40 give 0.2 and 0.4 formatted with formatStr on either side of " - ".
        /// </summary>
        private string GetAssetRecommendationSplit(XmlReportingContext context, string NodeName, string formatStr)
        {
            string low = ReportUtils.GetXMLStringValue(context.XPath, String.Format("RiskProfiler/TargetAllocation/{0}Low", NodeName), "");
            string high = ReportUtils.GetXMLStringValue(context.XPath, String.Format("RiskProfiler/TargetAllocation/{0}High", NodeName), "");

            double lowValue = 0.0;
            double highValue = 0.0;
            
            string retVal = String.Empty;

            if(ReportUtils.IsNumber(low))
            {
                lowValue = double.Parse(low) / 100;
                low = lowValue.ToString(formatStr);
            }

            if(ReportUtils.IsNumber(high))
            {
                highValue = double.Parse(high) / 100;
                high = highValue.ToString(formatStr);
            }

            retVal = String.Format("{0} - {1}", low, high);
            return retVal;
        }

        /// <summary>
        /// Each current-allocation cell passes the RiskProfiler node name for its asset class; the
        /// foreign AAFI cell maps to the IntOther node.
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
        /// Recommended-range cells use the same node names as the current cells, so the two columns
        /// of a row always describe the same asset class.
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
        /// Unlike GetAssetAllocationSplit, these readers search for ActualAllocation or
        /// TargetAllocation anywhere in the document with //. A missing value is treated as 0
        /// before the division by 100.
        /// </summary>
        public string SAMoneyMarket(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation/SAMoneyMarket");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAMoneyMarketLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAMoneyMarketLow");
            return ((d.HasValue ? (double)d : 0)/ 100.0).ToString(formatStr);
        }

        public string SAMoneyMarketHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAMoneyMarketHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAFixedInt(XmlReportingContext context, string formatStr)
        {
            // This path uses // after ActualAllocation, so it also matches an SAFixedInt element
            // nested at any depth below it.
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation//SAFixedInt");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAFixedIntLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAFixedIntLow");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAFixedIntHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAFixedIntHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAEquity(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation/SAEquity");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAEquityLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAEquityLow");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAEquityHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAEquityHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAProperty(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation/SAProperty");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAPropertyLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAPropertyLow");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string SAPropertyHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/SAPropertyHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntEquity(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation/IntEquity");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntEquityLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/IntEquityLow");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntEquityHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/IntEquityHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntOther(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//ActualAllocation/IntOther");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntOtherLow(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/IntOtherLow");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        public string IntOtherHigh(XmlReportingContext context, string formatStr)
        {
            double? d = ReportUtils.GetXMLDoubleValue(context.XPath, "//TargetAllocation/IntOtherHigh");
            return ((d.HasValue ? (double)d : 0) / 100.0).ToString(formatStr);
        }

        /// <summary>
        /// Shows the multi-manager block once if at least one FundManager has a positive Split;
        /// only the first iterator step is needed to know that.
        /// </summary>
        public IList<XmlReportingContext> Multi_Manager_Allocation(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string xPath = "Funds/Managers/FundManager[Split > 0]";

            XPathNodeIterator fundManagerNodes = ReportUtils.GetNodes(context.XPath, xPath);

            if(fundManagerNodes.MoveNext())
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Repeats the block once per FundManager, whatever its Split. Each navigator is cloned
        /// because the iterator's Current moves as iteration continues, and without the clone every
        /// child context could end up on the same node.
        /// </summary>
        public IList<XmlReportingContext> MatchedFundRow_Multi_Manager(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            
            XPathExpression expr;
            expr = context.XPath.Compile("Funds/Managers/FundManager");

            XPathNodeIterator iterator = context.XPath.Select(expr);
            while(iterator.MoveNext())
            {
                XmlReportingContext newContext = new XmlReportingContext(iterator.Current.Clone(), context);
                results.Add(newContext);
            }

            return results;
        }

        /// <summary>
        /// Searches from the document root rather than from the given context, and returns at most
        /// one child: the first ProductSelection that has no ProductSelectionType and has
        /// HasRationales set to 'True'. The new context's parent is still the passed context.
        /// </summary>
        public IList<XmlReportingContext> Compulsory_Rationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string xPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[not(ProductSelectionType) and (HasRationales = 'True')]";

            XPathNodeIterator iterator = ReportUtils.GetNodes(XMLRootContext.XPath, xPath);

            if(iterator.MoveNext())
                results.Add(new XmlReportingContext(iterator.Current.Clone(), context));

            return results;
        }

        /// <summary>
        /// Replaces each occurrence of fmt with numbered placeholders for String.Format. With fmt
        /// "%d", "for %d years or %d" becomes "for {0} years or {1}". The text after the last match
        /// is appended only when something remains.
        /// </summary>
        private string SetFormats(string input, string fmt)
        {
            StringBuilder sb = new StringBuilder();
            int start = 0;
            int formatIndex = 0;
            int idx = input.IndexOf(fmt);
            while(idx >= 0)
            {
                sb.AppendFormat("{0}{{{1}}}", input.Substring(start, idx - start), formatIndex++);
                start = idx + fmt.Length;
                idx = input.IndexOf(fmt, start);
            }

            if(start < input.Length)
            {
                sb.Append(input.Substring(start));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the display text for one rationale. A null forRA reads
        /// VoluntaryRequirement/EscRate and uses it as a key into resMgr; true or false picks the
        /// RA or pension escalation text. The id then selects fixed resource text, product name
        /// combinations, the escalation text, a guaranteed term, or the given description.
        /// </summary>
        private string GetRationaleDescription(string id, string description, bool? forRA, string prodName, string rationaleDescription)
        {
            string homeLoanRate = String.Empty;
            if(forRA == null)
            {
                string esc = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "//VoluntaryRequirement/EscRate", "");
                homeLoanRate = resMgr.GetString(esc);
            }
            else
            {
                homeLoanRate = (bool)forRA ? EscalationRate_RA : EscalationRate_Pension;
            }

            switch(id)
            {
                case "12": // Income in arrears
                    // Turns the "%s" marker in the stored description into {0} so the escalation
                    // text can be inserted.
                    string newFormat = description.Replace("%s", "{0}");
                    return String.Format(newFormat, homeLoanRate);
                case "17": // Income for life
                    return prodName + ", " + ReportResources.IncomeForLife;
                case "18": // Cheaper living annuity (max drawdown)
                    // Only this case can leave the switch: when IsMax is false it breaks and the
                    // method falls through to the living annuity text below.
                    if(IsMax)
                        return prodName + ", " + ReportResources.InvestmentFunded;
                    else
                        break;
                case "20":
                    return prodName;
                case "23":
                case "32":
                    // The description carries "%d" markers, renumbered by SetFormats; the
                    // guaranteed term for the voluntary, RA or pension case fills them according
                    // to forRA.
                    string newFormat32 = SetFormats(description, "%d");
                    if(forRA == null)
                        return String.Format(newFormat32, GuaranteedTerm_Voluntary);
                    else
                        if((bool)forRA)
                            return String.Format(newFormat32, GuaranteedTerm_RA);
                        else
                            return String.Format(newFormat32, GuaranteedTerm_Pension);
                case "27":
                    // Reads the survival benefit only when WantBenefit is 'True'; otherwise the
                    // rationale text is empty.
                    string xPath = "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/SurvivalBenefit[WantBenefit = 'True']";
                    XPathNodeIterator nodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xPath);
                    if(nodeIter.MoveNext())
                    {
                        string term = ReportUtils.GetXMLStringValue(nodeIter.Current, "Term", "");
                        string percentTopUp = ReportUtils.GetXMLStringValue(nodeIter.Current, "CoverPercent", "");
                        return String.Format("{0}: {1}, {2}: {3}",ReportResources.Term,term,ReportResources.PercentTopup,percentTopUp);
                    }
                    else
                        return String.Empty;
                // These ids return the rationale node's own Description text, not the dsNIT
                // description.
                case "9": // Other
                case "37": // Amendment to pension/provident fund
                    return rationaleDescription;
                case "97":
                    return ReportResources.None;
                case "98":
                    return prodName + ", " + ReportResources.IncomeForLife;
                case "99":
                    return prodName + ", " + ReportResources.IncomeForTerm;
                case "100":
                case "101":
                case "102":
                case "103":
                case "104":
                case "105":
                case "106":
                    return prodName;
                case "107":
                case "108":
                case "109":
                    return homeLoanRate;
                case "110":
                    return ReportResources.JointLife;
                case "111":
                    return ReportResources.SingleLife;
                default:
                    return description;
            }

            // Reached only from case 18 when IsMax is false. The two comparisons are tested
            // separately over all product selections, so they can be satisfied by different
            // selections; both must hold for the guaranteed-income wording.
            string canSwitch = ReportUtils.GetXMLStringValue(XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/CapitalAllocations//CapitalAllocation/@AllocationType = 'InvestmentFunded' and " +
                "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode = 'ISP01'", "");

            if(canSwitch == "True")
                return prodName + ", " + ReportResources.LivingAnnuityWithGuaranteedIncome;
            else
                return prodName + ", " + ReportResources.LivingAnnuity;
        }

        /// <summary>
        /// Creates a child context for one Rationale node and attaches the text the report prints
        /// through its Parameters. RationaleOrd is the rationale id, Selected goes through BinToInt
        /// to give the option id, and Description is kept for GetRationaleDescription. The product
        /// name comes from the parent's ProdName parameter, and stays empty if the parent has none.
        /// </summary>
        private XmlReportingContext GetRationaleContext(XmlReportingContext parent, XPathNavigator current, bool? forRA)
        {
            XmlReportingContext retVal = new XmlReportingContext(current.Clone(), parent);

            string id = ReportUtils.GetXMLStringValue(current, "RationaleOrd", "");
            string selected = ReportUtils.GetXMLStringValue(current, "Selected", "");
            string description = ReportUtils.GetXMLStringValue(current, "Description", "");
            string prodName = String.Empty;

            if(parent.Parameters.ContainsKey("ProdName"))
                prodName = parent.Parameters["ProdName"] as System.String;

            string filter = "";
            
            if(selected != null)
            {
                int rationaleChars = BinToInt(selected);

                // Both ids are placed unquoted into a DataTable filter expression, so they are
                // compared as numbers against RationaleID and OptionID.
                filter = String.Format("RationaleID = {0} and OptionID = {1}", id, rationaleChars);

                foreach(System.Data.DataRow r in dsNIT.RationaleOption.Select(filter))
                {
                    NITDataSet.RationaleOptionRow row = (NITDataSet.RationaleOptionRow)r;

                    // IsAfrikaans picks the Afrikaans name column; a row whose chosen name is null
                    // adds no RationaleOption parameter.
                    if(IsAfrikaans)
                    {
                        if(!row.IsName_AfrNull())
                            retVal.Parameters.Add("RationaleOption", row.Name_Afr);
                    }
                    else
                    {
                        if(!row.IsNameNull())
                            retVal.Parameters.Add("RationaleOption", row.Name);
                    }
                }
            }

            if(id != null)
            {
                filter = String.Format("RationaleID = {0}", id);

                string rationaleDescription = String.Empty;

                // When no Rationale row matches the id, no RationaleDescription parameter is added
                // at all.
                foreach(System.Data.DataRow r in dsNIT.Rationale.Select(filter))
                {
                    NITDataSet.RationaleRow row = (NITDataSet.RationaleRow)r;

                    if(IsAfrikaans)
                    {
                        if(!row.IsDescription_AfrNull())
                            rationaleDescription = GetRationaleDescription(id, row.Description_Afr, forRA, prodName, description);
                        else
                            rationaleDescription = GetRationaleDescription(id, "", forRA, prodName, description);
                    }
                    else
                    {
                        if(!row.IsDescriptionNull())
                            rationaleDescription = GetRationaleDescription(id, row.Description, forRA, prodName, description);
                        else
                            rationaleDescription = GetRationaleDescription(id, "", forRA, prodName, description);
                    }
                    // A parameter is added for each matching row, not once after the loop.
                    retVal.Parameters.Add("RationaleDescription", rationaleDescription);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Repeats the block once per Rationale under the context, passing true so RA escalation
        /// and guaranteed term values are used.
        /// </summary>
        public IList<XmlReportingContext> RationalesRow_RA(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            XPathExpression expr;
            expr = context.XPath.Compile("Rationales/Rationale");

            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                results.Add(GetRationaleContext(context, iterator.Current, true));
            }


            return results;
        }

        /// <summary>
        /// Same as RationalesRow_RA but passes false, selecting the pension escalation rate and
        /// pension guaranteed term.
        /// </summary>
        public IList<XmlReportingContext> RationalesRow_Pension(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            XPathExpression expr;
            expr = context.XPath.Compile("Rationales/Rationale");

            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                results.Add(GetRationaleContext(context, iterator.Current, false));
            }

            return results;
        }

    }
}
