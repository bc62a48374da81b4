/*
 * Adds to the partial IncomeAnalysisReport the voluntary-income and guaranteed-term parts of an
 * income analysis report, all read from the quote XML. Most list-returning methods act as
 * conditions: each returns an empty list or a list holding the context it was given. Three of them
 * (the two guaranteed-term methods and IncomeStartDate) instead build new XmlReportingContext
 * objects and store values under named Parameters keys. The string methods then read those values
 * back by the same key, so the key names on both sides must stay in step. Some checks read the
 * whole document through base.XMLRootContext, while others read from the navigator of the context
 * passed in.
 */
namespace EvvaRex.SalesGear.Reporting.IAT
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Xml.XPath;
    using EvvaRex.SalesGear.Reporting.Core;
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Builds at most one context for a guaranteed term that can be shown as a single value. If
        /// both requirements are active with equal positive terms, one context names both sources
        /// and carries the pension term. Otherwise a context is added only when exactly one
        /// requirement is active and its term is positive. Example: pension 10 and RA 10 gives Term
        /// 10 with both sources, while pension 10 and RA 5 gives an empty list here. Both active
        /// with either term at zero also gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> SelectedGuaranteedTerm_Single_Or_Equal(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            if ((((base.RARequirementActive && base.PensionRequirementActive) && (this.GuaranteedTerm_RA > 0.0)) && (this.GuaranteedTerm_Pension > 0.0)) && (this.GuaranteedTerm_Pension == this.GuaranteedTerm_RA))
            {

                // The new context is positioned on the document root, not on the caller's node,
                // and keeps the caller's context as its second argument.
                XmlReportingContext item = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str2 = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                item.Parameters.Add("Source", str2);
                item.Parameters.Add("Term", this.GuaranteedTerm_Pension);
                list.Add(item);
                // Returning here keeps the single-source checks below from running. Those checks
                // also require the other requirement to be inactive, so they could not match
                // anyway.
                return list;
            }
            // The pension-only and RA-only conditions exclude each other, so at most one of the
            // two blocks below can add an item.
            if (((this.GuaranteedTerm_Pension > 0.0) && base.PensionRequirementActive) && !base.RARequirementActive)
            {
                XmlReportingContext context3 = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str3 = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                context3.Parameters.Add("Source", str3);
                context3.Parameters.Add("Term", this.GuaranteedTerm_Pension);
                list.Add(context3);
            }
            if (((this.GuaranteedTerm_RA > 0.0) && base.RARequirementActive) && !base.PensionRequirementActive)
            {
                XmlReportingContext context4 = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str4 = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                context4.Parameters.Add("Source", str4);
                context4.Parameters.Add("Term", this.GuaranteedTerm_RA);
                list.Add(context4);
            }
            return list;
        }

        /// <summary>
        /// Covers the case the previous method leaves out: both requirements active, both terms
        /// positive, and the terms different. Example: pension 10 and RA 5 gives one context with
        /// Term1 10 and Term2 5. Their sources use separate keys, so one section can show both
        /// terms side by side.
        /// </summary>
        public IList<XmlReportingContext> SelectedGuaranteedTerm_Not_Equal(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            if (((((base.RARequirementActive && base.PensionRequirementActive) && (this.GuaranteedTerm_Pension > 0.0)) && (this.GuaranteedTerm_RA > 0.0)) && (this.GuaranteedTerm_Pension != this.GuaranteedTerm_RA)))
            {

                XmlReportingContext item = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str2 = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                item.Parameters.Add("Source1", str2);
                item.Parameters.Add("Term1", this.GuaranteedTerm_Pension);
                str2 = string.Format(ReportResources.SingleSource, ReportResources.RetirementAnnuity);
                item.Parameters.Add("Source2", str2);
                item.Parameters.Add("Term2", this.GuaranteedTerm_RA);
                list.Add(item);
                return list;
            }
            return list;
        }

        public string RequirementGuaranteedTerm(XmlReportingContext context, string formatStr)
        {
            // The cast unboxes the stored object, so "Term" must hold a boxed double, as the
            // guaranteed-term selector stores it. Example: 10.0 with format "0" gives "10".
            return ((double)context.Parameters["Term"]).ToString(formatStr);
        }

        public string GuarTermSource(XmlReportingContext context, string formatStr)
        {
            // formatStr is not used. A missing or non-string value gives null through the as cast.
            return (context.Parameters["Source"] as string);
        }
        public string RequirementGuaranteedTerm1(XmlReportingContext context, string formatStr)
        {
            // Reads the pension term stored by SelectedGuaranteedTerm_Not_Equal. It needs the same
            // boxed double as RequirementGuaranteedTerm.
            return ((double)context.Parameters["Term1"]).ToString(formatStr);
        }

        public string GuarTermSource1(XmlReportingContext context, string formatStr)
        {
            return (context.Parameters["Source1"] as string);
        }
        public string RequirementGuaranteedTerm2(XmlReportingContext context, string formatStr)
        {
            // Reads the RA term stored by SelectedGuaranteedTerm_Not_Equal.
            return ((double)context.Parameters["Term2"]).ToString(formatStr);
        }

        public string GuarTermSource2(XmlReportingContext context, string formatStr)
        {
            return (context.Parameters["Source2"] as string);
        }

        /// <summary>
        /// Returns up to two contexts, one per product type, each holding its income start date and
        /// a source label. When both products exist with the same non-null date, the result is a
        /// single pension context whose source names both funds. Example: the same date on both
        /// gives one item, different dates give two items, and a missing pension product gives only
        /// the RA item.
        /// </summary>
        public IList<XmlReportingContext> IncomeStartDate(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            DateTime? nullable = null;
            DateTime? nullable2 = null;
            string xpath = "/Quote/Contracts/Contract/Products/Product[@SellType='GN18PENSION']";
            // Only the first matching pension product is used. Any further matches are ignored.
            XPathNodeIterator nodes = ReportUtils.GetNodes(base.XMLRootContext.XPath,xpath);
            if (nodes.MoveNext())
            {
                nullable = ReportUtils.GetXMLDateValue(nodes.Current, "IncomeStartDate");
                // The node is cloned so the new context keeps its own position on this product,
                // independent of the iterator.
                XmlReportingContext item = new XmlReportingContext(nodes.Current.Clone(),context);
                item.Parameters.Add("StartDate", nullable);
                item.Parameters.Add("Source",  string.Format(ReportResources.SingleSource, ReportResources.PensionFund));
                list.Add(item);
            }
            xpath = "/Quote/Contracts/Contract/Products/Product[@SellType='GN18RA']";

            nodes = ReportUtils.GetNodes(base.XMLRootContext.XPath,  xpath);
            if (nodes.MoveNext())
            {
                nullable2 = ReportUtils.GetXMLDateValue(nodes.Current, "IncomeStartDate");
                // When nullable has no value, either no pension product exists or its date is
                // missing, so list[0] is never read in that case. A null RA date against a set
                // pension date counts as different, so the RA item is added.
                if (!nullable.HasValue || (nullable2 != nullable))
                {
                    XmlReportingContext item = new XmlReportingContext(nodes.Current.Clone(), context);
                    item.Parameters.Add("StartDate", nullable2);
                    item.Parameters.Add("Source", string.Format(ReportResources.SingleSource, ReportResources.RAFund));
                    list.Add(item);
                }
                else
                {
                    // This is reached only after the pension block added list[0]. The merge
                    // replaces that item's source instead of adding a second context.
                    list[0].Parameters["Source"] = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                }
            }
            return list;
        }

        public string IncStartDate(XmlReportingContext context, string formatStr)
        {
            // The as cast turns a missing or null start date into an empty nullable, which gives
            // an empty string below.
            DateTime? nullable = context.Parameters["StartDate"] as DateTime?;
            if (nullable.HasValue)
            {
                return nullable.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        public string StartSource(XmlReportingContext context, string formatStr)
        {
            string str = context.Parameters["Source"] as string;
            if (str != null)
            {
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the partner client's ID under the product selector, then looks up the matching
        /// Client element and joins title, initials and surname with spaces. The title text is used
        /// as a resource key, so the printed title comes from resMgr. The query runs on the
        /// caller's navigator with an absolute path, so it searches from the root of that
        /// navigator's document.
        /// </summary>
        public string JSClientName(XmlReportingContext context, string formatStr)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/Partners/PartnerClient/ClientID";
            string xMLStringValue = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, xpath, "");
            if (xMLStringValue != null)
            {
                // The client ID goes into the XPath inside single quotes. Only the first matching
                // client is used.
                xpath = string.Format("/Quote/Clients/Client[ClientID='{0}']", xMLStringValue);
                XPathExpression expr = context.XPath.Compile(xpath);
                XPathNodeIterator iterator = context.XPath.Select(expr);
                if (iterator.MoveNext())
                {
                    // ResourceManager.GetString returns null for an unknown key, and string.Format
                    // prints that as empty text, leaving a leading space before the initials.
                    string str3 = resMgr.GetString(ReportUtils.GetXMLStringValue(iterator.Current, "TitleText", ""));
                    string str4 = ReportUtils.GetXMLStringValue(iterator.Current, "Initials", "");
                    string str5 = ReportUtils.GetXMLStringValue(iterator.Current, "Surname", "");
                    return string.Format("{0} {1} {2}", str3, str4, str5);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same partner-client lookup as JSClientName and formats the DOB with formatStr.
        /// It returns an empty string when the client or the date is not found.
        /// </summary>
        public string JSClientDOB(XmlReportingContext context, string formatStr)
        {
            string xpath = "/Quote/Advice/AdviceRecord/ProductSelector/Partners/PartnerClient/ClientID";
            string xMLStringValue = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, xpath, "");
            if (xMLStringValue != null)
            {
                xpath = string.Format("/Quote/Clients/Client[ClientID='{0}']", xMLStringValue);
                XPathExpression expr = context.XPath.Compile(xpath);
                XPathNodeIterator iterator = context.XPath.Select(expr);
                if (iterator.MoveNext())
                {
                    DateTime? nullable = ReportUtils.GetXMLDateValue(iterator.Current, "DOB");
                    if (nullable.HasValue)
                    {
                        return nullable.Value.ToString(formatStr);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the escalation rate code under the caller's navigator and turns it into display
        /// text by using it as a resource key.
        /// </summary>
        public string EscRate(XmlReportingContext context, string formatStr)
        {
            string str = string.Empty;
            string s = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate", "");
            return (str = resMgr.GetString(s));
        }

        /// <summary>
        /// The XPath is a comparison, so the string read back is its boolean result as text.
        /// Comparing with "True" therefore tests whether any VoluntaryRequirement has the life
        /// product. The check also needs the voluntary requirement to be active.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'MaxIncomeForLife'", "");
            if (base.VolIncRequirementActive && (xMLStringValue == "True"))
            {
                list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Same test as the IFL method, but for the term product.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFT(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'MaxIncomeForTerm'", "");
            if (base.VolIncRequirementActive && (xMLStringValue == "True"))
            {
                list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Used as the common gate for the IFL_* conditions below. It reads from the document root,
        /// not the caller's context. It is true only when the voluntary requirement is active and
        /// either maximum-income product is chosen.
        /// </summary>
        private bool VolInc_MaxIncome_Selected()
        {
            bool flag = false;
            string xMLStringValue = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'MaxIncomeForTerm'", "");
            string str2 = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'MaxIncomeForLife'", "");
            if (base.VolIncRequirementActive && ((xMLStringValue == "True") || (str2 == "True")))
            {
                flag = true;
            }
            return flag;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_Fixed(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            bool flag = false;
            bool flag2 = this.VolInc_MaxIncome_Selected();
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate", "");
            // The escalation code read from the caller's context is checked by the base class
            // helper. The context is returned only when that check and the product gate both pass.
            flag = base.EscRateOneToEight(xMLStringValue);
            if (flag && flag2)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_Level(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            bool flag = this.VolInc_MaxIncome_Selected();
            // Matches when the escalation code is exactly 'Level'.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate = 'Level'", "");
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_InflationLinked(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            bool flag = this.VolInc_MaxIncome_Selected();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate = 'InflationLinked'", "");
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_Joint(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // The XPath compares SingleJoint with the number 1, so a text value that converts to 1
            // also matches.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/SingleJoint= 1", "");
            bool flag = this.VolInc_MaxIncome_Selected();
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_Single(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // Matches a SingleJoint value equal to 0.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/SingleJoint= 0", "");
            bool flag = this.VolInc_MaxIncome_Selected();
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_GuaranteedTerm(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // True when any GuaranteedTerm under a VoluntaryRequirement converts to a number
            // greater than 0. Missing or non-numeric values do not match.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/GuaranteedTerm > 0", "");
            bool flag = this.VolInc_MaxIncome_Selected();
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IFL_IncomeDate(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // Uses the same SingleJoint = 0 test as VoluntaryInvestmentAssumptions_IFL_Single, so
            // both return the context under the same conditions.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/SingleJoint= 0", "");
            bool flag = this.VolInc_MaxIncome_Selected();
            if ((str == "True") && flag)
            {
                list.Add(context);
            }
            return list;
        }

        /// <summary>
        /// Selects nodes instead of evaluating a boolean. The context is returned when the
        /// voluntary requirement is active and any VoluntaryRequirement in the whole document has
        /// one of the three income-plan products.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string xpath = "//VoluntaryRequirement[(VoluntaryProduct = 'IFIncomeSpecified') or (VoluntaryProduct = 'IFCapitalGuaranteed') or (VoluntaryProduct = 'IFCapitalReturned')]";
            XPathNodeIterator nodes = ReportUtils.GetNodes(base.XMLRootContext.XPath, xpath);
            if (base.VolIncRequirementActive && nodes.MoveNext())
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan_Fixed(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            bool flag = false;
            // Unlike the IFL checks, the income-plan escalation checks do not look at
            // VolIncRequirementActive or the chosen product. Only the escalation code decides.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate", "");
            // Codes outside the five listed cases, including null or empty, leave flag false, so
            // an empty list is returned.
            switch (str)
            {
                case "Percent5":
                case "Percent75":
                case "Percent10":
                case "Percent15":
                case "Percent20":
                    flag = true;
                    break;
            }
            if (flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan_Level(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate = 'Level'", "");
            if (str == "True")
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan_CapitalGuaranteed(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // Shows only for the capital-guaranteed product. The active flag is not checked here.
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'IFCapitalGuaranteed'", "");
            if (xMLStringValue == "True")
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan_GuaranteedTerm(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/GuaranteedTerm > 0", "");
            if (xMLStringValue == "True")
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_IncomePlan_PaymentMode(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // The relative path is evaluated from the caller's current node, so PaymentMode must
            // be a child of that node.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "PaymentMode", "");
            if (str != string.Empty)
            {
                list.Add(context);
                // The value is stored on the caller's own context rather than on a new one, so
                // PaymentMode below reads it from the same object.
                context.Parameters.Add("PaymentMode", str);
            }
            return list;
        }

        public string PaymentMode(XmlReportingContext context, string fmtString)
        {
            string s = context.Parameters["PaymentMode"] as string;
            if (s != null)
            {
                // Turns the payment mode text into a resource key by replacing spaces, slashes,
                // hyphens and parentheses with underscores. Example: "A/B-C (D)" becomes
                // "A_B_C__D_".
                s = s.Replace(' ', '_').Replace('/', '_').Replace('-', '_').Replace('(', '_').Replace(')', '_');
                return resMgr.GetString(s);
            }
            return string.Empty;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_InvestmentPlan(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // Same boolean-text test as the IFL and IFT methods, here for the investment plan
            // product, and it also needs the voluntary requirement to be active.
            string xMLStringValue = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/VoluntaryProduct = 'GalaxyInvestmentPlan'", "");
            if (base.VolIncRequirementActive && (xMLStringValue == "True"))
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_InvestmentPlan_Fixed(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            bool flag = false;
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate", "");
            // Uses the same five escalation codes as the income-plan fixed check, with no product
            // or active check.
            switch (str)
            {
                case "Percent5":
                case "Percent75":
                case "Percent10":
                case "Percent15":
                case "Percent20":
                    flag = true;
                    break;
            }
            if (flag)
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestmentAssumptions_InvestmentPlan_Level(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            string str = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntaryRequirement/EscRate = 'Level'", "");
            if (str == "True")
            {
                list.Add(context);
            }
            return list;
        }

        public IList<XmlReportingContext> VoluntaryInvestment_VolIncomeOrPostRetirement(XmlReportingContext context)
        {
            IList<XmlReportingContext> list = new List<XmlReportingContext>();
            // IncludeVoluntary is read from the caller's navigator by an absolute path.
            string str = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/IncludeVoluntary", "");
            // Goal "5" passes on its own, and goal "6" passes only when IncludeVoluntary is
            // "True". Example: goal "6" with IncludeVoluntary "False" gives an empty list.
            if (((str == "True") && (goal == "6")) || (goal == "5"))
            {
                list.Add(context);
            }
            return list;
        }

        public string VoluntaryRecommendedPlan(XmlReportingContext context, string fmtString)
        {
            // Reads the annuity type from the whole document and prints the resource text stored
            // under that code.
            string s = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//VoluntarySelection/AnnuityType", "");
            if (s != null)
            {
                return resMgr.GetString(s);
            }
            return string.Empty;
        }
    }
}
