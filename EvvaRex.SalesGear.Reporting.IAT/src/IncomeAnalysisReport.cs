/*
 * Builds an income analysis report from a quote XML document and answers the report template's
 * data requests. The constructors set the resource manager first and then run SetReportValues,
 * which reads escalation, single/joint, life-reduction and guaranteed-term settings into fields
 * once. The public methods come in two shapes. String methods take a context and a format string
 * and return labels or formatted amounts. List methods return the given context, cloned node
 * contexts or an empty list, acting as section gates or row sources. Most lookups read through
 * XMLRootContext rather than the supplied context, so they see the whole quote wherever the
 * template calls them.
 */
using System;
using System.Xml.XPath;
using System.Resources;
using System.Collections.Generic;
using System.Text;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using System.Linq;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Assigned in both constructors before SetReportValues runs, because the escalation
        /// lookups there call GetString on it.
        /// </summary>
        private ResourceManager resMgr;
        /// <summary>
        /// Set by SetReportValues from the EscRate code; each kind comes as a pair, one for the
        /// pension requirement and one for the retirement annuity requirement.
        /// </summary>
        private bool Escalation_Pension_Fixed;
        private bool Escalation_RA_Fixed;
        private bool Escalation_Pension_Bonus;
        private bool Escalation_RA_Bonus;
        private bool Escalation_Pension_Level;
        private bool Escalation_RA_Level;
        private bool Escalation_Pension_Linked;
        private bool Escalation_RA_Linked;
        private bool Pension_Joint;
        private bool RA_Joint;
        /// <summary>
        /// Localized text for the escalation code, found by using the code itself as the resource
        /// key; stays empty when the code matches no case.
        /// </summary>
        private string EscalationRate_Pension;
        private string EscalationRate_RA;
        /// <summary>
        /// Each of these falls back to 0 when GetXMLDoubleValue yields null for its element.
        /// </summary>
        private double FirstLifeReduction_Pension;
        private double SecondLifeReduction_Pension;
        private double FirstLifeReduction_RA;
        private double SecondLifeReduction_RA;
        private double GuaranteedTerm_Pension;
        private double GuaranteedTerm_RA;
        private double GuaranteedTerm_Voluntary;
        private double _grossRealReturn;
        private double _returnInYield;
       
        /// <summary>
        /// Reads the product-selector settings from the root document into the fields above; it
        /// must run after resMgr is assigned. Of the flags, only the fixed-rate pair and the two
        /// rate strings are reset at the start.
        /// </summary>
        private void SetReportValues()
        {
            Escalation_Pension_Fixed = false;
            Escalation_RA_Fixed = false;
            EscalationRate_Pension = string.Empty;
            EscalationRate_RA = string.Empty;
            // An absent EscRate reads as the empty default, which matches no case, so every flag
            // keeps its value and the rate text stays empty.
            string esc = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/EscRate", "");
            switch (esc)
            {
                // All twelve fixed-rate codes share one branch; the code string is passed straight
                // to GetString as the key, so each needs a matching resource entry.
                case "Percent1":
                case "Percent2":
                case "Percent3":
                case "Percent4":
                case "Percent5":
                case "Percent6":
                case "Percent7":
                case "Percent8":
                case "Percent75":
                case "Percent10":
                case "Percent15":
                case "Percent20":
                    {
                        Escalation_Pension_Fixed = true;
                        EscalationRate_Pension = resMgr.GetString(esc);
                        break;
                    }
                case "Bonus":
                    {
                        Escalation_Pension_Bonus = true;
                        EscalationRate_Pension = resMgr.GetString(esc);
                        break;
                    }
                case "Level":
                    {
                        Escalation_Pension_Level = true;
                        EscalationRate_Pension = resMgr.GetString(esc);
                        break;
                    }
                case "InflationLinked":
                    {
                        Escalation_Pension_Linked = true;
                        EscalationRate_Pension = resMgr.GetString(esc);
                        break;
                    }
            }

            // The same mapping is applied to the retirement annuity requirement, reusing esc for
            // the second lookup.
            esc = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/EscRate", "");
            switch (esc)
            {
                case "Percent1":
                case "Percent2":
                case "Percent3":
                case "Percent4":
                case "Percent5":
                case "Percent6":
                case "Percent7":
                case "Percent8":
                case "Percent75":
                case "Percent10":
                case "Percent15":
                case "Percent20":
                    {
                        Escalation_RA_Fixed = true;
                        EscalationRate_RA = resMgr.GetString(esc);
                        break;
                    }
                case "Bonus":
                    {
                        Escalation_RA_Bonus = true;
                        EscalationRate_RA = resMgr.GetString(esc);
                        break;
                    }
                case "Level":
                    {
                        Escalation_RA_Level = true;
                        EscalationRate_RA = resMgr.GetString(esc);
                        break;
                    }
                case "InflationLinked":
                    {
                        Escalation_RA_Linked = true;
                        EscalationRate_RA = resMgr.GetString(esc);
                        break;
                    }
            }

            // Only the exact text "1" marks a joint requirement; any other value, including a
            // missing element, leaves the flag false.
            string singleJoint = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/SingleJoint", "");
            Pension_Joint = singleJoint == "1";

            singleJoint = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/SingleJoint", "");
            RA_Joint = singleJoint == "1";

            // A missing reduction reads as 0 through the null fallback rather than raising an
            // error.
            FirstLifeReduction_Pension = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/FirstLifeReduction") ?? 0;
            SecondLifeReduction_Pension = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/SecondLifeReduction") ?? 0;

            FirstLifeReduction_RA = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/FirstLifeReduction") ?? 0;
            SecondLifeReduction_RA = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/SecondLifeReduction") ?? 0;

            // Guaranteed term is the only setting read for the voluntary requirement.
            GuaranteedTerm_RA = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/GuaranteedTerm") ?? 0;
            GuaranteedTerm_Pension = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/GuaranteedTerm") ?? 0;
            GuaranteedTerm_Voluntary = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement/GuaranteedTerm") ?? 0;

        }



        /// <summary>
        /// Builds the report from raw XML text. resMgr is set before SetReportValues, because a
        /// recognised escalation code makes that method call resMgr.GetString.
        /// </summary>
        public IncomeAnalysisReport(string xml, string Culture)
            : base(xml, Culture)
        {
            resMgr = ReportResources.ResourceManager;
            SetReportValues();
        }

        /// <summary>
        /// Same setup as the XML-text constructor, but starting from an existing reporting context.
        /// </summary>
        public IncomeAnalysisReport(XmlReportingContext context, string Culture) : base(context, Culture)
        {
            resMgr = ReportResources.ResourceManager;
            SetReportValues();
        }


        protected override void InitializeReport()
        {
            base.InitializeReport();
        }

        /// <summary>
        /// Reads a frequency code relative to the given context and appends "Abbr" to form the
        /// resource key, so a code such as "Monthly" looks up "MonthlyAbbr". A missing code looks
        /// up plain "Abbr", and ResourceManager.GetString returns null for a key it cannot find.
        /// </summary>
        public string FrequencyShortName(XmlReportingContext context, string xpath)
        {
            string frequency = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");
            return resMgr.GetString(frequency + "Abbr");
        }

        /// <summary>
        /// Builds the chosen-product sentence from the voluntary and compulsory annuity types in
        /// the root document. For example, "IncomePlan" with "InvestmentFunded" gives the plan
        /// text, the localized "or" word, then the living annuity text.
        /// </summary>
        public string ChosenProduct(XmlReportingContext context, string formatStr)
        {
            string path = "/Quote/Advice/AdviceRecord/ProductSelector/VoluntarySelection/AnnuityType";
            string voluntarySelection = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, path, "");
            StringBuilder val = new StringBuilder();
            if (voluntarySelection == "IncomePlan" || voluntarySelection == "InvestmentPlan")
            {
                val.Append(ReportResources.InvestmentOrIncomePlanSelected);
            }

            path = "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/AnnuityType";
            voluntarySelection = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, path, "");
            if (voluntarySelection == "InvestmentFunded")
            {
                // When a voluntary plan text is already present, the living annuity text is joined
                // to it with the localized "or" word; otherwise it stands alone.
                if (val.Length > 0)
                {
                    val.AppendFormat(" {0} {1}", ReportResources.Or, ReportResources.LivingAnnuitySelected);
                }
                else
                {
                    val.Append(ReportResources.LivingAnnuitySelected);
                }
            }
            // When neither type matched, the investment-or-income-plan text is still returned, so
            // the result is never empty.
            if (val.Length == 0)
            {
                val.Append(ReportResources.InvestmentOrIncomePlanSelected);
            }
            return val.ToString();
        }

        /// <summary>
        /// Returns a one-element list holding the given context whether or not the Colour option is
        /// "True".
        /// </summary>
        public IList<XmlReportingContext> FrontPage(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();

            string colour = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/OutputOptions/Colour", "");
            if (colour == "True")
            {
                ret.Add(context);
                return ret;
            }

            ret.Add(context);
            return ret;
        }

        /// <summary>
        /// Only the exact channel code "AFD" gives the agent label; any other channel, including a
        /// missing one, gives the adviser label.
        /// </summary>
        public string Intermediary(XmlReportingContext context, string formatStr)
        {
            string preparersChannel = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Channel", "");

            if (preparersChannel == "AFD")
            {
                return ReportResources.Agent;
            }
            return ReportResources.Adviser;
        }

        /// <summary>
        /// Joins first names and surname with one space, so a missing part leaves a stray leading
        /// or trailing space.
        /// </summary>
        public string PreparersName(XmlReportingContext context, string formatStr)
        {
            string firstName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            return string.Format("{0} {1}", firstName, surname);
        }

        /// <summary>
        /// Builds a block of lines, each ending with "\n". The brokerage, e-mail and FAIS lines
        /// appear only when non-empty, while the name and phone lines are always written. The phone
        /// line always carries the fixed "+27 (0) " prefix, so a number "21 555 0100" prints as
        /// "+27 (0) 21 555 0100", and a missing number leaves the prefix alone.
        /// </summary>
        public string AdviserDetails(XmlReportingContext context, string formatStr)
        {
            string firstName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            string brokerName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerageName", "");
            string contactNumber = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/ContactNumbers/ClientContactNumber/ContactNumber", "");
            string email = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/EMailAddresses/ClientEMailAddress/Address", "");
            string faisNo = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FAISNo", "");
            StringBuilder sb = new StringBuilder();
            if (brokerName != String.Empty)
                sb.AppendFormat("{0}\n", brokerName);
            sb.AppendFormat("{0} {1}\n", firstName, surname);
            sb.AppendFormat("+27 (0) {0}\n", contactNumber);

            if (email != String.Empty)
                sb.AppendFormat("{0}\n", email);

            if (faisNo != String.Empty)
                sb.AppendFormat("{0}: {1}\n", ReportResources.FAISNumber, faisNo);

            return sb.ToString();
        }

        /// <summary>
        /// Picks the report title from the need and goal codes. Three exact pairs, (5,6), (4,5) and
        /// (7,9), map to fixed titles. Every other pair uses the product name from
        /// GetNITProductName followed by the localized analysis-and-proposal text.
        /// </summary>
        public string GetAnalysisReportType( XmlReportingContext context, string formatStr)
        {
            string ret;
            if (need == "5" && goal == "6")
            {
                ret = ReportResources.AtRetirementAnalysisReport;
            }
            else if (need == "4" && goal == "5")
            {
                ret = ReportResources.VoluntaryIncomeAnalysisReport;
            }
            else if (need == "7" && goal == "9")
            {
                ret = ReportResources.IncomePlanningAnalysisReport;
            }
            else
            {
                string goalName = GetNITProductName(need, goal);
                ret = string.Format("{0} {1}", goalName, ReportResources.AnalysisandProposal);
            }
            return ret;
        }

        /// <summary>
        /// Row source used only when more than one capital item has a positive fund value. For
        /// example, values 100, 0 and 50 give a count of 2, so two contexts are returned; with a
        /// single positive item the list is empty and CompulsoryCapitalRow supplies the row
        /// instead.
        /// </summary>
        public IList<XmlReportingContext> LSfromRetirementRow(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            // The path starts with "//", so it searches the whole document from the context's root
            // rather than below the context node.
            XPathExpression exp = context.XPath.Compile("//CompulsoryCapital/AvailableCapital/PRCapitalItem");
            XPathNodeIterator iter2 = context.XPath.Select(exp);

            int counter = 0;
            while (iter2.MoveNext())
            {
                // Value is read directly without a fallback, so this code relies on every
                // PRCapitalItem having a FundValue.
                double FundValue = ReportUtils.GetXMLDoubleValue(iter2.Current, "FundValue").Value;
                if (FundValue > 0)
                {
                    counter++;
                }
            }
            if (counter > 1)
            {
                // A fresh Select is needed because the first iterator is already exhausted after
                // counting.
                XPathNodeIterator iter = context.XPath.Select(exp);
                while (iter.MoveNext())
                {
                    double FundValue = ReportUtils.GetXMLDoubleValue(iter.Current, "FundValue").Value;
                    if (FundValue > 0)
                    {
                        // XPathNodeIterator.Current is moved on by the next MoveNext, so it is
                        // cloned to give each row a navigator fixed on its own item.
                        ret.Add(new XmlReportingContext(iter.Current.Clone(), context));
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Complement of LSfromRetirementRow: it returns one context only when exactly one item has
        /// a positive fund value, and an empty list for zero or several.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryCapitalRow(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();

            XPathNavigator navi2 = context.XPath;
            XPathExpression exp = navi2.Compile("//CompulsoryCapital/AvailableCapital/PRCapitalItem");
            XPathNodeIterator iter2 = context.XPath.Select(exp);

            int counter = 0;
            XPathNavigator match = null;
            while (iter2.MoveNext())
            {
                double FundValue = ReportUtils.GetXMLDoubleValue(iter2.Current, "FundValue").Value;
                if (FundValue > 0)
                {
                    counter++;
                    // match keeps a clone of the last positive item seen; it is used only when the
                    // count ends at exactly 1, which makes that item the only positive one.
                    match = iter2.Current.Clone();
                }
            }
            if (counter == 1)
            {
                ret.Add(new XmlReportingContext(match, context));
            }

            return ret;
        }

        /// <summary>
        /// Returns the fixed compulsory-capital label, whatever the context.
        /// </summary>
        public string Description(XmlReportingContext context, string formatStr)
        {
            return ReportResources.CompulsoryCapital.ToString();
        }

        /// <summary>
        /// Gate for the retirement annuity capital-source section. The XPath selects the HasData
        /// element of a flagged source, so its text is "True" only when such a source exists. The
        /// context is returned only when goal is also "6".
        /// </summary>
        public IList<XmlReportingContext> RetirementAnnCapitalSources(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // The attribute test matches the exact description text, so a different spelling or
            // casing finds no item.
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description = 'Retirement Annuity']/CapitalSources/CapitalSource[HasData='True']/HasData";
            string hasData = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");
            if (goal == "6" && hasData == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        public string CapitalTypeDescription(XmlReportingContext context, string formatStr)
        {
            string capitalType = ReportUtils.GetXMLStringValue(context.XPath, "CapitalType", "");
            return resMgr.GetString(capitalType);
        }

        /// <summary>
        /// Row source returning one cloned context per retirement annuity capital source flagged
        /// HasData='True', in document order, with no goal check.
        /// </summary>
        public IList<XmlReportingContext> RetMatchedFundRow(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description ='Retirement Annuity']/CapitalSources/CapitalSource[HasData='True']";
            XPathExpression exp = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(exp);
            while (iter.MoveNext())
            {
                XmlReportingContext con = new XmlReportingContext(iter.Current.Clone(), context);
                ret.Add(con);
            }
            return ret;
        }

        /// <summary>
        /// Same gate as RetirementAnnCapitalSources, but for the item described as 'Pension Fund'.
        /// </summary>
        public IList<XmlReportingContext> PensionFundCapitalSources(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description = 'Pension Fund']/CapitalSources/CapitalSource[HasData='True']/HasData";
            string hasData = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");
            if (goal == "6" && hasData == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Pension fund counterpart of RetMatchedFundRow: one cloned context per flagged capital
        /// source.
        /// </summary>
        public IList<XmlReportingContext> PenMatchedFundRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description ='Pension Fund']/CapitalSources/CapitalSource[HasData='True']";
            XPathExpression exp = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(exp);
            while (iter.MoveNext())
            {
                XmlReportingContext con = new XmlReportingContext(iter.Current.Clone(), context);
                ret.Add(con);
            }
            return ret;
        }

        /// <summary>
        /// Same gate as RetirementAnnCapitalSources, but for the item described as 'Provident
        /// Fund'.
        /// </summary>
        public IList<XmlReportingContext> ProvidentFundCapitalSources(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description = 'Provident Fund']/CapitalSources/CapitalSource[HasData='True']/HasData";
            string hasData = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");
            if (goal == "6" && hasData == "True")
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Provident fund counterpart of RetMatchedFundRow: one cloned context per flagged capital
        /// source.
        /// </summary>
        public IList<XmlReportingContext> ProMatchedFundRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> ret = new List<XmlReportingContext>();
            string xpath = "//AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description ='Provident Fund']/CapitalSources/CapitalSource[HasData='True']";
            XPathExpression exp = context.XPath.Compile(xpath);
            XPathNodeIterator iter = context.XPath.Select(exp);
            while (iter.MoveNext())
            {
                XmlReportingContext con = new XmlReportingContext(iter.Current.Clone(), context);
                ret.Add(con);
            }
            return ret;
        }

        /// <summary>
        /// XPath sum() adds CashLumpSum across every PRCapitalItem, so the total covers all capital
        /// items rather than the current one.
        /// </summary>
        public string CapitalSourceCashLumpSumTotal(XmlReportingContext context, string formatStr)
        {
            string val = ReportUtils.GetXMLStringValue(context.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum)", formatStr);
            return val;
        }

        public string CapitalSourceAvailInvestTotal(XmlReportingContext context, string formatStr)
        {
            // Same total as CapitalSourceCashLumpSumTotal, taken over the AvailInvest values
            // instead.
            string val = ReportUtils.GetXMLStringValue(context.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/AvailInvest)", formatStr);
            return val;
        }

        /// <summary>
        /// Gate that returns the context only when the previous tax-free amount is strictly
        /// positive; zero or negative amounts hide the text.
        /// </summary>
        public IList<XmlReportingContext> PreviousTaxFreeText(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            // Empty or missing text reads as 0 and hides the text; decimal amounts are accepted.
            double prevTax = ReportUtils.GetXMLDoubleValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/PreviousTaxFree") ?? 0;
            if (prevTax > 0)
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Gate that returns the context only when the disallowed lump sum is strictly positive.
        /// </summary>
        public IList<XmlReportingContext> DisallowLumpSumText(XmlReportingContext context)
        {
            List<XmlReportingContext> disAllowLump = new List<XmlReportingContext>();
            // Same reading as PreviousTaxFreeText: empty or missing text reads as 0.
            double disAllowLumpSum = ReportUtils.GetXMLDoubleValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/DisallowLumpSum") ?? 0;
            if (disAllowLumpSum > 0)
            {
                 disAllowLump.Add(context);
            }
            return disAllowLump;
        }

        /// <summary>
        /// Level1 is printed as it stands; the Level2 and Level3 methods print differences, which
        /// treats the levels as cumulative thresholds.
        /// </summary>
        public string Level1TaxFreeAmount(XmlReportingContext context, string fmtString)
        {
            double level1Amount;

            level1Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level1") ?? 0;
            return level1Amount.ToString(fmtString);
        }

        /// <summary>
        /// Prints the width of the second band. For example, Level1 500000 and Level2 700000 print
        /// 200000; a missing level reads as 0 and can give a negative result.
        /// </summary>
        public string Level2TaxFreeAmount(XmlReportingContext context, string fmtString)
        {
            double level1Amount,level2Amount;

            level1Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level1") ?? 0;
            level2Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level2") ?? 0;
            return (level2Amount - level1Amount).ToString(fmtString);
        }

        /// <summary>
        /// Prints the width of the third band as Level3 minus Level2, following the same pattern as
        /// Level2TaxFreeAmount.
        /// </summary>
        public string Level3TaxFreeAmount(XmlReportingContext context, string fmtString)
        {
            double level2Amount, level3Amount;

            level2Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level2") ?? 0;
            level3Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level3") ?? 0;
            return (level3Amount - level2Amount).ToString(fmtString);
        }

        /// <summary>
        /// Shows the base-band text when the cash lump sum is positive and no more than Level1. It
        /// is exclusive of Level1Condition, and a zero cash lump sum shows neither.
        /// </summary>
        public IList<XmlReportingContext> Level0Condition(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            double FundValue = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double level1Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level1") ?? 0;
            if (FundValue > 0 && FundValue <= level1Amount)
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Shows when the cash lump sum exceeds Level1. If Level1 is missing it reads as 0, so any
        /// positive lump sum passes.
        /// </summary>
        public IList<XmlReportingContext> Level1Condition(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            double FundValue = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double level1Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level1") ?? 0;
            if (FundValue > 0 && FundValue > level1Amount)
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// The level conditions overlap. With cash 800000, Level1 500000, Level2 700000 and Level3
        /// 1050000, both Level1Condition and Level2Condition return the context, while
        /// Level3Condition does not.
        /// </summary>
        public IList<XmlReportingContext> Level2Condition(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            double FundValue = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double level2Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level2") ?? 0;
            if (FundValue > 0 && FundValue > level2Amount)
            {
                ret.Add(context);
            }
            return ret;
        }

        /// <summary>
        /// Shows when the cash lump sum exceeds Level3; any amount that passes here also passes the
        /// Level1 and Level2 conditions when the levels rise in order.
        /// </summary>
        public IList<XmlReportingContext> Level3Condition(XmlReportingContext context)
        {
            List<XmlReportingContext> ret = new List<XmlReportingContext>();
            double FundValue = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double level3Amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level3") ?? 0;
            if (FundValue > 0 && FundValue > level3Amount)
            {
                ret.Add(context);
            }
            return ret;
        }
    }
}
