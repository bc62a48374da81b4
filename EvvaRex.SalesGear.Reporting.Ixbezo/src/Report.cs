/*
 * Builds the text values and conditional sections of a deposit-product quote report from quote
 * XML. InitializeReport reads the product code, notice period, term and minimum deposit once from
 * the root document and picks the product display names. Most later methods then switch on the
 * stored productCode, so they rely on InitializeReport having run first. String methods take a
 * context and a format string and return text. List methods return the given context or a child
 * context once, or return an empty list. QuoteClient and Preparer move to a client or preparer
 * node and wrap it, so ClientName, DOB, gender and preparer lookups can use paths relative to that
 * node.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;

namespace EvvaRex.SalesGear.Reporting.Ixbezo
{
    public class Report : FrontOfficeReport
    {
        /// <summary>
        /// Created in the constructor; no member shown here reads it, because display text comes
        /// from the static ReportResources properties.
        /// </summary>
        private ResourceManager resMgr;
        private string prodName;
        private string prodNameIxbezo;
        private string productCode;
        /// <summary>
        /// Parsed from the XML in InitializeReport and used only to choose between singular and
        /// plural in NoticeDays. It stays 0 when the value is absent or fails ReportUtils.IsNumber.
        /// </summary>
        private int noticePeriod;
        /// <summary>
        /// Used only by TermPeriod to choose between singular and plural. It stays 0 when the Term
        /// value is not numeric.
        /// </summary>
        private int selectedTerm;
        /// <summary>
        /// The only minimum amount read from the quote. The amounts declared below are fixed in
        /// code and are the same for every quote.
        /// </summary>
        private double minInvestment;
        /// <summary>
        /// Used both by constWithdraw and inside the 24_PLUS withdrawal sentence built by
        /// WithdrawalMoney24.
        /// </summary>
        private double minWithdraw = 1000;
        private double minPrimeSelectAddDeposit = 1000;
        /// <summary>
        /// This amount and minNedTermAddDeposit are chosen per product by AdditionalNoticeDeposits:
        /// 1000 for 24_PLUS and 100 for NOTICE_DEP.
        /// </summary>
        private double min24PlusAddDeposit = 1000;
        private double minNedTermAddDeposit = 100;
        private double minPenalty = 100;
        private double statementBalance = 5000;
        private double stopOrderMin = 1000;

        #region Constructor
        public Report(string xml, string Culture)
            : base(xml, Culture)
        {
            // The resource base name is resolved against this class's own assembly, so a subclass
            // loaded from another assembly looks there instead.
            resMgr = new ResourceManager(
                "EvvaRex.FrontOffice.Reporting.Ixbezo.ReportResources",
                this.GetType().Assembly);
        }
        /// <summary>
        /// Initialize the report members
        /// </summary>
        protected override void InitializeReport()
        {
            // Runs the base setup first, because the reads below go through XMLRootContext.
            base.InitializeReport();

            // All product reads use absolute paths from the root, so they describe the first
            // Product node in the document, whatever node a later context points at.
            productCode = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/@ProductCode", "");

            string strNP = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/NoticePeriod", "");
            string strTerm = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/Term", "");
            string strMinimumDeposit = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/MinimumDeposit", "");

            // Each numeric field is parsed only after ReportUtils.IsNumber accepts the text.
            // Otherwise the field keeps its default of 0.
            if (ReportUtils.IsNumber(strNP)) { noticePeriod = int.Parse(strNP);}
            
            if (ReportUtils.IsNumber(strTerm)){ selectedTerm = int.Parse(strTerm); }
            
            if (ReportUtils.IsNumber(strMinimumDeposit)) { minInvestment = double.Parse(strMinimumDeposit); }
            
            // The product code is a case-sensitive ordinal string match. For example, "notice_dep"
            // falls to the default branch.
            switch (productCode)
            {
                case "NOTICE_DEP": 
                    prodName = ReportResources.ProdNameNedTerm;
                    prodNameIxbezo = ReportResources.ProdNameNedTermIxbezo;
                    break;
                case "24_PLUS":
                    prodName = ReportResources.ProdNameMoney24;
                    prodNameIxbezo = ReportResources.ProdNameMoney24Ixbezo;
                    break;
                case "PRIME_FIX_DEP":
                    prodName = ReportResources.ProdNamePrimeSelect;
                    prodNameIxbezo = ReportResources.ProdNamePrimeSelectIxbezo;
                    break;
                case "FIX_DEP":
                    prodName = ReportResources.ProdNameFixedDeposit;
                    prodNameIxbezo = ReportResources.ProdNameFixedDepositIxbezo;
                    break;
                default:
                    // Only the plain name falls back to NA here; prodNameIxbezo is not assigned
                    // in this branch.
                    prodName = ReportResources.NA;
                    break;
            }

            //Image path is defined by the bank broker
            string BrokerType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BrokerType", "");
            // Exact, case-sensitive match: only the value "Bank" sets ImagePath. Every other
            // broker type leaves ImagePath as the base class set it.
            bool IsBankBroker = (BrokerType == "Bank");
            string brokerPath = "";
            if (IsBankBroker)
            {
                string BankBroker = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/BrokerDetails/BankBroker", "");
                // Builds a relative folder under Banks using a backslash separator. For example,
                // BankBroker "X" gives "Banks\X".
                brokerPath = "Banks\\" + BankBroker;
                ImagePath = brokerPath;
            }
        }
        #endregion

        #region Not Official Quote
        /// <summary>
        /// Yields the context once when /Quote/NonProduction is exactly "True", and otherwise
        /// yields an empty list. Values such as "true" or "1" do not match.
        /// </summary>
        public IList<XmlReportingContext> NotOfficialQuote(XmlReportingContext context)
        {
            string XMLStr;
            List<XmlReportingContext> RetVal = new List<XmlReportingContext>();

            XMLStr = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/NonProduction", "");

            if (XMLStr == "True")
            {
                RetVal.Add(context);
            }

            return RetVal;
        }
        #endregion

        #region Product Name
        /// <summary>
        /// CAPS uppercases using the current culture. Any other format string returns the stored
        /// name unchanged. An unrecognised product code gives the NA resource text here.
        /// </summary>
        public string ProductName(XmlReportingContext context, string formatStr)
        {
            if (formatStr == "CAPS")
            {
                return this.prodName.ToUpper();
            }
            return this.prodName;
        }
        #endregion

        #region Ixbezo Product Name
        /// <summary>
        /// For a product code with no match, prodNameIxbezo is never assigned. In that case CAPS
        /// yields an empty string, while any other format returns null.
        /// </summary>
        public string IxbezoProductName(XmlReportingContext context, string formatStr)
        {
            if (formatStr == "CAPS")
            {
                return (this.prodNameIxbezo ?? "").ToUpper();
            }
            return this.prodNameIxbezo;            
        }
        #endregion

        #region QuoteClient
        public IList<XmlReportingContext> QuoteClient(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();
            // XPath "=" between a value and a node-set is true if any node matches. So this picks
            // a Client whose ClientID equals any contracting party's ClientID, in document order.
            XPathExpression xPathExpression = context.XPath.Compile(@"/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/ContractingParties/ContractingParty/ClientID]");
            XPathNodeIterator nodeIterator = context.XPath.Select(xPathExpression);

            // Only the first matching client is used, so the list holds at most one context even
            // when several contracting parties exist.
            if (nodeIterator.MoveNext())
            {
                // The navigator is cloned because the iterator's Current moves on the next
                // MoveNext. The clone keeps the new context fixed on the client node.
                rv.Add(new XmlReportingContext(nodeIterator.Current.Clone(), context));
            }
            return rv;
        }

        /// <summary>
        /// Expects a Client node as context, as produced by QuoteClient, since every path here is
        /// relative. Individuals get "title first-names surname". Other clients get a trust
        /// description or their legal name.
        /// </summary>
        public string ClientName(XmlReportingContext context, string formatStr)
        {
            string clienttype = ReportUtils.GetXMLStringValue(context.XPath, "@ClientType", "");

            if (clienttype == "Individual")
            {
                string ttl;
                // TitleID codes 0 to 6 map to resource titles. Any other code, including an empty
                // one, falls back to the free-text TitleText. For example, TitleID "5" with
                // FirstNames "A B" and Surname "C" gives the Dr resource followed by " A B C".
                switch (ReportUtils.GetXMLStringValue(context.XPath, "TitleID", ""))
                {
                    case "0":
                        ttl = ReportResources.ttl_Mr;
                        break;
                    case "1":
                        ttl = ReportResources.ttl_Mrs;
                        break;
                    case "2":
                        ttl = ReportResources.ttl_Miss;
                        break;
                    case "3":
                        ttl = ReportResources.ttl_Ms;
                        break;
                    case "4":
                        ttl = ReportResources.ttl_Prof;
                        break;
                    case "5":
                        ttl = ReportResources.ttl_Dr;
                        break;
                    case "6":
                        ttl = ReportResources.ttl_Rev;
                        break;
                    default:
                        ttl = ReportUtils.GetXMLStringValue(context.XPath, "TitleText", "");
                        break;
                }

                string fnames = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
                string sname = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");

                // Parts are joined with single spaces even when empty. A missing title therefore
                // leaves a leading space.
                return string.Format("{0} {1} {2}", ttl, fnames, sname);
            }
            else
            {
                string traddesc;
                // For the three trust statuses, the result is only the trust description and does
                // not include the LegalName.
                switch (ReportUtils.GetXMLStringValue(context.XPath, "TaxStatus", ""))
                {
                    case "TrustIndividual":
                        traddesc = ReportResources.trust_Individual;
                        break;
                    case "TrustTaxExempt":
                        traddesc = ReportResources.trust_TaxExempt;
                        break;
                    case "TrustCompany":
                        traddesc = ReportResources.trust_Company;
                        break;
                    default:
                        traddesc = ReportUtils.GetXMLStringValue(context.XPath, "LegalName", "");
                        break;
                }
                return traddesc;
            }
        }
        #endregion

        #region Trust
        /// <summary>
        /// Yields the context only for the three trust tax statuses that ClientName also
        /// recognises. An empty or unknown status yields an empty list.
        /// </summary>
        public IList<XmlReportingContext> Trust(XmlReportingContext context)
        {
            string tstatus = ReportUtils.GetXMLStringValue(context.XPath, "TaxStatus", "");

            List<XmlReportingContext> rv = new List<XmlReportingContext>();
            if (tstatus == "TrustIndividual" || tstatus == "TrustTaxExempt" || tstatus == "TrustCompany")
            { rv.Add(context); }

            return rv;
        }
        #endregion

        #region NonNatural
        public IList<XmlReportingContext> NonNatural(XmlReportingContext context)
        {
            string tstatus = ReportUtils.GetXMLStringValue(context.XPath, "TaxStatus", "");

            List<XmlReportingContext> rv = new List<XmlReportingContext>();
            if (tstatus != "Individual")
            { rv.Add(context); }

            return rv;
        }
        #endregion

        #region Natural
        public IList<XmlReportingContext> Natural(XmlReportingContext context)
        {
            string clientType = ReportUtils.GetXMLStringValue(context.XPath, "@ClientType", "");
            
            List<XmlReportingContext> rv = new List<XmlReportingContext>();
            if (clientType == "Individual")
            { rv.Add(context); }
            return rv;
        }
        #endregion

        #region Client DOB

        /// <summary>
        /// Parses with the current culture. An empty DOB value makes DateTime.Parse throw a
        /// FormatException rather than return text. formatStr is passed straight to
        /// DateTime.ToString.
        /// </summary>
        public string ClientDOB(XmlReportingContext context, string formatStr)
        {
            string dt = ReportUtils.GetXMLStringValue(context.XPath, "DOB", "");
            return DateTime.Parse(dt).ToString(formatStr);
        }
        #endregion

        #region Client Gender

        /// <summary>
        /// Only "M" and "F" map to gender text. Any other value, including lowercase, yields the NA
        /// resource.
        /// </summary>
        public string ClientGender(XmlReportingContext context, string formatStr)
        {
            switch (ReportUtils.GetXMLStringValue(context.XPath, "Gender", ""))
            {
                case "M":
                    return ReportResources.Male;
                case "F":
                    return ReportResources.Female;
                default:
                    return ReportResources.NA;
            }
        }
        #endregion

        #region Legal Name
        public string LegalName(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "LegalName", "");
        }
        #endregion

        #region Reg. Code
        public string RegCode(XmlReportingContext context, string formatStr)
        {
            return ReportUtils.GetXMLStringValue(context.XPath, "RegCode", "");
        }
        #endregion

        #region QuotePreparer
        /// <summary>
        /// Navigates from the document root to the first Preparer node and wraps a clone of it, so
        /// PreparerName and PreparerCode can use relative paths.
        /// </summary>
        public IList<XmlReportingContext> Preparer(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();
            XPathExpression xPathExpression = context.XPath.Compile(@"/Quote/Preparer");
            XPathNodeIterator nodeIterator = context.XPath.Select(xPathExpression);

            if (nodeIterator.MoveNext())
            {
                rv.Add(new XmlReportingContext(nodeIterator.Current.Clone(), context));
            }
            return rv;
        }
        #endregion

        #region Preparer Name
        public string PreparerName(XmlReportingContext context, string formatStr)
        {
            string fnames = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
            string sname = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");

            // Always joins with one space, so a missing first name leaves a leading space.
            return string.Format("{0} {1}", fnames, sname);
        }
        #endregion

        #region Preparer Code
        public string PreparerCode(XmlReportingContext context, string formatStr)
        {
            // Unlike the other lookups, this one passes "000000" instead of an empty string as the
            // default argument.
            string prepcode = ReportUtils.GetXMLStringValue(context.XPath, "Code", "000000");
            return prepcode;
        }
        #endregion

        #region Channel
        /// <summary>
        /// Reads an absolute path, so the result is the same whatever context is passed. GDS and
        /// GDSBroker share one text, and unlisted channels yield NA.
        /// </summary>
        public string Channel(XmlReportingContext context, string formatStr)
        {
            string channel = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Preparer/Channel", "");
            switch (channel) 
            { 
                case "AFD":
                    return ReportResources.AFD;
                case "Broker":
                    return ReportResources.Broker;
                case "GSAdviser":
                    return ReportResources.GSAdviser;
                case "GSBroker":
                    return ReportResources.GSBroker;
                case "GDS":
                case "GDSBroker":
                    return ReportResources.GDS;
                case "PFA":
                    return ReportResources.PFA;
                case "PFDirect":
                    return ReportResources.PFDirect;
                case "PWM":
                    return ReportResources.PWM;
                default:
                    return ReportResources.NA;
            }
        }
        #endregion

        #region Replace Space
        /// <summary>
        /// Swaps every ordinary space for U+00A0, the non-breaking space, so an amount formatted
        /// with space group separators, such as "1 000", stays on one line when rendered. A null
        /// txt throws.
        /// </summary>
        public string ReplaceSpace(string txt)
        {
            return txt.Replace(' ', (char)160);
        }
        #endregion

        #region Quotation Date
        public string QuotationDate(XmlReportingContext context, string formatStr)
        {
            // Like ClientDOB, this throws FormatException if the quote date is empty or
            // unparseable in the current culture.
            string dtStr = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/QuoteDate", "");
            return DateTime.Parse(dtStr).ToString(formatStr);
        }
        #endregion

        #region Minimum Investment
        /// <summary>
        /// Formats the parsed MinimumDeposit, or 0 if it was not numeric, with formatStr and then
        /// makes its spaces non-breaking.
        /// </summary>
        public string MinimumInvestment(XmlReportingContext context, string formatStr)
        {
            return ReplaceSpace(minInvestment.ToString(formatStr));
        }
        #endregion

        #region constants
        /// <summary>
        /// Each method in this region formats one fixed field the same way MinimumInvestment does.
        /// For example, formatStr "N0" in a culture that groups with spaces turns 1000 into "1 000"
        /// with a non-breaking space.
        /// </summary>
        public string constWithdraw(XmlReportingContext context, string formatStr)
        {
            return ReplaceSpace(minWithdraw.ToString(formatStr));
        }
        
        public string constPrimeSelectAddDeposit(XmlReportingContext context, string formatStr)
        {
            return ReplaceSpace(minPrimeSelectAddDeposit.ToString(formatStr)); 
        }

        public string constPenalty(XmlReportingContext context, string formatStr)
        {
            return ReplaceSpace(minPenalty.ToString(formatStr));
        }
        
        public string constStatement(XmlReportingContext context, string formatStr)
        {
            return ReplaceSpace(statementBalance.ToString(formatStr));
        }
        #endregion

        #region NoticePeriod
        /// <summary>
        /// Yields the context for the two notice-style products, NOTICE_DEP and 24_PLUS.
        /// AddForNoticeDeposits applies the same test.
        /// </summary>
        public IList<XmlReportingContext> NoticePeriod(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "NOTICE_DEP" || productCode == "24_PLUS")
            { rv.Add(context); }

            return rv;
        }

        public string NoticeDays(XmlReportingContext context, string formatStr)
        {
            // The number shown is the raw XML text, while the singular or plural choice uses the
            // parsed field. For example, "32" gives "32 " plus the Days text, and "1", "0" or an
            // empty value gives the Day text.
            string NoticePeriod = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Contracts/Contract/Products/Product/NoticePeriod", "");
            string day;

            if (noticePeriod > 1)
            {
                day = ReportResources.Days;
            }
            else
            {
                day = ReportResources.Day;
            }

            return string.Format("{0} {1}", NoticePeriod, day);
        }

        #endregion

        #region Product Term
        /// <summary>
        /// Yields the context for the two fixed-term products, FIX_DEP and PRIME_FIX_DEP.
        /// AddForFixedDeposits uses the same test.
        /// </summary>
        public IList<XmlReportingContext> ProductTerm(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "FIX_DEP" || productCode == "PRIME_FIX_DEP")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> SelectedInterestFrequency(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "FIX_DEP")
            { rv.Add(context); }

            return rv;
        }
        
        /// <summary>
        /// Mirrors NoticeDays, using selectedTerm. For example, Term "12" selects Months, while "1"
        /// or a non-numeric value selects Month. The raw Term text is still shown.
        /// </summary>
        public string TermPeriod(XmlReportingContext context, string formatStr)
        {
            string Term = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Contracts/Contract/Products/Product/Term", "");
            string month;

            if (selectedTerm > 1)
            {
                month = ReportResources.Months;
            }
            else
            {
                month = ReportResources.Month;
            }

            return string.Format("{0} {1}", Term, month);
        }
        #endregion

        #region InterestRates
        public string NominalRate(XmlReportingContext context, string formatStr)
        {
            // Reads from the root context and ignores the context argument. A numeric rate is
            // divided by 100, so "7.5" becomes 0.075, which a percent format such as "P2" renders
            // back as 7.50 with a percent sign.
            string nr = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/NominalRate", "");

            if (ReportUtils.IsNumber(nr))
            { 
                return (double.Parse(nr)/100).ToString(formatStr);
            }

            // Text that fails IsNumber is returned unformatted, including an empty string.
            return nr;
        }

        public string EffectiveRate(XmlReportingContext context, string formatStr)
        {

            // Same conversion as NominalRate: the value is read from the root, divided by 100 when
            // numeric, and otherwise returned as is.
            string er = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/EffectiveRate", "");

            if (ReportUtils.IsNumber(er))
            {
                return (double.Parse(er)/100).ToString(formatStr);
            }

            return er;


        }

		public string ProductType(XmlReportingContext context, string formatStr)
		{
			// Only NOTICE_DEP and 24_PLUS get the notice text. Every other code, including an
			// empty or unknown one, falls to the fixed-deposit text.
			switch (productCode)
			{
				case "NOTICE_DEP":
				case "24_PLUS":
					return ReportResources.NoticeDepositText;
				default:
					return ReportResources.FixedDepositText;
			}
		}

		public string IntPayFreq(XmlReportingContext context, string formatStr)
		{
			string xmlVal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Contracts/Contract/Products/Product/InterestFreq", "");

			// Case labels are exact, case-sensitive matches against the InterestFreq text as
			// written in the XML. Unmatched values yield NA.
			switch (xmlVal)
			{
				case "Monthly":
					return ReportResources.fqMonthly;
				case "Quarterly":
					return ReportResources.fqQuarterly;
				case "HalfYearly":
					return ReportResources.fqHalfYearly;
				case "Yearly":
					return ReportResources.fqYearly;
				case "OnExiry":
					return ReportResources.fqOnExpiry;
				default:
					return ReportResources.NA;
			}
		}

        #endregion

		#region Disclosure Heading
		public string DisclosureHeading(XmlReportingContext context, string formatStr)
		{
			string heading;

			// NOTICE_DEP and FIX_DEP have their own headings. Other products use the product name
			// from InitializeReport, which is NA for an unknown code. The result is uppercased in
			// the current culture.
			switch (productCode)
			{
				case "NOTICE_DEP":
					heading = ReportResources.NedTermNoticeDeposits;
					break;
				case "FIX_DEP":
					heading = ReportResources.FixedDepositDisclosure;
					break;
				default:
					heading = this.prodName;
					break;
			}

			return heading.ToUpper();
		}
		#endregion

        #region Allowed Term

        /// <summary>
        /// Each known product has its own term text, and any other code yields NA.
        /// </summary>
        public string AllowedTerm(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "NOTICE_DEP":
                    return ReportResources.TermNedTerm;
                case "24_PLUS":
                    return ReportResources.TermMoney24;
                case "PRIME_FIX_DEP":
                    return ReportResources.TermPrimeSelect;
                case "FIX_DEP":
                    return ReportResources.TermFixedDeposit;
                default:
                    return ReportResources.NA;
            }
        }
        #endregion

        #region Additional Deposits
        /// <summary>
        /// The list methods in this region yield the context once, or return an empty list,
        /// depending only on productCode. Each method names the products it accepts.
        /// </summary>
        public IList<XmlReportingContext> AddForNoticeDeposits(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "NOTICE_DEP" || productCode == "24_PLUS")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForFixedDeposits(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "FIX_DEP" || productCode == "PRIME_FIX_DEP")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForNedTermAndPrimeSelect(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "NOTICE_DEP" || productCode == "PRIME_FIX_DEP")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForNedTerm(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "NOTICE_DEP")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForMoney24(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "24_PLUS")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForPrimeSelect(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "PRIME_FIX_DEP")
            { rv.Add(context); }

            return rv;
        }

        public IList<XmlReportingContext> AddForFixedDeposit(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            if (productCode == "FIX_DEP")
            { rv.Add(context); }

            return rv;
        }


        #endregion

		#region General Notice Deposits
		/// <summary>
		/// Unlike most of the notice-only text methods below, this one returns NA rather than an
		/// empty string for other products.
		/// </summary>
		public string GeneralNoticeDeposits(XmlReportingContext context, string formatStr)
		{
			switch (productCode)
			{
				case "NOTICE_DEP":
					return ReportResources.GeneralNedTerm;
				case "24_PLUS":
					return ReportResources.GeneralMoney24;
				default:
					return ReportResources.NA;
			}
		}
		#endregion

        #region Available To
        public string AvailableTo(XmlReportingContext context, string formatStr)
        {
            // NOTICE_DEP and PRIME_FIX_DEP share one text, and FIX_DEP and 24_PLUS share the
            // other.
            switch (productCode)
            {
                case "NOTICE_DEP":
                case "PRIME_FIX_DEP":
                    return ReportResources.AvailableToAny;
                case "FIX_DEP":
                case "24_PLUS":
                    return ReportResources.AvailableToMinimum;
                default:
                    return ReportResources.NA;
            }
        }
		#endregion

        #region Withdrawal 24 Plus
        public string WithdrawalMoney24(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "24_PLUS":
                    // Replaces every "%s" in the resource sentence with the formatted fixed
                    // minimum withdrawal of 1000. For example, with "N0" in an en-US culture the
                    // sentence carries "1,000".
                    return ReportResources.WithdrawalMoney24Minimum.Replace("%s",ReplaceSpace(minWithdraw.ToString(formatStr)));
                default:
                    return "";
            }
        }
        #endregion


        #region Additional Notice Deposits
        public string AdditionalNoticeDeposits(XmlReportingContext context, string formatStr)
        {
            // 24_PLUS shows 1000 and NOTICE_DEP shows 100. Other products get an empty string, not
            // NA.
            switch (productCode)
            {
                case "24_PLUS":
                    return ReplaceSpace(min24PlusAddDeposit.ToString(formatStr));
                case "NOTICE_DEP":
                    return ReplaceSpace(minNedTermAddDeposit.ToString(formatStr));
                default:
                    return "";
            }
        }
        #endregion

        #region Additional Charges
        public IList<XmlReportingContext> AdditionalCharges(XmlReportingContext context)
        {
            List<XmlReportingContext> rv = new List<XmlReportingContext>();

            // A negative test: every code except 24_PLUS passes, including an empty or unknown
            // product code.
            if (productCode != "24_PLUS")
            { rv.Add(context); }

            return rv;
        }
        #endregion

        #region Penalty Term
        public string PenaltyTerm(XmlReportingContext context, string formatStr)
        {
            // Both fixed-term products share the unexpired-term text, and 24_PLUS falls to NA.
            switch (productCode)
            {
                case "FIX_DEP":
                case "PRIME_FIX_DEP":
                    return ReportResources.UnexpiredTerm;
                case "NOTICE_DEP":
                    return ReportResources.NedTermPenaltyTerm;
                default:
                    return ReportResources.NA;
            }
        }
        #endregion

        #region StopOrder Account
        /// <summary>
        /// The methods from here to the end each return a product-specific resource text for the
        /// listed codes. Apart from SeniorCitizen, they return an empty string otherwise.
        /// </summary>
        public string StopOrderAccount(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "NOTICE_DEP":
                    return ReportResources.StopOrderClient;
                default:
                    return "";
            }
        }
        #endregion

        #region Senior Citizen
        public string SeniorCitizen(XmlReportingContext context, string formatStr)
        {
            // Unlike its neighbours, this method returns NA rather than an empty string for
            // products other than FIX_DEP.
            switch (productCode)
            {
                case "FIX_DEP":
                    return ReportResources.SeniorCitizenRates;
                default:
                    return ReportResources.NA;
            }
        }
        #endregion


        #region Interest Rate
        public string InterestRate(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "NOTICE_DEP":
                    return ReportResources.InterestRate;
                default:
                    return "";
            }
        }
        #endregion


        #region Received By
        public string ReceivedBy(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "FIX_DEP":
                    return ReportResources.ReceivedByReInvestment;
                default:
                    return "";
            }
        }
        #endregion


        #region Interest Calculated

        public string InterestCalculated(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "PRIME_FIX_DEP":
                    return ReportResources.IntCalcPrime;
                default:
                    return "";
            }
        }
        #endregion

        #region Interest Frequency

        public string InterestFrequency(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "NOTICE_DEP":
                    return ReportResources.InterestFreqNedTerm;
                case "24_PLUS":
                    return ReportResources.InterestFreqMoney24;
                default:
                    return "";
            }
        }
        #endregion


        #region StopOrder
        
        public string StopOrderMinimum(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "24_PLUS":
                    // Same placeholder substitution as WithdrawalMoney24, here with the fixed
                    // stop-order minimum of 1000.
                    return ReportResources.StopOrderAmount.Replace("%s", ReplaceSpace(stopOrderMin.ToString(formatStr)));
                default:
                    return "";
            }
        }
        #endregion

        #region Material Terms

        public string NatureMaterialTerms(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "PRIME_FIX_DEP":
                    return ReportResources.NatureMaterialSelection;
                default:
                    return "";
            }
        }
        #endregion

        #region Investment Component Product
        public string InvestmentComponentProduct(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                // PRIME_FIX_DEP appends the product name with its case kept. FIX_DEP lowercases
                // the whole joined text in the current culture.
                case "PRIME_FIX_DEP":
                    return ReportResources.LangtermynDash + prodName;
                case "FIX_DEP":
                    return (ReportResources.Langtermyn+ReportResources.FixedDepositText).ToLower();
                default:
                    return "";
            }
        }
        #endregion

        #region Guaranteed Benefits
        public string GuaranteedBenefits(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "FIX_DEP":
                    return ReportResources.GuarFixedDeposit;
                case "PRIME_FIX_DEP":
                    return ReportResources.GuarPrimeSelect;
                default:
                    return "";
            }
        }
        #endregion

        #region Belegging Money 24
        public string BeleggingMoney24(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "24_PLUS":
                    return ReportResources.BeleggingText;
                default:
                    return "";
            }
        }
        #endregion

        #region Belegging Prime Select and Money 24
        /// <summary>
        /// Returns the same resource text as BeleggingMoney24 and BeleggingPrimeSelect, but for
        /// either product, so a template can pick the product set it needs.
        /// </summary>
        public string BeleggingPrimeSelectAndMoney24(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "PRIME_FIX_DEP":
                case "24_PLUS":
                    return ReportResources.BeleggingText;
                default:
                    return "";
            }
        }
        #endregion

        #region Belegging Prime Select
        public string BeleggingPrimeSelect(XmlReportingContext context, string formatStr)
        {
            switch (productCode)
            {
                case "PRIME_FIX_DEP":
                    return ReportResources.BeleggingText;
                default:
                    return "";
            }
        }
        #endregion

        
    }
}
