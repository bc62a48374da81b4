/*
 * Provides the data callbacks for a report on a health quote's gap and cashback cover, working
 * over the quote XML and culture handed to the FrontOfficeReport base. Methods that return a list
 * of XmlReportingContext decide whether a report section appears and what it covers. An empty list
 * leaves the section out, and each entry is built from a cloned navigator on a matching node plus
 * the calling context. Methods that return a string fill one field, either from the context they
 * receive or from the quote root, and several fall back to "UNKNOWN" or an empty string when a
 * value is missing or unmapped. Field methods that use relative paths, such as MemberName or
 * Premium, depend on a context already positioned on the right node, for example a Client produced
 * by MemberDetail.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;
using System.Resources;

namespace EvvaRex.SalesGear.Reporting.HealthSolutions
{
    /// <summary>
    /// Paths that start with /Quote resolve from the document root whatever navigator runs them, so
    /// context.XPath and XMLRootContext.XPath select the same nodes for those paths when both sit
    /// in the same document. Relative paths such as "Gender" or "Premium/Amount" depend on where
    /// the given context is positioned.
    /// </summary>
    public class GapAndCashback : FrontOfficeReport
    {
        private System.Resources.ResourceManager resMgr;

        /// <summary>
        /// Passes the raw XML string and culture name straight to the base report, then keeps the
        /// ReportResources manager for this instance.
        /// </summary>
        public GapAndCashback(string xml, string Culture)
            : base( xml, Culture )
        {
            resMgr = ReportResources.ResourceManager;
        }

        #region Cover Selection

        /// <summary>
        /// When cover for is Gap Cover selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WhenGapCoverSelected( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            // Matches GAP products across every contract, but only the first match in document
            // order is kept, so the list holds zero or one context and works as an on/off switch
            // for the section.
            string xpathString = "/Quote/Contracts/Contract/Products/Product[ILBDProductCode='GAP']";

            XPathExpression xPath = context.XPath.Compile( xpathString );

            XPathNodeIterator iterator = context.XPath.Select( xPath );

            // Clone gives the stored context its own navigator, because the iterator may reuse its
            // Current navigator as it moves.
            if (iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }

        /// <summary>
        /// When cover for cash back cover selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WhenCashBackSelected( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            string xpathString = "/Quote/Contracts/Contract/Products/Product[ILBDProductCode='CASH']";

            // Runs from the root context's navigator, which makes no difference for this absolute
            // path; the first CASH product, if any, becomes the single entry.
            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }
        #endregion

        /// <summary>
        /// When not official quote
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> NotOfficialQuote( XmlReportingContext context )
        {
            // NonProduction must read exactly "True", compared case-sensitively; a missing element
            // yields the "" default, which leaves the list empty and the section out.
            string nonProduction = ReportUtils.GetXMLStringValue( context.XPath, "/Quote/NonProduction", "" );

            List<XmlReportingContext> officialReportContexts = new List<XmlReportingContext>();

            if (nonProduction == "True")
            {
                // The incoming context itself is returned rather than a new node, so the section
                // keeps the caller's position.
                officialReportContexts.Add( context );
            }

            return officialReportContexts;
        }


        /// <summary>
        /// Get title text
        /// </summary>
        /// <param name="titleID"></param>
        /// <param name="titleText"></param>
        /// <returns></returns>
        private string GetTitleText( string titleID, string titleText )
        {
            // Numeric IDs "0" to "6" map to fixed abbreviations, and any other ID, including an
            // empty one, falls back to the free-text title. Example: ID "5" gives "Dr.", while ID
            // "" with text "Capt." gives "Capt.".
            switch (titleID)
            {
                case "0":
                    return "Mr.";
                case "1":
                    return "Mrs.";
                case "2":
                    return "Miss.";
                case "3":
                    return "Ms.";
                case "4":
                    return "Prof.";
                case "5":
                    return "Dr.";
                case "6":
                    return "Rev.";
                default:
                    return titleText;
            }
        }


        #region Adviser Detail


        /// <summary>
        /// Get the name of preparer
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string AdviserName( XmlReportingContext context, string formatStr )
        {
            // Reads the preparer from the quote root, not from the passed context.
            string firstNames = ReportUtils.GetXMLStringValue( XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "" );

            string surname = ReportUtils.GetXMLStringValue( XMLRootContext.XPath, "/Quote/Preparer/Surname", "" );

            StringBuilder sb = new StringBuilder();
            // The two values are joined with one space and no trimming, so an empty first name
            // gives a leading space and two empty values give a single space.
            sb.AppendFormat( "{0} {1}", firstNames, surname );

            return sb.ToString();
        }

        /// <summary>
        /// Get the name of Channel
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string ChannelName( XmlReportingContext context, string formatStr )
        {
            string emeraldLabel = "";

            // The Emerald flag must be exactly "True", and it only changes the PFA and PFDirect
            // labels below.
            string isEmerald = ReportUtils.GetXMLStringValue( context.XPath, "/Quote/Preparer/IsEmerald", "" );
            if (isEmerald == "True")
            {
                emeraldLabel = " (Emerald)";
            }

            string channel = ReportUtils.GetXMLStringValue( XMLRootContext.XPath, "/Quote/Preparer/Channel", "" );

            // Channel codes compare case-sensitively. GDS and GDSBroker share one label, and PWM
            // gets the same adviser text as PFA but never the Emerald suffix. Any unlisted or
            // missing code falls through to "UNKNOWN".
            switch (channel)
            {
                case "Broker":
                    return "Broker";
                case "PFA":
                    return "EvvaRex Personal Financial Adviser" + emeraldLabel;
                case "PFDirect":
                    return "PFDirect" + emeraldLabel;
                case "PWM":
                    return "EvvaRex Personal Financial Adviser";
                case "GSAdviser":
                    return "EvvaRex Group Schemes Adviser";
                case "GSBroker":
                    return "EvvaRex Group Schemes Broker";
                case "AFD":
                    return "Agency Franchise Division";
                case "GDS":
                case "GDSBroker":
                    return "EvvaRex Activate";
            }

            return "UNKNOWN";
        }
        #endregion

        #region Member Information
        /// <summary>
        /// Multiple Member(s) - for Product level
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> MemberDetail( XmlReportingContext context )
        {
            IList<XmlReportingContext> clientContexts = new List<XmlReportingContext>();

            // The predicate compares ClientID with the node-set of every product's member
            // ClientIDs, and in XPath that is true if any one matches. A client who is a member of
            // several products therefore still appears once, in the order of /Quote/Clients.
            string xpathString = "/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/Products/Product/Members/Member/ClientID]";
            XPathExpression memberListPath = context.XPath.Compile( xpathString );
            XPathNodeIterator memberIterator = context.XPath.Select( memberListPath );

            // Unlike the cover switches, every matching client is added, so the section repeats
            // once per member.
            while (memberIterator.MoveNext())
            {
                clientContexts.Add( new XmlReportingContext( memberIterator.Current.Clone(), context ) );
            }

            return clientContexts;
        }

        /// <summary>
        /// Get the name of member
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string MemberName( XmlReportingContext context, string formatStr )
        {
            StringBuilder sb = new StringBuilder();

            // These paths are relative, so the context must sit on a node with TitleID, TitleText,
            // FirstNames and Surname children, such as a Client from MemberDetail.
            string titleText = ReportUtils.GetXMLStringValue( context.XPath, "TitleText", "" );
            string titleID = ReportUtils.GetXMLStringValue( context.XPath, "TitleID", "" );

            string title = GetTitleText( titleID, titleText );
           
            string firstNames = ReportUtils.GetXMLStringValue( context.XPath, "FirstNames", "" );
            string surname = ReportUtils.GetXMLStringValue( context.XPath, "Surname", "" );

            // The three parts are joined with single spaces and no trimming, so a missing title
            // leaves a leading space.
            sb.AppendFormat( "{0} {1} {2}", title, firstNames, surname );

            return sb.ToString();
        }


        /// <summary>
        /// Main member age
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string MemberAge( XmlReportingContext context, string fmtString )
        {
            StringBuilder sb = new StringBuilder();

            // ClientID comes from the current node and is spliced unquoted into the path, so an ID
            // of 42 gives Member[ClientID=42], which XPath compares as a number.
            string clientId = ReportUtils.GetXMLStringValue( context.XPath, "ClientID", "" );

            string xPathString = string.Format( "/Quote/Contracts/Contract/Products/Product/Members/Member[ClientID={0}]", clientId );

            // Searches the members of all products from the root and uses only the first match.
            // Its ALB text is returned as stored, and no match gives an empty string.
            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPathString );


            if (iterator.MoveNext())
            {
                string age = ReportUtils.GetXMLStringValue( iterator.Current, "ALB", "" );

                sb.Append( age );
            }

            return sb.ToString();
        }


        /// <summary>
        /// Dependant age
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string DepAge( XmlReportingContext context, string fmtString )
        {
            StringBuilder sb = new StringBuilder();

            string clientId = ReportUtils.GetXMLStringValue( context.XPath, "ClientID", "" );

            // Works like MemberAge but searches the dependants under the first Product of each
            // Products element and reads that dependant's own ALB.
            string xPathString = string.Format( "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[ClientID={0}]", clientId );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPathString );


            if (iterator.MoveNext())
            {
                string age = ReportUtils.GetXMLStringValue( iterator.Current, "ALB", "" );

                sb.Append( age );
            }

            return sb.ToString();
        }


        /// <summary>
        /// Get gender
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string Gender( XmlReportingContext context, string fmtString )
        {
            string gender = ReportUtils.GetXMLStringValue( context.XPath, "Gender", "" );

            // Only the exact codes "M" and "F" are mapped; anything else, including lowercase or a
            // missing value, returns "UNKNOWN".
            switch (gender)
            {
                case "M":
                    return "Male";
                case "F":
                    return "Female";
                default:
                    break;
            }

            return "UNKNOWN";
        }
       #endregion

        #region Dependants Page

        /// <summary>
        /// Dependant(s) is part of quote
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WithPartner( XmlReportingContext context )
        {
            IList<XmlReportingContext> dependantContexts = new List<XmlReportingContext>();

            //Only on main member dependants
            string xpathString = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and RelationshipToMember='Partner']";
            // This path has no Product[1] restriction, so a partner under any product counts. Only
            // the first is kept, making the list a zero-or-one switch.
            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                dependantContexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return dependantContexts;
        }

        /// <summary>
        /// Get Partner Name
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string Dependant( XmlReportingContext context, string formatStr )
        {
            StringBuilder sb = new StringBuilder();

            // Formats names the same way as MemberName, from the context's own children, so the
            // result depends on which node the context points at, for example a Client from
            // PartnerClient.
            string titleText = ReportUtils.GetXMLStringValue( context.XPath, "TitleText", "" );
            string titleID = ReportUtils.GetXMLStringValue( context.XPath, "TitleID", "" );

            string title = GetTitleText( titleID, titleText );

            string firstNames = ReportUtils.GetXMLStringValue( context.XPath, "FirstNames", "" );
            string surname = ReportUtils.GetXMLStringValue( context.XPath, "Surname", "" );

            sb.AppendFormat( "{0} {1} {2}", title, firstNames, surname );

            return sb.ToString();
        }


        /// <summary>
        /// Partner related to client
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> PartnerClient( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            // Unlike WithPartner, every included partner under the first Product of each Products
            // element is visited, not just the first.
            string xpathString = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and RelationshipToMember='Partner']";

            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            while (iterator.MoveNext())
            {
                string clientId = ReportUtils.GetXMLStringValue( iterator.Current, "ClientID", "" );

                // From a Dependant, ../.. climbs to Dependants and then to Member, so the client
                // is looked up only among the same member's DependantClients and matched
                // numerically on the unquoted ID.
                xpathString = string.Format( "../../DependantClients/Client[ClientID={0}]", clientId );

                // Selecting from iterator.Current starts a separate iterator, which leaves the
                // outer loop's position unchanged.
                XPathNodeIterator clientIterator = iterator.Current.Select( xpathString );

                // Only the first matching client per dependant is taken, and a partner with no
                // client record adds nothing.
                if(clientIterator.MoveNext())
                {
                    XmlReportingContext newContext = new XmlReportingContext( clientIterator.Current.Clone(), context );

                    contexts.Add( newContext );
               }
            }

            return contexts;
        }


        /// <summary>
        /// Minor Dependant(s) is part of quote
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WithMinorDependants( XmlReportingContext context )
        {
            IList<XmlReportingContext> dependantContexts = new List<XmlReportingContext>();

            //Only on main member dependants
            string xpathString = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and RelationshipToMember!='Partner']";
            // In XPath, != against RelationshipToMember is false when that element is missing, so
            // a dependant with no relationship value is excluded rather than counted as a minor.
            // Only the first match is kept.
            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                dependantContexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return dependantContexts;
        }

        /// <summary>
        /// Dependant related to client
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> MinorDependantClients( XmlReportingContext context )
        {
            IList<XmlReportingContext> clientContexts = new List<XmlReportingContext>();

            // For each DependantClients Client, ../.. is its Member. The predicate holds if the
            // client's ClientID equals the ClientID of any included non-partner dependant under
            // that same member, and every such client is returned in document order.
            string xpathString = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/DependantClients/Client[ClientID=../../Dependants/Dependant[IncludeInQuote='True' and RelationshipToMember!='Partner']/ClientID]";

            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            while (iterator.MoveNext())
            {
                clientContexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );
            }

            return clientContexts;
        }

        #endregion


        #region Premium / Benefits Selection

        #region Premium Summary
        #region Cover Selection

        /// <summary>
        /// When Voluntary Annual Cover Increase Selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WhenVoluntaryAnnualCoverIncreaseSelected( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            // The three cover-increase switches differ only in the AnnualDailyBenefitIncrease code
            // they test ('VCI', 'CCI', 'Level'). Each checks every product and returns at most the
            // first match, so a quote whose products carry none of these codes turns all three
            // sections off.
            string xpathString = "/Quote/Contracts/Contract/Products/Product[AnnualDailyBenefitIncrease='VCI']";

            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }

        /// <summary>
        /// When Compulsory Annual Cover Increase Selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WhenCompulsoryAnnualCoverIncreaseSelected( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            string xpathString = "/Quote/Contracts/Contract/Products/Product[AnnualDailyBenefitIncrease='CCI']";

            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }

        /// <summary>
        /// When Level Cover Option Selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WhenLevelCoverOptionSelected( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            string xpathString = "/Quote/Contracts/Contract/Products/Product[AnnualDailyBenefitIncrease='Level']";

            XPathExpression xPath = XMLRootContext.XPath.Compile( xpathString );

            XPathNodeIterator iterator = XMLRootContext.XPath.Select( xPath );

            if (iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }

        #endregion

        /// <summary>
        /// Get daily benefit
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string DailyBenefit( XmlReportingContext context, string fmtString )
        {
            // Reads the DailyBenefit code from the quote root rather than from the context, so the
            // result does not depend on which product the context is on.
            string dailyBenefit = ReportUtils.GetXMLStringValue( XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/DailyBenefit", "" );

            // Each code maps to a fixed amount formatted with fmtString under the thread's current
            // culture. For example, "6Hundred" with "0.00" gives 600.00 with that culture's
            // decimal separator, and an unknown or missing code gives "UNKNOWN".
            switch (dailyBenefit)
            {
                case "2Hundred":
                    double? two_hundred = 200;
                    return two_hundred.Value.ToString( fmtString );
                case "4Hundred":
                    double? four_hundred = 400;
                    return four_hundred.Value.ToString( fmtString );
                case "6Hundred":
                    double? six_hundred = 600;
                    return six_hundred.Value.ToString( fmtString );
                case "8Hundred":
                    double? eight_hundred = 800;
                    return eight_hundred.Value.ToString( fmtString );
                case "1Thousand":
                    double? thousand = 1000;
                    return thousand.Value.ToString( fmtString );
                default:
                    break;
            }

            return "UNKNOWN";
        }


        /// <summary>
        /// Get Premium
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string Premium( XmlReportingContext context, string fmtString )
        {
            // This path is relative, so the context must point at a node with a Premium/Amount
            // child, such as a product from one of the cover switches.
            double? premium = ReportUtils.GetXMLDoubleValue( context.XPath, "Premium/Amount" );

            // There is no HasValue check here, so if the lookup yields null, reading Value throws
            // InvalidOperationException instead of returning text.
            return premium.Value.ToString( fmtString );
        }

        /// <summary>
        /// With partner
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> WithSpouse( XmlReportingContext context )
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

            // Spouse status comes from IsSpouse='True' across all products, a different field from
            // the RelationshipToMember='Partner' test in WithPartner. The first included match
            // decides the section.
            string xpathString = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and IsSpouse='True']";
            XPathExpression xPath = context.XPath.Compile( xpathString );

            XPathNodeIterator iterator = context.XPath.Select( xPath );

            if(iterator.MoveNext())
                contexts.Add( new XmlReportingContext( iterator.Current.Clone(), context ) );

            return contexts;
        }

        /// <summary>
        /// Get CommAmountYear1
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string CommAmountYear1( XmlReportingContext context, string fmtString )
        {
            // Takes the first product's year-1 commission amount. A missing amount gives an
            // empty string.
            double? amount = ReportUtils.GetXMLDoubleValue( XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/Commissions/Commission[CommName='HEALTHSOLUTION_YEAR_1']/Amount" );

            // fmtString is applied only when a value exists; for example, 125.5 with "0.00" gives
            // 125.50 in a culture that uses a decimal point.
            return amount.HasValue ? amount.Value.ToString( fmtString ) : string.Empty;
        }

        /// <summary>
        /// Get CommAmountYear2
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fmtString"></param>
        /// <returns></returns>
        public string CommAmountYear2( XmlReportingContext context, string fmtString )
        {
            // Mirrors CommAmountYear1 but selects the Commission whose CommName is
            // 'HEALTHSOLUTION_YEAR_2', and a missing amount likewise yields an empty string.
            double? amount = ReportUtils.GetXMLDoubleValue( XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/Commissions/Commission[CommName='HEALTHSOLUTION_YEAR_2']/Amount" );

            return amount.HasValue ? amount.Value.ToString( fmtString ) : string.Empty;
        }
        #endregion
        #endregion
    }
}
