/*
 * Supplies the data callbacks of a quote report built on FrontOfficeReport: string methods return
 * formatted field text, list methods return zero or more child XmlReportingContext objects, and
 * three methods return pie charts or null. Values come by XPath from the quote XML through
 * XMLRootContext. Cover groups, benefit names and rationale texts come from a PackagesDataSet that
 * the first constructor loads into static fields shared by all instances. Child contexts pass
 * state onward through Parameters keys and ContextObject, so each reader depends on the method
 * that built its context. InitializeReport must run before QuoteVersionNo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using System.Resources;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reference.Shared;
using System.Data;

namespace EvvaRex.SalesGear.Reporting.RAT
{
    /// <summary>
    /// Instance state is small: the resource manager, CommonFunctions and the admin flag.
    /// Everything loaded from the package database sits in static fields, so every Report in the
    /// process reads the same tables. The quote itself is reached through the inherited
    /// XMLRootContext and IsAfrikaans members.
    /// </summary>
    public class Report : FrontOfficeReport
    {
        /// <summary>
        /// Created in InitializeReport and null before it runs; QuoteVersionNo is the only member
        /// here that reads it.
        /// </summary>
        protected ReportFunctions CommonFunctions { get; private set; }

        /// <summary>
        /// Shared cache of the package database tables. Its null test in the constructor decides
        /// whether a load happens, so only the first Report constructed in the process reads the
        /// database. Later instances reuse these rows for cover groups, benefit names, rationales
        /// and rationale options.
        /// </summary>
        static PackagesDataSet dsPackages = null;
        /// <summary>
        /// The four table adapters are static because they are created and used only during that
        /// one-time load; no other method here calls them.
        /// </summary>
        static PackagesDataSetTableAdapters.CoverGroupTableAdapter coverGroupAdapter = null;
        static PackagesDataSetTableAdapters.RationaleTableAdapter rationaleAdapter = null;
        static PackagesDataSetTableAdapters.RationaleOptionTableAdapter rationaleOptionsAdapter = null;
        static PackagesDataSetTableAdapters.BenefitNameTableAdapter benefitNameAdapter = null;
        /// <summary>
        /// Looks up report resource strings by keys that come from the quote XML, such as
        /// RiskModelPerRelationship and TermType values, where a fixed ReportResources property
        /// cannot be named in advance.
        /// </summary>
        ResourceManager resMgr = null;
        /// <summary>
        /// Copied from AdminSystem.IsAdminSystem in InitializeReport and false until then;
        /// QuoteVersionNo adds an admin marker when it is set.
        /// </summary>
        bool _isAdminSystem;

        /// <summary>
        /// Passes the quote XML and culture to the base report, then makes sure the static package
        /// tables are loaded. An exception from an adapter while filling propagates out of this
        /// constructor to the caller.
        /// </summary>
        public Report(string xml, string Culture)
            : base(xml, Culture)
        {
            this.resMgr = ReportResources.ResourceManager;
            // Only the first construction takes this branch. dsPackages is assigned inside it, so
            // later instances see a non-null cache and skip all database work.
            if (dsPackages == null)
            {
                // Builds one connection string from the PackagesConnectionString setting with a
                // Jet OLE DB database password clause appended after a semicolon; every adapter
                // below receives this same string.
                string connectionString = string.Format("{0};JET OLEDB:Database Password=<db-password>",Properties.Settings.Default.PackagesConnectionString);
                // Each adapter's connection string is replaced at run time so that all four
                // adapters read from the same database with the same options.
                rationaleAdapter = new PackagesDataSetTableAdapters.RationaleTableAdapter();
                rationaleAdapter.Connection.ConnectionString = connectionString;

                rationaleOptionsAdapter = new PackagesDataSetTableAdapters.RationaleOptionTableAdapter();
                rationaleOptionsAdapter.Connection.ConnectionString = connectionString;

                coverGroupAdapter = new PackagesDataSetTableAdapters.CoverGroupTableAdapter();
                coverGroupAdapter.Connection.ConnectionString = connectionString;

                benefitNameAdapter = new PackagesDataSetTableAdapters.BenefitNameTableAdapter();
                benefitNameAdapter.Connection.ConnectionString = connectionString;
                
                // The finally block runs whether or not a Fill throws; it closes the Rationale
                // adapter's connection, and any exception still leaves the constructor.
                try
                {
                    
                    // Parent tables are filled before the tables reached from them: CoverGroup
                    // before BenefitName and Rationale before RationaleOption. The relation
                    // accessors GetBenefitNameRows and GetRationaleOptionRows, used later,
                    // navigate from these parents.
                    dsPackages = new PackagesDataSet();
                    coverGroupAdapter.Fill(dsPackages.CoverGroup);
                    benefitNameAdapter.Fill(dsPackages.BenefitName);
                    rationaleAdapter.Fill(dsPackages.Rationale);
                    rationaleOptionsAdapter.Fill(dsPackages.RationaleOption);
                }
                finally
                {
                    rationaleAdapter.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs the base initialisation first, then prepares per-report state: the shared
        /// ReportFunctions helper, a bank-specific image path and the admin flag. QuoteVersionNo
        /// uses CommonFunctions and _isAdminSystem, so this must run before that method is called.
        /// </summary>
        protected override void InitializeReport()
        {
            base.InitializeReport();

            this.CommonFunctions = new EvvaRex.SalesGear.Reporting.Common.ReportFunctions();

            // An absent BrokerType element yields the empty default, which is handled like any
            // non-bank broker.
            string brokerType = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, 
                "/Quote/Preparer/BrokerDetails/BrokerType", "");
            // The comparison is exact and case-sensitive, so only the literal value Bank selects
            // the bank branch.
            bool isbank = (brokerType == "Bank");
            string sBrokerPath = "";
            if (isbank)
            {
                //For Bank Doc
                string sbroker = EvvaRex.SalesGear.Reporting.Core.ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                    "/Quote/Preparer/BrokerDetails/BankBroker", "");

                // The verbatim string keeps a single backslash. For a BankBroker value of Alpha
                // the path becomes Banks\Alpha, and an empty BankBroker still gives Banks\ with
                // nothing after it.
                sBrokerPath = @"Banks\" + sbroker;

                // ImagePath is changed only for bank brokers; for other brokers it keeps its
                // earlier value.
                this.ImagePath = sBrokerPath;
            }
            _isAdminSystem = AdminSystem.IsAdminSystem;
        }
        /// <summary>
        /// Returns a one-element list holding the incoming context.
        /// </summary>
        public IList<XmlReportingContext> FrontPage(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            string color = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/OutputOptions/Colour", "");
            if (color == "True")
            {
                results.Add(context);
                return results;
            }
            else
            {
                results.Add(context);
                return results;
            }
        }

        /// <summary>
        /// Builds the display name of the first contracting party. The XPath predicate compares
        /// ClientID with a node-set, which in XPath is true when it equals any ContractingParty
        /// ClientID. The first such client in document order is used even when several contracts or
        /// parties exist, and an empty string is returned when no client matches.
        /// </summary>
        public string FirstContractingParty(XmlReportingContext context, string fmtString)
        {
            string xclientPath = "/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/ContractingParties/ContractingParty/ClientID]";
            XPathExpression exp = context.XPath.Compile(xclientPath);
            XPathNodeIterator it = context.XPath.Select(exp);
            if (it.MoveNext())
            {
                // Clients whose ClientType attribute is NonNatural are named by FullName alone,
                // with no title or name parts.
                string clientType = ReportUtils.GetXMLStringValue(it.Current, "@ClientType", "");
                if (clientType == "NonNatural")
                    return ReportUtils.GetXMLStringValue(it.Current, "FullName", "");
                string title = ReportUtils.GetXMLStringValue(it.Current, "TitleText", "");
                string titleId = ReportUtils.GetXMLStringValue(it.Current, "TitleID", "");
                string sTitle;

                // TitleID codes 0 to 6 select localised title resources. Any other value,
                // including a missing TitleID read as empty, falls back to the free-text
                // TitleText. LifeCoveredName and FormatClientName hold their own copies of this
                // mapping, so a change here does not reach them.
                switch (titleId)
                {
                    case "0":
                        sTitle = ReportResources.ttl_Mr;
                        break;
                    case "1":
                        sTitle = ReportResources.ttl_Mrs;
                        break;
                    case "2":
                        sTitle = ReportResources.ttl_Miss;
                        break;
                    case "3":
                        sTitle = ReportResources.ttl_Ms;
                        break;
                    case "4":
                        sTitle = ReportResources.ttl_Prof;
                        break;
                    case "5":
                        sTitle = ReportResources.ttl_Dr;
                        break;
                    case "6":
                        sTitle = ReportResources.ttl_Rev;
                        break;
                    default:
                        sTitle = title;
                        break;
                }
                string firstNames = ReportUtils.GetXMLStringValue(it.Current, "FirstNames", "");
                string surname = ReportUtils.GetXMLStringValue(it.Current, "Surname", "");
                // Parts are joined with single spaces even when empty: a client with no title
                // gives a leading space before the first names and surname.
                return String.Format("{0} {1} {2}", sTitle, firstNames, surname);
            }

            return String.Empty;

        }

        /// <summary>
        /// Parses QuoteDate with DateTime.Parse under the current culture and reformats it with
        /// formatStr. A missing QuoteDate is read as an empty string, which DateTime.Parse rejects
        /// with a FormatException.
        /// </summary>
        public string QuotationDate(XmlReportingContext context, string formatStr)
        {
            string dateString = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/QuoteDate", "");
            DateTime date = DateTime.Parse(dateString);
            return date.ToString(formatStr);
        }

        /// <summary>
        /// Reads the preparer from the root quote, not from the passed context, and returns first
        /// names and surname separated by one space.
        /// </summary>
        public string PreparerName(XmlReportingContext context, string fmtString)
        {
            string firstNames = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            StringBuilder outputText = new StringBuilder();

            outputText.AppendFormat("{0} {1}", firstNames, surname);

            return outputText.ToString();
        }

        /// <summary>
        /// Builds a multi-line adviser block in which each line ends with a newline character.
        /// Brokerage, e-mail and FAIS number lines appear only when their values are non-empty,
        /// while the name line and the telephone line are written in every case.
        /// </summary>
        public string AdviserDetails(XmlReportingContext context, string formatStr)
        {
            string firstNames = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            string brokerage = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerageName", "");
            string tel = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/ContactNumbers/ClientContactNumber/ContactNumber", "");
            string email = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/EMailAddresses/ClientEMailAddress/Address", "");
            string faisNo = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FAISNo", "");
            StringBuilder outputText = new StringBuilder();

            if (brokerage != string.Empty)
            {
                outputText.AppendFormat("{0}\n", brokerage);
            }
            outputText.AppendFormat("{0} {1}\n", firstNames, surname);
            // The telephone line is written even when no number is found, giving the literal
            // prefix +27 (0) followed by nothing. Example: with brokerage and e-mail empty, a
            // number 21 555 0100 and FAIS number 1234, the lines are the name, +27 (0) 21 555
            // 0100, and the FAISNumber label, a colon and 1234.
            outputText.AppendFormat("+27 (0) {0}\n", tel);
            if (email != string.Empty)
            {
                outputText.AppendFormat("{0}\n", email);
            }
            if (faisNo != string.Empty)
            {
                outputText.AppendFormat("{0}: {1}\n", ReportResources.FAISNumber, faisNo);
            }


            return outputText.ToString();
        }

        public IList<XmlReportingContext> NotFrontPage(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            string template = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/OutputOptions/Colour", "");
            return results;
        }

        /// <summary>
        /// Returns the preparer's name line, followed by the brokerage line when a brokerage is
        /// present. The order is the reverse of AdviserDetails, and each line ends with a newline.
        /// </summary>
        public string AdviserNameAndBrokerage(
            XmlReportingContext context,
            string formatStr)
        {
            string firstNames = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
            string brokerage = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerageName", "");
            StringBuilder outputText = new StringBuilder();

            outputText.AppendFormat("{0} {1}\n", firstNames, surname);
            if (brokerage != string.Empty)
            {
                outputText.AppendFormat("{0}\n", brokerage);
            }

            return outputText.ToString();
        }

        /// <summary>
        /// Upper-cases the result of LifeCoveredName with the current culture's rules; an empty
        /// name stays empty.
        /// </summary>
        public string LifeCoveredNameUpperCase(
            XmlReportingContext context,
            string formatStr)
        {
            return this.LifeCoveredName(context, formatStr).ToUpper();
        }

        /// <summary>
        /// Names the first client, in document order, whose ClientID matches a life covered of any
        /// product flagged IsProduct='True'. The flag is compared as text, so a lower-case true
        /// does not match. Unlike FirstContractingParty there is no NonNatural branch, so such a
        /// client is still built from title, first names and surname.
        /// </summary>
        public string LifeCoveredName(XmlReportingContext context, string formatStr)
        {
            string xclientPath = "/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/Products/Product[IsProduct='True']/LifeCovereds/LifeCovered/ClientID]";
            XPathExpression exp = context.XPath.Compile(xclientPath);
            XPathNodeIterator it = context.XPath.Select(exp);
            if(it.MoveNext())
            {
                string title = ReportUtils.GetXMLStringValue(it.Current, "TitleText", "");
                string titleId = ReportUtils.GetXMLStringValue(it.Current, "TitleID", "");
                string sTitle;
                switch (titleId)
                {
                    case "0":
                        sTitle = ReportResources.ttl_Mr;
                        break;
                    case "1":
                        sTitle = ReportResources.ttl_Mrs;
                        break;
                    case "2":
                        sTitle = ReportResources.ttl_Miss;
                        break;
                    case "3":
                        sTitle = ReportResources.ttl_Ms;
                        break;
                    case "4":
                        sTitle = ReportResources.ttl_Prof;
                        break;
                    case "5":
                        sTitle = ReportResources.ttl_Dr;
                        break;
                    case "6":
                        sTitle = ReportResources.ttl_Rev;
                        break;
                    default:
                        sTitle = title;
                        break;
                }
                string firstNames = ReportUtils.GetXMLStringValue(it.Current, "FirstNames", "");
                string surname = ReportUtils.GetXMLStringValue(it.Current, "Surname", "");
                return String.Format("{0} {1} {2}", sTitle, firstNames, surname);
            }

            return String.Empty;
        }

        /// <summary>
        /// Uses the DOB of the first Client element in the quote, whichever client that is, and
        /// formats it with formatStr. An absent DOB makes DateTime.Parse throw a FormatException on
        /// the empty string.
        /// </summary>
        public string ClientDOB(XmlReportingContext context, string formatStr)
        {
            string dateString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Clients/Client/DOB", "");
            DateTime date = DateTime.Parse(dateString);
            return date.ToString(formatStr);
        }

        /// <summary>
        /// Moves the report onto the Recommendations node of the first RiskAdviceClient. The child
        /// context holds a cloned navigator, so it stays on that node after the iterator is
        /// discarded. WithFinancialNeeds, WithCoverRequired and the other predicates below use
        /// relative Recommendation paths and so expect a context positioned here. Returns an empty
        /// list when the quote has no Recommendations node.
        /// </summary>
        public IList<XmlReportingContext> NeedsAndCoverChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            string xPath = "/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations";
            XPathExpression expr = context.XPath.Compile(xPath);
            XPathNodeIterator it = context.XPath.Select(expr);
            if (it.MoveNext())
            {
                results.Add(new XmlReportingContext(it.Current.Clone(), (BaseReportingContext)context));
            }
            return results;
        }

        /// <summary>
        /// Returns the context once when at least one Recommendation has ShortFall above zero.
        /// XPath compares the text as a number, so a missing or non-numeric ShortFall does not
        /// qualify; the Active flag is not consulted here.
        /// </summary>
        public IList<XmlReportingContext> WithFinancialNeeds(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            XPathExpression expr = context.XPath.Compile("Recommendation[ShortFall>0]");
            XPathNodeIterator it = context.XPath.Select(expr);
            if (it.MoveNext())
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Returns the context once when any Recommendation with CoverRequired above zero is
        /// active. A null result from GetXMLBoolValue is turned into true by the ?? operator, so it
        /// counts as active, and the loop stops at the first active match.
        /// </summary>
        public IList<XmlReportingContext> WithCoverRequired(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            XPathExpression expr = context.XPath.Compile("Recommendation[CoverRequired>0]");

            XPathNodeIterator it = context.XPath.Select(expr);
            while (it.MoveNext())
            {
                if (ReportUtils.GetXMLBoolValue(it.Current, "Active") ?? true)
                {
                    results.Add(context);
                    break;
                }
            }
            return results;
        }

        /// <summary>
        /// Runs the same test as WithCoverRequired and returns the context only when it fails, so
        /// for any one context exactly one of the two methods returns a non-empty list.
        /// </summary>
        public IList<XmlReportingContext> WithNoCoverRequired(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            XPathExpression expr = context.XPath.Compile("Recommendation[CoverRequired>0]");
            XPathNodeIterator it = context.XPath.Select(expr);
            bool reportRequired = false;
            while (it.MoveNext())
            {
                if (ReportUtils.GetXMLBoolValue(it.Current, "Active") ?? true)
                {
                    reportRequired = true;
                    break;
                }
            }

            if (!reportRequired)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Returns the context only when no Recommendation has a shortfall and at least one has
        /// ShortFall equal to zero with CoverRequired above zero. Example: pairs (0, 500000) and
        /// (0, 0) qualify; add a third Recommendation with ShortFall 10 and the result is empty.
        /// </summary>
        public IList<XmlReportingContext> CoverSelectedAndNoFinancialNeeds(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<XmlReportingContext> needing = this.WithFinancialNeeds(context);
            if (needing.Count == 0)
            {
                XPathExpression expr = context.XPath.Compile("Recommendation[ShortFall=0 and CoverRequired>0]");
                XPathNodeIterator it = context.XPath.Select(expr);
                if (it.MoveNext())
                {
                    results.Add(context);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the context when some Recommendation has a positive ShortFall together with a
        /// CoverRequired of zero; Active is not checked.
        /// </summary>
        public IList<XmlReportingContext> NeedsButNoCoverChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<XmlReportingContext> needing = this.WithFinancialNeeds(context);
            if (needing.Count > 0)
            {
                XPathExpression expr = context.XPath.Compile("Recommendation[ShortFall>0 and CoverRequired=0]");
                XPathNodeIterator it = context.XPath.Select(expr);
                if (it.MoveNext())
                {
                    results.Add(context);
                }
            }
            return results;
        }

        

        /// <summary>
        /// Returns the context when CoverSelectedAndNoFinancialNeeds returns nothing and some
        /// Recommendation has both ShortFall and CoverRequired equal to zero. Because the gate is
        /// that other method rather than a shortfall test, this can return the context together
        /// with NeedsButNoCoverChosen. One Recommendation with ShortFall 10 and CoverRequired 0
        /// plus another with both zero satisfies both.
        /// </summary>
        public IList<XmlReportingContext> NoFinancialNeedsAndNoCover(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<XmlReportingContext> needing = this.CoverSelectedAndNoFinancialNeeds(context);
            if (needing.Count == 0)
            {
                XPathExpression expr = context.XPath.Compile("Recommendation[ShortFall=0 and CoverRequired=0]");
                XPathNodeIterator it = context.XPath.Select(expr);
                if (it.MoveNext())
                {
                    results.Add(context);
                }
            }
            return results;
        }

        /// <summary>
        /// Looks up the ShortFall of the Recommendation whose RecommendationCode attribute equals
        /// recomCode, reading from the root quote rather than from the context argument. Values
        /// that IsNumber rejects also give 0.0, so callers cannot tell an absent recommendation, a
        /// non-numeric value and a real zero apart.
        /// </summary>
        private double GetRecommendationShortfall(XmlReportingContext context, string recomCode)
        {
            // recomCode must not contain a single quote, since it is placed between single quotes
            // in the predicate.
            string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[@RecommendationCode='{0}']/ShortFall",recomCode);
            string valueString = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, xPath, "");
            double shortFallValue = 0.0;
            if (ReportUtils.IsNumber(valueString))
            {
                shortFallValue = double.Parse(valueString);
            }
            //Return 0.0 if the value can't be found.
            return shortFallValue;
        }

        /// <summary>
        /// Lump-sum disability need: the stand-alone ADVICE_DISABILITY_LS shortfall, or the
        /// accelerated ADVICE_DIS_LS_ACC shortfall only when the first is zero or less. Example: 0
        /// and 400000 give 400000, while 300000 and 400000 give 300000 and the accelerated value is
        /// ignored.
        /// </summary>
        private double PrimaryDisNeedLS(XmlReportingContext context)
        {
            double disability = this.GetRecommendationShortfall(context, "ADVICE_DISABILITY_LS");
            if (disability <= 0.0)
            {
                disability = this.GetRecommendationShortfall(context, "ADVICE_DIS_LS_ACC");
            }
            return disability;
        }
        /// <summary>
        /// Formats the ADVICE_DEATH shortfall with formatStr; an absent recommendation prints as
        /// zero.
        /// </summary>
        public string PrimaryLifeNeed(XmlReportingContext context, string formatStr)
        {
            double lifeNeed = this.GetRecommendationShortfall(context, "ADVICE_DEATH");
            return lifeNeed.ToString(formatStr);
        }

        /// <summary>
        /// Formats the ADVICE_DEATH cover required, which reads as zero when that recommendation's
        /// Active is False.
        /// </summary>
        public string PrimaryLifeConsidered(XmlReportingContext context, string formatStr)
        {
            double lifeConsidered = this.GetRecommendationCoverRequired(context, "ADVICE_DEATH");
            return lifeConsidered.ToString(formatStr);
        }

        /// <summary>
        /// Same fallback rule as PrimaryDisNeedLS: the accelerated ADVICE_ILLNESS_ACC shortfall is
        /// used only when the stand-alone ADVICE_ILLNESS one is zero or less.
        /// </summary>
        public string PrimaryIllnessNeed(XmlReportingContext context, string formatStr)
        {
            double ill = this.GetRecommendationShortfall(context, "ADVICE_ILLNESS");
            if (ill <= 0.0)
            {
                ill = this.GetRecommendationShortfall(context, "ADVICE_ILLNESS_ACC");
            }
            return ill.ToString(formatStr);
        }

        

        /// <summary>
        /// Combines lump-sum and income disability needs into one text. When both are positive it
        /// gives the lump sum, the And word, then the income with PerMonthAbbr. When only one is
        /// positive it gives that one alone, with income still followed by PerMonthAbbr. Example
        /// with N0: 1000000 and 20000 give 1,000,000, the And text, then 20,000 and the per-month
        /// abbreviation.
        /// </summary>
        public string PrimaryDisNeed(XmlReportingContext context, string formatStr)
        {
            double disabilityLS = this.PrimaryDisNeedLS(context);
            double disabilityIncome = this.GetRecommendationShortfall(context, "ADVICE_DISABILITY_INC");
            StringBuilder buffer = new StringBuilder();

            if (disabilityLS > 0.0)
            {

                buffer.AppendFormat(disabilityLS.ToString(formatStr));
            }

            if (disabilityIncome > 0.0)
            {
                if (buffer.Length > 0)
                {
                    buffer.AppendFormat(" {0} ",ReportResources.And);
                }
                buffer.AppendFormat("{0} {1}",disabilityIncome.ToString(formatStr), ReportResources.PerMonthAbbr);
            }
            else if (buffer.Length == 0)
            {
                // Reached only when neither value is positive; it writes the income figure without
                // the per-month suffix.
                buffer.Append(disabilityIncome.ToString(formatStr));
            }


            return buffer.ToString();
        }

        /// <summary>
        /// Returns the CoverRequired of the recommendation with code recomCode, read from the root
        /// quote, but only when its Active element is not exactly False. A missing Active element
        /// reads as empty and counts as active, and a lower-case false also counts as active
        /// because the comparison is exact.
        /// </summary>
        private double GetRecommendationCoverRequired(XmlReportingContext context, string recomCode)
        {
            string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[@RecommendationCode='{0}']/CoverRequired",recomCode);
            string valueString = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, xPath, "");
            xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[@RecommendationCode='{0}']/Active", recomCode);
            string activeString = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, xPath, "");

            double coverReqValue = 0.0;

            if (ReportUtils.IsNumber(valueString))
            {
                if (!activeString.Equals("False"))
                    coverReqValue = double.Parse(valueString);
            }
            //Return 0.0 if the value can't be found.
            return coverReqValue;
        }

        /// <summary>
        /// Cover counterpart of PrimaryDisNeedLS: stand-alone lump-sum disability cover, with the
        /// accelerated cover used only when the stand-alone figure is zero or less.
        /// </summary>
        private double PrimaryDisChosenLS(XmlReportingContext context)
        {
            double disability = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_LS");
            if (disability <= 0.0)
            {
                disability = this.GetRecommendationCoverRequired(context, "ADVICE_DIS_LS_ACC");
            }
            return disability;
        }


        /// <summary>
        /// Cover required for illness, falling back to the accelerated illness recommendation when
        /// the stand-alone one is zero or less, formatted with formatStr.
        /// </summary>
        public string IllConsidered(XmlReportingContext context, string formatStr)
        {
            double ill = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS");
            if (ill <= 0.0)
            {
                ill = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS_ACC");
            }
            return ill.ToString(formatStr);
        }

        /// <summary>
        /// Builds the same lump-sum and income text as PrimaryDisNeed, but from cover required
        /// values, so inactive recommendations contribute zero.
        /// </summary>
        public string DisConsidered(XmlReportingContext context, string formatStr)
        {
            double disabilityLS = this.PrimaryDisChosenLS(context);
            double disabilityIncome = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_INC");
            StringBuilder buffer = new StringBuilder();

            if (disabilityLS > 0.0)
            {

                buffer.AppendFormat(disabilityLS.ToString(formatStr));
            }

            if (disabilityIncome > 0.0)
            {
                if (buffer.Length > 0)
                {
                    buffer.AppendFormat(" {0} ", ReportResources.And);
                }
                buffer.AppendFormat("{0} {1}", disabilityIncome.ToString(formatStr), ReportResources.PerMonthAbbr);
            }
            else if (buffer.Length == 0)
            {
                buffer.Append(disabilityIncome.ToString(formatStr));
            }


            return buffer.ToString();
        }

        /// <summary>
        /// Returns the context when the shortfall of any need exceeds the cover chosen against it.
        /// Lump-sum disability and illness are compared with the sum of their stand-alone and
        /// accelerated cover, while death and income are compared one to one. Example: an illness
        /// shortfall of 500000 against 200000 stand-alone plus 200000 accelerated cover gives
        /// 500000 &gt; 400000, so the context is returned.
        /// </summary>
        public IList<XmlReportingContext> ShortfallDisclaimer(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            double shortFallDeath = this.GetRecommendationShortfall(context, "ADVICE_DEATH");
            double coverReqDeath = this.GetRecommendationCoverRequired(context, "ADVICE_DEATH");

            // Only the stand-alone lump-sum disability shortfall is used here, with no fallback to
            // the accelerated one as in PrimaryDisNeedLS.
            double shortFallDisabilityLS = this.GetRecommendationShortfall(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLS = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLSACC = this.GetRecommendationCoverRequired(context, "ADVICE_DIS_LS_ACC");

            double shortFallDisabilityInc = this.GetRecommendationShortfall(context, "ADVICE_DISABILITY_INC");
            double coverReqDisabilityInc = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_INC");

            double shortFallIll = this.GetRecommendationShortfall(context, "ADVICE_ILLNESS");
            double coverReqIll = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS");
            double coverReqIllACC = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS_ACC");

            if (shortFallDeath > coverReqDeath ||
                shortFallDisabilityLS > (coverReqDisabilityLS + coverReqDisabilityLSACC) ||
                shortFallDisabilityInc > coverReqDisabilityInc ||
                shortFallIll > (coverReqIll + coverReqIllACC))
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Reads MaxCoverAvailable relative to the passed context, while the shortfall and cover
        /// getters use the root, so the context must sit on the Recommendations node that
        /// NeedsAndCoverChosen returns. Non-numeric values also give 0.0.
        /// </summary>
        private double GetRecommendationMaxCover(XmlReportingContext context, string recomCode)
        {
            string xPath = String.Format("Recommendation[@RecommendationCode='{0}']/MaxCoverAvailable", recomCode);
            string valueString = ReportUtils.GetXMLStringValue(context.XPath, xPath, "");

            double valueValue = 0.0;
            if (ReportUtils.IsNumber(valueString))
            {
                valueValue = double.Parse(valueString);
            }
            //Return 0.0 if the value can't be found.
            return valueValue;
        }

        /// <summary>
        /// Returns the context when any chosen cover is above the maximum available for its need,
        /// summing stand-alone and accelerated cover the same way as ShortfallDisclaimer. A need
        /// without MaxCoverAvailable reads a maximum of zero, so any positive cover for it triggers
        /// the result.
        /// </summary>
        public IList<XmlReportingContext> CoverExceedsMax(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            double maxCoverDeath = this.GetRecommendationMaxCover(context, "ADVICE_DEATH");
            double coverReqDeath = this.GetRecommendationCoverRequired(context, "ADVICE_DEATH");

            double maxCoverDisabilityLS = this.GetRecommendationMaxCover(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLS = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLSACC = this.GetRecommendationCoverRequired(context, "ADVICE_DIS_LS_ACC");

            double maxCoverDisabilityInc = this.GetRecommendationMaxCover(context, "ADVICE_DISABILITY_INC");
            double coverReqDisabilityInc = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_INC");

            double maxCoverIll = this.GetRecommendationMaxCover(context, "ADVICE_ILLNESS");
            double coverReqIll = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS");
            double coverReqIllACC = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS_ACC");

            if(maxCoverDeath < coverReqDeath ||
                maxCoverDisabilityLS < (coverReqDisabilityLS+coverReqDisabilityLSACC)||
                maxCoverDisabilityInc < coverReqDisabilityInc ||
                maxCoverIll < (coverReqIll+coverReqIllACC))
            {
                results.Add(context);
            }
            return results;
        }


        /// <summary>
        /// Returns a one-element list holding the incoming context.
        /// </summary>
        public IList<XmlReportingContext> ProductRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            results.Add(context);
            return results;
        }

        /// <summary>
        /// Produces one child context per cover group row, in table order, skipping rows that lack
        /// either the English or the Afrikaans group name. Each child carries CoverGroupID, which
        /// GetProductRationale uses as a filter, and GroupName in the report language, which
        /// NeedDescription and the fallback contexts read.
        /// </summary>
        public IList<XmlReportingContext> ProductRationaleGroup(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            
            foreach (PackagesDataSet.CoverGroupRow row in dsPackages.CoverGroup.Rows)
            {
                if (!row.IsCoverGroupNameNull() && !row.IsCoverGroupName_AfrNull())
                {
                    // The child is added to the list before its parameters are set; the list holds
                    // the same object, so the later Add calls still reach it.
                    XmlReportingContext newC = new XmlReportingContext((BaseReportingContext)context);
                    results.Add(newC);
                    newC.Parameters.Add("CoverGroupID", row.CoverGroupID);

                    if (IsAfrikaans)
                    {
                        newC.Parameters.Add("GroupName", row.CoverGroupName_Afr);
                    }

                    else
                    {
                        newC.Parameters.Add("GroupName", row.CoverGroupName);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Collects the product and accelerator rationales of the quote that belong to one cover
        /// group. For each Rationale whose RationaleID attribute starts with Prod_ or Acc_, its
        /// RationaleOrd is matched to package Rationale rows. A match is kept when the row's
        /// CoverGroupID equals the group, or for any row with a group when no CoverGroupID
        /// parameter was given. When nothing matches, a single fallback context carrying the
        /// GroupName is returned, so the list is not empty.
        /// </summary>
        private IList<XmlReportingContext> GetProductRationale(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            bool found = false;
            int coverGroupID = 0;

            //  Get the cover group ID
            if (context.Parameters.ContainsKey("CoverGroupID"))
            {
                // The unboxing cast needs the stored parameter to be a boxed int.
                coverGroupID = (int)context.Parameters["CoverGroupID"];
            }

            //Look for all recommended products
            string xPath = "/Quote/Advice/AdviceRecord/Package/Rationales";
            // Only the first Rationales node is searched, and its Rationale children are read in
            // document order.
            XPathExpression expr = XMLRootContext.XPath.Compile(xPath);
            XPathNodeIterator it = XMLRootContext.XPath.Select(expr);
            if (it.MoveNext())
            {
                expr = it.Current.Compile("Rationale");
                XPathNodeIterator itRationales = it.Current.Select(expr);
                while (itRationales.MoveNext())
                {
                    string rationId = ReportUtils.GetXMLStringValue(itRationales.Current, "@RationaleID", "");
                    if (rationId.StartsWith("Prod_") || rationId.StartsWith("Acc_"))
                    {
                        string rationaleId = ReportUtils.GetXMLStringValue(itRationales.Current, "RationaleOrd", "");
                        // RationaleOrd is spliced unquoted into a DataTable filter, so it must
                        // hold a number for the expression to parse.
                        string filter = String.Format("RationaleID = {0}", rationaleId);
                        DataRow[] rows = dsPackages.Rationale.Select(filter);
                        foreach (DataRow row2 in rows)
                        {
                            PackagesDataSet.RationaleRow row = row2 as PackagesDataSet.RationaleRow;
                            if (!row.IsCoverGroupIDNull())
                            {
                                // A group ID of zero, meaning no CoverGroupID parameter, accepts
                                // every rationale row that has a group; rows with a null
                                // CoverGroupID are skipped in either case.
                                if (coverGroupID == 0 || row.CoverGroupID == coverGroupID)
                                {
                                    found = true;
                                    // Each matching database row adds a context positioned on a
                                    // clone of the quote's Rationale node, so that position holds
                                    // after the iterator moves on.
                                    XmlReportingContext newContext = new XmlReportingContext(itRationales.Current.Clone(), (BaseReportingContext)context);
                                    results.Add(newContext);
                                }
                            }
                        }
                    }
                }
            }

            if (!found)
            {
                // The fallback context copies GroupName from the incoming context so
                // NeedDescription can still print the group heading; contexts from
                // ProductRationaleGroup carry that key.
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)context);
                c.Parameters.Add("GroupName", context.Parameters["GroupName"]);
                results.Add(c);
            }

            return results;
        }

        /// <summary>
        /// Returns every Prod_ or Acc_ rationale in the quote, with no cover-group or database
        /// filtering, or the same GroupName fallback context when there are none.
        /// </summary>
        private IList<XmlReportingContext> GetAllRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            bool found = false;

            //Look for all recommended products
            string xPath = "/Quote/Advice/AdviceRecord/Package/Rationales";
            XPathExpression expr = XMLRootContext.XPath.Compile(xPath);
            XPathNodeIterator it = XMLRootContext.XPath.Select(expr);
            if (it.MoveNext())
            {
                expr = it.Current.Compile("Rationale");
                XPathNodeIterator itRationales = it.Current.Select(expr);
                while (itRationales.MoveNext())
                {
                    string rationId = ReportUtils.GetXMLStringValue(itRationales.Current, "@RationaleID", "");
                    if (rationId.StartsWith("Prod_") || rationId.StartsWith("Acc_"))
                    {
                        found = true;
                        XmlReportingContext newContext = new XmlReportingContext(itRationales.Current.Clone(), (BaseReportingContext)context);
                        results.Add(newContext);
                    }
                }
            }

            if (!found)
            {
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)context);
                c.Parameters.Add("GroupName", context.Parameters["GroupName"]);
                results.Add(c);
            }

            return results;
        }

        /// <summary>
        /// Keeps the rationales of one cover group that correspond to an active recommendation. An
        /// accelerated rationale, one with an AccelCode, is matched by RecommendationItem, and any
        /// other by ProductID. The first active match is stored as a cloned navigator under the
        /// Recommendation parameter, which DisabilityRationale and BenefitStructure read.
        /// Rationales without an active match are dropped, contexts with a null XPath pass through
        /// unchanged, and an empty result is replaced by a fresh GroupName fallback.
        /// </summary>
        public IList<XmlReportingContext> PrimaryProductRationale(XmlReportingContext context)
        {
            IList<XmlReportingContext> groupedRationales = this.GetProductRationale(context);
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            foreach (XmlReportingContext c in groupedRationales)
            {
                if (c.XPath != null)
                {
                    string productId = ReportUtils.GetXMLStringValue(c.XPath, "ProductID", "");
                    string accelID = ReportUtils.GetXMLStringValue(c.XPath, "AccelCode", "");
                    string xPath = String.Empty;
                    if (accelID != string.Empty)
                    {
                        xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[RecommendationItem = '{0}']", accelID);
                    }
                    else
                    {
                        xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[ProductID = '{0}']", productId);
                    }
                    

                    XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
                    XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
                    while (it.MoveNext())
                    {
                        // A missing Active counts as active through ?? true. The break keeps one
                        // Recommendation per rationale, so the Parameters key is added only once
                        // per context.
                        if (ReportUtils.GetXMLBoolValue(it.Current, "Active") ?? true)
                        {

                            c.Parameters.Add("Recommendation", it.Current.Clone());
                            results.Add(c);
                            break;
                        }
                    }
                }
                else
                {
                    results.Add(c);
                }
            }

            if (results.Count == 0)
            {
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)context);
                c.Parameters.Add("GroupName", context.Parameters["GroupName"]);
                results.Add(c);
            }

            return results;
        }

        /// <summary>
        /// Returns the context when its stored Recommendation has a RecommendationCode starting
        /// with ADVICE_DIS, which covers the disability lump-sum, income and accelerated lump-sum
        /// codes used elsewhere here. Contexts without that parameter give an empty list.
        /// </summary>
        public IList<XmlReportingContext> DisabilityRationale(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            if (context.Parameters.ContainsKey("Recommendation"))
            {
                XPathNavigator nav = context.Parameters["Recommendation"] as XPathNavigator;
                if (nav != null)
                {
                    string valRecomCode = ReportUtils.GetXMLStringValue(nav, "@RecommendationCode", "");
                    if (valRecomCode.StartsWith("ADVICE_DIS"))
                    {
                        string recomCode = ReportUtils.GetXMLStringValue(nav, "@RecommendationCode", "");
                        {
                            if (recomCode == valRecomCode)
                            {
                                results.Add(context);
                            }
                        }
                    }
                }
            }
            return results;
        }


        /// <summary>
        /// Returns the rationales whose ProductID matches no recommendation in the quote. Contexts
        /// with a null XPath are dropped here, while PrimaryProductRationale passes them through,
        /// so the result may be empty.
        /// </summary>
        public IList<XmlReportingContext> SecondaryProductRationale(XmlReportingContext context)
        {
            IList<XmlReportingContext> groupedRationales = this.GetAllRationales(context);
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            foreach (XmlReportingContext c in groupedRationales)
            {
                if (c.XPath != null)
                {
                    string productId = ReportUtils.GetXMLStringValue(c.XPath, "ProductID", "");
                    string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[ProductID = '{0}']", productId);

                    XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
                    XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
                    if (!it.MoveNext())
                    {
                        results.Add(c);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the GroupName parameter set by ProductRationaleGroup or copied into fallback
        /// contexts; a stored value that is not a string yields null.
        /// </summary>
        public string NeedDescription(XmlReportingContext context, string fmtString)
        {
            return context.Parameters["GroupName"] as string;
        }

        /// <summary>
        /// Finds the product link named linkName on the product with UniqueID productID and
        /// describes the product its Instance points to, using that product's own code. When a DIPP
        /// link is asked for but missing, a DEPP link is tried, and its product is described under
        /// the fixed code DIPP. Returns an empty string when neither link is found.
        /// </summary>
        private string GetLinkedBenefitDescription(string productID, string linkName)
        {
            string xPath = String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Links/ProductLink[Name='{1}']", productID, linkName);
            XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
            XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
            if (it.MoveNext())
            {
                string linkInstance = ReportUtils.GetXMLStringValue(it.Current, "Instance", "");
                return GetRationaleBenefitDescription(linkInstance, "");
            }
            else if (linkName == "DIPP")  //Check for a DEPP link as well
            {
                xPath = String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Links/ProductLink[Name='{1}']", productID, "DEPP");
                it = ReportUtils.GetNodes(this.XMLRootContext.XPath, xPath);
                if (it.MoveNext())
                {
                    string linkInstance = ReportUtils.GetXMLStringValue(it.Current, "Instance", "");
                    // Passing DIPP as the second argument makes GetRationaleBenefitDescription
                    // look up the benefit name for code DIPP rather than the linked product's own
                    // ProductCode.
                    return GetRationaleBenefitDescription(linkInstance, "DIPP");
                }
            }
            return string.Empty;

        }

        /// <summary>
        /// Describes a quote product by its benefit name from the package BenefitName table, in the
        /// report language. A non-empty accelID replaces the product's ProductCode attribute as the
        /// lookup key, so accelerators are named by their own code. A space and the resource string
        /// keyed by the product's RiskModelPerRelationship follow the name. An unknown UniqueID or
        /// an empty code returns an empty string.
        /// </summary>
        private string GetRationaleBenefitDescription(string productID, string accelID)
        {
            string xPath = String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", productID);
            XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
            XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
            StringBuilder buffer = new StringBuilder();

            if (it.MoveNext())
            {
                string productCode = string.Empty;

                if (accelID.Equals(string.Empty))
                {
                    productCode = ReportUtils.GetXMLStringValue(it.Current, "@ProductCode", "");
                }
                else
                {
                    productCode = accelID;
                }
                if (productCode != string.Empty)
                {
                    string filter = String.Format("ProductCode = '{0}'", productCode);
                    // Only the first matching BenefitName row is used. When none matches, no name
                    // is written, but the RiskModelPerRelationship text is still appended.
                    PackagesDataSet.BenefitNameRow[] names = dsPackages.BenefitName.Select(filter) as PackagesDataSet.BenefitNameRow[];
                    if (IsAfrikaans)
                    {
                        if (names.Length > 0)
                        {
                            buffer.Append(names[0].Name_Afr);
                        }
                    }
                    else
                    {
                        if (names.Length > 0)
                        {
                            buffer.Append(names[0].Name);
                        }
                    }

                    string extra = ReportUtils.GetXMLStringValue(it.Current, "RiskModelPerRelationship", "");
                    if (extra != null)
                    {
                        buffer.AppendFormat(" {0}", resMgr.GetString(extra));
                    }
                }
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Benefit text for a rationale context. A context with a null XPath prints the NoneChosen
        /// resource; otherwise the product or accelerator name comes first. For a plain product,
        /// each RDIPP or RDEPP rationale on the same product adds its linked benefit, the first
        /// introduced by the With word and later ones by And. Example: a product with both kinds
        /// gives its name, With, the DIPP benefit name, And, the DEPP benefit name.
        /// </summary>
        public string BenefitDescription(XmlReportingContext context, string fmtString)
        {
            if (context.XPath == null)
                return ReportResources.NoneChosen;
            string rationaleOrd = ReportUtils.GetXMLStringValue(context.XPath, "RationaleOrd", "");
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");
            string accelID = ReportUtils.GetXMLStringValue(context.XPath, "AccelCode", "");
            StringBuilder buffer = new StringBuilder();

            buffer.Append(this.GetRationaleBenefitDescription(productID, accelID));

            if (accelID.Equals(string.Empty))
            {
                StringBuilder advBuffer = new StringBuilder();
                // ProductID is placed in quotes in the predicate, and the attribute test picks
                // only the two rationale kinds RDIPP and RDEPP.
                string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[ProductID='{0}' and (@RationaleID='RDIPP' or @RationaleID='RDEPP')]", productID);
                XPathNodeIterator it = this.XMLRootContext.XPath.Select(xPath);
                while (it.MoveNext())
                {
                    if (advBuffer.Length > 0)
                    {
                        advBuffer.AppendFormat(" {0} ", ReportResources.And);
                    }
                    else
                    {
                        advBuffer.AppendFormat(" {0} ", ReportResources.With);
                    }
                    productID = ReportUtils.GetXMLStringValue(it.Current, "ProductID", "");
                    rationaleOrd = ReportUtils.GetXMLStringValue(it.Current, "@RationaleID", "");
                    if (rationaleOrd.Equals("RDIPP"))
                    {
                        advBuffer.Append(this.GetLinkedBenefitDescription(productID, "DIPP"));
                    }
                    else
                    {
                        advBuffer.Append(this.GetLinkedBenefitDescription(productID, "DEPP"));
                    }
                }

                buffer.Append(advBuffer.ToString());
            }
            

            return buffer.ToString();
        }

        /// <summary>
        /// Joins the marketing texts of all option rows under one package rationale, one per line,
        /// in the report language. Options lacking either the English or the Afrikaans text are
        /// skipped, and a rationale without options yields an empty string.
        /// </summary>
        private string GetRationaleOptionText(PackagesDataSet.RationaleRow rationaleRecord)
        {
            StringBuilder buffer = new StringBuilder();
            foreach (PackagesDataSet.RationaleOptionRow row in rationaleRecord.GetRationaleOptionRows())
            {
                if (!row.IsMarketingText_AfrNull() && !row.IsMarketingTextNull())
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    if (IsAfrikaans)
                    {
                        buffer.Append(row.MarketingText_Afr);
                    }
                    else
                    {
                        buffer.Append(row.MarketingText);
                    }
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Yields one context per marketing text of the rationale the context points at, stored
        /// under RationaleText for BenefitRationale. A context with a null XPath gets a single
        /// child with the NeedAddressedParagraph resource instead. Options lacking either
        /// language's text are skipped, so the list can be empty for a real rationale.
        /// </summary>
        public IList<XmlReportingContext> BenefitRationaleOption(XmlReportingContext context)
        {

            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            if (context.XPath == null)
            {
                XmlReportingContext r = new XmlReportingContext((BaseReportingContext)context);
                r.Parameters.Add("RationaleText", ReportResources.NeedAddressedParagraph);
                results.Add(r);
                return results;
            }

            string rationaleOrd = ReportUtils.GetXMLStringValue(context.XPath, "RationaleOrd", "");

            // RationaleOrd goes into the filter unquoted and must hold a number for the expression
            // to parse.
            string filter = String.Format("RationaleID = {0}", rationaleOrd);

            DataRow[] rows = dsPackages.Rationale.Select(filter);
            foreach(DataRow row2 in rows)
            {
                PackagesDataSet.RationaleRow row = row2 as PackagesDataSet.RationaleRow;
                foreach (PackagesDataSet.RationaleOptionRow optionRow in row.GetRationaleOptionRows())
                {
                    if (!optionRow.IsMarketingText_AfrNull() && !optionRow.IsMarketingTextNull())
                    {
                        XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                        if (IsAfrikaans)
                        {
                            newContext.Parameters.Add("RationaleText", optionRow.MarketingText_Afr);
                        }
                        else
                        {
                            newContext.Parameters.Add("RationaleText", optionRow.MarketingText);
                        }
                        results.Add(newContext);
                    }
                }
            }

            return results; 
                
        }

        /// <summary>
        /// Returns the RationaleText that BenefitRationaleOption stored, or null when the stored
        /// value is not a string.
        /// </summary>
        public string BenefitRationale(XmlReportingContext context, string fmtString)
        {
            return context.Parameters["RationaleText"] as string;
        }

        /// <summary>
        /// Builds a paragraph for a plain product from each of its RDIPP or RDEPP rationales: the
        /// option marketing texts of the matching package rationale, and any non-blank Other text.
        /// The parts are separated by new lines and placed under the PremiumProtection label and a
        /// colon. Accelerators, identified by a non-empty AccelCode, and products with nothing to
        /// add give an empty string.
        /// </summary>
        public string PremiumProtectionRationale(XmlReportingContext context, string fmtString)
        {
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");
            string accelID = ReportUtils.GetXMLStringValue(context.XPath, "AccelCode", "");
            StringBuilder buffer = new StringBuilder();
            if (accelID.Equals(string.Empty))
            {
                StringBuilder advBuffer = new StringBuilder();
                string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[ProductID='{0}' and (@RationaleID='RDIPP' or @RationaleID='RDEPP')]", productID);
                XPathNodeIterator it = this.XMLRootContext.XPath.Select(xPath);
                while (it.MoveNext())
                {
                    string rationaleOrd = ReportUtils.GetXMLStringValue(it.Current, "RationaleOrd", "");
                    string filter = String.Format("RationaleID = {0}", rationaleOrd);

                    DataRow[] rows = dsPackages.Rationale.Select(filter);
                    foreach (DataRow row2 in rows)
                    {
                        PackagesDataSet.RationaleRow row = row2 as PackagesDataSet.RationaleRow;
                        if (advBuffer.Length > 0)
                        {
                            advBuffer.AppendLine();
                        }
                        advBuffer.Append(this.GetRationaleOptionText(row));
                    }

                    string other = ReportUtils.GetXMLStringValue(it.Current, "Other", "");
                    // Other text is added only when it has characters besides white space, and it
                    // is added with its original spacing.
                    if (other.Trim() != string.Empty)
                    {
                        advBuffer.AppendLine();
                        advBuffer.Append(other);
                    }
                }
                if (advBuffer.Length > 0)
                {
                    buffer.AppendFormat("{0}: ", ReportResources.PremiumProtection);
                    buffer.AppendLine();
                    buffer.Append(advBuffer.ToString());
                }
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Returns one context on the first Products node when any of its Product elements has a
        /// UniqueID equal to some recommendation's ProductID; PrimaryBenefitChosen then walks those
        /// products from that node. No match, or no Products node, gives an empty list.
        /// </summary>
        public IList<XmlReportingContext> AnyPrimaryCoverChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            //Find all the life covereds of chosen products
            string xPath = "/Quote/Contracts/Contract/Products";
            XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
            XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
            if (it.MoveNext())
            {
                expr = it.Current.Compile("Product[UniqueID=/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation/ProductID]");
                XPathNodeIterator prodNodes = it.Current.Select(expr);
                if (prodNodes.MoveNext())
                {
                    results.Add(new XmlReportingContext(it.Current.Clone(), (BaseReportingContext)context));
                }
            }
            
            return results;
        }


        /// <summary>
        /// Expects a context on a Products node, as AnyPrimaryCoverChosen returns, and yields one
        /// context per recommended product in document order, each on a cloned navigator.
        /// </summary>
        public IList<XmlReportingContext> PrimaryBenefitChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            //Find all the life covereds of chosen products
            string xPath = "Product[UniqueID=/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation/ProductID]";
            XPathExpression expr = context.XPath.Compile(xPath);
            XPathNodeIterator it = context.XPath.Select(expr);
            while (it.MoveNext())
            {
                results.Add(new XmlReportingContext(it.Current.Clone(), (BaseReportingContext)context));
            }

            return results;
        }


        /// <summary>
        /// Returns the context when either grand total for primary benefits is above zero; missing
        /// totals read as 0.0 through the ?? fallback.
        /// </summary>
        public IList<XmlReportingContext> CorePrimaryNeedAccepted(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyPrimaryBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyPrimaryBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 || yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Together with YearlyPrimaryPremiumOnly and MonthlyAndYearlyPrimaryPremium, this splits
        /// the primary totals into three cases, and at most one of the three returns the context.
        /// When both totals are zero none does. Example: monthly 250 and yearly 0 selects this
        /// method only.
        /// </summary>
        public IList<XmlReportingContext> MonthlyPrimaryPremiumOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyPrimaryBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyPrimaryBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 && yearlyPrem == 0.0)
            {
                results.Add(context);
            }
            return results;
        }


        /// <summary>
        /// Same monthly-only test as MonthlyPrimaryPremiumOnly, applied to the other-benefits grand
        /// totals.
        /// </summary>
        public IList<XmlReportingContext> MonthlyOtherPremiumOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyOtherBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 && yearlyPrem == 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Yearly primary total above zero with the monthly total exactly zero; a missing monthly
        /// total counts as zero.
        /// </summary>
        public IList<XmlReportingContext> YearlyPrimaryPremiumOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyPrimaryBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyPrimaryBenefits") ?? 0.0;

            if (monthlyPrem == 0.0 && yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;

        }

        /// <summary>
        /// Yearly-only case for the other-benefits totals, with a missing monthly total counting as
        /// zero.
        /// </summary>
        public IList<XmlReportingContext> YearlyOtherPremiumOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyOtherBenefits") ?? 0.0;

            if (monthlyPrem == 0.0 && yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Both primary totals must be above zero; a negative total does not qualify.
        /// </summary>
        public IList<XmlReportingContext> MonthlyAndYearlyPrimaryPremium(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyPrimaryBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyPrimaryBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 && yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Both other-benefits totals must be above zero.
        /// </summary>
        public IList<XmlReportingContext> MonthlyAndYearlyOtherPremium(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyOtherBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 && yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;
        }


        /// <summary>
        /// Returns the context when either other-benefits grand total is above zero.
        /// </summary>
        public IList<XmlReportingContext> AnySecondaryCoverChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;
            double yearlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyOtherBenefits") ?? 0.0;

            if (monthlyPrem > 0.0 || yearlyPrem > 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Sums the monthly primary and other-benefit grand totals, each defaulting to 0.0 when
        /// missing. Example: 350.50 and 120 give 470.50.
        /// </summary>
        private double TotalCombinedMonthlyPremium()
        {
            double primPremium = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyPrimaryBenefits") ?? 0.0;
            double otherPremium = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;
            return primPremium + otherPremium;
        }

        /// <summary>
        /// Formats the combined monthly total with fmtString.
        /// </summary>
        public string TotalCombinedMonthlyPremium(XmlReportingContext context, string fmtString)
        {
            return this.TotalCombinedMonthlyPremium().ToString(fmtString);
        }



        /// <summary>
        /// Monthly payments only: combined monthly total above zero and combined yearly total
        /// exactly zero. With OnlyYearlyPremiums and BothMonthlyAndYearlyPremiums this forms three
        /// mutually exclusive cases.
        /// </summary>
        public IList<XmlReportingContext> OnlyMonthlyPremiums(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            if (TotalCombinedMonthlyPremium() > 0.0 &&
                TotalCombinedYearlyPremium() == 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Yearly counterpart of the combined monthly total, adding the primary and other yearly
        /// grand totals.
        /// </summary>
        private double TotalCombinedYearlyPremium()
        {
            double primPremium = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyPrimaryBenefits") ?? 0.0;
            double otherPremium = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/YearlyOtherBenefits") ?? 0.0;
            return primPremium + otherPremium;
        }

        /// <summary>
        /// Formats the combined yearly total with fmtString.
        /// </summary>
        public string TotalCombinedYearlyPremium(XmlReportingContext context, string fmtString)
        {
            return this.TotalCombinedYearlyPremium().ToString(fmtString);
        }

        /// <summary>
        /// Yearly payments only: combined yearly total above zero and combined monthly total
        /// exactly zero.
        /// </summary>
        public IList<XmlReportingContext> OnlyYearlyPremiums(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            if (TotalCombinedYearlyPremium() > 0.0 &&
                TotalCombinedMonthlyPremium() == 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Both combined totals must be above zero.
        /// </summary>
        public IList<XmlReportingContext> BothMonthlyAndYearlyPremiums(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            if (TotalCombinedMonthlyPremium() > 0.0 &&
                TotalCombinedYearlyPremium() > 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Tests only the monthly other-benefits total and returns the context when it is zero or
        /// missing.
        /// </summary>
        public IList<XmlReportingContext> NoSecondaryCoverChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double monthlyPrem = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/Total/Grand/MonthlyOtherBenefits") ?? 0.0;

            if(monthlyPrem == 0.0)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Builds a two-slice pie of how much of the death shortfall the chosen cover meets. It
        /// returns null when the shortfall is zero or less, including when the recommendation is
        /// missing. The covered share is cover divided by shortfall as a percentage, capped at 100.
        /// Example: shortfall 2000000 and cover 1500000 give 75, so slices of 75 and 25; cover
        /// above the shortfall gives 100 and a zero slice.
        /// </summary>
        public ReportChart ShortfallPieChartLifeCover(XmlReportingContext context)
        {
            double shortFall = GetRecommendationShortfall(context, "ADVICE_DEATH");
            double coverRequired = GetRecommendationCoverRequired(context, "ADVICE_DEATH");

            ReportChart chart = new ReportChart();
            chart.TitleFontSize = 8;
            chart.Title = ReportResources.LifeCover;
            chart.Type = ChartType.Pie;
            chart.ShowLegendBox = true;
            chart.LegendTemplate = "%Icon %Name";
            chart.PieLabelOrientation = PieLabelMode.Horizontal;

            // Both axes use percentage values, matching slice values that add up to 100.
            ChartSeries series = chart.AddSeries(ChartValueType.Percentage, ChartValueType.Percentage);
            series.TextColor = System.Drawing.Color.Black;
            string legend = string.Empty;
            ChartItem item = null;
            double covered = 0;
            if (shortFall > 0)
            {
                // The covered slice is added first and the uncovered remainder second. The
                // remainder uses light gray with a black weave pattern, and the covered slice a
                // fixed RGB colour.
                covered = Math.Min(100.0, coverRequired / shortFall * 100.0);
                // The p0 format multiplies by 100 and rounds to a whole percent, so the value is
                // divided by 100 first: 75 becomes 0.75 and prints as 75 percent in the current
                // culture's pattern.
                legend = String.Format("{0:p0} {1}", covered / 100.0, ReportResources.OfNeedIsCovered);
                item = new ChartItem("", covered);
                item.Label = String.Format("{0:p0}", covered / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.FromArgb(102, 204, 0);
                item.ShowValue = false;
                series.Values.Add(item);
                legend = String.Format("{0:p0} {1}", (100.0 - covered) / 100.0, ReportResources.OfNeedIsNotCovered);
                item = new ChartItem("", 100.0 - covered);
                item.Label = String.Format("{0:p0}", (100.0 - covered) / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.LightGray;
                item.PatternColor = System.Drawing.Color.Black;
                item.Pattern = ChartItemPattern.Weave;
                item.ShowValue = false;
                series.Values.Add(item);
                return chart;
            }
            return null;
        }

        /// <summary>
        /// Disability pie built like the life cover chart. The shortfall is the lump-sum shortfall
        /// plus the income aggregate shortfall, and the cover is stand-alone plus accelerated
        /// lump-sum cover plus the income aggregate cover. Returns null when that combined
        /// shortfall is zero or less.
        /// </summary>
        public ReportChart ShortfallPieChartDisabilityCover(XmlReportingContext context)
        {
            double shortFallDisabilityLS = this.GetRecommendationShortfall(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLS = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_LS");
            double coverReqDisabilityLSAcc = this.GetRecommendationCoverRequired(context, "ADVICE_DIS_LS_ACC");

            string xPath = "/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[@RecommendationCode='ADVICE_DISABILITY_INC']";
            XPathNodeIterator disInc = this.XMLRootContext.XPath.Select(xPath);

            double shortFallDisabilityInc = 0;
            double coverReqDisabilityInc = 0;
            // Income figures come from ShortfallIncAggrAmount and CoverRequiredIncAggrAmount
            // rather than ShortFall and CoverRequired, are added straight to the lump sums, and
            // are read without any Active check. A missing income recommendation adds zero.
            // Example: 1000000 lump-sum plus 2000000 income shortfall against 600000 plus 900000
            // cover gives 1500000 / 3000000, or 50.
            if (disInc.MoveNext())
            {
                
                shortFallDisabilityInc = ReportUtils.GetXMLDoubleValue(disInc.Current, "ShortfallIncAggrAmount") ?? 0.0;
                coverReqDisabilityInc = ReportUtils.GetXMLDoubleValue(disInc.Current, "CoverRequiredIncAggrAmount") ?? 0.0;
            }

            double shortFall = shortFallDisabilityInc + shortFallDisabilityLS;
            double coverRequired = coverReqDisabilityLS + coverReqDisabilityInc + coverReqDisabilityLSAcc;

            ReportChart chart = new ReportChart();
            chart.TitleFontSize = 8;
            chart.Title = ReportResources.DisabilityCover;
            chart.Type = ChartType.Pie;
            chart.ShowLegendBox = true;
            chart.LegendTemplate = "%Icon %Name";
            chart.PieLabelOrientation = PieLabelMode.Horizontal;

            ChartSeries series = chart.AddSeries(ChartValueType.Percentage, ChartValueType.Percentage);
            series.TextColor = System.Drawing.Color.Black;
            string legend = string.Empty;
            ChartItem item = null;
            double covered = 0;
            if (shortFall > 0)
            {
                covered = Math.Min(100.0, coverRequired / shortFall * 100.0);
                legend = String.Format("{0:p0} {1}", covered / 100.0, ReportResources.OfNeedIsCovered);
                item = new ChartItem("", covered);
                item.Label = String.Format("{0:p0}", covered / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.FromArgb(102, 204, 0);
                item.ShowValue = false;
                series.Values.Add(item);
                legend = String.Format("{0:p0} {1}", (100.0 - covered) / 100.0, ReportResources.OfNeedIsNotCovered);
                item = new ChartItem("", 100.0 - covered);
                item.Label = String.Format("{0:p0}", (100.0 - covered) / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.LightGray;
                item.PatternColor = System.Drawing.Color.Black;
                item.Pattern = ChartItemPattern.Weave;
                item.ShowValue = false;
                series.Values.Add(item);
                return chart;
            }
            return null;
        }

        /// <summary>
        /// Illness pie: stand-alone and accelerated illness cover are counted together against the
        /// stand-alone illness shortfall. Example: shortfall 800000 and cover 300000 plus 100000
        /// give 50. Returns null when the shortfall is zero or less.
        /// </summary>
        public ReportChart ShortfallPieChartIllnessCover(XmlReportingContext context)
        {
            double shortFall = GetRecommendationShortfall(context, "ADVICE_ILLNESS");
            double coverRequired = GetRecommendationCoverRequired(context, "ADVICE_ILLNESS");
            double coverRequiredAccel = GetRecommendationCoverRequired(context, "ADVICE_ILLNESS_ACC");

            ReportChart chart = new ReportChart();
            chart.TitleFontSize = 8;
            chart.Title = ReportResources.SevereIllnessCover;
            chart.Type = ChartType.Pie;
            chart.ShowLegendBox = true;
            chart.LegendTemplate = "%Icon %Name";
            chart.PieLabelOrientation = PieLabelMode.Horizontal;

            ChartSeries series = chart.AddSeries(ChartValueType.Percentage, ChartValueType.Percentage);
            series.TextColor = System.Drawing.Color.Black;
            string legend = string.Empty;
            ChartItem item = null;
            double covered = 0;
            if (shortFall > 0)
            {
                covered = Math.Min(100.0, (coverRequired + coverRequiredAccel) / shortFall * 100.0);
                legend = String.Format("{0:p0} {1}", covered / 100.0, ReportResources.OfNeedIsCovered);
                item = new ChartItem("", covered);
                item.Label = String.Format("{0:p0}", covered / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.FromArgb(102, 204, 0);
                item.ShowValue = false;
                series.Values.Add(item);
                legend = String.Format("{0:p0} {1}", (100.0 - covered) / 100.0, ReportResources.OfNeedIsNotCovered);
                item = new ChartItem("", 100.0 - covered);
                item.Label = String.Format("{0:p0}", (100.0 - covered) / 100.0);
                item.LegendText = legend;
                item.ItemColor = System.Drawing.Color.LightGray;
                item.PatternColor = System.Drawing.Color.Black;
                item.Pattern = ChartItemPattern.Weave;
                item.ShowValue = false;
                series.Values.Add(item);
                return chart;
            }
            return null;
        }

        /// <summary>
        /// Formats the existing death cover; a missing, non-numeric, zero or negative value prints
        /// as zero.
        /// </summary>
        public string ExistingLifeCover(XmlReportingContext context, string fmtString)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/ExistingCover/DeathCover", "");
            double valueValue = 0.0;
            if (ReportUtils.IsNumber(valueString))
            {
                valueValue = double.Parse(valueString);
            }

            if (valueValue > 0.0)
                return valueValue.ToString(fmtString);

            valueValue = 0.0;
            return valueValue.ToString(fmtString);
        }

        /// <summary>
        /// Describes existing lump-sum and income disability cover. Lump sum only prints the
        /// amount; income only prints it with PerMonthAbbr; both print the lump sum, the And word,
        /// the income and PerMonthAbbr; both zero prints zero. A negative value on either side
        /// matches none of these cases and yields an empty string. Example with N0: 500000 and
        /// 10000 give 500,000, And, 10,000 and the per-month abbreviation.
        /// </summary>
        public string ExistingDisabilityLsAndInc(XmlReportingContext context, string fmtString)
        {
            string disLsString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/ExistingCover/DisabilityLS", "");
            string disIncString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/ExistingCover/DisabilitiyInc", "");
            double disLsValue = 0.0;
            double disIncValue = 0.0;
            if (ReportUtils.IsNumber(disLsString))
            {
                disLsValue = double.Parse(disLsString);
            }
            if (ReportUtils.IsNumber(disIncString))
            {
                disIncValue = double.Parse(disIncString);
            }

            if (disLsValue > 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            if (disLsValue == 0.0 && disIncValue > 0.0)
                return string.Format("{0} {1}", disIncValue.ToString(fmtString), ReportResources.PerMonthAbbr);

            if (disLsValue > 0 && disIncValue > 0.0)
                return String.Format("{0} {1} {2} {3}",
                    disLsValue.ToString(fmtString), ReportResources.And, disIncValue.ToString(fmtString),
                    ReportResources.PerMonthAbbr);

            if (disLsValue == 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            return string.Empty;
        }

        public string ExistingIllnessCover(XmlReportingContext context, string fmtString)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/ExistingCover/Illness", "");
            double valueValue = 0.0;
            if (ReportUtils.IsNumber(valueString))
            {
                valueValue = double.Parse(valueString);
            }

            if (valueValue > 0.0)
                return valueValue.ToString(fmtString);

            valueValue = 0.0;
            return valueValue.ToString(fmtString);
        }


        /// <summary>
        /// Same cases as ExistingDisabilityLsAndInc for the maximum lump-sum and income disability
        /// cover, but the two values are joined with the Or word instead of And.
        /// </summary>
        public string MaxDisabilityLsAndInc(XmlReportingContext context, string fmtString)
        {
            string disLsString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/AggregationCalc/MaxLsDisabilityCover", "");
            string disIncString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/AggregationCalc/MaxIncomeDisabilityCover", "");
            double disLsValue = 0.0;
            double disIncValue = 0.0;
            if (ReportUtils.IsNumber(disLsString))
            {
                disLsValue = double.Parse(disLsString);
            }
            if (ReportUtils.IsNumber(disIncString))
            {
                disIncValue = double.Parse(disIncString);
            }

            if (disLsValue > 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            if (disLsValue == 0.0 && disIncValue > 0.0)
                return string.Format("{0} {1}", disIncValue.ToString(fmtString), ReportResources.PerMonthAbbr);

            if (disLsValue > 0 && disIncValue > 0.0)
                return String.Format("{0} {1} {2} {3}",
                    disLsValue.ToString(fmtString), ReportResources.Or, disIncValue.ToString(fmtString),
                    ReportResources.PerMonthAbbr);

            if (disLsValue == 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            return string.Empty;
        }

        /// <summary>
        /// Same rules as MaxDisabilityLsAndInc, applied to the remaining lump-sum and income
        /// disability cover.
        /// </summary>
        public string RemainingDisabilityLsAndInc(BaseReportingContext context, string fmtString)
        {
            string disLsString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/AggregationCalc/RemainingLsDisabilityCover", "");
            string disIncString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, 
                "/Quote/Advice/AdviceRecord/Package/IncAggCalculation/AggregationCalc/RemainingIncomeDisabilityCover", "");
            double disLsValue = 0.0;
            double disIncValue = 0.0;
            if (ReportUtils.IsNumber(disLsString))
            {
                disLsValue = double.Parse(disLsString);
            }
            if (ReportUtils.IsNumber(disIncString))
            {
                disIncValue = double.Parse(disIncString);
            }

            if (disLsValue > 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            if (disLsValue == 0.0 && disIncValue > 0.0)
                return string.Format("{0} {1}", disIncValue.ToString(fmtString), ReportResources.PerMonthAbbr);

            if (disLsValue > 0 && disIncValue > 0.0)
                return String.Format("{0} {1} {2} {3}",
                    disLsValue.ToString(fmtString), ReportResources.Or, disIncValue.ToString(fmtString),
                    ReportResources.PerMonthAbbr);

            if (disLsValue == 0.0 && disIncValue == 0.0)
                return disLsValue.ToString(fmtString);

            return string.Empty;
        }

        /// <summary>
        /// Fills the naming part of a change record: the cover group heading, the chosen benefit
        /// name passed in, and the recommended benefit name looked up by prodCode in the report
        /// language. Names are appended, so it must be called once per record, and
        /// GetChangedBenefits calls it once for each record it creates. An empty or unknown code
        /// leaves RecommendedBenefitName empty, which RecommendationLabel checks.
        /// </summary>
        private void SetBenefitDescriptions(BenefitChange change, string prodCode, string groupName, string benefitName)
        {
            string filter = String.Format("ProductCode = '{0}'", prodCode);
            PackagesDataSet.BenefitNameRow[] rNames = dsPackages.BenefitName.Select(filter) as PackagesDataSet.BenefitNameRow[];

            change.CoverGroup = groupName;
            change.ChosenBenefitName.Append(benefitName);
            if (IsAfrikaans)
            {
                if (rNames.Length > 0)
                {
                    change.RecommendedBenefitName.Append(rNames[0].Name_Afr);
                }
            }
            else
            {
                if (rNames.Length > 0)
                {
                    change.RecommendedBenefitName.Append(rNames[0].Name);
                }
            }
        }

        /// <summary>
        /// Compares, benefit by benefit, what the client chose with what the core recommendation
        /// proposed, and returns one BenefitChange per kind of difference. The outer loop walks
        /// cover groups and the inner loop their benefit rows, so results come out grouped by cover
        /// group, which RecommendationChangeGroup depends on. A single benefit can yield up to five
        /// records: one for structural changes, and separate ones for premium pattern, cover
        /// pattern, guaranteed term and term.
        /// </summary>
        private IList<BenefitChange> GetChangedBenefits(XmlReportingContext context)
        {
            string productID = String.Empty;       //Chosen product's ProductID
            string prodCode = String.Empty;         //Chosen product's ProductCode/ChildProductCode
            string recomCode = String.Empty;        //Chosen Product's Recommendation Code

            int? guarTerm = default(int?);          //Chosen product's guaranteed term
            string termType = String.Empty;			//Chosen product's term type (invariate, whole life
            string CAPI = String.Empty;             //Chosen product's CAPI
            string SACI = String.Empty;             //Chosen product's SACI
            int? term = default(int?);              //Chosen product's term
            bool? tapered = default(bool?);         //Chosen product's tapering or not
            bool? deppChosen = default(bool?);      //Chosen product's depp or not
            bool? dippChosen = default(bool?);      //Chosen product's dipp or not
            
            string recomCodeRec = String.Empty;     //Recommended product's Recommendation Code
            string recomProductCode = String.Empty; //Recommended Product's ProductCode/ChildProductCode
            int? guarTermRec = default(int?);      //Recommended product's guaranteed term
            string termTypeRec = String.Empty;      //Recommended product's term type (invariate, whole life
            string CAPIRec = String.Empty;          //Recommended product's CAPI
            string SACIRec = String.Empty;          //Recommended product's SACI
            int? termRec = default(int?);           //Recommended product's term
            bool? taperedRec = default(bool?);      //Recommended product's tapering or not
            bool? deppChosenRec = default(bool?);   //Recommended product's depp or not
            bool? dippChosenRec = default(bool?);   //Recommended product's dipp or not
            bool coreRecommActive;                  //Recommended product active?

            IList<BenefitChange> results = new List<BenefitChange>();

            // A cover group name falls back to empty when its language column is null, and the
            // group is still processed.
            foreach (PackagesDataSet.CoverGroupRow nodeGroup in dsPackages.CoverGroup.Rows)
            {
                string cgName = String.Empty;
                if (IsAfrikaans)
                {
                    if (!nodeGroup.IsCoverGroupName_AfrNull())
                    {
                        cgName = nodeGroup.CoverGroupName_Afr;
                    }
                }
                else
                {
                    if (!nodeGroup.IsCoverGroupNameNull())
                    {
                        cgName = nodeGroup.CoverGroupName;
                    }
                }

                // GetBenefitNameRows follows the package relation from the group to its benefits;
                // each benefit row's ProductCode is the key searched for in the quote.
                foreach (PackagesDataSet.BenefitNameRow row in nodeGroup.GetBenefitNameRows())
                {
                    string benefitName = String.Empty;
                    if (IsAfrikaans)
                    {
                        if (!row.IsName_AfrNull())
                        {
                            benefitName = row.Name_Afr;
                        }
                    }
                    else
                    {
                        if (!row.IsNameNull())
                        {
                            benefitName = row.Name;
                        }
                    }
                    // Candidate chosen products are recommendations whose RecommendationItem
                    // equals the benefit's ProductCode.
                    string expr = String.Format("/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[RecommendationItem='{0}']", row.ProductCode);

                    XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
                    
                    string recomCodeAlt = string.Empty;
                    // coreRecommActive, recomCode and prodCode start each benefit cleared, so a
                    // benefit with no active candidate is treated as not chosen.
                    coreRecommActive = false;
                    recomCode = String.Empty;
                    prodCode = String.Empty;

                    //Find the chosen product
                    while (it.MoveNext())
                    {
                        // The first active candidate is the chosen product. Inactive ones clear
                        // recomCode, so if none is active the benefit counts as not chosen.
                        if (ReportUtils.GetXMLBoolValue(it.Current, "Active") ?? true)
                        {
                            recomCode = ReportUtils.GetXMLStringValue(it.Current, "@RecommendationCode", "");
                            
                            coreRecommActive = ReportUtils.GetXMLBoolValue(it.Current, "CoreRecommendation/Active") ?? true;
                            CAPI = ReportUtils.GetXMLStringValue(it.Current, "CAPI", "");
                            deppChosen = ReportUtils.GetXMLBoolValue(it.Current, "DeppChosen");
                            dippChosen = ReportUtils.GetXMLBoolValue(it.Current, "DippChosen");
                            guarTerm = ReportUtils.GetXMLIntValue(it.Current, "GuarTerm");
                            prodCode = ReportUtils.GetXMLStringValue(it.Current, "RecommendationItem", "");
                            productID = ReportUtils.GetXMLStringValue(it.Current, "ProductID", "");
                            SACI = ReportUtils.GetXMLStringValue(it.Current, "SACI", "");
                            tapered = ReportUtils.GetXMLBoolValue(it.Current, "TaperedCover");
                            term = ReportUtils.GetXMLIntValue(it.Current, "Term");
                            termType = ReportUtils.GetXMLStringValue(it.Current, "TermType", "");
                            // recomCodeAlt starts as the chosen code and stays that way when the
                            // core recommendation is active.
                            recomCodeAlt = recomCode;
                            
                            //Main cover provided by the core recommendation
                            if (coreRecommActive)
                            {
                                break;
                            }
                            else
                            {
                                // When the core recommendation is inactive, the alternate code is
                                // the other member of the stand-alone and accelerated pair, so the
                                // recommended search below matches either form. Death and
                                // disability income have no pair and keep their own code. Example:
                                // chosen ADVICE_ILLNESS with an inactive core gives
                                // ADVICE_ILLNESS_ACC as the alternate.
                                switch (recomCode)
                                {
                                    case "ADVICE_DISABILITY_LS":
                                        recomCodeAlt = "ADVICE_DIS_LS_ACC";
                                        break;
                                    case "ADVICE_DIS_LS_ACC":
                                        recomCodeAlt = "ADVICE_DISABILITY_LS";
                                        break;
                                    case "ADVICE_ILLNESS":
                                        recomCodeAlt = "ADVICE_ILLNESS_ACC";
                                        break;
                                    case "ADVICE_ILLNESS_ACC":
                                        recomCodeAlt = "ADVICE_ILLNESS";
                                        break;
                                    //Death has only one possible cover, and disability income.
                                }
                            }
                            
                            //Chosen product found, no need to look further
                            break;
                        }
                        else
                        {
                            recomCode = string.Empty;
                        }
                    }
                    
                    if (recomCode != String.Empty)
                    {
                        // With a chosen product, the recommended search switches to
                        // recommendations carrying either code. Without one, expr keeps the
                        // RecommendationItem search above, so a benefit that is only recommended
                        // is still found through its own item.
                        expr = String.Format(
                            "/Quote/Advice/AdviceRecord/Package/PackageClients/RiskAdviceClient/Recommendations/Recommendation[@RecommendationCode='{0}' or @RecommendationCode='{1}']",
                            recomCode, recomCodeAlt);
                    }

                    //Set recommended product ID
                    recomProductCode = String.Empty;
                    // Recommended results are cleared per benefit, so an empty recomCodeRec after
                    // the loop means no usable core recommendation was found.
                    recomCodeRec = String.Empty;

                    // The first recommendation whose core part is active supplies the recommended
                    // values. When nothing was chosen, the core recommendation must also name this
                    // benefit's ProductCode as its RecommendationItem, or it is skipped.
                    it = this.XMLRootContext.XPath.Select(expr);
                    //Search for any recommendation - CoreRecommendation is usually Death
                    while (it.MoveNext())
                    {
                        coreRecommActive = ReportUtils.GetXMLBoolValue(it.Current, "CoreRecommendation/Active") ?? true;
                        if (!coreRecommActive)
                        {
                            recomCodeRec = string.Empty;
                        }
                        else if (recomCode == string.Empty && !ReportUtils.NodeExist(it.Current, String.Format("CoreRecommendation[RecommendationItem='{0}']", row.ProductCode)))
                        {
                            recomCodeRec = string.Empty;
                        }
                        else
                        {
                            recomCodeRec = ReportUtils.GetXMLStringValue(it.Current, "@RecommendationCode", "");
                            CAPIRec = ReportUtils.GetXMLStringValue(it.Current, "CoreRecommendation/CAPI", "");
                            deppChosenRec = ReportUtils.GetXMLBoolValue(it.Current, "CoreRecommendation/DeppChosen");
                            dippChosenRec = ReportUtils.GetXMLBoolValue(it.Current, "CoreRecommendation/DippChosen");
                            guarTermRec = ReportUtils.GetXMLIntValue(it.Current, "CoreRecommendation/GuarTerm");
                            recomProductCode = ReportUtils.GetXMLStringValue(it.Current, "CoreRecommendation/RecommendationItem", "");
                            SACIRec = ReportUtils.GetXMLStringValue(it.Current, "CoreRecommendation/SACI", "");
                            taperedRec = ReportUtils.GetXMLBoolValue(it.Current, "CoreRecommendation/TaperedCover");
                            termRec = ReportUtils.GetXMLIntValue(it.Current, "CoreRecommendation/Term");
                            termTypeRec = ReportUtils.GetXMLStringValue(it.Current, "CoreRecommendation/TermType", "");
                            break;
                        }
                    }

                    //Neither chosen nor recommended
                    if (recomCode == String.Empty && recomCodeRec == String.Empty)
                    {
                        // A benefit that is neither chosen nor recommended produces no record.
                        continue;
                    }

                    BenefitChange changedProduct = null;
                    
                    //Product disqualified so add notice, and benefit removal
                    if (recomCode == String.Empty && recomCodeRec != String.Empty)
                    {
                        // Recommended but not chosen gives a single record flagged BenefitRemoved,
                        // named from the recommended product, with no other flags set.
                        changedProduct = new BenefitChange();
                        changedProduct.BenefitRemoved = true;
                        this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                        results.Add(changedProduct);
                    }
                    else
                    {
                        //For now, keep track of benefit changed to match up with reasons for change
                        if (recomProductCode != prodCode)
                        {
                            // The structural checks below share one record, created on the first
                            // difference and reused by the later ones.
                            if (changedProduct == null)
                            {
                                changedProduct = new BenefitChange();
                            }
                            // Any difference between the recommended and chosen RecommendationItem
                            // marks the benefit itself as changed.
                            changedProduct.BenefitChanged = true;
                        }

                        if (recomCodeRec != recomCode)
                        {
                            //Look for accelerator
                            if (recomCodeRec.EndsWith("_ACC") || recomCode.EndsWith("_ACC"))
                            {
                                // A code mismatch where either side ends in _ACC is a stand-alone
                                // against accelerated difference. The Accelerator entries are read
                                // by BenefitRecommended, BenefitChosen and ChangeRationaleOption.
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                }
                                changedProduct.AccelChanged = true;

                                if (recomCodeRec.EndsWith("_ACC"))
                                {
                                    // Example: recommended ADVICE_ILLNESS_ACC against chosen
                                    // ADVICE_ILLNESS records StandAlone as chosen and Accelerated
                                    // as recommended.
                                    changedProduct.ChosenValue.Add("Accelerator", ReportResources.StandAlone);
                                    changedProduct.RecommendedValue.Add("Accelerator", ReportResources.Accelerated);
                                }
                                else
                                {
                                    changedProduct.ChosenValue.Add("Accelerator", ReportResources.Accelerated);
                                    changedProduct.RecommendedValue.Add("Accelerator", ReportResources.StandAlone);
                                }
                            }

                            if (recomCodeRec.EndsWith("_INC") || recomCode.EndsWith("_INC"))
                            {
                                // A mismatch where either side ends in _INC gives both sides a
                                // CoverType entry and sets IncomeChanged.
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                }

                                if (recomCodeRec.EndsWith("_INC"))
                                {
                                    changedProduct.ChosenValue.Add("CoverType", ReportResources.Income);
                                    changedProduct.RecommendedValue.Add("CoverType", ReportResources.LumpSum);
                                }
                                else
                                {
                                    changedProduct.ChosenValue.Add("CoverType", ReportResources.LumpSum);
                                    changedProduct.RecommendedValue.Add("CoverType", ReportResources.Income);
                                }

                                changedProduct.IncomeChanged = true;
                            }
                        }

                        //Preferences for primary cover have dipp/depp
                        if (deppChosenRec == true || dippChosenRec == true)
                        {
                            // Null DEPP and DIPP flags count as not chosen, so
                            // PremProtectionRemoved is set when the recommendation had either flag
                            // and the choice has neither.
                            if (deppChosen != true && dippChosen != true)
                            {
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                }
                                changedProduct.PremProtectionRemoved = true;
                            }
                        }

                        //Preferences for primary cover
                        if ((taperedRec ?? false) != (tapered ?? false))
                        {
                            // Null tapering values count as false on both sides. isTapered records
                            // the chosen state as a bool, which ChangeRationaleOption casts to
                            // pick its rationale, so it is stored with every tapering change.
                            if (changedProduct == null)
                            {
                                changedProduct = new BenefitChange();
                            }
                            changedProduct.TaperedChanged = true;
                            if (taperedRec == true)
                            {
                                changedProduct.ChosenValue.Add("Tapered", ReportResources.NonTaperingPhrase);
                                changedProduct.ChosenValue.Add("isTapered", false);
                                changedProduct.RecommendedValue.Add("Tapered", ReportResources.TaperingPhrase);
                            }
                            else
                            {
                                changedProduct.ChosenValue.Add("Tapered", ReportResources.TaperingPhrase);
                                changedProduct.ChosenValue.Add("isTapered", true);
                                changedProduct.RecommendedValue.Add("Tapered", ReportResources.NonTaperingPhrase);
                            }

                        }

                        // Only a record that picked up at least one structural flag is named and
                        // kept.
                        if (changedProduct != null)
                        {
                            this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                            changedProduct.ChosenProductID = productID;
                            changedProduct.ChosenProductCode = prodCode;
                            changedProduct.RecommendedProductCode = recomProductCode;
                            results.Add(changedProduct);
                        }
                        //Premiums
                        changedProduct = null;  //Don't continue to update changed object

                        // Premium pattern, cover pattern and guaranteed term are compared only
                        // when the chosen code is not accelerated. Each difference gets its own
                        // record, which is named and added to results as soon as it is created.
                        if (!recomCode.EndsWith("_ACC"))
                        {
                            // CAPI values are compared as exact strings; an element absent on both
                            // sides reads as empty on each and counts as equal.
                            if (CAPIRec != CAPI)
                            {
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                    this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                                    changedProduct.ChosenProductID = productID;
                                    changedProduct.ChosenProductCode = prodCode;
                                    changedProduct.RecommendedProductCode = recomProductCode;
                                    results.Add(changedProduct);
                                }

                                changedProduct.PremPatternChanged = true;
                                changedProduct.RecommendedValue.Add("CAPI", CAPIRec);
                                changedProduct.ChosenValue.Add("CAPI", CAPI);
                            }
                            changedProduct = null;  //Don't continue to update changed object
                            if (SACIRec != SACI)
                            {
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                    this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                                    changedProduct.ChosenProductID = productID;
                                    changedProduct.ChosenProductCode = prodCode;
                                    changedProduct.RecommendedProductCode = recomProductCode;
                                    results.Add(changedProduct);
                                }

                                changedProduct.CoverPatternChanged = true;
                                changedProduct.RecommendedValue.Add("SACI", SACIRec);
                                changedProduct.ChosenValue.Add("SACI", SACI);
                            }

                            changedProduct = null;  //Don't continue to update changed object
                            // Nullable ints compare equal when both are null, while a missing
                            // value against 10 counts as a change.
                            if (guarTermRec != guarTerm)
                            {
                                if (changedProduct == null)
                                {
                                    changedProduct = new BenefitChange();
                                    this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                                    changedProduct.ChosenProductID = productID;
                                    changedProduct.ChosenProductCode = prodCode;
                                    changedProduct.RecommendedProductCode = recomProductCode;
                                    results.Add(changedProduct);
                                }

                                changedProduct.GuarTermChanged = true;
                                changedProduct.RecommendedValue.Add("GuarTerm", guarTermRec);
                                changedProduct.ChosenValue.Add("GuarTerm", guarTerm);
                            }
                        }

                        changedProduct = null;  //Don't continue to update changed object
                        // Term type is checked first and term length only when the types match, so
                        // a record from here does not carry both TermTypeChanged and TermChanged.
                        // Example: WholeLife chosen against a different recommended type records
                        // the two types and skips the term comparison.
                        if (termType != termTypeRec)
                        {
                            if (changedProduct == null)
                            {
                                changedProduct = new BenefitChange();
                            }
                            changedProduct.TermTypeChanged = true;
                            changedProduct.ChosenValue.Add("TermType", termType);
                            changedProduct.RecommendedValue.Add("TermType", termTypeRec);
                        }

                        else if (term != termRec)
                        {
                            if (changedProduct == null)
                            {
                                changedProduct = new BenefitChange();
                            }
                            changedProduct.TermChanged = true;
                            changedProduct.RecommendedValue.Add("Term", termRec);
                            changedProduct.ChosenValue.Add("Term", term);
                        }


                        // Adding before naming has no effect on the result, because results holds
                        // the same object that is filled in next.
                        if (changedProduct != null)
                        {
                            results.Add(changedProduct);
                            this.SetBenefitDescriptions(changedProduct, recomProductCode, cgName, benefitName);
                            changedProduct.ChosenProductID = productID;
                            changedProduct.ChosenProductCode = prodCode;
                            changedProduct.RecommendedProductCode = recomProductCode;
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Recomputes the full change list and, when it is not empty, returns one context carrying
        /// that list as ContextObject for RecommendationChangeGroup to split.
        /// </summary>
        public IList<XmlReportingContext> CoreRecommendationChanged(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<BenefitChange> changedBenefits = this.GetChangedBenefits(context);

            if (changedBenefits.Count > 0)
            {
                XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                newContext.ContextObject = changedBenefits;
                results.Add(newContext);
            }

            return results;

        }

        /// <summary>
        /// Splits the change list into consecutive runs with the same CoverGroup, one context per
        /// run, each holding its own list and the group name under the CoverGroup parameter. A
        /// group appearing in two separate runs would produce two contexts; GetChangedBenefits
        /// emits each group's changes together. A ContextObject that is not a change list gives an
        /// empty result.
        /// </summary>
        public IList<XmlReportingContext> RecommendationChangeGroup(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<BenefitChange> changes = context.ContextObject as IList<BenefitChange>;
            IList<BenefitChange> benefitChanges = null;
            if (changes != null)
            {
                string cgName = string.Empty;
                foreach (BenefitChange change in changes)
                {
                    if (cgName != change.CoverGroup)
                    {
                        cgName = change.CoverGroup;
                        benefitChanges = new List<BenefitChange>();
                        XmlReportingContext c = new XmlReportingContext((BaseReportingContext)context);
                        c.ContextObject = benefitChanges;
                        c.Parameters.Add("CoverGroup", cgName);
                        results.Add(c);
                    }
                    // benefitChanges is the list held by the context added last, so each change
                    // lands in its own group's context.
                    benefitChanges.Add(change);
                }
            }
            return results;
        }

        public string RecommendationChangeGroupName(XmlReportingContext context, string fmtString)
        {
            return context.Parameters["CoverGroup"] as string;
        }

        /// <summary>
        /// Yields one context per change in the group list, each with the single BenefitChange as
        /// ContextObject for the label, value and reason methods.
        /// </summary>
        public IList<XmlReportingContext> BenefitChangeRationale(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            IList<BenefitChange> changes = context.ContextObject as IList<BenefitChange>;
            if (changes != null)
            {
                foreach (BenefitChange change in changes)
                {
                    XmlReportingContext c = new XmlReportingContext((BaseReportingContext)context);
                    c.ContextObject = change;
                    results.Add(c);
                }
            }
            return results;
        }

        /// <summary>
        /// Chooses the heading for a change record. Benefit-level records with a recommended name
        /// get the BenefitRecommendation label and a colon. Otherwise the first matching flag, in
        /// the order structure, premium pattern, cover pattern, guaranteed term, waiting period,
        /// term type, term, gives its label, the For word and the recommended benefit name.
        /// Example: a CAPI-only record yields PremiumPattern, For, then the benefit name. A removal
        /// with no recommended name falls through to the empty string.
        /// </summary>
        public string RecommendationLabel(XmlReportingContext context, string fmtString)
        {
            BenefitChange change = context.ContextObject as BenefitChange;
            if (change.BenefitChanged || change.BenefitRemoved || change.PremProtectionChanged || change.PremProtectionRemoved)
            {
                if (change.RecommendedBenefitName.Length > 0)
                {
                    return String.Format("{0}: ", ReportResources.BenefitRecommendation);
                }
            }

            if (change.AccelChanged || change.IncomeChanged || change.TaperedChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.Structure, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.PremPatternChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.PremiumPattern, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.CoverPatternChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.CoverPattern, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.GuarTermChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.GuaranteedTerm, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.WaitingPeriodChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.WaitingPeriod, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.TermTypeChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.TermType, ReportResources.For, change.RecommendedBenefitName.ToString());
            }
            else if (change.TermChanged)
            {
                return String.Format("{0} {1} {2}", ReportResources.Term, ReportResources.For, change.RecommendedBenefitName.ToString());
            }

            return string.Empty;
        }

        /// <summary>
        /// Shows the Preference label unless the record concerns only premium protection: it
        /// returns the label when BenefitChanged is set or when neither premium protection flag is.
        /// Example: a record with only PremProtectionRemoved gets an empty string, while a
        /// removed-benefit record still gets the label.
        /// </summary>
        public string PreferenceLabel(XmlReportingContext context, string fmtString)
        {
            BenefitChange change = context.ContextObject as BenefitChange;

            if (change.BenefitChanged || !(change.PremProtectionRemoved || change.PremProtectionChanged))
            {
                return String.Format("{0}: ", ReportResources.Preference);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same test as PreferenceLabel, but a removed benefit, which has no chosen product, gets
        /// no ChoiceMade label.
        /// </summary>
        public string ChoiceLabel(XmlReportingContext context, string fmtString)
        {
            BenefitChange change = context.ContextObject as BenefitChange;

            if (!change.BenefitRemoved)
            {
                if (change.BenefitChanged || !(change.PremProtectionRemoved || change.PremProtectionChanged))
                {
                    return String.Format("{0}: ", ReportResources.ChoiceMade);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Capitalises the first non-white-space character of a string object; null, non-string and
        /// white-space-only input give an empty string. Example: accelerated becomes Accelerated.
        /// </summary>
        private string CapitalizeFirst(object textobj)
        {
            string text = textobj as string;
            // TrimStart with an empty character array trims white space, so text made only of
            // spaces counts as empty.
            if (text == null || text.TrimStart(new char[0]).Length == 0)
            {
                return string.Empty;
            }
            StringBuilder buffer = new StringBuilder();
            char firstChar = char.ToUpper(text.TrimStart(new char[0])[0]);
            buffer.AppendFormat("{0}{1}", firstChar, text.Substring(1));
            return buffer.ToString();
        }

        /// <summary>
        /// Text for the recommended side of a change. Benefit-level records, including removals and
        /// premium protection ones, return the recommended benefit name. Otherwise the recommended
        /// values are joined: accelerator, then a comma and tapering, then the On word and cover
        /// type, then premium pattern, cover pattern and term type or term on new lines, with
        /// guaranteed term appended directly. Each record from GetChangedBenefits carries at most
        /// one of the pattern, guaranteed term and term parts.
        /// </summary>
        public string BenefitRecommended(XmlReportingContext context, string fmtString)
        {
            BenefitChange change = context.ContextObject as BenefitChange;
            StringBuilder buffer = new StringBuilder();

            if (change.BenefitChanged || change.BenefitRemoved || change.PremProtectionRemoved || change.PremProtectionChanged)
            {
                return change.RecommendedBenefitName.ToString();
            }
            else
            {
                if (change.AccelChanged)
                {
                    // The Accelerator, Tapered and CoverType entries are present whenever their
                    // flag is set, because GetChangedBenefits adds both sides together with the
                    // flag.
                    buffer.Append(CapitalizeFirst(change.RecommendedValue["Accelerator"]));
                }

                if (change.TaperedChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.Append(", ");
                    }
                    buffer.Append(CapitalizeFirst(change.RecommendedValue["Tapered"]));
                }

                if (change.IncomeChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendFormat(" {0} ", ReportResources.On);
                    }
                    buffer.Append(CapitalizeFirst(change.RecommendedValue["CoverType"]));
                }

                if (change.PremPatternChanged)
                {
                    string capiId = change.RecommendedValue["CAPI"] as string;
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    // The stored CAPI code is turned into text by GetCAPIDescription, which falls
                    // back to the level description for unknown codes.
                    buffer.Append(CapitalizeFirst(this.GetCAPIDescription(capiId)));
                }
                if (change.CoverPatternChanged)
                {
                    string saciId = change.RecommendedValue["SACI"] as string;
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.Append(CapitalizeFirst(this.GetSACIDescription(saciId)));
                }
                if (change.GuarTermChanged)
                {
                    // Guaranteed term is appended with no leading separator: the number, a space
                    // and the Years word.
                    buffer.AppendFormat("{0} {1}", change.RecommendedValue["GuarTerm"], ReportResources.Years);
                }
                if (change.TermTypeChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    // TermType codes are used as resource keys through resMgr, so each term type
                    // value needs a matching resource string.
                    buffer.Append(this.resMgr.GetString(change.RecommendedValue["TermType"] as string));
                }
                else if (change.TermChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.AppendFormat("{0} {1}", change.RecommendedValue["Term"], ReportResources.Years);
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Chosen side of a change, built like BenefitRecommended but from ChosenValue. Only
        /// BenefitChanged returns the chosen benefit name; a removal record carries no other flags,
        /// so it yields an empty string.
        /// </summary>
        public string BenefitChosen(XmlReportingContext context, string fmtString)
        {
            BenefitChange change = context.ContextObject as BenefitChange;
            StringBuilder buffer = new StringBuilder();

            if (change.BenefitChanged)
            {
                return change.ChosenBenefitName.ToString();
            }
            else
            {
                if (change.AccelChanged)
                {
                    buffer.Append(CapitalizeFirst(change.ChosenValue["Accelerator"]));
                }

                if (change.TaperedChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.Append(", ");
                    }
                    buffer.Append(CapitalizeFirst(change.ChosenValue["Tapered"]));
                }

                if (change.IncomeChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendFormat(" {0} ", ReportResources.On);
                    }
                    buffer.Append(CapitalizeFirst(change.ChosenValue["CoverType"]));
                }

                if (change.PremPatternChanged)
                {
                    string capiId = change.ChosenValue["CAPI"] as string;
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.Append(CapitalizeFirst(this.GetCAPIDescription(capiId)));
                }
                if (change.CoverPatternChanged)
                {
                    string saciId = change.ChosenValue["SACI"] as string;
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.Append(CapitalizeFirst(this.GetSACIDescription(saciId)));
                }
                if (change.GuarTermChanged)
                {
                    buffer.AppendFormat("{0} {1}", change.ChosenValue["GuarTerm"], ReportResources.Years);
                }
                if (change.TermTypeChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.Append(this.resMgr.GetString(change.ChosenValue["TermType"] as string));
                }
                else if (change.TermChanged)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.AppendLine();
                    }
                    buffer.AppendFormat("{0} {1}", change.ChosenValue["Term"], ReportResources.Years);
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Adds a reason context for every ticked option of the quote rationales on productID whose
        /// RationaleID starts with rationaleType, plus one for any non-empty Other text. Selected
        /// is read as a string of ticks, where a 1 at zero-based position i selects option i + 1 of
        /// the package rationale numbered by RationaleOrd. Example: Selected 0101 adds options 2
        /// and 4.
        /// </summary>
        private void AddSelectedRationaleText(string rationaleType, string productID, IList<XmlReportingContext> reasons, XmlReportingContext parentContext)
        {
            string xPath = string.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[ProductID = '{0}']", productID);
            XPathNodeIterator it = this.XMLRootContext.XPath.Select(xPath);
            while (it.MoveNext())
            {
                XPathNavigator n = it.Current;
                string rationaleIdString = ReportUtils.GetXMLStringValue(n, "@RationaleID", "");
                if (rationaleIdString.StartsWith(rationaleType))
                {
                    string selectValue = ReportUtils.GetXMLStringValue(n, "Selected", "");
                    int? rationaleID = ReportUtils.GetXMLIntValue(n, "RationaleOrd");
                    // Without a numeric RationaleOrd the ticks are skipped, but Other text is
                    // still added below.
                    if (rationaleID != null)
                    {
                        for (int i = 0; i < selectValue.Length; i++)
                        {
                            char tickValue = selectValue[i];
                            if (tickValue == '1')
                            {
                                // FindByRationaleIDOptionID looks up the composite key; a tick
                                // with no matching option row adds nothing.
                                PackagesDataSet.RationaleOptionRow row = dsPackages.RationaleOption.FindByRationaleIDOptionID((int)rationaleID, i + 1);
                                if (row != null)
                                {
                                    XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)parentContext);
                                    if (IsAfrikaans)
                                    {
                                        newContext.ContextObject = row.Name_Afr;
                                    }
                                    else
                                    {
                                        newContext.ContextObject = row.Name;
                                    }
                                    reasons.Add(newContext);
                                }
                            }
                        }
                    }

                    string other = ReportUtils.GetXMLStringValue(n, "Other", "");
                    // Any non-empty Other counts here, even white space, unlike the Trim checks in
                    // ChangeRationaleOption.
                    if (other != string.Empty)
                    {
                        XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)parentContext);
                        newContext.ContextObject = other;
                        reasons.Add(newContext);
                    }
                }
            }

        }

        /// <summary>
        /// Concatenates the names of every option row of one package rationale in the report
        /// language, with no separator and skipping null names. An ID with no options gives an
        /// empty string.
        /// </summary>
        private string GetRationaleOption(int rationaleID)
        {
            StringBuilder buffer = new StringBuilder();
            string filter = String.Format("RationaleID = {0}", rationaleID);

            foreach (DataRow row2 in dsPackages.RationaleOption.Select(filter))
            {
                PackagesDataSet.RationaleOptionRow row  = row2 as PackagesDataSet.RationaleOptionRow;
                if (IsAfrikaans)
                {
                    if (!row.IsName_AfrNull())
                    {
                        buffer.Append(row.Name_Afr);
                    }
                }
                else
                {
                    if (!row.IsNameNull())
                    {
                        buffer.Append(row.Name);
                    }
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Structure phrase for a disability lump-sum or illness recommendation stored under the
        /// Recommendation parameter: the accelerator phrase for _ACC codes and the stand-alone
        /// phrase for the rest. Death, income and contexts without the parameter give an empty
        /// string.
        /// </summary>
        public string BenefitStructure(XmlReportingContext context, string formatStr)
        {
            if (context.Parameters.ContainsKey("Recommendation"))
            {
                XPathNavigator nav = context.Parameters["Recommendation"] as XPathNavigator;
                if (nav != null)
                {
                    string valRecomCode = ReportUtils.GetXMLStringValue(nav, "@RecommendationCode", "");
                    if (valRecomCode == "ADVICE_DISABILITY_LS" || valRecomCode == "ADVICE_DIS_LS_ACC" || valRecomCode.StartsWith("ADVICE_ILLNESS"))
                    {
                        //Accelerated recommendations carry the _ACC suffix
                        if (valRecomCode.EndsWith("_ACC"))
                        {
                            return ReportResources.AcceleratorPhrase;
                        }
                        else
                        {
                            return ReportResources.StandAlonePhrase;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds the reasons behind pattern and term changes. Premium and cover pattern reasons come
        /// from the client's ticked CAPI_ and SACI_ rationales on the chosen product. Term type,
        /// term and guaranteed term reasons use the fixed package rationale IDs 88, 89 and 90, and
        /// a term type change uses 88 only when the chosen type is WholeLife.
        /// </summary>
        private void AddSelectedRationalesForChange(BenefitChange change, IList<XmlReportingContext> reasons, XmlReportingContext parentContext)
        {

            if (change.PremPatternChanged)
            {
                //Choice is associated with the chosen product
                this.AddSelectedRationaleText("CAPI_", change.ChosenProductID, reasons, parentContext);
            }
            if (change.CoverPatternChanged)
            {
                //Choice is associated with the chosen product
                this.AddSelectedRationaleText("SACI_", change.ChosenProductID, reasons, parentContext);
            }
            if (change.TermTypeChanged)
            {
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)parentContext);
                // The cast needs TermType to hold a string, which GetChangedBenefits stores with
                // every term type change.
                if((string)change.ChosenValue["TermType"] == "WholeLife")
                {
                    c.ContextObject = GetRationaleOption(88);
                }
                else
                {
                    c.ContextObject = GetRationaleOption(89);
                }
                reasons.Add(c);
            }
            if (change.TermChanged)
            {
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)parentContext);
                c.ContextObject = GetRationaleOption(89);
                reasons.Add(c);
            }
            if (change.GuarTermChanged)
            {
                XmlReportingContext c = new XmlReportingContext((BaseReportingContext)parentContext);
                c.ContextObject = GetRationaleOption(90);
                reasons.Add(c);
            }
        }

        /// <summary>
        /// Builds the reason texts for one change record, each as a context whose ContextObject is
        /// the text read by BenefitChangeReason. A removed benefit returns only the
        /// BenefitRemovedReason resource. Otherwise reasons follow a fixed order: product rationale
        /// texts for benefit or income changes, premium protection, accelerator, tapering, then the
        /// selected pattern and term rationales.
        /// </summary>
        public IList<XmlReportingContext> ChangeRationaleOption(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            BenefitChange change = context.ContextObject as BenefitChange;
            if (change.BenefitRemoved)
            {
                XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                newContext.ContextObject = ReportResources.BenefitRemovedReason;
                results.Add(newContext);
                return results;
            }

            if (change.BenefitChanged || change.IncomeChanged)
            {
                // Rationale IDs are formed as Prod_ or Acc_ followed by the chosen product code,
                // so both the stand-alone and the accelerated rationale of the product are
                // matched.
                string xPath = String.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[@RationaleID='Prod_{0}' or @RationaleID='Acc_{0}']", change.ChosenProductCode);
                XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
                XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
                while (it.MoveNext())
                {

                    string rationaleID = ReportUtils.GetXMLStringValue(it.Current, "RationaleOrd", "");

                    string filter = String.Format("RationaleID = {0}", rationaleID);

                    // RationaleOrd is spliced unquoted into the filter and must be numeric for it
                    // to parse; each option with an English marketing text adds one reason.
                    PackagesDataSet.RationaleOptionRow[] packageData = dsPackages.RationaleOption.Select(filter) as PackagesDataSet.RationaleOptionRow[];
                    foreach (PackagesDataSet.RationaleOptionRow row in packageData)
                    {
                        if (!row.IsMarketingTextNull())
                        {
                            XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                            if (IsAfrikaans)
                            {
                                newContext.ContextObject = row.MarketingText_Afr;
                            }
                            else
                            {
                                newContext.ContextObject = row.MarketingText;
                            }
                            results.Add(newContext);
                        }
                    }

                    // When the accelerator also changed, Other text is left to the accelerator
                    // block below, which adds the Other of its own rationale.
                    if (!change.AccelChanged)
                    {
                        string other = ReportUtils.GetXMLStringValue(it.Current, "Other", "");
                        if (other.Trim() != string.Empty)
                        {
                            XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                            newContext.ContextObject = other;
                            results.Add(newContext);
                        }
                    }

                }
            }

            if (change.PremProtectionRemoved)
            {
                XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                newContext.ContextObject = ReportResources.PremiumProtectionRemovedReason;
                results.Add(newContext);
            }
            else if (change.PremProtectionChanged)
            {
                string xPath = "/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[@RationaleID='RDIPP']";
                XPathExpression expr = this.XMLRootContext.XPath.Compile(xPath);
                XPathNodeIterator it = this.XMLRootContext.XPath.Select(expr);
                while (it.MoveNext())
                {
                    string productID = ReportUtils.GetXMLStringValue(it.Current, "ProductID", "");
                    if (productID == change.ChosenProductID)
                    {
                        string rationaleID = ReportUtils.GetXMLStringValue(it.Current, "RationaleOrd", "");

                        string filter = String.Format("RationaleID = {0}", rationaleID);

                        DataRow[] packageData = dsPackages.Rationale.Select(filter);
                        foreach (DataRow row2 in packageData)
                        {
                            PackagesDataSet.RationaleRow row = row2 as PackagesDataSet.RationaleRow;
                            XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                            newContext.ContextObject = this.GetRationaleOptionText(row);
                            results.Add(newContext);
                        }
                    }
                }
            }

            if (change.AccelChanged)
            {
                string xPath = string.Empty;
                // The chosen side decides the rationale: an accelerated choice reads the Acc_
                // rationale of the chosen product code and a stand-alone choice reads the Prod_
                // one. Only the first match is used.
                if (((string)change.ChosenValue["Accelerator"]).Equals(ReportResources.Accelerated))
                {
                    xPath = string.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[@RationaleID='Acc_{0}']",
                        change.ChosenProductCode);
                }
                else
                {
                    xPath = string.Format("/Quote/Advice/AdviceRecord/Package/Rationales/Rationale[@RationaleID='Prod_{0}']",
                        change.ChosenProductCode);
                }

                XPathNodeIterator it = this.XMLRootContext.XPath.Select(xPath);
                if (it.MoveNext())
                {
                    int? rationaleOrd = ReportUtils.GetXMLIntValue(it.Current, "RationaleOrd");

                    // Option 3 of that package rationale supplies the reason name; the cast to int
                    // needs RationaleOrd to be present.
                    PackagesDataSet.RationaleOptionRow row = dsPackages.RationaleOption.FindByRationaleIDOptionID((int)rationaleOrd, 3);
                    {
                        XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                        if (IsAfrikaans)
                        {
                            newContext.ContextObject = row.Name_Afr;
                        }
                        else
                        {
                            newContext.ContextObject = row.Name;
                        }
                        results.Add(newContext);
                    }
                    string other = ReportUtils.GetXMLStringValue(it.Current, "Other", "");
                    if (other.Trim() != string.Empty)
                    {
                        XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                        newContext.ContextObject = other;
                        results.Add(newContext);
                    }
                }


            }

            //If taperedCover change, add the mandated rationale
            if (change.TaperedChanged)
            {
                // Tapering reasons come from fixed package rationale IDs: 86 when the chosen cover
                // is tapered and 87 when it is not.
                int onRationaleNum = 86;
                int offRationaleNum = 87;

                string filter = string.Empty;
                if ((bool)change.ChosenValue["isTapered"])
                {
                    filter = String.Format("RationaleID = {0}", onRationaleNum);
                }
                else
                {
                    filter = String.Format("RationaleID = {0}", offRationaleNum);
                }

                // Each option row of the selected rationale adds one reason context.
                foreach (DataRow row2 in dsPackages.RationaleOption.Select(filter))
                {
                    PackagesDataSet.RationaleOptionRow row = row2 as PackagesDataSet.RationaleOptionRow;
                    XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                    if (IsAfrikaans)
                    {
                        if (!row.IsName_AfrNull())
                        {
                            newContext.ContextObject = row.Name_Afr;
                        }
                    }
                    else
                    {
                        if (!row.IsNameNull())
                        {
                            newContext.ContextObject = row.Name;
                        }
                    }
                    results.Add(newContext);
                }
            }

            {
                // Pattern and term reasons are gathered last, so they follow the structural ones
                // in the returned list.
                if (change.PremPatternChanged || change.CoverPatternChanged || change.GuarTermChanged || change.WaitingPeriodChanged ||
                    change.TermTypeChanged || change.TermChanged)
                {
                    //Select the rationales the customer selected
                    this.AddSelectedRationalesForChange(change, results, context);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the reason text stored as ContextObject, or null for anything that is not a
        /// string.
        /// </summary>
        public string BenefitChangeReason(XmlReportingContext context, string fmtString)
        {
            string text = context.ContextObject as string;
            return text;
        }

        /// <summary>
        /// Builds one sentence on how disability and illness claims affect death cover. It is
        /// returned as ContextObject of a single context for AcceleratorPreference, or an empty
        /// list when no disability or illness cover is required. The disability clause uses
        /// WillUseUpDeath only when accelerated lump-sum disability cover exists. Stand-alone
        /// illness takes precedence, and its clause uses LeavesDeathUntouched, so accelerated
        /// illness cover is then not mentioned.
        /// </summary>
        public IList<XmlReportingContext> AnyDisabilityOrIllnessChosen(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();
            double disabilityLS = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_LS");
            double disabilityLSAcc = this.GetRecommendationCoverRequired(context, "ADVICE_DIS_LS_ACC");
            double disabilityInc = this.GetRecommendationCoverRequired(context, "ADVICE_DISABILITY_INC");
            double illness = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS");
            double illnessACC = this.GetRecommendationCoverRequired(context, "ADVICE_ILLNESS_ACC");
            if (disabilityLS > 0.0 ||
                disabilityLSAcc > 0.0 || illness > 0.0 ||
                illnessACC > 0.0 || disabilityInc > 0.0)
            {
                StringBuilder output = new StringBuilder();

                if (disabilityLS > 0.0 || disabilityLSAcc > 0.0 || disabilityInc > 0.0)
                {
                    output.AppendFormat("{0} ",ReportResources.AClaimOnDisability);
                    if (disabilityLSAcc > 0.0)
                    {
                        output.AppendFormat("{0}",ReportResources.WillUseUpDeath);
                    }
                    else
                    {
                        output.AppendFormat("{0}",ReportResources.LeavesDeathUntouched);
                    }
                }
                if (illness > 0.0)
                {
                    // After a disability clause, the illness clause follows a semicolon and a
                    // space with its first letter in lower case; on its own it starts in upper
                    // case. Example: accelerated disability cover plus stand-alone illness gives
                    // AClaimOnDisability, WillUseUpDeath, a semicolon, the illness clause in lower
                    // case and a closing full stop.
                    char charIll = ReportResources.AClaimOnIllness[0];
                    if (output.Length > 0)
                    {
                        output.Append("; ");
                        charIll = char.ToLower(charIll);
                    }
                    else
                    {
                        charIll = char.ToUpper(charIll);
                    }
                    output.AppendFormat("{0}{1} {2}", charIll,
                        ReportResources.AClaimOnIllness.Substring(1), ReportResources.LeavesDeathUntouched);
                }
                else if (illnessACC > 0.0)
                {
                    // The accelerated illness clause uses AClaimOnIllness exactly as the resource
                    // holds it.
                    if (output.Length > 0)
                    {
                        output.Append(";");
                    }
                    output.AppendFormat("{0} {1}", ReportResources.AClaimOnIllness, ReportResources.WillUseUpDeath);
                }

                if (output.Length > 0)
                {
                    output.Append(".");
                    XmlReportingContext newContext = new XmlReportingContext((BaseReportingContext)context);
                    newContext.ContextObject = output.ToString();
                    results.Add(newContext);
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the sentence AnyDisabilityOrIllnessChosen stored as ContextObject.
        /// </summary>
        public string AcceleratorPreference(XmlReportingContext context, string fmtString)
        {
            return context.ContextObject as string;
        }

        /// <summary>
        /// Maps the guaranteed term preference code to its text; any other value, including a
        /// missing one, reads as Moderate.
        /// </summary>
        public string GuaranteePref(XmlReportingContext context, string formatStr)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/RiskAdviceDefaults/GuarTerm", "");

            switch (valueString)
            {
                case "VeryImportant":
                    return ReportResources.VeryImportant;
                case "Moderate":
                    return ReportResources.Moderate;
                case "NotImportant":
                    return ReportResources.NotImportant;
                default:
                    return ReportResources.Moderate;
            } 
        }

        private string GetWaitingPeriodDescription(string wait)
        {
            switch (wait)
            {
                case "Na":
                    return ReportResources.NotApplicable;
                case "7Day":
                    return string.Format("7 {0}", ReportResources.Days);
                case "1Month":
                    return string.Format("1 {0}", ReportResources.Month);
                case "3Month":
                    return string.Format("3 {0}", ReportResources.Months);
                case "6Month":
                    return string.Format("6 {0}", ReportResources.Months);
                case "24Month":
                    return string.Format("24 {0}", ReportResources.Months);
            }
            return string.Empty;
        }

        /// <summary>
        /// Describes the premium pattern preference codes Level, Increase and Progressive; any
        /// other code, including empty, gives the level description. Product records use a
        /// different code set, handled by GetCAPIDescription.
        /// </summary>
        private string GetPrefCAPIDesc(string capiPref)
        {
            //Preferences
            switch (capiPref)
            {
                case "Level":
                    return ReportResources.CapiLevelDesc;
                case "Increase":
                    return ReportResources.CapiIncreaseDesc;
                case "Progressive":
                    return ReportResources.CapiProgressiveDesc;
            }
            return ReportResources.CapiLevelDesc;
        }
        /// <summary>
        /// Describes the premium pattern codes stored on chosen and recommended products, where
        /// 5Perc takes the place of the Increase preference code; unknown codes give the level
        /// text.
        /// </summary>
        private string GetCAPIDescription(string capi)
        {
            switch (capi)
            {
                case "Level":
                    return ReportResources.CapiLevel;
                case "5Perc":
                    return ReportResources.Capi5Perc;
                case "Progressive":
                    return ReportResources.CapiProgressive;

            }
            return ReportResources.CapiLevel;
        }
        /// <summary>
        /// Describes cover pattern codes for both the preference and the change records; CPI is
        /// also the default for unknown or empty codes.
        /// </summary>
        private string GetSACIDescription(string saci)
        {
            switch (saci)
            {
                case "CPI":
                    return ReportResources.MatchCPI;
                case "ZARUSD":
                    return ReportResources.TrackUSDollar;
                case "ZARGBP":
                    return ReportResources.TrackSterling;
                case "Level":
                    return ReportResources.RemainLevel;
                case "5Perc":
                    return ReportResources.IncreaseByFive;
                case "10Perc":
                    return ReportResources.IncreaseByTen;
                default:
                    return ReportResources.MatchCPI;

            }
        }
        /// <summary>
        /// Describes the client's cover pattern preference; a missing preference prints the CPI
        /// text through the default.
        /// </summary>
        public string SACIPref(XmlReportingContext context, string formatStr)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/RiskAdviceDefaults/CoverPattern", "");
            return this.GetSACIDescription(valueString);
        }

        /// <summary>
        /// Exact True and False select the tapering and non-tapering phrases; any other value,
        /// including a missing one, reads as tapering.
        /// </summary>
        public string TaperingPref(XmlReportingContext context, string formatStr)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/RiskAdviceDefaults/TaperedCover", "");
            switch (valueString)
            {
                case "True":
                    return ReportResources.TaperingPhrase;
                case "False":
                    return ReportResources.NonTaperingPhrase;
            }
            return ReportResources.TaperingPhrase;
        }

        /// <summary>
        /// Describes the client's premium pattern preference through GetPrefCAPIDesc.
        /// </summary>
        public string CAPIPref(XmlReportingContext context, string formatStr)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath,
                "/Quote/Advice/AdviceRecord/Package/RiskAdviceDefaults/PremiumPattern", "");
            return this.GetPrefCAPIDesc(valueString);
        }

        /// <summary>
        /// Channel AFD selects the Agent label; every other channel, including a missing one, gets
        /// Adviser.
        /// </summary>
        public string Intermediary(XmlReportingContext context, string formatStr)
        {
            string valueString = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, 
                "/Quote/Preparer/Channel", "");

            if (valueString == "AFD")
            {
                return ReportResources.Agent;
            }
            
            return ReportResources.Adviser;
        }

        /// <summary>
        /// Returns the context when the quote product named by the rationale's ProductID has a
        /// Cover element, whatever that element holds.
        /// </summary>
        public IList<XmlReportingContext> ProductHasCover(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");

            if (ReportUtils.NodeExist(this.XMLRootContext.XPath,
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Cover", productID)))
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Returns the context when the product has a life covered with a ClientID above zero and a
        /// Cover element. With ProductHasLifeCoveredAndNoCover it splits products that have a life
        /// covered into two exclusive cases. Products without one, where the ID reads as zero,
        /// satisfy neither.
        /// </summary>
        public IList<XmlReportingContext> ProductHasLifeCoveredAndCover(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");

            int lifeCoveredID = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/LifeCovereds/LifeCovered/ClientID", productID)) ?? 0;
            bool coverNode = ReportUtils.NodeExist(this.XMLRootContext.XPath,
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Cover", productID));
            if (lifeCoveredID > 0)
            {
                if (coverNode)
                {
                    results.Add(context);
                }
            }

            return results;
        }

        public IList<XmlReportingContext> ProductHasLifeCoveredAndNoCover(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");

            int lifeCoveredID = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/LifeCovereds/LifeCovered/ClientID", productID)) ?? 0;
            bool coverNode = ReportUtils.NodeExist(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Cover", productID));
            if (lifeCoveredID > 0)
            {
                if (!coverNode)
                {
                    results.Add(context);
                }
            }

            return results;
        }

        /// <summary>
        /// A context with a null XPath prints NoneChosen; otherwise the product's Cover/Amount is
        /// formatted, and a missing amount prints as zero.
        /// </summary>
        public string CoverAmount(XmlReportingContext context, string fmtString)
        {
            if (context.XPath == null)
                return ReportResources.NoneChosen;
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");
            double amount = ReportUtils.GetXMLDoubleValue(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Cover/Amount", productID)) ?? 0.0;

            return amount.ToString(fmtString);
        }

        /// <summary>
        /// Names the product's life covered through FormatClientName. A missing ClientID becomes 0
        /// and searches for Client[ClientID=0], which gives an empty string when no such client
        /// exists.
        /// </summary>
        public string SecondaryLifeCoveredName(XmlReportingContext context, string formatStr)
        {
            if (context.XPath == null)
                return ReportResources.NoneChosen;
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");
            int lifeCoveredID = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/LifeCovereds/LifeCovered/ClientID", productID)) ?? 0;
            string xclientPath = String.Format("/Quote/Clients/Client[ClientID={0}]", lifeCoveredID);
            
            return this.FormatClientName(xclientPath, this.XMLRootContext);

        }

        /// <summary>
        /// Formats the DOB of the product's life covered. The client path is absolute, so it
        /// resolves from the rationale's navigator just as from the root. A client without a DOB
        /// makes DateTime.Parse throw on the empty string, and no client gives an empty result.
        /// </summary>
        public string SecondaryLifeCoveredDOB(XmlReportingContext context, string formatStr)
        {
            string productID = ReportUtils.GetXMLStringValue(context.XPath, "ProductID", "");
            int lifeCoveredID = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, 
                String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/LifeCovereds/LifeCovered/ClientID", productID)) ?? 0;
            string xclientPath = String.Format("/Quote/Clients/Client[ClientID={0}]", lifeCoveredID);
            XPathExpression exp = context.XPath.Compile(xclientPath);
            XPathNodeIterator it = context.XPath.Select(exp);
            if (it.MoveNext())
            {
                string dateString = ReportUtils.GetXMLStringValue(it.Current, "DOB", "");
                DateTime date = DateTime.Parse(dateString);
                return date.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Shared name builder: NonNatural clients give FullName, and others give title, first
        /// names and surname joined by spaces. TitleID 0 to 6 is mapped to title resources and any
        /// other value uses TitleText. Only the first node matching xClientPath is used, and no
        /// match gives an empty string.
        /// </summary>
        private string FormatClientName(string xClientPath, XmlReportingContext context)
        {
            XPathExpression exp = context.XPath.Compile(xClientPath);
            XPathNodeIterator it = context.XPath.Select(exp);
            if (it.MoveNext())
            {
                string clientType = ReportUtils.GetXMLStringValue(it.Current, "@ClientType", "");
                if (clientType == "NonNatural")
                    return ReportUtils.GetXMLStringValue(it.Current, "FullName", "");
                string title = ReportUtils.GetXMLStringValue(it.Current, "TitleText", "");
                string titleId = ReportUtils.GetXMLStringValue(it.Current, "TitleID", "");
                string sTitle;

                switch (titleId)
                {
                    case "0":
                        sTitle = ReportResources.ttl_Mr;
                        break;
                    case "1":
                        sTitle = ReportResources.ttl_Mrs;
                        break;
                    case "2":
                        sTitle = ReportResources.ttl_Miss;
                        break;
                    case "3":
                        sTitle = ReportResources.ttl_Ms;
                        break;
                    case "4":
                        sTitle = ReportResources.ttl_Prof;
                        break;
                    case "5":
                        sTitle = ReportResources.ttl_Dr;
                        break;
                    case "6":
                        sTitle = ReportResources.ttl_Rev;
                        break;
                    default:
                        sTitle = title;
                        break;
                }
                string firstNames = ReportUtils.GetXMLStringValue(it.Current, "FirstNames", "");
                string surname = ReportUtils.GetXMLStringValue(it.Current, "Surname", "");
                return String.Format("{0} {1} {2}", sTitle, firstNames, surname);
            }

            return String.Empty;

        }


        /// <summary>
        /// Returns the context when its Rationale node has non-empty Other text; white space alone
        /// counts as present.
        /// </summary>
        public IList<XmlReportingContext> OtherRationaleSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> results = new List<XmlReportingContext>();

            string otherValue = ReportUtils.GetXMLStringValue(context.XPath, "Other", "");
            {
                if (otherValue != string.Empty)
                {
                    results.Add(context);
                }
            }
            
            return results;
        }

        /// <summary>
        /// Returns the Other text of the current rationale node, or an empty string when it is
        /// absent.
        /// </summary>
        public string OtherRationale(XmlReportingContext context, string fmtString)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "Other","");
        }

        /// <summary>
        /// The path is absolute, so the reference number is found from whichever node of the quote
        /// the context is on.
        /// </summary>
        public string QuoteRefNo(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "/Quote/QuoteRefNo", "");
        }

        /// <summary>
        /// Appends a space and the text (Admin) to the version number from the shared report
        /// functions when the admin flag was set. InitializeReport must have run, because both
        /// CommonFunctions and the flag are set there.
        /// </summary>
        public string QuoteVersionNo(XmlReportingContext context, string formatStr)
        {
            string admin = string.Empty;

            if (_isAdminSystem)
            {
                admin = " (Admin)";
            }
            return CommonFunctions.FrontOfficeVersionNo(formatStr) + admin;
        }
        /// <summary>
        /// One difference between the chosen and the recommended form of a benefit, built by
        /// GetChangedBenefits and read by the label, value and reason methods. The flags say which
        /// kind of change it is. The dictionaries hold each side's value under the keys
        /// Accelerator, CoverType, Tapered, CAPI, SACI, GuarTerm, TermType and Term; isTapered
        /// exists only in ChosenValue.
        /// </summary>
        private class BenefitChange
        {
            /// <summary>
            /// Recommended and chosen RecommendationItem codes; ChangeRationaleOption builds Prod_
            /// and Acc_ rationale IDs from ChosenProductCode.
            /// </summary>
            public string RecommendedProductCode;
            public string ChosenProductCode;
            /// <summary>
            /// Quote UniqueID of the chosen product, matched against rationale ProductID values
            /// when selected reasons are collected.
            /// </summary>
            public string ChosenProductID;
            //Indicates whether there was a change of any kind for a benefit (removal, addition, downgrade, upgrade)
            public bool BenefitChanged;
            //Indicates whether the benefit was removed altogether (not an expected recommendation capture)
            public bool BenefitRemoved;
            /// <summary>
            /// Set by GetChangedBenefits when the two codes differ and either ends in _ACC.
            /// </summary>
            public bool AccelChanged;
            /// <summary>
            /// Set when the two codes differ and either ends in _INC.
            /// </summary>
            public bool IncomeChanged;
            /// <summary>
            /// Set when tapering differs, with null read as false on both sides.
            /// </summary>
            public bool TaperedChanged;
            /// <summary>
            /// Premium pattern (CAPI) change; GetChangedBenefits gives it a record of its own.
            /// </summary>
            public bool PremPatternChanged;
            /// <summary>
            /// Cover pattern (SACI) change, also in a record of its own.
            /// </summary>
            public bool CoverPatternChanged;
            /// <summary>
            /// Guaranteed term change, compared as nullable ints.
            /// </summary>
            public bool GuarTermChanged;
            public bool PremProtectionChanged;
            /// <summary>
            /// Set when the recommendation had DEPP or DIPP and the choice has neither.
            /// </summary>
            public bool PremProtectionRemoved;
            public bool WaitingPeriodChanged;
            /// <summary>
            /// Term type change; within one record it excludes TermChanged.
            /// </summary>
            public bool TermTypeChanged;
            /// <summary>
            /// Term length change, recorded only when the term types match.
            /// </summary>
            public bool TermChanged;
            /// <summary>
            /// Cover group heading in the report language; RecommendationChangeGroup groups
            /// consecutive records with equal values.
            /// </summary>
            public string CoverGroup;
            /// <summary>
            /// Name builders filled by SetBenefitDescriptions; the recommended one stays empty when
            /// no package name matches.
            /// </summary>
            public StringBuilder RecommendedBenefitName;
            public StringBuilder ChosenBenefitName;
            /// <summary>
            /// Per-side values keyed by change kind. Entries are added only together with their
            /// flag, so readers index them after testing that flag.
            /// </summary>
            public Dictionary<string, object> RecommendedValue;
            public Dictionary<string, object> ChosenValue;

            /// <summary>
            /// Starts with no flags set and with empty name builders and dictionaries, so
            /// GetChangedBenefits can append and add without null checks.
            /// </summary>
            public BenefitChange()
            {
                BenefitChanged = false;
                BenefitRemoved = false;
                AccelChanged = false;
                IncomeChanged = false;
                TaperedChanged = false;
                PremPatternChanged = false;
                CoverPatternChanged = false;
                GuarTermChanged = false;
                PremProtectionChanged = false;
                PremProtectionRemoved = false;
                WaitingPeriodChanged = false;
                TermTypeChanged = false;
                TermChanged = false;

                RecommendedBenefitName = new StringBuilder();
                ChosenBenefitName = new StringBuilder();
                RecommendedValue = new Dictionary<string, object>();
                ChosenValue = new Dictionary<string, object>();
            }
        }
    }
}
