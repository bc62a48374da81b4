/*
 * Builds the text of a health-cover comparison report from a quote held as XML. The When...
 * methods and MemberDetail return lists of XmlReportingContext for matching Product or Client
 * nodes. The string methods take an argument such as "BONSAVE-#,##0": FormatInstruction keeps the
 * text after the first dash in the formatInstruction field, and nettFormatStr cuts the argument
 * back to the product code, which is then placed in an XPath. Text lookups fall back to the NA
 * resource. Numeric lookups format with the saved string, which is instance state shared by every
 * call on the same object.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;
using System.Resources;
using System.Text;
using EvvaRex.SalesGear.Reporting.HealthSolutions;

namespace EvvaRex.SalesGear.Reporting.HealthSolutions
{
    /// <summary>
    /// Relies on members of FrontOfficeReport: IsAfrikaans picks the language-specific element
    /// names, and XMLRootContext gives a navigator at the document root. Every public member takes
    /// an XmlReportingContext.
    /// </summary>
    public class Comparison : FrontOfficeReport
    {

        #region Resource Manager
        ResourceManager resMgr;
        #endregion
        #region private variables 
        /// <summary>
        /// Holds only the result for the current call. Each method sets it and tests it straight
        /// away, so no value carries over between calls.
        /// </summary>
        private bool formatInstructionExists = false;
        /// <summary>
        /// Starts empty, so numeric results use the default ToString format until an argument with
        /// a dash arrives. After that it keeps the last format seen, even when a later argument has
        /// no dash.
        /// </summary>
        private string formatInstruction = String.Empty;
        /// <summary>
        /// Set by FormatInstruction to the full length of the argument. nettFormatStr uses it to
        /// size the removal, so the two must run in that order on the same string.
        /// </summary>
        private int lengthOfFormatStr;
        /// <summary>
        /// Index of the first dash plus one, which is where the format text starts. nettFormatStr
        /// subtracts one to remove the dash itself.
        /// </summary>
        private int positionOfFormatInstruction;

        #endregion

        #region constructor
        /// <summary>
        /// Hands the XML and culture to FrontOfficeReport. It also caches the ReportResources
        /// manager, although the lookups below read ReportResources properties directly.
        /// </summary>
        public Comparison(string xml, string Culture)
            : base(xml, Culture)
        {
            resMgr = ReportResources.ResourceManager; 
 
        }
        #endregion

        #region NestedFormatStringChecking
        /// <summary>
        /// Works for any marker, but every caller passes "-". A null formatStr throws rather than
        /// returning false.
        /// </summary>
        private bool FormatInstructionExists(string formatStr, string checkCharacter)
        {
            if (formatStr.Contains(checkCharacter)) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Returns everything after the first marker and records the length and position for
        /// nettFormatStr. For "BONSAVE-#,##0": the length is 13 and the dash is at index 7, so the
        /// position is 8 and Substring(8, 5) gives "#,##0". A trailing dash, as in "BONSAVE-",
        /// gives an empty format.
        /// </summary>
        private string FormatInstruction(string formatStr, string checkCharacter)
        {
            lengthOfFormatStr = formatStr.Length;
            positionOfFormatInstruction = formatStr.IndexOf(checkCharacter) + 1;

            return formatStr.Substring(positionOfFormatInstruction, lengthOfFormatStr - positionOfFormatInstruction);
        }

        /// <summary>
        /// Cuts from the dash to the end, using the values stored by the last FormatInstruction
        /// call. With the numbers above, Remove(7, 13 - 8 + 1 = 6) leaves "BONSAVE".
        /// </summary>
        private string nettFormatStr(string formatStr)
        {
            return formatStr.Remove(positionOfFormatInstruction - 1, lengthOfFormatStr - positionOfFormatInstruction + 1);
        }

        #endregion
        
        #region Product Conditions

        /// <summary>
        /// Wraps only the first Product coded BONCAP or FEDBDOOR, so the list has either no entry
        /// or one. The XPath is absolute, so the match is searched across every contract in the
        /// quote.
        /// </summary>
        public IList<XmlReportingContext> WhenEssentialCoverSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[@ProductCode='BONCAP' or @ProductCode='FEDBDOOR']";
            XPathExpression xPathSubs = context.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = context.XPath.Select(xPathSubs);

            // The if, rather than while, stops at one entry even when several contracts carry
            // matching products.
            if (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }

            return contextList;
        }

        /// <summary>
        /// Same one-or-none pattern for the codes FEDMCORE, FEDMENTRYZONE and BONESSENTIAL.
        /// </summary>
        public IList<XmlReportingContext> WhenHospitalPlanSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[@ProductCode='FEDMCORE' or @ProductCode='FEDMENTRYZONE' or @ProductCode='BONESSENTIAL']";
            XPathExpression xPathSubs = context.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = context.XPath.Select(xPathSubs);

            if (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }

            return contextList;
        }

        /// <summary>
        /// One-or-none list for the first Product among BONSAVE, FEDMSAVER, FEDMENTRYSAVER and
        /// BONCLASSIC. AdditionalBenefits tests the same four codes.
        /// </summary>
        public IList<XmlReportingContext> WhenSavingsPlanSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[@ProductCode='BONSAVE' or @ProductCode='FEDMSAVER' or @ProductCode='FEDMENTRYSAVER' or @ProductCode='BONCLASSIC']";
            XPathExpression xPathSubs = context.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = context.XPath.Select(xPathSubs);

            if (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }

            return contextList;
        }

        /// <summary>
        /// One-or-none list for five codes: BONPRIMARY, BONSTANDARD, FEDMBASIS, FEDMSTANDARD and
        /// FEDMSTANDARDNET.
        /// </summary>
        public IList<XmlReportingContext> WhenStandardCoverSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[@ProductCode='BONPRIMARY' or @ProductCode='BONSTANDARD' or @ProductCode='FEDMBASIS' or @ProductCode='FEDMSTANDARD' or @ProductCode='FEDMSTANDARDNET']";
            // Compiles and selects on XMLRootContext's navigator instead of the supplied
            // context's, unlike the other When... methods. The new context still takes the
            // supplied context as its parent.
            XPathExpression xPathSubs = XMLRootContext.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = XMLRootContext.XPath.Select(xPathSubs);

            if (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }

            return contextList;
        }

        /// <summary>
        /// One-or-none list for BONCOMP or FEDMPLUS.
        /// </summary>
        public IList<XmlReportingContext> WhenHighCoverSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[@ProductCode='BONCOMP' or @ProductCode='FEDMPLUS']";
            XPathExpression xPathSubs = context.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = context.XPath.Select(xPathSubs);

            if (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }

            return contextList;
        }
        #endregion

        /// <summary>
        /// Turns a numeric title code into a localized title from ReportResources.
        /// </summary>
        private string GetTitleText(string titleID, string titleText)
        {
            string title;
            switch (titleID)
            {
                // Codes "0" to "6" map to the stock titles; the comparison is an exact string
                // match, so " 1" or "01" falls through to the default.
                case "0":
                    title = ReportResources.ttl_Mr;
                    break;
                case "1":
                    title = ReportResources.ttl_Mrs;
                    break;
                case "2":
                    title = ReportResources.ttl_Miss;
                    break;
                case "3":
                    title = ReportResources.ttl_Ms;
                    break;
                case "4":
                    title = ReportResources.ttl_Prof;
                    break;
                case "5":
                    title = ReportResources.ttl_Dr;
                    break;
                case "6":
                    title = ReportResources.ttl_Rev;
                    break;
                // Any other code, including the empty string returned when TitleID is missing,
                // uses the free text from TitleText unchanged.
                default:
                    title = titleText;
                    break;
            }
            return title;
        }

        /// <summary>
        /// Returns one context per Client node, in document order, so each client appears once even
        /// when it is a member of several products.
        /// </summary>
        public IList<XmlReportingContext> MemberDetail(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // The XPath "=" between ClientID and a node-set is true when any Member ClientID in
            // any product matches. A client is therefore kept if it is a member anywhere in the
            // quote.
            string xpathSubs = "/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/Products/Product/Members/Member/ClientID]";
            XPathExpression xPathSubs = context.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = context.XPath.Select(xPathSubs);

            while (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
            }
            return contextList;
        }

        #region MemberDetail

        /// <summary>
        /// Reads the fields relative to the context node, so the context must sit on a Client node
        /// such as one from MemberDetail. formatStr is not used.
        /// </summary>
        public string MemberName(XmlReportingContext context, string formatStr)
        {
            StringBuilder memberDetails = new StringBuilder();
            string titleText = ReportUtils.GetXMLStringValue(context.XPath, "TitleText", "");
            string titleID = ReportUtils.GetXMLStringValue(context.XPath, "TitleID", "");
            string title = GetTitleText(titleID, titleText);
            string firstNames = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");
            // Empty parts still keep their separating spaces. For example, no title and no first
            // names with surname "Smith" gives "  Smith".
            memberDetails.AppendFormat("{0} {1} {2}", title, firstNames, surname);

            return memberDetails.ToString();
        }

        #endregion

        #region MajorMedical
        /// <summary>
        /// The dash-and-format handling here only updates the shared formatInstruction; the value
        /// returned is the raw element text.
        /// </summary>
        public string MajorExpenseLimit(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            // IsAfrikaans selects the "_Afr" variant of the element, so each language needs its
            // own element in the XML.
            string LimitStr = IsAfrikaans ? "Limit_Afr" : "Limit";
            // The path starts with "..", so it finds a matching Product only when the context
            // node's parent holds the Product elements, as it does for a Product context from the
            // When... methods.
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, LimitStr);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            // A missing node and an empty element both read as "", and both give NA.
            if (_val != string.Empty) { return _val; }


            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads ReimbursementRate or ReimbursementRate_Afr from the first MajorMedicalExpense of
        /// the coded product. It returns NA when the text is empty.
        /// </summary>
        public string ReimbursementRate(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string ReimbursementRateStr = IsAfrikaans ? "ReimbursementRate_Afr" : "ReimbursementRate";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, ReimbursementRateStr);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Same lookup under MajorMedicalExpense, reading Provider or Provider_Afr.
        /// </summary>
        public string Provider(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string ProviderStr = IsAfrikaans ? "Provider_Afr" : "Provider";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, ProviderStr);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Has no Afrikaans variant: it always reads TakeHomeMedication, whatever the report
        /// language.
        /// </summary>
        public string TakeHomeMedication(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
             
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, "TakeHomeMedication");
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads PostHospTreatment, which also has no language variant, from the sibling Product
        /// named by the code.
        /// </summary>
        public string PostHospTreatment(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, "PostHospTreatment");
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads MaternityCareEtc from the coded product's major medical expense. It returns NA
        /// when the text is empty.
        /// </summary>
        public string MaternityCareEtc(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/MajorMedicalExpenses/MajorMedicalExpense/{1}", xpathSubstring, "MaternityCareEtc");
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }
        #endregion

        #region Oncology
        /// <summary>
        /// Same pattern under OncologyBenefits/OncologyBenefit, reading ChemoAndRadiotherapy. The
        /// result does not depend on the language.
        /// </summary>
        public string ChemoAndRad(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/OncologyBenefits/OncologyBenefit/{1}", xpathSubstring, "ChemoAndRadiotherapy");
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads BiologicalDrugs from the oncology benefit. The stripped format is stored but not
        /// applied to the text.
        /// </summary>
        public string BioDrugs(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/OncologyBenefits/OncologyBenefit/{1}", xpathSubstring, "BiologicalDrugs");
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }
        #endregion

        #region ChronicMedication
        /// <summary>
        /// Reads from ChronicMedCosts/ChronicMedCost, taking PMBCover or PMBCover_Afr by language.
        /// </summary>
        public string PMBCover(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string PMBCoverVal = IsAfrikaans ? "PMBCover_Afr" : "PMBCover";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/ChronicMedCosts/ChronicMedCost/{1}", xpathSubstring, PMBCoverVal);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Does not split on a dash, so the argument goes into the XPath as it is; "CODE-#,##0"
        /// would search for that whole string as the product code. It also leaves formatInstruction
        /// untouched.
        /// </summary>
        public string Formulary(XmlReportingContext context, string xpathSubstring)
        {
            string FormularyVal = "Formulary";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/ChronicMedCosts/ChronicMedCost/{1}", xpathSubstring, FormularyVal);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads AdditionalCovered or AdditionalCovered_Afr for the coded product's chronic
        /// medication cover.
        /// </summary>
        public string AdditionalCover(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string AdditionalCoveredVal = IsAfrikaans ? "AdditionalCovered_Afr" : "AdditionalCovered";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/ChronicMedCosts/ChronicMedCost/{1}", xpathSubstring, AdditionalCoveredVal);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads AnnualLimit or its "_Afr" variant as text; unlike the numeric methods below, no
        /// format is applied.
        /// </summary>
        public string AnnualLimit(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string AnnualLimitVal = IsAfrikaans ? "AnnualLimit_Afr" : "AnnualLimit";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/ChronicMedCosts/ChronicMedCost/{1}", xpathSubstring, AnnualLimitVal);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Reads DesignatedServProv or DesignatedServProv_Afr from ChronicMedCost. It returns NA
        /// when the text is empty.
        /// </summary>
        public string ServiceProvider(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string ServiceProviderVal = IsAfrikaans ? "DesignatedServProv_Afr" : "DesignatedServProv";
            string xpath = string.Format("../Product[@ProductCode='{0}']/Members/Member/ChronicMedCosts/ChronicMedCost/{1}", xpathSubstring, ServiceProviderVal);
            string _val = ReportUtils.GetXMLStringValue(context.XPath, xpath, "");

            if (_val != string.Empty) { return _val; }

            return ReportResources.NA.ToString();
        }
        #endregion

        #region AdditionalBenefits

        /// <summary>
        /// Uses an absolute path, so the context node does not matter here; only the product code
        /// chooses the node.
        /// </summary>
        public string AnnualisedInsuredCover(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
             string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/OutOfHospitalExtBenefit", xpathSubstring);

            int? _val = ReportUtils.GetXMLIntValue(context.XPath, xpath);
            // A lifted comparison with null is false, so both a missing value and zero or less
            // give NA.
            if(_val > 0 && _val != null)
            {
                // Formats with the shared formatInstruction. For example, 12000 with "#,##0" gives
                // "12,000" under an English culture, and with an empty format it gives "12000".
                return _val.Value.ToString(formatInstruction);
            }

            return ReportResources.NA.ToString();
        }

        /// <summary>
        /// Takes the argument without dash handling and reports Yes when a Product with that exact
        /// code exists anywhere in the quote, otherwise NA.
        /// </summary>
        public string WellnessScreeningBenefits(XmlReportingContext context, string xpathSubstring)
        {
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']", xpathSubstring);
            bool _val = ReportUtils.NodeExist(context.XPath, xpath);
            
            if (!_val) { return ReportResources.NA; }

            return ReportResources.Yes.ToString();
        }

        #endregion

        #region BlueDoorCondition

        /// <summary>
        /// Checks only that the coded product exists. It then returns a fixed resource text, so the
        /// format part is parsed but has no effect on the output.
        /// </summary>
        public string AnnualisedInsuredCover2(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']", xpathSubstring);

            bool _val = ReportUtils.NodeExist(context.XPath, xpath);

            if (!_val) { return ReportResources.NA; }

            return ReportResources.BlueDoorContrServProviders;
        }
        /// <summary>
        /// Same existence test as AnnualisedInsuredCover2, but it returns the Yes resource.
        /// </summary>
        public string AnnualisedInsuredCover4(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']", xpathSubstring);

            bool _val = ReportUtils.NodeExist(context.XPath, xpath);

            if (!_val) { return ReportResources.NA; }

            return ReportResources.Yes;
        }
        #endregion

        #region BonCapCondition

        /// <summary>
        /// Existence test that returns the BonCapNetwork resource text for a present product.
        /// </summary>
        public string AnnualisedInsuredCover3(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']", xpathSubstring);

            bool _val = ReportUtils.NodeExist(context.XPath, xpath);

            if (!_val) { return ReportResources.NA; }
            return ReportResources.BonCapNetwork;
        }
        /// <summary>
        /// Reads the INNetworkBenefit integer from the coded product's first network GP benefit. A
        /// missing value, or one of zero or less, gives NA.
        /// </summary>
        public string AnnualisedINNetworkBenefit(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/NetworkGPBens/NetworkGPBen/INNetworkBenefit", xpathSubstring);
            int? _val = ReportUtils.GetXMLIntValue(context.XPath, xpath);
            if (_val > 0 && _val != null)
            {
                return _val.Value.ToString(formatInstruction);
            }

            return ReportResources.NA;
        }
        /// <summary>
        /// Counterpart of the in-network lookup for OUTNetworkBenefit, with the same NA rule and
        /// the same shared format.
        /// </summary>
        public string AnnualisedOUTNetworkBenefit(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/NetworkGPBens/NetworkGPBen/OUTNetworkBenefit", xpathSubstring);
            int? _val = ReportUtils.GetXMLIntValue(context.XPath, xpath);
            if (_val > 0 && _val != null)
            {
                return _val.Value.ToString(formatInstruction);
            }

            return ReportResources.NA; 
        }

        #endregion

        #region MultiKeyGroup

        /// <summary>
        /// Chooses between two fixed texts by product group when the product exists, and returns NA
        /// when it does not.
        /// </summary>
        public string AdditionalBenefits(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']", xpathSubstring);

            bool _val = ReportUtils.NodeExist(context.XPath, xpath);

            if (_val)
            { 
                // Tests the built path string, not the XML, so any code containing one of these
                // four tokens gets the benefits-and-limit text.
                if(xpath.Contains("BONSAVE") || xpath.Contains("BONCLASSIC") || xpath.Contains("FEDMENTRYSAVER") || xpath.Contains("FEDMSAVER"))
                {
                    return ReportResources.SubjectToBenefitsAndLimit;
                }
                return ReportResources.SubjectToLimits; 
            }

            return ReportResources.NA;
        }

        /// <summary>
        /// Adds the member's annual savings cover to that of all dependants, with no IncludeInQuote
        /// filter, unlike the premium totals below.
        /// </summary>
        public string AnnualisedSavingsBenefit(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpathDate = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/Savings/AnnualCover", xpathSubstring);
            // Starts with "+" so that, appended to the first path, it forms one XPath sum
            // expression: member 5000 plus dependants 2000 and 1000 evaluates to 8000.
            string xpathDepends = string.Format("+sum(/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/Dependants/Dependant/Savings/AnnualCover)", xpathSubstring);

            // In XPath the member term converts only the first AnnualCover node to a number. A
            // missing member element becomes NaN, which makes the whole sum NaN; what the integer
            // reader makes of that depends on ReportUtils.GetXMLIntValue.
            int? _val = ReportUtils.GetXMLIntValue(context.XPath, xpathDate + xpathDepends);
            if(_val > 0 && _val != null)
            {
                return _val.Value.ToString(formatInstruction);
            }
            return ReportResources.NA;

        }
        #endregion

        #region Threshold
        /// <summary>
        /// Reads the coded product's member Threshold by absolute path and formats it when
        /// positive. Otherwise it returns NA.
        /// </summary>
        public string ThresholdLevel(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[@ProductCode='{0}']/Members/Member/Threshold", xpathSubstring);

            int? _val = ReportUtils.GetXMLIntValue(context.XPath, xpath);
            if (_val > 0 && _val != null)
            {
                return _val.Value.ToString(formatInstruction);
            }
            return ReportResources.NA;
        }
        #endregion

        /// <summary>
        /// Never returns NA: a null result becomes 0 and is still formatted, so an absent product
        /// shows as "0" in the chosen format.
        /// </summary>
        public string Premium(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            // The member premium plus the premiums of dependants marked IncludeInQuote='True'. For
            // example, 1000.5 plus an included 500, with an excluded 300 ignored, gives 1500.5.
            string xpath = string.Format("../Product[@ProductCode ='{0}']/Members/Member/Premium" +
                                          "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/Premium)",
                                          xpathSubstring);
            double _val;
            double? xmlResult = ReportUtils.GetXMLDoubleValue(context.XPath, xpath);
            // Only a null from the reader is replaced with 0; any other double, including NaN,
            // passes through to formatting.
            _val = xmlResult.HasValue ? (double)xmlResult : 0;

            return _val.ToString(formatInstruction);
        }
        /// <summary>
        /// Same sum as Premium but over the LJP/Premium elements. It shows "0" in the current
        /// format when the reader yields null.
        /// </summary>
        public string Penalty(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode ='{0}']/Members/Member/LJP/Premium" +
                                          "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/LJP/Premium)",
                                          xpathSubstring);
            double _val;
            double? xmlResult = ReportUtils.GetXMLDoubleValue(context.XPath, xpath);
            _val = xmlResult.HasValue ? (double)xmlResult : 0;

            return _val.ToString(formatInstruction);
        }
        /// <summary>
        /// Sums the member's Savings/Amount with the amounts of included dependants, and uses the
        /// same zero fallback as Premium.
        /// </summary>
        public string Savings(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            string xpath = string.Format("../Product[@ProductCode ='{0}']/Members/Member/Savings/Amount" +
                               "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/Savings/Amount)",
                               xpathSubstring);
            double _val;
            double? xmlResult = ReportUtils.GetXMLDoubleValue(context.XPath, xpath);
            _val = xmlResult.HasValue ? (double)xmlResult : 0;

            return _val.ToString(formatInstruction);
        }
        /// <summary>
        /// Combines the premium, savings and LJP sums in a single XPath, so there is one null check
        /// for the whole total.
        /// </summary>
        public string TotPrem(XmlReportingContext context, string xpathSubstring)
        {
            formatInstructionExists = FormatInstructionExists(xpathSubstring, "-");
            if (formatInstructionExists)
            {
                formatInstruction = String.Empty;
                formatInstruction = FormatInstruction(xpathSubstring, "-");
                xpathSubstring = nettFormatStr(xpathSubstring);
            }
            // Because each member term is a bare path, a member lacking Savings/Amount or
            // LJP/Premium turns the entire expression into NaN in XPath. The total is therefore
            // not the same as adding the three separate results.
            string xpath = string.Format("../Product[@ProductCode ='{0}']/Members/Member/Premium" +
                                          "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/Premium)" +
                                          "+../Product[@ProductCode ='{0}']/Members/Member/Savings/Amount" +
                                          "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/Savings/Amount)" +
                                          "+../Product[@ProductCode ='{0}']/Members/Member/LJP/Premium" +
                                          "+sum(../Product[@ProductCode ='{0}']/Members/Member/Dependants/Dependant[IncludeInQuote='True']/LJP/Premium)",
                                          xpathSubstring);
            double _val;
            double? xmlResult = ReportUtils.GetXMLDoubleValue(context.XPath, xpath);
            _val = xmlResult.HasValue ? (double)xmlResult : 0;

            return _val.ToString(formatInstruction);
        }

        /// <summary>
        /// Returns the number of people as text; fmtString is not used, and the collected context
        /// list is not returned.
        /// </summary>
        public string FamilySize(XmlReportingContext context, string fmtString)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Starts at 1 to count the main member, so two dependant clients give "3".
            int count = 1;
            // Product[1] is the first Product under each Products element, so with several
            // contracts the dependants of each contract's first product are all counted.
            string xpathSubs = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/DependantClients/Client";
            XPathExpression xPathSubs = XMLRootContext.XPath.Compile(xpathSubs);
            XPathNodeIterator xPathSubsNodeIter = XMLRootContext.XPath.Select(xPathSubs);
            while (xPathSubsNodeIter.MoveNext())
            {
                contextList.Add(new XmlReportingContext(xPathSubsNodeIter.Current.Clone(), context));
                count++;
            }
            return count.ToString();
        }

        /// <summary>
        /// Returns the full name of a Product that has no Active child element.
        /// </summary>
        public string CoverOptionChosen(XmlReportingContext context, string formatStr)
        {
            // formatStr goes in the third argument of GetXMLStringValue, the place the other calls
            // here fill with an empty string.
            string _val = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/ProductFullName", formatStr);
            return _val;
        }

    }
}
