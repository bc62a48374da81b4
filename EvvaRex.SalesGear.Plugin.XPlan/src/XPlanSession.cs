/*
 * Opens a login session against a remote XML-RPC service through a generated proxy and keeps the
 * returned token for later calls. The constructor must succeed before any other member is used: it
 * sets the URL, timeouts and optional proxy, logs in, and throws if that fails. The five wrappers
 * pass the token to the proxy. The search methods build EntitySearch query XML, send it through
 * Search, and load the reply into an XmlDocument to select nodes. The scenario methods list
 * scenario names from a section's XML, then read a scenario's fields in one GetValues call,
 * mapping the results by position into dictionaries.
 */
using CookComputing.XmlRpc;
using EvvaRex.SalesGear.Plugin.XPlan.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Authentication;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace EvvaRex.SalesGear.Plugin.XPlan
{
    // Ensure all connections are done through TLS v1.2
    public class XPlanSession
    {
        /// <summary>
        /// These constants express TLS 1.2 in each of the two enum types: SslProtocols for
        /// stream-level settings and SecurityProtocolType for ServicePointManager. The methods
        /// below assign SecurityProtocolType.Tls12 directly.
        /// </summary>
        public const SslProtocols _Tls12 = SslProtocols.Tls12;
        public const SecurityProtocolType Tls12 = SecurityProtocolType.Tls12;
        /// <summary>
        /// This proxy is created in the constructor and holds the URL, timeout and optional proxy
        /// settings used by every remote call of the session.
        /// </summary>
        private IXPlanInterface IXPlan = null;
        /// <summary>
        /// Only a successful login in the constructor sets the token, and it is passed as the first
        /// argument of every remote call. The finalizer clears it only when logout throws.
        /// </summary>
        public string Token { get; private set; }

        /// <summary>
        /// The password is turned into a plain-text BSTR only for the login call and is zeroed and
        /// freed on both the failure and the success path.
        /// </summary>
        public XPlanSession(string url, string user, SecureString password, string loginAs, bool useProxyServer)
        {
            // Create interface to XPlan based on Xmlrpc.Net
            IXPlan = XmlRpcProxyGen.Create<IXPlanInterface>();
            // Set proxy
            if (useProxyServer)
            {
                // Uses the system default proxy and authenticates to it with the credentials of
                // the current security context.
                IXPlan.Proxy = WebRequest.DefaultWebProxy;
                IXPlan.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            
            // Set TLS v1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Convert password from secure string to plain string
            IntPtr pPassword = Marshal.SecureStringToBSTR(password);

            // Set URL
            if (url.Trim().EndsWith("/"))
                IXPlan.Url = string.Format("{0}RPC2", url); 
            else
                IXPlan.Url = string.Format("{0}/RPC2", url); 

            // The timeout is in milliseconds, so the login call gets 30 seconds.
            IXPlan.Timeout = 30000; //set a longer timeout for the login

            // Login
            try
            {
                // A non-empty loginAs signs in on behalf of that user with the given credentials.
                if(loginAs !="")
                    Token = IXPlan.LoginAs(user, Marshal.PtrToStringBSTR(pPassword), loginAs);
                else
                    Token = IXPlan.Login(user, Marshal.PtrToStringBSTR(pPassword));
            }
            catch (Exception ex)
            {// Failed to login 
                Marshal.ZeroFreeBSTR(pPassword);
                // When the constructor throws here, Token is still null, so the finalizer skips
                // the remote logout for this object.
                throw new XplanInterfaceException("XPlan login failed.", ex);
            }

            // Later calls use a shorter timeout than the login.
            IXPlan.Timeout = 20000; //set back to 20 second default timeout

            // Destroy plain text password
            Marshal.ZeroFreeBSTR(pPassword);
        }

        /// <summary>
        /// Logs the session out when it is collected; a failed logout clears the token and the
        /// error is not rethrown.
        /// </summary>
        ~XPlanSession()
        {
            // Skips the logout when no token was obtained.
            if (Token != null)
            {
                try
                {
                    // Runs on the finalizer thread, so the logout happens at collection time
                    // rather than at a fixed point; no other member of this class ends the
                    // session.
                    IXPlan.Logout(Token);
                }
                catch
                {
                    // Swallowing the error matters because an unhandled exception on the finalizer
                    // thread ends the process.
                    Token = null;
                }
            }
        }

        /// <summary>
        /// This wrapper and the four below add the session token and pass their other arguments to
        /// the proxy unchanged; apart from logout, they are the only remote calls made after login.
        /// </summary>
        public string GetXML(string path)
        {
            return IXPlan.GetXML(Token, path);
        }

        public object GetValue(string path)
        {
            return IXPlan.GetValue(Token, path);
        }

        public IList<string> GetChildren(string path)
        {
            return IXPlan.ListChildren(Token, path);
        }

        public string Search(string basePath, string queryXml)
        {
            return IXPlan.Search(Token, basePath, queryXml);
        }

        /// <summary>
        /// Returns object because the reply holds one result per requested path. The scenario
        /// methods pass comma-joined paths, cast the reply to object[] and read it by index.
        /// </summary>
        public object GetValues(string path)
        {
            return IXPlan.GetValues(Token, path);
        }

        /// <summary>
        /// Only entities of type 1 are searched. With the user-ID flag set, results are limited to
        /// the given adviser and include that field.
        /// </summary>
        public XmlNodeList FetchXplanClientSummaryNodes(string imedXplanid, bool usingXPlanUserID)
        {
            // Set TLS v1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var sb = new StringBuilder();

            // Restricts the search to entity_type equal to 1, with the value wrapped in an <i>
            // element. Because AppendFormat treats the already-built text as a format string, that
            // text must not contain braces.
            sb.AppendFormat(string.Format("<SearchByField field='{0}' op='{1}'><i>{2}</i></SearchByField>", "entity_type", "equal", 1));
            // Each SearchResult element names one field to return for every matching client.
            sb.AppendFormat("<SearchResult field='{0}'/>", "last_name");
            sb.AppendFormat("<SearchResult field='{0}'/>", "first_name");
            sb.AppendFormat("<SearchResult field='{0}'/>", "dob");
            sb.AppendFormat("<SearchResult field='{0}'/>", "sex");

            // When the flag is false, the ID argument is not used and clients of every adviser are
            // returned.
            if (usingXPlanUserID)
            {
                sb.AppendFormat("<SearchResult field='client_adviser' />");
                // The ID is escaped so that it cannot break the query XML; the same applies to the
                // other searches.
                sb.AppendFormat("<SearchByField field='client_adviser' op='equal'><i>{0}</i> </SearchByField>", SecurityElement.Escape(imedXplanid));
            }

            // Wraps the criteria and result fields, in the order they were appended, inside one
            // EntitySearch element.
            string strResult = Search("/entitymgr/client",
                                          string.Format(
                                              "<EntitySearch>{0}</EntitySearch>", sb));

            var xmlResult = new XmlDocument();
 
            // LoadXml throws on a malformed reply; unlike FetchXplanClientFullDetails, this method
            // does not catch it.
            xmlResult.LoadXml(strResult);
            // The relative path is evaluated from the document node. It selects the Node children
            // of a top-level Node named client, one per client found.
            return xmlResult.SelectNodes( "Node[@name='client']/Node");
        }

        /// <summary>
        /// Returns false with a null node on any failure, including network or XML errors, instead
        /// of throwing.
        /// </summary>
        public bool FetchXplanClientFullDetails(string xplanId, out XmlNode clientNode)
        {
            try
            {
                // Set TLS v1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var sb = new StringBuilder();

                // SecurityElement.Escape also escapes single quotes, so the ID cannot close the
                // quoted ids attribute.
                sb.AppendFormat(string.Format("<SearchByEntityIds ids='{0}'></SearchByEntityIds>", SecurityElement.Escape(xplanId)));

                sb.AppendFormat("<SearchResult field='title'/>");
                sb.AppendFormat("<SearchResult field='last_name' />");
                sb.AppendFormat("<SearchResult field='first_name'/>");
                sb.AppendFormat("<SearchResult field='middle_name'/>");
                sb.AppendFormat("<SearchResult field='third_name'/>");
                sb.AppendFormat("<SearchResult field='initials'/>");
                sb.AppendFormat("<SearchResult field='dob'/>");
                sb.AppendFormat("<SearchResult field='sex'/>");
                sb.AppendFormat("<SearchResult field='is_smoker'/>");
                sb.AppendFormat("<SearchResult field='education'/>");
                sb.AppendFormat("<SearchResult field='alternative_occupation_za'/>");
                // Entries with a list attribute instead of field request a named list. Cashflow,
                // contact, address, bank and dependent are requested this way.
                sb.AppendFormat("<SearchResult list='cashflow'/>");
                sb.AppendFormat("<SearchResult field='preferred_name'/>");
                sb.AppendFormat("<SearchResult field='comms_language'/>");
                sb.AppendFormat("<SearchResult field='duty_split_admin'/>");
                sb.AppendFormat("<SearchResult field='duty_split_manual'/>");
                sb.AppendFormat("<SearchResult field='duty_split_travel'/>");
                sb.AppendFormat("<SearchResult field='duty_split_supervisory'/>");
                sb.AppendFormat("<SearchResult field='home_language'/>");
                sb.AppendFormat("<SearchResult field='race'/>");
                sb.AppendFormat("<SearchResult field='marital_status'/>");
                sb.AppendFormat("<SearchResult field='marriage_date'/>");
                sb.AppendFormat("<SearchResult field='maiden_name'/>");
                sb.AppendFormat("<SearchResult field='id_type_za'/>");
                sb.AppendFormat("<SearchResult field='id_za'/>");
                sb.AppendFormat("<SearchResult field='nationality'/>");
                sb.AppendFormat("<SearchResult field='country_of_issue'/>");
                sb.AppendFormat("<SearchResult field='expiry_date'/>");
                sb.AppendFormat("<SearchResult field='tfn'/>");
                sb.AppendFormat("<SearchResult field='tax_office'/>");
                sb.AppendFormat("<SearchResult field='partner_entity_id'/>");
                sb.AppendFormat("<SearchResult list='contact'/>");
                sb.AppendFormat("<SearchResult list='address'/>");
                sb.AppendFormat("<SearchResult list='bank'/>");
                sb.AppendFormat("<SearchResult list='dependent'/>");


                // Unlike the summary search, this base path ends with a slash.
                string strResult = Search("/entitymgr/client/",
                                              string.Format(
                                                  "<EntitySearch>{0}</EntitySearch>", sb));

                var xmlResult = new XmlDocument();

                xmlResult.LoadXml(strResult);

                // Takes the first Node under the top-level Node. If several entities come back,
                // the rest are ignored.
                clientNode = xmlResult.SelectSingleNode("Node/Node"); 

                // A reply with no entity gives false without an exception.
                return (clientNode != null);
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every return path, so the catch sets it to
                // null.
                clientNode = null;
                return false;
            }
        }


        /// <summary>
        /// Returns an empty string when no matching user or entity_id is found.
        /// </summary>
        public string FetchXplanImedUserID(string user)
        {
            var sb = new StringBuilder();

            sb.AppendFormat("<SearchResult field='user_id'/>");
            sb.AppendFormat("<SearchResult field='entity_id'/>");
            // The user name is matched as a value wrapped in <s>, whereas the client searches wrap
            // their integer values in <i>.
            sb.AppendFormat(string.Format("<SearchByField field='user_id' op='equal'><s>{0}</s></SearchByField>", SecurityElement.Escape(user)));

            string strResult = Search("/entitymgr/user",
                                          string.Format(
                                              "<EntitySearch>{0}</EntitySearch>", sb));

            var xmlResult = new XmlDocument();

            xmlResult.LoadXml(strResult);

            // The descendant search takes the first integer entity_id anywhere in the reply, so
            // when several users match, only the first counts.
            var node = xmlResult.SelectSingleNode("//Val[@name='entity_id']/i");
            string value = (node== null) ? "" : node.InnerText;

            return value;
        }

        /// <summary>
        /// Builds a read-only XPathDocument from an XML string and returns a navigator positioned
        /// at its root.
        /// </summary>
        private static XPathNavigator CreateXPathNavigator(string xml)
        {
            var stream = new System.IO.StringReader(xml);
            var doc = new XPathDocument(stream);
            XPathNavigator xpathNav = doc.CreateNavigator();
            return xpathNav;
        }

        /// <summary>
        /// Removes the type prefix from a scenario node name; a name with no known prefix gives an
        /// empty string.
        /// </summary>
        private string CleanUpSName(string scenarioName)
        {
            string returnValue;
            // The check is done before "scenario " because that prefix would not match here
            // anyway, but "savingsscenario " must be handled on its own.
            if (scenarioName.StartsWith("iqm+scenario")) // full analysis (3 types)
                returnValue = scenarioName.Replace("iqm+scenario ", "");
            else if (scenarioName.StartsWith("savingsscenario "))
                returnValue = scenarioName.Replace("savingsscenario ", "");
            else if (scenarioName.StartsWith("scenario ")) // only life cover
                returnValue = scenarioName.Replace("scenario ", "");
            else
                returnValue = "";
            // Example: "iqm+scenario Retirement" becomes "Retirement". Replace removes every
            // occurrence of the prefix text, not only the leading one.
            return returnValue;
        }

        /// <summary>
        /// Sends the same entity_type filter and result fields as FetchXplanClientSummaryNodes but
        /// without the adviser filter, so it returns every client node that matches entity type 1.
        /// </summary>
        public XmlNodeList FetchXplanScenarioSummaryNodes()
        {
            // Set TLS v1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var sb = new StringBuilder();

            sb.AppendFormat(string.Format("<SearchByField field='{0}' op='{1}'><i>{2}</i></SearchByField>", "entity_type", "equal", 1));
            sb.AppendFormat("<SearchResult field='{0}'/>", "last_name");
            sb.AppendFormat("<SearchResult field='{0}'/>", "first_name");
            sb.AppendFormat("<SearchResult field='{0}'/>", "dob");
            sb.AppendFormat("<SearchResult field='{0}'/>", "sex");

            string strResult = Search("/entitymgr/client",
                                          string.Format(
                                              "<EntitySearch>{0}</EntitySearch>", sb));

            var xdoc = new XmlDocument();
            // A malformed reply makes LoadXml throw out of this method.
            xdoc.LoadXml(strResult);

            return xdoc.SelectNodes("Node[@name='client']/Node");
        }

        /// <summary>
        /// Lists the child node names that contain "scenario"; any failure gives an empty list
        /// rather than an error.
        /// </summary>
        internal List<string> GetRiskScenarioNames(string xplanId)
        {
            try
            {
                var names = new List<string>();
                // Reads the whole Risk FNA section of the client as XML. Any exception from the
                // call or from parsing becomes an empty list through the catch below.
                string xml = GetXML(string.Format("xtools/client {0}/Risk FNA", xplanId));

                var xdoc = new XmlDocument();
                xdoc.LoadXml(xml);

                // Selects direct children of the root whose name attribute contains the lowercase
                // text "scenario". XPath contains() is case-sensitive, so "Scenario" alone would
                // not match.
                foreach (XmlNode node in xdoc.DocumentElement.SelectNodes("Node[contains(@name,'scenario')]"))
                {
                    // The full name attribute is kept, prefix included.
                    names.Add(node.Attributes["name"].Value);
                }
                return names;
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Paths here use the redirect/ prefix while the name list reads xtools/. Values are
        /// returned as plain objects, and parsing is left to the caller.
        /// </summary>
        internal Dictionary<string, object> GetRiskScenarioNeedIndicator(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            // The three paths read the client's Death, TPD and Trauma requirement options for the
            // named scenario.
            paths.Add(string.Format("redirect/client {0}/Risk FNA/{1}/Input/Requirement Options/Client/Death/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Risk FNA/{1}/Input/Requirement Options/Client/TPD/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Risk FNA/{1}/Input/Requirement Options/Client/Trauma/Formatted Value", xplanId, scenarioName));

            // Several paths go in one GetVals call, joined by commas; the results are read by
            // position, so the order of the paths must match the keys below.
            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            // If the reply is not an object array, values is null and indexing throws. If fewer
            // than three values come back, indexing throws IndexOutOfRangeException. Neither case
            // is caught here.
            result.Add("ni_formatted_death", values[0]);
            result.Add("ni_formatted_tpd", values[1]);
            result.Add("ni_formatted_trauma", values[2]);
            return result;
        }

        /// <summary>
        /// Reads the scenario's description and last-modified fields and returns them under their
        /// own path names as keys.
        /// </summary>
        internal Dictionary<string, object> GetRiskScenarioSummary(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            // The same two-path pattern is repeated for the retirement and savings sections below,
            // with only the section name changed.
            paths.Add(string.Format("redirect/client {0}/Risk FNA/{1}/_desc", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Risk FNA/{1}/_modified", xplanId, scenarioName));

            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            result.Add("_desc", values[0]);
            result.Add("_modified", values[1]);
            return result;
        }

        /// <summary>
        /// These three paths use the xtools/ prefix, unlike the redirect/ paths of the other
        /// scenario readers.
        /// </summary>
        internal Dictionary<string, object> GetRiskScenarioDetails(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            paths.Add(string.Format("xtools/client {0}/Risk FNA/{1}/Results/Recommendations/Client Life Recommendation/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("xtools/client {0}/Risk FNA/{1}/Results/Recommendations/Client TPD Recommendation/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("xtools/client {0}/Risk FNA/{1}/Results/Recommendations/Client Trauma Recommendation/Formatted Value", xplanId, scenarioName));

            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            // Index 0 is the Life recommendation, index 1 TPD and index 2 Trauma, so the keys map
            // Life to death, TPD to disability and Trauma to dread.
            result.Add("riskDeathAmount", values[0]);
            result.Add("riskDisabilityAmount", values[1]);
            result.Add("riskDreadAmount", values[2]);
            return result;
        }

        /// <summary>
        /// Works like GetRiskScenarioNames but reads the Retirement Planner section. Any failure,
        /// including an unknown client, gives an empty list.
        /// </summary>
        internal List<string> GetRetirementScenarioNames(string xplanId)
        {
            try
            {
                var names = new List<string>();
                string xml = GetXML(string.Format("xtools/client {0}/Retirement Planner", xplanId));

                var xdoc = new XmlDocument();
                xdoc.LoadXml(xml);

                foreach (XmlNode node in xdoc.DocumentElement.SelectNodes("Node[contains(@name,'scenario')]"))
                {
                    names.Add(node.Attributes["name"].Value);
                }
                return names;
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns the retirement scenario's description and modified fields, keyed by the same
        /// names as the other summary methods.
        /// </summary>
        internal Dictionary<string, object> GetRetirementScenarioSummary(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/_desc", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/_modified", xplanId, scenarioName));

            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            result.Add("_desc", values[0]);
            result.Add("_modified", values[1]);
            return result;
        }

        internal Dictionary<string, object> GetRetirementScenarioDetails(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            // The first two paths read the agreed capital injection at retirement as a present
            // value and as a future value. The others read the agreed retirement age, portfolio
            // profile and reason for profile change.
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/Results/Capital Injection at Retirement (PV) Agreed/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/Results/Capital Injection at Retirement (FV) Agreed/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/Input/Financial Objectives/Client Retirement Age Agreed/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/Input/Economic Assumptions/Required Savings Portfolio Profile Agreed/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Retirement Planner/{1}/Input/Economic Assumptions/Required Savings Reason for Profile Change - Client/Formatted Value", xplanId, scenarioName));

            // Indexes 0 to 4 follow the order the paths were added; adding or reordering a path
            // means changing these keys too.
            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            result.Add("planningForRetPresentval", values[0]);
            result.Add("planningForRetFutureVal", values[1]);
            result.Add("planningForRetAge", values[2]);
            result.Add("investmentStrategy", values[3]);
            result.Add("reasonForProfileChange", values[4]);
            return result;
        }

        /// <summary>
        /// Same listing as the risk and retirement methods, over the Savings Goals section;
        /// catching Exception here covers the same cases as the bare catch blocks above.
        /// </summary>
        internal List<string> GetSavingsScenarioNames(string xplanId)
        {
            try
            {
                var names = new List<string>();
                string xml = GetXML(string.Format("xtools/client {0}/Savings Goals", xplanId));

                var xdoc = new XmlDocument();
                xdoc.LoadXml(xml);

                foreach (XmlNode node in xdoc.DocumentElement.SelectNodes("Node[contains(@name,'scenario')]"))
                {
                    names.Add(node.Attributes["name"].Value);
                }
                return names;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns the savings scenario's description and modified fields, keyed like the risk and
        /// retirement summaries.
        /// </summary>
        internal Dictionary<string, object> GetSavingsScenarioSummary(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/_desc", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/_modified", xplanId, scenarioName));

            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            result.Add("_desc", values[0]);
            result.Add("_modified", values[1]);
            return result;
        }

        internal Dictionary<string, object> GetSavingsScenarioDetails(string xplanId, string scenarioName)
        {
            var result = new Dictionary<string, object>();
            var paths = new List<string>();

            // Six paths are read, so the reply must hold at least six values or the indexing below
            // throws.
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Savings/Target Savings Goal Amount/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Savings/Target Savings Goal Period/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Savings/PV or FV/Unformatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Economic/Investment Profile/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Savings/Reason for Profile Change - Client/Formatted Value", xplanId, scenarioName));
            paths.Add(string.Format("redirect/client {0}/Savings Goals/{1}/Input/Savings/Escalation Index/Formatted Value", xplanId, scenarioName));

            // Index 2 reads the unformatted PV or FV value, while the other indexes read formatted
            // values.
            var values = GetValues(string.Join(",", paths.ToArray())) as object[];

            result.Add("savingsGoalAmount", values[0]);
            result.Add("savingsGoalPeriod", values[1]);
            result.Add("pvOrFv", values[2]);
            result.Add("investmentStrategy", values[3]);
            result.Add("reasonForProfileChange", values[4]);
            result.Add("savingsCPIIndex", values[5]);
            return result;
        }
    }
}
