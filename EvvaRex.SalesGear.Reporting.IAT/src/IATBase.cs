/*
 * Builds the shared data and field helpers for IAT advice reports from a quote XML document.
 * Construction loads a process-wide NITDataSet of rationale tables from an external database once,
 * and InitializeReport then reads advice codes, capital flags and broker details from the quote
 * into instance fields and derives productType from the need and goal codes. Most public methods
 * take an XmlReportingContext and return either formatted text for one field or a list of zero,
 * one or many child contexts for repeating or conditional sections. Several of them read absolute
 * /Quote paths, so they ignore where the given context is positioned. ClientName and ClientDOB
 * need the ClientData view model that AdviceClient attaches, and QuoteVersionNo needs
 * CommonFunctions, so InitializeReport and AdviceClient must run before those field methods.
 */
namespace EvvaRex.SalesGear.Reporting.IAT
{
    using EvvaRex.FrontOffice.Reporting.IAT;
    using EvvaRex.SalesGear.Domain.FundsUtility;
    using EvvaRex.SalesGear.Domain.Work;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Reporting.Common;
    using EvvaRex.SalesGear.Reporting.Core;
    using EvvaRex.SalesGear.Reporting.IAT.NITDataSetTableAdapters;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// Base class for the IAT reports
    /// </summary>
    public class IATBase : FrontOfficeReport
    {
        #region NIT DataSet Objects

        // NIT DataSet
        protected static NITDataSet dsNIT;

        /// <summary>
        /// Static adapters shared by every instance; InitializeDatasets creates them and sets their
        /// connection strings on the first load attempt.
        /// </summary>
        protected static RationaleTableAdapter rationaleAdapter;
        protected static RationaleOptionTableAdapter rationaleOptionsAdapter;

        #endregion NIT DataSet Objects

        /// <summary>
        /// product type enum
        /// </summary>
        protected ProductType productType;

        /// <summary>
        /// CommonFunctions object
        /// </summary>
        protected ReportFunctions CommonFunctions { get; private set; }

        /// <summary>
        /// Raw advice codes copied from the quote by InitializeReport; the productType decision and
        /// GetNITProduct compare them as strings such as "1" or "8".
        /// </summary>
        public string goal;
        public string need;
        public string SourceOfMoney;

        /// <summary>
        /// Resource manager variable
        /// </summary>
        private ResourceManager resMgr;

        bool requirementUse;

        public string productName;
        public string productCode;

        /// <summary>
        /// Each flag is true when at least one capital item in the quote matches its XPath filter,
        /// with a positive value.
        /// </summary>
        public bool PensionRequirementActive;
        public bool RARequirementActive;
        public bool VolIncRequirementActive;

        /// <summary>
        /// Each flag is true only when the product selector carries the matching flag set to 'True'
        /// and has at least one compulsory capital allocation of type InvestmentFunded.
        /// </summary>
        public bool IsMax;
        public bool IsIF;
        public bool IsGalaxy;

        public string hasRegular;
        public string hasSingle;

        /// <summary>
        /// Holds the PortfolioProtection text from the risk profiler, or "False" when that node is
        /// absent.
        /// </summary>
        public string BalancedGrowthWithProtection;
        public string CalcProfileUsedOnScheduled;
        public string CalcProfileUsedOnSingle;
        public string InvestmentProfileDescriptionResult;

        /// <summary>
        /// Snapshot of AdminSystem.IsAdminSystem taken in InitializeReport; QuoteVersionNo reads
        /// it.
        /// </summary>
        private bool _isAdminSystem;

        /// <summary>
        /// Defaults to true when the quote gives no usable WantGuaranteeSelector value.
        /// </summary>
        public bool guarSpecified;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IATBase"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public IATBase(string xml, string Culture)
            : base(xml, Culture)
        {
            // Init resource manager
            this.resMgr = ReportResources.ResourceManager;
            // Runs after the base constructor, so every instance can read the shared NIT tables.
            InitializeDatasets();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IATBase"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public IATBase(XmlReportingContext context, string Culture)
            : base(context, Culture)
        {
            // Init resource manager
            this.resMgr = ReportResources.ResourceManager;
            // Same dataset load as the string constructor; whichever constructor runs first
            // performs it.
            InitializeDatasets();
        }

        /// <summary>
        /// Loads the Rationale and RationaleOption tables into the static dsNIT. The null check
        /// means only the first successful construction reads the database; later instances reuse
        /// the same tables.
        /// </summary>
        private void InitializeDatasets()
        {
            if (dsNIT == null)
            {
                // build connection string to external mdb
                string connection = string.Format(
                    EvvaRex.SalesGear.Reporting.IAT.Properties.Settings.Default.NITConnectionString,
                    Directory.GetCurrentDirectory()) + ";JET OLEDB:Database Password=YOUR_DB_PASSWORD";

                // get a new adapter
                rationaleAdapter = new RationaleTableAdapter();
                // Both adapters use one connection string whose format argument is the process's
                // current working directory, so where the database file is looked for depends on
                // the directory the process was started in.
                rationaleAdapter.Connection.ConnectionString = connection;

                rationaleOptionsAdapter = new RationaleOptionTableAdapter();
                rationaleOptionsAdapter.Connection.ConnectionString = connection;

                // The finally block closes only the rationale adapter's connection. dsNIT is
                // assigned only after both fills succeed, so a failed load is retried by the
                // next constructor.
                try
                {
                    // set data
                    NITDataSet ds = new NITDataSet();

                    // fill guidelines
                    rationaleAdapter.Fill(ds.Rationale);
                    // Both tables are filled into a local dataset, so the static field never
                    // points at a dataset holding only the Rationale table.
                    rationaleOptionsAdapter.Fill(ds.RationaleOption);
                    dsNIT = ds;
                }
                finally
                {
                    // release connection
                    rationaleAdapter.Connection.Close();
                }
            }
        }

        #endregion Constructors

        /// <summary>
        /// Reads the quote into the instance fields that the field methods use. It must run before
        /// QuoteVersionNo, which uses CommonFunctions, and before anything that reads productType.
        /// </summary>
        protected override void InitializeReport()
        {
            // The base class runs first; every read below goes through this.XMLRootContext.
            base.InitializeReport();
            CommonFunctions = new ReportFunctions();

            goal = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            need = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Need", "");
            SourceOfMoney = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/SourceOfMoney", "");

            // Kept as text here and turned into requirementUse further down, after the broker
            // check.
            string reqUse = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Requirement/Use", "");
            productName = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Name", "");
            // Takes the ProductCode attribute of the product found at that path, or an empty
            // string when there is none.
            productCode = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/@ProductCode", "");

            XPathNodeIterator pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, "//CompulsoryCapital/AvailableCapital/PRCapitalItem[((CapitalType='Pension') or (CapitalType='Provident')) and (FundValue > 0)]");
            // MoveNext returning true means at least one pension or provident item with FundValue
            // above zero exists; the iterator variable is then reused for the other flag queries.
            PensionRequirementActive = pensionReq.MoveNext();

            pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, "//CompulsoryCapital/AvailableCapital/PRCapitalItem[(CapitalType='RA') and (FundValue > 0)]");
            RARequirementActive = pensionReq.MoveNext();

            // Voluntary income counts as active when any VoluntaryCapital node has NetCapital
            // above zero.
            pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, "//VoluntaryCapital[NetCapital > 0]");
            VolIncRequirementActive = pensionReq.MoveNext();

            XPathNodeIterator IsWantGuarantee = ReportUtils.GetNodes(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector");
            // The path starts with //, so the search runs from the document root rather than from
            // the selector node. When GetXMLBoolValue yields null, the ?? operator makes
            // guarSpecified true.
            guarSpecified = ReportUtils.GetXMLBoolValue(IsWantGuarantee.Current, "//WantGuaranteeSelector") ?? true;

            string isMaxXPath = "//Advice/AdviceRecord/ProductSelector[IsMax='True']/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
            pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, isMaxXPath);
            IsMax = pensionReq.MoveNext();

            string isIFXPath = "//Advice/AdviceRecord/ProductSelector[IsIF='True']/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
            pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, isIFXPath);
            IsIF = pensionReq.MoveNext();

            string isGalaxyXPath = "//Advice/AdviceRecord/ProductSelector[IsGalaxy='True']/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
            pensionReq = ReportUtils.GetNodes(this.XMLRootContext.XPath, isGalaxyXPath);
            IsGalaxy = pensionReq.MoveNext();

            //BrokerType
            var broker = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerType", "");
            // Only the exact text "Bank" switches to a bank image folder; any other broker type
            // leaves ImagePath as the base class set it.
            var flag = broker == "Bank";
            var path = "";
            if (flag)
            {
                var bankBroker = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BankBroker", "");
                // With BankBroker text B the path becomes Banks\B; an empty BankBroker gives just
                // "Banks\".
                path = @"Banks\" + bankBroker;
                this.ImagePath = path;
            }

            // check if a requirement use is set
            this.requirementUse = reqUse == "True";

            // determine the product type
            if (need == "1" && goal == "1")
            {
                if (this.SourceOfMoney == "32")
                {
                    this.productType = ProductType.SourceofMoney;
                }
                else
                {
                    this.productType = ProductType.VoluntarySavings;
                }
            }
            else if (need == "2" && goal == "3")
            {
                if (this.SourceOfMoney == "1")
                {
                    this.productType = ProductType.PreRetirementVoluntary;
                }
                else
                {
                    this.productType = ProductType.PreRetirementCompulsory;
                }
            }
            else if (need == "6" || need == "7")
            {
                // Need 6 or 7 with a goal other than 8 or 9 assigns nothing here.
                if (goal == "8" || goal == "9")
                {
                    this.productType = ProductType.GalaxyElite;
                }
            }
            // This chain is separate from the one above; its pairs (5,6) and (4,5) match none of
            // the earlier tests.
            if (need == "5" && goal == "6")
            {
                this.productType = ProductType.PostRetirement;
            }
            else if (need == "4" && goal == "5")
            {
                this.productType = ProductType.VoluntaryIncome;
            }

            // check the feature
            this.BalancedGrowthWithProtection = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/RiskProfiler/PortfolioProtection", "False");
            _isAdminSystem = AdminSystem.IsAdminSystem;
        }

        /// <summary>
        /// Gets the Advice Client node 
        /// </summary>
        /// <returns></returns>
        public IList<XmlReportingContext> AdviceClient(XmlReportingContext context)
        {
            // Holds at most one context: the product selector node wrapped with a ClientData view
            // model.
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            // apply context
            XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector");
            // Searches from the root context, not from the context passed in; the passed context
            // only becomes the parent of the new one.
            if (nodes.MoveNext())
            {
                // Clone gives the new context its own navigator, so later moves of the iterator do
                // not shift it.
                XmlReportingContext context2 = new XmlReportingContext(nodes.Current.Clone(), context);

                // create the viewmodel
                ClientData viewModel = new ClientData(this.XMLRootContext.XPath, context2.XPath, false);
                // ClientName and ClientDOB read this view model back through ContextObject; child
                // contexts built by ProfileQuestions carry it on.
                context2.ContextObject = viewModel;

                result.Add(context2);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the context carries no ClientData view model, for example a
        /// context that did not come from AdviceClient.
        /// </summary>
        public string ClientName(XmlReportingContext context, string formatStr)
        {
            // get the viewmodel
            ClientData viewModel = context.ContextObject as ClientData;
            if (viewModel != null)
            {
                // get the title
                string title = resMgr.GetString(viewModel.ClientTitle);

                // return the formatted name
                string name = string.Format("{0} {1} {2}", title, viewModel.ClientInit, viewModel.ClientSurname);

                return name;
            }

            return string.Empty;
        }

        public string ClientDOB(XmlReportingContext context, string formatStr)
        {
            // get the viewmodel
            ClientData viewModel = context.ContextObject as ClientData;
            // Without a ClientData view model the field is blank rather than an error.
            if (viewModel != null)
            {
                // return the formatted date
                return viewModel.DateOfBirth.ToString(formatStr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the Preparer Client node 
        /// </summary>
        /// <returns></returns>
        public IList<XmlReportingContext> Preparer(XmlReportingContext context)
        {
            // Holds one context for /Quote/Preparer when that node exists, otherwise nothing.
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            // apply context
            XPathExpression expr = context.XPath.Compile("/Quote/Preparer");
            XPathNodeIterator nodes = context.XPath.Select(expr);

            // build sub contexts
            if (nodes.MoveNext())
            {
                XmlReportingContext subContext = new XmlReportingContext(nodes.Current.Clone(), context);
                result.Add(subContext);
            }

            return result;
        }

        public string PreparerName(XmlReportingContext context, string formatStr)
        {
            // Relative paths, so the context must be positioned on the Preparer node built by
            // Preparer. A missing first name gives a leading space, such as " Surname".
            string firstName = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
            string surname = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");

            return string.Format("{0} {1}", firstName, surname);
        }

        public string PreparerCode(XmlReportingContext context, string formatStr)
        {
            // Falls back to "000000" when the Code element is missing.
            string preparerCode = ReportUtils.GetXMLStringValue(context.XPath, "Code", "000000");
            return preparerCode;
        }

        /// <summary>
        /// Reads the string as base-2 digits from the rightmost character, doubling the weight each
        /// step. Example: "101" gives 1*1 + 0*2 + 1*4 = 5. Characters that are not digits make
        /// Convert.ToInt16 throw a FormatException.
        /// </summary>
        protected int BinToInt(string binaryNumber)
        {
            int numReturned = 1;
            int binaryNumberInt = 0;
            for (int index = binaryNumber.Length - 1; index >= 0; index--)
            {
                short x = Convert.ToInt16(binaryNumber[index].ToString());
                binaryNumberInt += x * numReturned;
                numReturned *= 2;
            }

            return binaryNumberInt;
        }

        public string ProposalDate(XmlReportingContext context, string formatStr)
        {
            string quoteDate = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/QuoteDate", "");
            // DateTime.Parse uses the current culture and throws a FormatException when QuoteDate
            // is missing, because the default is an empty string.
            return DateTime.Parse(quoteDate).ToString(formatStr);
        }

        /// <summary>
        /// Returns the context once, which shows the note, unless the need/goal pair is (4,5) or
        /// (5,6), the pairs that InitializeReport maps to VoluntaryIncome and PostRetirement.
        /// </summary>
        public IList<XmlReportingContext> AnalysisHeaderNote(XmlReportingContext context)
        {
            string goalValue = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            string needValue = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Need", "");

            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (needValue != "4" || goalValue != "5")
            {
                if (needValue != "5" || goalValue != "6")
                {
                    result.Add(context);
                }
            }
            return result;
        }

        /// <summary>
        /// Turns productType into display text. GalaxyElite is only assigned for goal 8 or 9, so
        /// goal "8" gives InvestmentPlanning and the other case gives IncomePlanning. Unknown,
        /// SourceofMoney, PostRetirement and VoluntaryIncome fall through to the product name read
        /// from the quote.
        /// </summary>
        public string GetNITProduct(XmlReportingContext context, string formatStr)
        {
            switch (this.productType)
            {
                case ProductType.PreRetirementVoluntary:
                case ProductType.PreRetirementCompulsory:
                    return ReportResources.PreRetirementSavings;
                case ProductType.VoluntarySavings:
                    return ReportResources.VoluntarySavingsOtherGoal;
                case ProductType.GalaxyElite:
                    if (this.goal == "8")
                    {
                        return ReportResources.InvestmentPlanning;
                    }
                    else
                    {
                        return ReportResources.IncomePlanning;
                    }
                default:
                    return this.productName;
             }
        }

        /// <summary>
        /// Returns the context only when NonProduction is exactly "True", so the not-official-quote
        /// section appears only for non-production quotes.
        /// </summary>
        public IList<XmlReportingContext> NotOfficialQuote(XmlReportingContext context)
        {
            string notProductionMode = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/NonProduction", "");

            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (notProductionMode == "True")
            {
                result.Add(context);
            }
            return result;
        }

        /// <summary>
        /// Maps risk profile codes "1" to "6" to descriptions. When optimalProduct is "True", each
        /// code gets its OptimalProfile text instead. Any other code is returned unchanged.
        /// </summary>
        protected string GetProfileDescription(string profile, string portfolioProtection, string optimalProduct)
        {
            switch (profile)
            {
                case "1":
                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile1;
                    }
                    return ReportResources.HighIncomeCapSecure;

                case "2":
                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile2;
                    }
                    return ReportResources.HighIncomeCapPreserv;

                case "3":
                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile3;
                    }
                    return ReportResources.StableGrowth;

                case "4":
                    // WithProtection is appended only on the non-optimal path. Example: ("4",
                    // "True", "False") gives BalancedGrowth followed by WithProtection, while
                    // ("4", "True", "True") gives OptimalProfile4.
                    string protection = string.Empty;
                    if (portfolioProtection == "True")
                    {
                        protection = ReportResources.WithProtection;
                    }

                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile4;
                    }
                    return ReportResources.BalancedGrowth + protection;

                case "5":
                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile5;
                    }
                    // Profiles 5 and 6 share the HighGrowth text when not optimal.
                    return ReportResources.HighGrowth;
                case "6":
                    if (optimalProduct == "True")
                    {
                        return ReportResources.OptimalProfile6;
                    }
                    return ReportResources.HighGrowth;
                default:
                    {
                        return profile;
                    }
            }
        }

        /// <summary>
        /// Branches on the need and goal passed in rather than on productType, so it covers pairs
        /// that productType does not, such as need "1" with goal "7", or need "2" with any goal.
        /// Unmatched pairs return an empty string.
        /// </summary>
        protected string GetNITProductName(string need, string goal)
        {
            string NITProduct = string.Empty;

            if (need == "1" && goal == "1")
            {
                NITProduct = ReportResources.VoluntarySavings;
            }
            else if (need == "1" && goal == "7")
            {
                NITProduct = ReportResources.Education;
            }
            else if (need == "2")
            {
                NITProduct = ReportResources.PreRetirementSavings;
            }
            else if (need == "4")
            {
                NITProduct = ReportResources.VoluntaryIncome;
            }
            else if (need == "5")
            {
                NITProduct = ReportResources.PostRetirementIncome;
            }
            else if (need == "6" || need == "7")
            {
                if (goal == "8" || goal == "9")
                {
                    // af-ZA is the Afrikaans (South Africa) culture name. In that culture the
                    // Afrikaans product name element is read; otherwise the default name is read.
                    // Both are read from the root document, not from the parameters.
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
                    {
                        NITProduct = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Name_Afr", "");
                    }
                    else
                    {
                        NITProduct = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Name", "");
                    }
                }
            }

            return NITProduct;
        }

        /// <summary>
        /// checks escalationrate is between 1 and 8 percent
        /// </summary>
        /// <param name="Esc">escalation rate string</param>
        /// <returns>true for 1 to 8 percent</returns>
        public bool EscRateOneToEight(string Esc)
        {
            bool returnValue = false;
            // Only codes longer than six characters can carry the "Percent" prefix checked next;
            // shorter ones return false.
            if (Esc.Length > 6)
            {
                if (Esc.Substring(0, 7) == "Percent")
                {
                    // GetEscalationRate returns values with a '.' separator, such as "2.5", so
                    // parsing uses the invariant culture. A "Percent" code missing from that table
                    // comes back unchanged and makes Convert.ToDecimal throw a FormatException.
                    Decimal incomeEsc = Convert.ToDecimal(GetEscalationRate(Esc), CultureInfo.InvariantCulture);
                    // Upper bound 9 is exclusive: "Percent75" (7.5) and "Percent8" pass, while
                    // "Percent9" gives 9 and fails.
                    if (incomeEsc > 0 && incomeEsc < 9)
                    {
                        returnValue = true;
                    }
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        public string GetEscalationRate(string EscRate)
        {
            string returnValue = string.Empty;
            // Maps escalation codes to percentage text. The two-digit codes 25 and 75 stand for
            // 2.5 and 7.5, while 10, 15 and 20 are whole numbers. Any other input is returned as
            // given.
            switch (EscRate)
            {
                case "Percent1":
                    returnValue = "1";
                    break;
                case "Percent2":
                    returnValue = "2";
                    break;
                case "Percent25":
                    returnValue = "2.5";
                    break;
                case "Percent3":
                    returnValue = "3";
                    break;
                case "Percent4":
                    returnValue = "4";
                    break;
                case "Percent5":
                    returnValue = "5";
                    break;
                case "Percent6":
                    returnValue = "6";
                    break;
                case "Percent7":
                    returnValue = "7";
                    break;
                case "Percent75":
                    returnValue = "7.5";
                    break;
                case "Percent8":
                    returnValue = "8";
                    break;
                case "Percent9":
                    returnValue = "9";
                    break;
                case "Percent10":
                    returnValue = "10";
                    break;
                case "Percent15":
                    returnValue = "15";
                    break;
                case "Percent20":
                    returnValue = "20";
                    break;
                default:
                    returnValue = EscRate;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the profile question nodes at the appropriate location
        /// </summary>
        /// <param name="context">Context to use</param>
        /// <returns>List of child contexts</returns>
        public IList<XmlReportingContext> ProfileQuestions(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            // get a handle on the XmlDocument
            XPathNavigator nav = context.XPath;

            string selector = string.Empty;

            // When the context is already on a RiskProfiler node, the questions sit directly below
            // it; otherwise the context is taken to be the RiskProfiler's parent.
            if (nav.Name != "RiskProfiler")
            {
                selector = "RiskProfiler/Questions/ProfileQuestion";
            }
            else
            {
                selector = "Questions/ProfileQuestion";
            }
            XPathExpression expr = nav.Compile(selector);
            XPathNodeIterator nodes = nav.Select(expr);

            // build sub contexts
            while (nodes.MoveNext())
            {
                XmlReportingContext subContext = new XmlReportingContext(nodes.Current.Clone(), context);
                // Passes the parent's view model on to each question context, so field methods
                // that read ContextObject keep working inside the question repeat.
                subContext.ContextObject = context.ContextObject;
                result.Add(subContext);
            }

            return result;
        }

        public string QuestionAnswer(XmlReportingContext context, string formatStr)
        {
            string questionID = ReportUtils.GetXMLStringValue(context.XPath, "QuestionID", "");
            string option = ReportUtils.GetXMLStringValue(context.XPath, "Option", "");
            // Builds a resource key from the question and option. Example: QuestionID 3 and Option
            // 2 give "Q3_2".
            string part = string.Format("Q{0}_{1}", questionID, option);
            var parted = this.resMgr.GetString(part);

            // GetString returns null for a missing key; the report then prints a fixed notice
            // instead of throwing.
            if (parted != null)
                return parted.ToString();
            else return "Resource entry not found.";
        }

        public string QuoteRefNo(XmlReportingContext context, string formatStr)
        {
            // Absolute path, so the result is the same from any context.
            return ReportUtils.GetXMLStringValue(context.XPath, "/Quote/QuoteRefNo", "");
        }

        public string QuoteVersionNo(XmlReportingContext contect, string formatStr)
        {
            string adminMode = string.Empty;

            // Uses the flag captured in InitializeReport, so a later change to AdminSystem does
            // not affect this instance.
            if (_isAdminSystem)
                adminMode = " (Admin)";

            return this.CommonFunctions.FrontOfficeVersionNo(formatStr) + adminMode;
        }

        /// <summary>
        /// Unknown comes first, so it is the default value productType holds until InitializeReport
        /// assigns a type.
        /// </summary>
        protected enum ProductType
        {
            Unknown,
            PreRetirementVoluntary,
            PreRetirementCompulsory,
            VoluntarySavings,
            GalaxyElite,
            Education,
            IFElite,
            PostRetirement,
            VoluntaryIncome,
            SourceofMoney,
        }


        /// <summary>
        /// Pairs a split value with a manager name; both are set through the constructor and can be
        /// changed through the properties.
        /// </summary>
        protected class FundSplit
        {
            private double split;
            public double Split
            {
                get { return split; }
                set { split = value; }
            }

            private string manager;
            public string Manager
            {
                get { return manager; }
                set { manager = value; }
            }

            public FundSplit(double _split, string _manager)
            {
                this.split = _split;
                this.manager = _manager;
            }
        }
    }
}
