/*
 * Filter callbacks and value getters for an income analysis report, each working from an
 * XmlReportingContext positioned on a node of a quote XML document. The predicate methods return
 * either an empty list or a list holding the same context, so the list length acts as a yes-or-no
 * answer. The row methods instead return one child context per matched node, built from a cloned
 * navigator with the incoming context as its parent. The checks cover the risk profile number,
 * fund selector and advanced-builder flags, fund ratings, and Split values. Each *_Row method and
 * its *_data partner evaluate the same sum of mandate Splits for one asset class and location: the
 * first decides whether the row appears and the second returns the formatted figure.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Matches when any RiskProfiler/Profile child of the context node equals 2 numerically.
        /// The comparison is written inside the XPath, so the evaluated value is a boolean, and
        /// only the text "True" counts as a match. The next three methods repeat this with 3, 4 and
        /// 5, so a single Profile node can satisfy at most one of the four.
        /// </summary>
        public IList<XmlReportingContext> RealIncomeCapitalPresProfile(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The empty third argument is the format string. A missing Profile makes the
            // comparison false, so the list stays empty.
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile = 2", "");
            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Same test as RealIncomeCapitalPresProfile, with profile value 3.
        /// </summary>
        public IList<XmlReportingContext> StableGrowthProfile(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile = 3", "");
            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Same test with profile value 4.
        /// </summary>
        public IList<XmlReportingContext> BalancedGrowthProfile(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile = 4", "");
            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Same test with profile value 5.
        /// </summary>
        public IList<XmlReportingContext> HighGrowthProfile(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile = 5", "");
            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }


        /// <summary>
        /// Resolves the Product node that the current product selection refers to. The leading //
        /// makes the ProductUniqueID lookup start at the document root, so the navigator passed in
        /// only picks the document, not which ProductOption is used. The ID is placed between
        /// single quotes in a second XPath, which runs against XMLRootContext rather than the
        /// passed navigator. The first matching Product is returned, or null when no Product has
        /// that UniqueID.
        /// </summary>
        private XPathNavigator GetProductNodeFromSelectionNode(XPathNavigator nav)
        {
            string strUniqueID = ReportUtils.GetXMLStringValue(nav, "//ProductSelection/ProductOptions/ProductOption/ProductUniqueID", "");
            string strXpath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", strUniqueID);

            var expr = XMLRootContext.XPath.Compile(strXpath);
            XPathNodeIterator iter = XMLRootContext.XPath.Select(expr);
            if (iter.MoveNext())
            {
                // Clone keeps a navigator that stays on the Product, because the iterator's
                // Current can be reused as the iterator moves.
                return iter.Current.Clone();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Matches when the ContractID read from a search starting at the document root is one of
        /// the two listed codes. The test is an exact string comparison, so values with spaces or
        /// leading zeros do not match.
        /// </summary>
        public IList<XmlReportingContext> IFGalaxyProductSelection(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelection/ProductOptions/ProductOption/ContractID", "");
            if ((str == "20001") || (str == "20002"))
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Matches only when NewFundSelector, read from the document-wide path, is exactly the text
        /// "True"; "true" or "1" do not count.
        /// </summary>
        public IList<XmlReportingContext> IsNewFundSelector(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelection/ProductOptions/ProductOption/NewFundSelector", "");
            if (str == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Reads the Product resolved by GetProductNodeFromSelectionNode rather than the context
        /// node, and matches when its RiskProfiler/AdvancedBuilder is exactly "True".
        /// </summary>
        public IList<XmlReportingContext> IsAdvancedBuilder(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            var nav = GetProductNodeFromSelectionNode(context.XPath);
            // An unresolved Product gives an empty list here and in NotAdvancedBuilder, so the
            // pair are not complements: when the product lookup fails, neither one matches.
            if (nav == null) return ret;

            string str = ReportUtils.GetXMLStringValue(nav, "RiskProfiler/AdvancedBuilder", "");
            if (str == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Matches on a resolved Product whose AdvancedBuilder is anything but "True", including
        /// missing, empty or "False".
        /// </summary>
        public IList<XmlReportingContext> NotAdvancedBuilder(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            var nav = GetProductNodeFromSelectionNode(context.XPath);
            if (nav == null) return ret;

            string str = ReportUtils.GetXMLStringValue(nav, "RiskProfiler/AdvancedBuilder", "");
            if (str != "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Existence check for rated funds. At least one FundInfo with Rating 1, 2 or 3, under a
        /// Fund with a nonzero Premium, puts the context in the list once, however many funds
        /// match.
        /// </summary>
        public IList<XmlReportingContext> MatchedFunds(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // Premium != 0 is a node-set comparison, so a Fund with no Premium element is skipped.
            // Rating is compared as text, so "01" is not a match.
            string xpath = "Funds/Fund[Premium != 0]/FundInfo[Rating='1' or Rating='2' or Rating='3']";
            var expr = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// Uses the same selection as MatchedFunds but returns one child context per FundInfo node.
        /// The row contexts therefore sit on FundInfo, not on Fund, and paths evaluated under them
        /// are relative to FundInfo.
        /// </summary>
        public IList<XmlReportingContext> MatchedFundRow(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "Funds/Fund[Premium != 0]/FundInfo[Rating='1' or Rating='2' or Rating='3']";
            var expr = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(expr);
            while (iter.MoveNext())
            {
                // Each row gets its own clone, because the iterator's Current is moved by every
                // MoveNext.
                ret.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }

            return ret;
        }

        /// <summary>
        /// Opposite rating test: a FundInfo whose Rating is outside 1 to 3. A FundInfo with no
        /// Rating child fails every != comparison, so it is counted neither here nor in
        /// MatchedFunds.
        /// </summary>
        public IList<XmlReportingContext> UnMatchedFunds(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "Funds/Fund[Premium != 0]/FundInfo[Rating!='1' and Rating!='2' and Rating!='3']";
            var expr = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// Row version of UnMatchedFunds, giving one child context per unmatched FundInfo under a
        /// Fund with a nonzero Premium.
        /// </summary>
        public IList<XmlReportingContext> UnMatchedFundRow(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "Funds/Fund[Premium != 0]/FundInfo[Rating!='1' and Rating!='2' and Rating!='3']";
            var expr = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(expr);
            while (iter.MoveNext())
            {
                ret.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }

            return ret;
        }

        /// <summary>
        /// Matches when ProductCode, searched from the document root, is exactly "ANNUITY".
        /// </summary>
        public IList<XmlReportingContext> MaxProductOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//ProductCode", "");
            if (str == "ANNUITY")
            {
                ret.Add(context);
            }

            return ret;
        }


        /// <summary>
        /// Matches when the fund rating at Funds/RiskRating equals the profile at
        /// RiskProfiler/Profile and both are non-empty. The comparison is on text, so "4" and "4.0"
        /// differ. Example: Profile "3" and RiskRating "3" match; two missing values give two empty
        /// strings, which the empty checks reject.
        /// </summary>
        public IList<XmlReportingContext> InvestObject_Match(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string Risk = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile", "");
            string Rating = ReportUtils.GetXMLStringValue(context.XPath, "Funds/RiskRating", "");
            if ((Rating == Risk) && (Risk != "") && (Rating != ""))
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Matches when any Funds/Fund/FundInfo/Rating equals 1 numerically, so one such fund is
        /// enough even if others carry different ratings.
        /// </summary>
        public IList<XmlReportingContext> InvestObject_Match_Table(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "Funds/Fund/FundInfo/Rating = 1", "");

            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Returns one child context per Fund whose Split is greater than 0, positioned on the Fund
        /// node. A Split that is not a number compares false, so that fund is left out.
        /// </summary>
        public IList<XmlReportingContext> MatchedFundRow_InvestObject_Match_Table(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            XPathExpression expr;
            XPathNodeIterator iter;

            expr = context.XPath.Compile("Funds/Fund[Split > 0]");
            iter = context.XPath.Select(expr);

            while (iter.MoveNext())
            {
                ret.Add(new XmlReportingContext(iter.Current.Clone(), context));
            }

            return ret;
        }

        /// <summary>
        /// Matches when NewFundSelector is true somewhere in the document and Funds/RiskRating
        /// differs from RiskProfiler/Profile as text. Empty values are not excluded as in
        /// InvestObject_Match: if one of the two is missing and the other present, they differ and
        /// the context matches; if both are missing, they are equal and it does not.
        /// </summary>
        public IList<XmlReportingContext> InvestObject_NoMatch(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The = 'True' test runs inside XPath, where a node-set comparison holds if any
            // NewFundSelector node has the text True. The method then checks for that boolean
            // coming back as "True".
            string NewFundSelectorBool = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelection/ProductOptions/ProductOption/NewFundSelector = 'True'", "");
            string Risk = ReportUtils.GetXMLStringValue(context.XPath, "Funds/RiskRating", "");
            string Rating = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/Profile", "");
            if (NewFundSelectorBool == "True" && Risk != Rating)
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Matches when any FundInfo Rating equals 0 numerically.
        /// </summary>
        public IList<XmlReportingContext> InvestObject_NoMatch_Table(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "Funds/Fund/FundInfo/Rating = 0", "");

            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Same Fund selection as MatchedFundRow_InvestObject_Match_Table: one child context per
        /// Fund with Split greater than 0.
        /// </summary>
        public IList<XmlReportingContext> MatchedFundRow_InvestObject_NoMatch_Table(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            XPathExpression expr;
            XPathNodeIterator iter;
            expr = context.XPath.Compile("Funds/Fund[Split > 0]");
            iter = context.XPath.Select(expr);

            while (iter.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(iter.Current.Clone(), context);
                ret.Add(ctx);
            }
            return ret;
        }
        /// <summary>
        /// Matches when any NewFundSelector in the document has the text True. This is the same
        /// test used as the first condition of InvestObject_NoMatch.
        /// </summary>
        public IList<XmlReportingContext> Voluntary_Portfolio_Asset_Allocation(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string NewFundSelectorBool = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelection/ProductOptions/ProductOption/NewFundSelector = 'True'", "");
            if (NewFundSelectorBool == "True")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Matches when the context node's own RiskProfiler/AdvancedBuilder reads 'False'. It reads
        /// the context node, not the Product from GetProductNodeFromSelectionNode. A missing
        /// element does not match here, unlike in NotAdvancedBuilder.
        /// </summary>
        public IList<XmlReportingContext> Portfolio_Asset_Allocation_Solution_Option(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string AdvancedBuilder_Option = ReportUtils.GetXMLStringValue(context.XPath, "RiskProfiler/AdvancedBuilder = 'False'", "");
            if (AdvancedBuilder_Option == "True")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Matches on the exact text "True" of a NewFundSelector found under any ProductOption in
        /// the document. This path is wider than the one in IsNewFundSelector, which also requires
        /// the ProductSelection/ProductOptions ancestors.
        /// </summary>
        public IList<XmlReportingContext> NewFundSelectorTrue(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "//ProductOption/NewFundSelector", "");
            if (strMatch == "True")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Matches on the exact text "False" only. A missing or other value matches neither this
        /// method nor NewFundSelectorTrue.
        /// </summary>
        public IList<XmlReportingContext> NewFundSelectorFalse(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "//ProductOption/NewFundSelector", "");
            if (strMatch == "False")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Decides whether the onshore money market row appears. The sum runs over mandate Split
        /// values, under funds whose own Split is greater than 0; the outer and inner Split are
        /// different elements. Example: two selected funds with onshore MoneyMarket mandates of 20
        /// and 15 sum to 35, which is not "0", so the context is returned. With no such mandates,
        /// the sum of an empty set is 0.
        /// </summary>
        public IList<XmlReportingContext> SAMoneyMarket_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'MoneyMarket' " +
                                                                            "and Location = 'Onshore']/Split)", "");
            // The row is hidden only when the result text is exactly "0", so a zero total must
            // come back as "0" under the empty format. A non-numeric mandate Split makes the XPath
            // sum NaN, which is not zero.
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Returns the same sum as SAMoneyMarket_Row, formatted with formatStr. The figure and the
        /// row's presence only stay in step while both expressions are edited together.
        /// </summary>
        public string SAMoneyMarket_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'MoneyMarket' " +
                                                                "and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Onshore fixed interest here counts both FixedInt and Sukuk mandates.
        /// OnshoreInterestBearing pairs FixedInt with MoneyMarket instead, and leaves Sukuk to
        /// OnshoreSukuk.
        /// </summary>
        public IList<XmlReportingContext> SAFixedInterest_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'FixedInt' or" +
                                                                            " InvestmentType = 'Sukuk') and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the SAFixedInterest_Row expression.
        /// </summary>
        public string SAFixedInterest_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'FixedInt' " +
                                                                "or InvestmentType = 'Sukuk') and Location = 'Onshore']/Split)", formatStr);
        }


        /// <summary>
        /// Onshore Equity and Other mandates are summed together here, while OnshoreEquity and
        /// OnshoreOther keep them apart.
        /// </summary>
        public IList<XmlReportingContext> SAEquity_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'Equity' " +
                                                                            "or InvestmentType = 'Other') and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the SAEquity_Row expression.
        /// </summary>
        public string SAEquity_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'Equity' " +
                                                                "or InvestmentType = 'Other') and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Same expression as OnshoreProperty_Row, so the two rows appear or hide together.
        /// </summary>
        public IList<XmlReportingContext> SAProperty_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property' " +
                                                                            "and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the SAProperty_Row expression.
        /// </summary>
        public string SAProperty_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property'" +
                                                                " and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Counts offshore Equity only; the other offshore types are summed by ForeignOther_Row.
        /// </summary>
        public IList<XmlReportingContext> ForeignEquity_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' " +
                                                                            " and Location = 'Offshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the ForeignEquity_Row expression.
        /// </summary>
        public string ForeignEquity_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' " +
                                                                " and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Sums every offshore type except Equity: MoneyMarket, Property, FixedInt, Sukuk and
        /// Other. A mandate with any other InvestmentType, or a Location other than Onshore or
        /// Offshore, is counted in no row here.
        /// </summary>
        public IList<XmlReportingContext> ForeignOther_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or " +
                                                                            "InvestmentType = 'Property' or InvestmentType = 'FixedInt' or InvestmentType = 'Sukuk' " +
                                                                            "or InvestmentType = 'Other')  and Location = 'Offshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the ForeignOther_Row expression.
        /// </summary>
        public string ForeignOther_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or " +
                                                                "InvestmentType = 'Property' or InvestmentType = 'FixedInt' or InvestmentType = 'Sukuk'" +
                                                                " or InvestmentType = 'Other')  and Location = 'Offshore']/Split)", formatStr);
        }

        /// <summary>
        /// Sums onshore MoneyMarket and FixedInt mandates. Example: mandate Splits of 10 and 25
        /// give 35, so the row is returned.
        /// </summary>
        public IList<XmlReportingContext> OnshoreInterestBearing_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or" +
                                                                            " InvestmentType = 'FixedInt') and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the OnshoreInterestBearing_Row expression.
        /// </summary>
        public string OnshoreInterestBearing_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[(InvestmentType = 'MoneyMarket' or" +
                                                                " InvestmentType = 'FixedInt') and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Sums onshore Equity mandates only; Other is summed separately by OnshoreOther_Row.
        /// </summary>
        public IList<XmlReportingContext> OnshoreEquity_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' " +
                                                                            "and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the OnshoreEquity_Row expression.
        /// </summary>
        public string OnshoreEquity_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Equity' " +
                                                                "and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Onshore Property, with the same expression as SAProperty_Row.
        /// </summary>
        public IList<XmlReportingContext> OnshoreProperty_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property' " +
                                                                            "and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the OnshoreProperty_Row expression.
        /// </summary>
        public string OnshoreProperty_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Property'" +
                                                                " and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Sums onshore Sukuk mandates on their own. These same mandates also feed the
        /// SAFixedInterest total.
        /// </summary>
        public IList<XmlReportingContext> OnshoreSukuk_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Sukuk'" +
                                                                            " and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the OnshoreSukuk_Row expression.
        /// </summary>
        public string OnshoreSukuk_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Sukuk'" +
                                                                " and Location = 'Onshore']/Split)", formatStr);
        }

        /// <summary>
        /// Sums onshore Other mandates on their own. These same mandates also feed the SAEquity
        /// total.
        /// </summary>
        public IList<XmlReportingContext> OnshoreOther_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string strMatch = ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Other'" +
                                                                            " and Location = 'Onshore']/Split)", "");
            if (strMatch != "0")
            {
                ret.Add(context);
            }
            return ret;
        }
        /// <summary>
        /// Formatted total for the OnshoreOther_Row expression.
        /// </summary>
        public string OnshoreOther_data(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "sum(Funds/Fund[Split > 0]/FundInfo/Mandates/FundMandate[InvestmentType = 'Other'" +
                                                                " and Location = 'Onshore']/Split)", formatStr);
        }

    }
}
