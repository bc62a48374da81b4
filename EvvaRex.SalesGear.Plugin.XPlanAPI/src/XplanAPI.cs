/*
 * Wraps the XPlan REST service for one base URL and one user. Login authenticates with the stored
 * credentials and keeps the XPLANID cookie value. Each later read goes through GetRequest, which
 * sends that cookie and the app id header, reads the UTF-8 body and deserialises it into the
 * requested type with Json.NET. HTTP failures pass through MapWebException, which turns them into
 * the plugin's own exception types. Each public method logs its entry and exit through
 * XplanAPILogger. The data calls depend on the token that Login stores, so Login must run first.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using System.IO;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	/// <summary>
	/// Proxy to access XPlan RESTful API
	/// </summary>
	public class XPlanAPI : IXPlanAPI
	{
		/// <summary>
		/// Sent as the X-Xplan-App-id header on Login, Logout and every GetRequest call.
		/// </summary>
		private const string ApplicationId = "YOUR_XPLAN_APP_ID";

		public const System.Security.Authentication.SslProtocols _Tls12 = System.Security.Authentication.SslProtocols.Tls12;

		public const System.Net.SecurityProtocolType Tls12 = System.Net.SecurityProtocolType.Tls12;

		/// <summary>
		/// Set only by Login, from the Set-Cookie response header. GetRequest and Logout send it
		/// back as the XPLANID cookie, and it stays null until Login succeeds.
		/// </summary>
		private string _authorisationToken;
		private readonly string _url;
		private readonly string _userName;
		private readonly string _password;

		#region Public Types

		/// <summary>
		/// The URL that the XPlanAPI will access
		/// </summary>
		public string URL { get { return _url; } }
		/// <summary>
		/// The user name used to access the XPlanAPI
		/// </summary>
		public string UserName { get { return _userName; } }
		/// <summary>
		/// The password of the user
		/// </summary>
		public string Password { get { return _password; } }

		/// <summary>
		/// The page size to limit the number of items that are returned from XPlanAPI.
		/// </summary>
		public int PageSize { get { return 100; } }

		#endregion

		#region Private Types

		/// <summary>
		/// The encoded user name, used to call the XPlanAPI
		/// </summary>
		private string EncodedUserName { get { return Uri.EscapeDataString(_userName); } }

		/// <summary>
		/// The encoded password, used to call the XPlanAPI
		/// </summary>
		private string EncodedPassword { get { return Uri.EscapeDataString(_password); } }

		#endregion

		#region Request Helper Methods

		/// <summary>
		/// The body is read as UTF-8, so non-ASCII characters in the response are
		/// preserved.
		/// </summary>
		private string ReadResponseText(HttpWebResponse response)
		{
			// Disposing the reader also closes the response stream, so a response body can be read
			// only once.
			try
			{
				XplanAPILogger.Log(this, "ReadResponseText() Enter");

				using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					return reader.ReadToEnd();
				}
			}
			finally
			{
				XplanAPILogger.Log(this, "ReadResponseText() Exit");
			}
		}

		/// <summary>
		/// Returns the exception the caller should throw, rather than throwing it, so GetRequest
		/// can throw the result. A 401 and a 403 each map to their own type. A WebException with no
		/// HTTP response, such as a connection failure, becomes FailedException with empty user
		/// text. Any other status becomes FailedException built from the server's JSON error body.
		/// </summary>
		private Exception MapWebException(WebException ex)
		{
            try
            {
                XplanAPILogger.Log(this, "MapWebException() Enter");

                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response == null)
                {
                    XplanAPILogger.Log(this, "Response is null");
                    return new FailedException("Response is null", "");
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    XplanAPILogger.Log(this, response.StatusCode.ToString());
                    return new UnauthoriseedException();
                }
                else if (response.StatusCode == HttpStatusCode.Forbidden)
                {
                    XplanAPILogger.Log(this, response.StatusCode.ToString());
                    return new ForbiddenException();
                }
                else
                {
                    FailedRequestMessage message = null;
                    // The branches above already established that ex.Response is a non-null
                    // HttpWebResponse, so the body can be read here.
                    var response1 = this.ReadResponseText(ex.Response as HttpWebResponse);

                    try
                    {
                        // An empty body deserialises to null and is turned into an exception, so
                        // the catch below also handles it. Malformed JSON lands in that catch too,
                        // which keeps the WebException's own message as ApiMessage.
                        message = JsonConvert.DeserializeObject<FailedRequestMessage>(response1);
                        if (message == null)
                            throw new JsonException("Empty error response body");
                    }
                    catch
                    {
                        message = new FailedRequestMessage();
                        message.ApiMessage = ex.Message;
                        message.UserMessage = "An unexpected error occurred.";
                    }

                    XplanAPILogger.Log(this, message.ApiMessage);

                    return new FailedException(message.ApiMessage, message.UserMessage);
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "MapWebException() Exit");
            }
		}

		/// <summary>
		/// Performs one authenticated GET and deserialises the JSON body as T. A WebException is
		/// replaced by the mapped exception, while other exceptions, such as JSON errors, propagate
		/// unchanged.
		/// </summary>
		private T GetRequest<T>(string url)
		{
			try
			{
				XplanAPILogger.Log(this, "GetRequest() Enter");

				try
				{
					// The escaped password is masked before logging. The empty check matters
					// because String.Replace throws on an empty search string and EscapeDataString
					// throws on null. Example: with the password p@ss, the URL text p%40ss is
					// logged as ****.
					string loggedUrl = String.IsNullOrEmpty(_password) ? url : url.Replace(EncodedPassword, "****");
					XplanAPILogger.Log(this, String.Format("url = {0}", loggedUrl));

					// SecurityProtocol is process-wide, so this setting also applies to every
					// other HttpWebRequest in the process.
					ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
					HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
					request.Method = "GET";
					request.Headers.Add("X-Xplan-App-id", ApplicationId);
					CookieContainer cookies = new CookieContainer();
					Uri u = new Uri(HttpUtility.HtmlEncode(url));
					// The cookie container matches cookies by host and path, so the cookie added
					// for this Uri is attached to the request below.
					cookies.Add(u, new Cookie("XPLANID", _authorisationToken));
					request.CookieContainer = cookies;
					// GetResponse throws WebException for error statuses such as 4xx and 5xx,
					// which is how failed calls reach MapWebException.
					HttpWebResponse response = request.GetResponse() as HttpWebResponse;
					string result = ReadResponseText(response);

					XplanAPILogger.Log(this, String.Format("response length = {0}", result == null ? 0 : result.Length));

					// An empty body deserialises to the default of T rather than throwing.
					return JsonConvert.DeserializeObject<T>(result);
				}
				catch (WebException ex)
				{
					throw MapWebException(ex);
				}
			}
			finally
			{
				XplanAPILogger.Log(this, "GetRequest() Exit");
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// API proxy to XPlan
		/// </summary>
		/// <param name="url">The Xplan RESTful service URL</param>
		/// <param name="userName">User name used to call service</param>
		/// <param name="password">Password used to call service</param>
		public XPlanAPI(string url, string userName, string password)
		{
			_url = url;
			_userName = userName;
			_password = password;
		}

		#endregion

		#region IXplanAPI Members

		#region Session Handling

		/// <summary>
		/// Logs the user into XPlan and stores the cookie internally for all
		/// future requests
		/// </summary>
		public void Login()
		{
			// Every failure is logged and rethrown as LoginException carrying a message for the
			// user, so callers see a single exception type. This includes a missing Set-Cookie
			// header or one of a different shape.
			try
			{
				XplanAPILogger.Log(this, "Login() Enter");

				try
				{
					ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
					// HtmlEncode only changes characters such as &, <, > and quotes, so a plain
					// base URL passes through unchanged.
					string url = HttpUtility.HtmlEncode(String.Format("{0}/resourceful/site", _url));
					HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
					request.Method = "GET";
					request.Headers.Add("X-Xplan-App-id", ApplicationId);
					// The server's authentication challenge is answered with these credentials;
					// they are not placed in the URL.
					request.Credentials = new NetworkCredential(_userName, _password);
					HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                    String cookie = response.Headers.Get("Set-Cookie");
                    // Example: for the header "a=1; Path=/; Secure,XPLANID=tok9; Path=/",
                    // splitting on "Secure," gives two parts. The last part's text before ';' is
                    // "XPLANID=tok9", and the item after '=' is tok9. A value that itself contains
                    // '=' is cut at it, and a part with no '=' throws IndexOutOfRangeException.
                    String[] cookies = cookie.Split(new String[] { "Secure," }, StringSplitOptions.RemoveEmptyEntries);
                    String lastHalf = cookies.Last();
                    _authorisationToken = lastHalf.Split(';')[0].Split('=')[1];
				}
				catch (System.Exception ex)
				{
					XplanAPILogger.Log(this, ex.Message);

					throw new LoginException(
						ex.Message,
						"XPlan login failed: Check login credentials on 'Intermediary | External Interfaces' details screen.");
				}
			}
			finally
			{
				XplanAPILogger.Log(this, "Login() Exit");
			}
		}

		/// <summary>
		/// Logs the user out of the current session
		/// </summary>
		public void Logout()
		{
			// Deletes the server session using the stored token. Failures of the request are only
			// logged, not rethrown.
			try
			{
				XplanAPILogger.Log(this, "Logout() Enter");

				try
				{
					String url = HttpUtility.HtmlEncode(String.Format("{0}/resourceful/session", _url));
					HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
					request.Method = "DELETE";
					request.Headers.Add("X-Xplan-App-id", ApplicationId);
					request.Headers.Add("Access-Control-Allow-Origin", "all");
					request.Headers.Add("Origin", _url);
					CookieContainer cookies = new CookieContainer();
					Uri u = new Uri(url);
					cookies.Add(u, new Cookie("XPLANID", _authorisationToken));
					request.CookieContainer = cookies;
					request.GetResponse();
				}
				catch (System.Exception ex)
				{
					XplanAPILogger.Log(this, ex.Message);
				}
			}
			finally
			{
				XplanAPILogger.Log(this, "Logout() Exit");
			}
		}

		#endregion

		#region User Handling

		/// <summary>
		/// Returns the current user of the session
		/// </summary>
		/// <returns></returns>
		public XPlanAPIUserInfo GetUserInfo()
		{
			// Returns the user of the session opened by Login, read from resourceful/session/user.
			try
			{
				ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

				XplanAPILogger.Log(this, "GetUserInfo() Enter");

				string url = String.Format("{0}/resourceful/session/user", _url);
				return GetRequest<XPlanAPIUserInfo>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetUserInfo() Exit");
			}
		}

		#endregion

		#region Client Handling

		/// <summary>
		/// Returns the summary list of clients from XPlan
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="bookmark"></param>
		/// <returns></returns>
		public XPlanAPIClientSummary[] GetClientSummaryList(int userId, String bookmark)
		{
			// Fetches one page of at most PageSize individual clients for the adviser;
			// page_bookmark carries the bookmark as given.
			try
			{
				XplanAPILogger.Log(this, "GetClientSummaryList() Enter");

				// {0} is the base URL placed before this text below. Example: userId 42 and
				// bookmark abc give
				// client-v4?fields...&adviser_id=42&page_bookmark=abc&entity_type=individual&page_size=100,
				// and a null bookmark formats as an empty value.
				string format = XPlanAPIClientSummary.GetParams() +
					"&adviser_id={1}" +
					"&page_bookmark={2}" +
					"&entity_type=individual" +
					"&page_size={3}";

				string url =
					String.Format("{0}/resourceful/entity/client-v4" + format, _url, userId, bookmark, PageSize);

				return GetRequest<XPlanAPIClientSummary[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientSummaryList() Exit");
			}
		}

        /// <summary>
        /// Returns the client details from XPlan
        /// </summary>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public XPlanAPIClientDetails GetClientDetails(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetClientDetails() Enter");

				// The client id is inserted as given, without escaping, so it must already be
				// valid in a URL path.
				String url =
					String.Format("{0}/resourceful/entity/client-v4/{1}" + XPlanAPIClientDetails.GetParams(), _url, clientID);

				return GetRequest<XPlanAPIClientDetails>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientDetails() Exit");
			}
		}

        /// <summary>
        /// Returns the client contacts from XPlan
        /// </summary>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public XPlanAPIClientContact[] GetClientContacts(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetClientContacts() Enter");

				// Same pattern as the other client calls: the contact path segment plus that
				// type's field list, deserialised as an array.
				String url =
					String.Format("{0}/resourceful/entity/client-v4/{1}/contact" + XPlanAPIClientContact.GetParams(), _url, clientID);

				return GetRequest<XPlanAPIClientContact[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientContacts() Exit");
			}
		}

		/// <summary>
		/// Returns the client addresses from XPlan
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPIClientAddress[] GetClientAddresses(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetClientAddresses() Enter");

				// Uses the address path segment; each element's Fields holds the six fields named
				// in GetParams.
				String url =
					String.Format("{0}/resourceful/entity/client-v4/{1}/address" + XPlanAPIClientAddress.GetParams(), _url, clientID);

				return GetRequest<XPlanAPIClientAddress[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientAddresses() Exit");
			}
		}

		/// <summary>
		/// Returns the client banking details from XPlan
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPIClientBankingDetails[] GetClientBankingDetails(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetClientBankingDetails() Enter");

				// Uses the bank path segment with the nine banking fields.
				String url =
					String.Format("{0}/resourceful/entity/client-v4/{1}/bank" + XPlanAPIClientBankingDetails.GetParams(), _url, clientID);

				return GetRequest<XPlanAPIClientBankingDetails[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientBankingDetails() Exit");
			}
		}

		/// <summary>
		/// Returns the client dependants from XPlan
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPIClientDependant[] GetClientDependants(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetClientDependants() Enter");

				// Uses the dependent path segment; dep_id_type must be numeric or empty for the
				// array to deserialise.
				String url =
					String.Format("{0}/resourceful/entity/client-v4/{1}/dependent" + XPlanAPIClientDependant.GetParams(), _url, clientID);

				return GetRequest<XPlanAPIClientDependant[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetClientDependants() Exit");
			}
		}

		#endregion

		#region Savings Scenario Handling

		#region Summary Details

		/// <summary>
		/// Returns a list of available summary names
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPISavingsScenarioSummary[] GetSavingsScenarioSummaryList(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetSavingsScenarioSummaryList() Enter");

				// Uses resourceful/entity/client rather than client-v4 and sends no field list, so
				// the server's default fields are deserialised.
				String url =
					String.Format(
						"{0}/resourceful/entity/client/{1}/savings/za/scenario",
						_url,
						clientID);

				return GetRequest<XPlanAPISavingsScenarioSummary[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetSavingsScenarioSummaryList() Exit");
			}
		}

		#endregion

		#region Scenario Details

		/// <summary>
		/// Returns the details for the specified scenario
		/// </summary>
		/// <param name="clientID"></param>
		/// <param name="scenarioName"></param>
		/// <returns></returns>
		public XplanAPISavingsScenarioDetails GetSavingsScenarioDetails(
			String clientID, String scenarioName)
		{
			try
			{
				XplanAPILogger.Log(this, "GetSavingsScenarioDetails() Enter");

				// Five arguments are given, but the text uses only {0}, {3} and {4}, so the
				// encoded user name and password do not appear in the URL. Spaces in the outputs
				// list are escaped when the Uri is built.
				String url = 
					String.Format(
                        "{0}/engage/api/query?domain=savings&engage_section_id=2010&client_id={3}&scenario_key={4}&outputs=Input/Savings/Target Savings Goal Amount,Results/Agreed/Target Savings Goal Period,Input/Savings/PV or FV,Results/Agreed/Investment Profile,Input/Savings/Reason for Profile Change,Input/Savings/Escalation,Input/Savings/Escalation Index",
						_url,
						EncodedUserName,
						EncodedPassword,
						clientID,
						scenarioName);

				return GetRequest<XplanAPISavingsScenarioDetails>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetSavingsScenarioDetails() Exit");
			}
		}

		#endregion

		#endregion

		#region Risk Scenario Handling

		#region Summary Details

		/// <summary>
		/// Returns a list of available summary names
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPIRiskScenarioSummary[] GetRiskScenarioSummaryList(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetRiskScenarioSummaryList() Enter");

				// The space in the tool name is escaped by the Uri that HttpWebRequest builds.
				String url =
					String.Format(
						"{0}/resourceful/entity/client/{1}/xtools/scenarios?tool_name=Risk FNA",
						_url,
						clientID);

				return GetRequest<XPlanAPIRiskScenarioSummary[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetRiskScenarioSummaryList() Exit");
			}
		}

		#endregion

		#region Scenario Details

		/// <summary>
		/// Returns the details for the specified scenario
		/// </summary>
		/// <param name="clientID"></param>
		/// <param name="scenarioName"></param>
		/// <returns></returns>
		public XplanAPIRiskScenarioDetails GetRiskScenarioDetails(
			String clientID, String scenarioName)
		{
			try
			{
				XplanAPILogger.Log(this, "GetRiskScenarioDetails() Enter");

				// Same placeholder layout as the savings query; only the domain, section id and
				// outputs list differ.
				String url =
					String.Format(
						"{0}/engage/api/query?domain=&engage_section_id=2002&client_id={3}&scenario_key={4}&outputs=Results/Recommendations/Client Life Recommendation,Results/Recommendations/Client TPD Recommendation,Results/Recommendations/Client Trauma Recommendation",
						_url,
						EncodedUserName,
						EncodedPassword,
						clientID,
						scenarioName);

				var result = GetRequest<XplanAPIRiskScenarioDetails>(url);
				return result;
			}
			finally
			{
				XplanAPILogger.Log(this, "GetRiskScenarioDetails() Exit");
			}
		}

		#endregion

		#endregion

		#region Retirement Scenario Handling

		#region Summary Details

		/// <summary>
		/// Returns a list of available retirement summary names
		/// </summary>
		/// <param name="clientID"></param>
		/// <returns></returns>
		public XPlanAPIRetirementScenarioSummary[] GetRetirementScenarioSummaryList(String clientID)
		{
			try
			{
				XplanAPILogger.Log(this, "GetRetirementScenarioSummaryList() Enter");

				// Same URL as GetSavingsScenarioSummaryList; only the type that the response is
				// deserialised into differs.
				String url =
					String.Format(
						"{0}/resourceful/entity/client/{1}/savings/za/scenario",
						_url,
						clientID);

				return GetRequest<XPlanAPIRetirementScenarioSummary[]>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetRetirementScenarioSummaryList() Exit");
			}
		}

		#endregion

		#region Scenario Details

		/// <summary>
		/// Returns the details for the specified retirement scenario
		/// </summary>
		/// <param name="clientID"></param>
		/// <param name="scenarioName"></param>
		/// <returns></returns>
		public XplanAPIRetirementScenarioDetails GetRetirementScenarioDetails(
			String clientID, String scenarioName)
		{
			try
			{
				XplanAPILogger.Log(this, "GetRetirementScenarioDetails() Enter");

				// The scenario name is inserted as {4} without escaping, so characters such as &
				// in it would split the query.
				String url =
					String.Format(
						"{0}/engage/api/query?domain=savings&engage_section_id=2014&client_id={3}&scenario_key={4}&outputs=Results/Investment Data/Solve/Additional Capital at Retirement PV Agreed,Results/Investment Data/Solve/Additional Capital at Retirement FV Agreed,Results/Personal Data/Client/Proposed/Retirement Age,Results/Chart Return Data/Pre Retirement Profile Agreed,Input/Proposed/Investment Options/Reason for Profile Change Pre Retirement",
						_url,
						EncodedUserName,
						EncodedPassword,
						clientID,
						scenarioName);

				return GetRequest<XplanAPIRetirementScenarioDetails>(url);
			}
			finally
			{
				XplanAPILogger.Log(this, "GetRetirementScenarioDetails() Exit");
			}
		}

		#endregion

		#endregion

		#endregion
	}
}
