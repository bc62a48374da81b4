/*
 * Connects the party service to a remote XPlan client API, pulling client lists, client details
 * and scenario figures into Person, Scenario and related domain objects. CreateSession must run
 * first, because every remote call goes through the API object it creates;
 * SetClientFetchCondistionValue stores the date and surname filters that GetAll applies
 * afterwards. Most remote operations share one retry shape: each pass calls Login, which only
 * talks to the server while the shared _loggedIn flag is false. An unauthorised or unexpected
 * failure clears that flag, so the loop makes one more attempt, two passes at most. Refresh fans
 * out into the Populate methods, which replace contacts, addresses and banking details from the
 * remote data and merge dependants into existing relationships. Most methods bracket their work
 * with Enter and Exit log lines, and many set TLS 1.2 process-wide before calling out.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Authentication;
using System.Net;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    /// <summary>
    /// Holds per-instance session state, so one instance keeps one login across calls until a
    /// failure or Logout clears it; a finalizer logs out when a session object exists.
    /// </summary>
    public class XPlanAPIPluginService : IPluginService
    {
        /// <summary>
        /// SslProtocols.Tls12 and SecurityProtocolType.Tls12 share the same underlying enum value,
        /// so the cast in Tls12 yields the TLS 1.2 setting that ServicePointManager expects.
        /// </summary>
        public const SslProtocols _Tls12 = SslProtocols.Tls12;
        /// <summary>
        /// Assigned to the static ServicePointManager.SecurityProtocol before remote calls, which
        /// governs new connections made through ServicePointManager across the whole app domain,
        /// not just this service.
        /// </summary>
        public const SecurityProtocolType Tls12 = (SecurityProtocolType)_Tls12;

        /// <summary>
        /// Used to find or create local parties by external id and to look up address reference
        /// data; the constructor guarantees it is not null.
        /// </summary>
        private readonly IPartyService _partyService;
        /// <summary>
        /// Remote API session created by CreateSession; every remote call dereferences it, so
        /// CreateSession must run before any of them, and a changed URL, user name or password
        /// replaces it.
        /// </summary>
        private IXPlanAPI _xplanAPI;
        /// <summary>
        /// Shared login flag: Login sets it, while Logout and unauthorised failures clear it; the
        /// retry loops make another pass only while it is false.
        /// </summary>
        private bool _loggedIn;
        /// <summary>
        /// Fetch filters stored by SetClientFetchCondistionValue and read only by GetAll; left
        /// unset they stay at DateTime.MinValue, which GetAll treats as no date limit.
        /// </summary>
        DateTime _FromDate;
        DateTime _ToDate;
        /// <summary>
        /// Empty means no surname filter; until SetClientFetchCondistionValue runs it is null
        /// rather than empty.
        /// </summary>
        string _ClientsurName;

        /// <summary>
        /// Reads the XPlanAPILogEnabled app setting. A missing key gives false through
        /// Convert.ToBoolean(null), and text other than true or false (any case) throws
        /// FormatException, which the catch also turns into false.
        /// </summary>
        private bool LoggingEnabled()
        {
            try
            {
                bool _Enabled = Convert.ToBoolean(ConfigurationManager.AppSettings["XPlanAPILogEnabled"]);
                return _Enabled;
            }
            catch
            {
                return false;
            }
        }
            
        /// <summary>
        /// Tag written to ExternalSystem on every imported person and used as the system key when
        /// looking parties up by external id.
        /// </summary>
        private readonly string _externalSystemXPlan = "XPlan";

        /// <summary>
        /// Rejects a null party service up front and reads the logging switch at construction, so a
        /// changed setting is picked up only when another instance is constructed.
        /// </summary>
        public XPlanAPIPluginService(IPartyService partyService)
        {
            if (partyService == null)
            {
                throw new ArgumentNullException("partyService");
            }

            _partyService = partyService;

            // Check if logging is enabled.
            XplanAPILogger.Enabled = LoggingEnabled();
        }

        /// <summary>
        /// Runs on the finalizer thread when the instance is collected and logs out if a session
        /// object was ever created; a LoginException from that logout is swallowed here.
        /// </summary>
        ~XPlanAPIPluginService()
        {
            try
            {
                XplanAPILogger.Log(this, "~XPlanAPIPluginService() Enter");
                try
                {
                    if (_xplanAPI != null) Logout();
                }
                catch (LoginException) { }
            }
            finally
            {
                XplanAPILogger.Log(this, "~XPlanAPIPluginService() Exit");
            }
        }

        /// <summary>
        /// Stores the GetAll filters. The literal "SurName" and null both mean no surname filter,
        /// while any other text, including an empty string, is stored as given and later matched
        /// case-insensitively against each client's surname.
        /// </summary>
        public void SetClientFetchCondistionValue(DateTime FromDate, DateTime ToDate, string ClientSurName)
        {
            ServicePointManager.SecurityProtocol = Tls12;

            if (ClientSurName == "SurName" || ClientSurName == null)
            {
                _ClientsurName = string.Empty;
            }
            else
            {
                _ClientsurName = ClientSurName;
            }
            this._FromDate = FromDate;
            this._ToDate = ToDate;
               
        }

        /// <summary>
        /// Turns the encrypted password into plain text through a SecureString and a BSTR, then
        /// keeps or replaces the API object; it does not log in, which Login does on the next
        /// remote call.
        /// </summary>
        public void CreateSession(string url, string username, string password)
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "CreateSession() Enter");

                // Decrypt password
                IntPtr ptr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(EvvaRex.SalesGear.Core.Utils.Security.DecryptStringSecure(password));
                // The plain-text password is passed to the API object, whose Password property is
                // what the comparison below reads back.
                string passwordStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);

                // Trailing slashes are removed so a URL given with or without them compares equal
                // to the stored one, e.g. "base/" and "base//" both become "base".
                var urlC0 = url.TrimEnd('/');
                // Create a new IXPlanAPI-object every time the URL, username or password changes.
                if (_xplanAPI != null)
                {
                    // URL, user name and password are all compared ignoring case; only when all
                    // three match is the existing object kept.
                    if (!_xplanAPI.URL.Equals(urlC0, StringComparison.InvariantCultureIgnoreCase) || !_xplanAPI.UserName.Equals(username, StringComparison.InvariantCultureIgnoreCase) ||
                        !_xplanAPI.Password.Equals(passwordStr, StringComparison.InvariantCultureIgnoreCase))
                    {

                        _xplanAPI = null;
                        _xplanAPI = new XPlanAPI(urlC0, username, passwordStr);
                    }
                }
                else
                {
                    // First call: there is no API object yet, so one is always created here.
                    _xplanAPI = new XPlanAPI(urlC0, username, passwordStr);
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "CreateSession() Exit");
            }
        }

        /// <summary>
        /// Reports whether the remote side returns details for the party's ExternalId. A
        /// ForbiddenException ends the loop with false, while a LoginException is rethrown as a
        /// plain Exception carrying its user message.
        /// </summary>
        public bool ClientExistsOnInterface(PartyCore party)
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "ClientExistsOnInterface() Enter");

                XPlanAPIClientDetails client = null;

                // At most two passes; a second pass happens only when _loggedIn is false at the
                // end of the first, i.e. after an unauthorised or unexpected failure.
                int retryCount = 0;
                const int maxRetries = 2;
                do
                {
                    retryCount++;

                    try
                    {
                        Login();
                        client = _xplanAPI.GetClientDetails(party.ExternalId);
                    }
                    catch (UnauthoriseedException)
                    {
                        // Clearing the flag makes the next pass log in afresh instead of trusting
                        // the old session.
                        _loggedIn = false;
                    }
                    catch (ForbiddenException)
                    {
                    }
                    catch (LoginException le)
                    {
                        // This must still break.
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        // Logout clears _loggedIn, so any other failure also earns one fresh login
                        // and retry; if the logout call itself throws, that exception leaves the
                        // method.
                        Logout();
                    }
                } while (!_loggedIn && retryCount < maxRetries);


                // Null after both passes, or after a forbidden response, counts as not existing.
                return (client != null);
            }
            finally
            {
                XplanAPILogger.Log(this, "ClientExistsOnInterface() Exit");
            }
        }

        /// <summary>
        /// Returns without touching the remote system or the party.
        /// </summary>
        public void Delete(PartyCore party)
        {
            return;
        }

        /// <summary>
        /// Builds persons from the remote client list of the logged-in user, filtered by the stored
        /// date range and surname; any TParty other than exactly Person yields an empty collection.
        /// </summary>
        public IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "GetAll() Enter");

                // Create collection to return
                var collection = new BindingBag<TParty>();

                // Check if we are only retrieving 'Persons' -> not supported by XPlan
                if (typeof(TParty) != typeof(Person))
                {
                    return collection;
                }

                int retryCount = 0;
                const int maxRetries = 2;
                   
                do
                {
                    retryCount++;

                    try
                    {
                        Login();

                        // Retrieve the user info
                        ServicePointManager.SecurityProtocol = Tls12;
                        // The user's EntityId selects whose clients are listed; a null user leaves
                        // the collection empty and ends the loop without a retry.
                        XPlanAPIUserInfo user = _xplanAPI.GetUserInfo();
                        if (user != null)
                        {
                            // STEP 1 - Retrieve all of the Clients linked to the user
                            XPlanAPIClientSummary[] clients = null;
                            // Paging state: an empty bookmark asks for the first page, and after
                            // each page it holds the bookmark of the last client read, which is
                            // passed back to fetch the next page.
                            string bookmark = string.Empty;
                            int clientCount = 0;
                            DateTime dtClientDate = DateTime.Today;
                            string dtClientString = string.Empty;

                            // Keeps requesting pages while a full page comes back; with a page
                            // size of 100, pages of 100, 100 and 37 mean three requests, and an
                            // exact multiple ends with one extra request returning fewer clients.
                            do
                            {
                                clients = _xplanAPI.GetClientSummaryList(user.EntityId, bookmark);
                                foreach (XPlanAPIClientSummary clientSummary in clients)
                                {
                                    // Reuses the local party already linked to this XPlan id, or
                                    // creates a new one, so a client already imported is updated
                                    // in place.
                                    var party = _partyService.GetByExternalId<TParty>(_externalSystemXPlan, clientSummary.Id.ToString()) ?? _partyService.New<TParty>();

                                        var item = party;
                                        // True here because TParty was checked to be exactly
                                        // Person above, as long as the party service hands back a
                                        // non-null object.
                                        if (item is Person)
                                        {
                                            var person = item as Person;
                                            person.ExternalSystem = _externalSystemXPlan;
                                            person.ExternalId = clientSummary.Id.ToString();
                                            person.Surname = clientSummary.LastName;
                                            person.FirstNames = clientSummary.FirstName;
                                            person.DateOfBirth = XPlanAPIMappings.MapDate(clientSummary.DOB);
                                            person.Gender = XPlanAPIMappings.MapGender(clientSummary.Sex);
                                        
                                            // The bookmark is taken from every client, so the last
                                            // one on the page decides where the next page starts.
                                            bookmark = clientSummary.Bookmark;
                                            dtClientString = clientSummary.CreateDate.Value;
                                            // CreateDate is parsed with the current culture's date
                                            // rules, and the filters compare the full DateTime, so
                                            // if _ToDate carries no time of day a client created
                                            // later that day falls outside the range.
                                            dtClientDate = DateTime.Parse(dtClientString);

                                            // Inclusive range check; with both limits on the same
                                            // day at midnight, a client created at midnight passes
                                            // and one created at noon does not. A _FromDate left
                                            // at MinValue makes this an upper limit only.
                                            if (dtClientDate >= _FromDate && dtClientDate<=_ToDate)
                                            {
                                                // A non-empty surname filter keeps only clients
                                                // whose surname matches ignoring case, e.g. filter
                                                // "abc" keeps surname "ABC"; the same check repeats
                                                // in each branch below.
                                                if (_ClientsurName != string.Empty)
                                                {
                                                    if (person.Surname.ToUpper() == _ClientsurName.ToUpper())
                                                    {
                                                        collection.Add(item);
                                                    }
                                                }
                                                else
                                                {
                                                    collection.Add(item);
                                                }  
                                            }
                                            else if(dtClientDate ==_FromDate && dtClientDate ==_ToDate)
                                            {
                                                if (_ClientsurName != string.Empty)
                                                {
                                                    if (person.Surname.ToUpper() == _ClientsurName.ToUpper())
                                                    {
                                                        collection.Add(item);
                                                    }
                                                }
                                                else
                                                {
                                                    collection.Add(item);
                                                }  
                                            }
                                            else if (_FromDate != DateTime.MinValue && _ToDate == DateTime.MinValue && dtClientDate >= _FromDate)
                                            {
                                                if (_ClientsurName != string.Empty)
                                                {
                                                    if (person.Surname.ToUpper() == _ClientsurName.ToUpper())
                                                    {
                                                        collection.Add(item);
                                                    }
                                                }
                                                else
                                                {
                                                    collection.Add(item);
                                                }  
                                            }
                                            else if (_FromDate == DateTime.MinValue && _ToDate == DateTime.MinValue)
                                            {
                                                if (_ClientsurName != string.Empty)
                                                {
                                                    if (person.Surname.ToUpper() == _ClientsurName.ToUpper())
                                                    {
                                                        collection.Add(item);
                                                    }
                                                }
                                                else
                                                {
                                                    collection.Add(item);
                                                }  
                                            }

                                        }                                               
                                }
    
                                // Determine how many records were retrieved. If it was less than the page size, we are at the end.
                                clientCount = clients.Count();
                            }
                            while (clients != null && clientCount == _xplanAPI.PageSize);
                        }
                    }
                    catch (UnauthoriseedException)
                    {
                        // Clears the flag so the second pass logs in again; bookmark and page
                        // state are local to the pass, so paging restarts from the first page.
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        // Login failures stop the loop at once; only the user message survives,
                        // wrapped in a plain Exception.
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                        // A failure on the last pass reaches the caller instead of a partial
                        // collection.
                        if (retryCount == maxRetries)
                            throw;
                    }
                    
                    
                } while (!_loggedIn && retryCount < maxRetries);
                
                return collection;
            }
            finally
            {
                XplanAPILogger.Log(this, "GetAll() Exit");
            }
        }

        /// <summary>
        /// Lists the person's retirement scenarios by ExternalId. Only entries whose Xtool_Name is
        /// exactly "Retirement Planning" get the PlanningForRet type; the rest keep whatever type
        /// the Scenario constructor leaves.
        /// </summary>
        public List<Scenario> GetRetirementScenarios(Person person)
        {
            try
            {
                XplanAPILogger.Log(this, "GetRetirementScenarios() Enter");
                var scenarios = new List<Scenario>();
                
                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();
                        XPlanAPIRetirementScenarioSummary[] scenarioList = _xplanAPI.GetRetirementScenarioSummaryList(person.ExternalId);                        
                        //Map the retirement scenario list from interface to scenario summary list for sales gear
                        if (scenarioList != null)
                        {
                            foreach (var scenarioSummary in scenarioList)
                            {
                                var s = new Scenario(person)
                                    {
                                        Name = scenarioSummary.Name,
                                        Description = scenarioSummary.Description,
                                        AdviceDate = XPlanAPIMappings.MapDate(scenarioSummary.Modified),
                                    };
                                    if (scenarioSummary.Xtool_Name == "Retirement Planning")
                                    {
                                        s.ScenarioType = ScenarioTypes.PlanningForRet;
                                    }
                                    scenarios.Add(s);
                            
                            }
                        }
                        // Returning from inside the try ends the loop on success; the return after
                        // the loop is reached only after two failed passes.
                        return scenarios;
                    }

                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);

                return  scenarios;
            }
            finally
            {
                XplanAPILogger.Log(this, "GetRetirementScenarios() Exit");
            }
        }

        /// <summary>
        /// Same flow as GetRetirementScenarios, but every returned summary becomes a Risk scenario
        /// whatever its tool name.
        /// </summary>
        public List<Scenario> GetRiskScenarios(Person person)
        {
            try
            {
                XplanAPILogger.Log(this, "GetRiskScenarios() Enter");

                var scenarios = new List<Scenario>();
                
                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();
                        XPlanAPIRiskScenarioSummary[] scenarioList = _xplanAPI.GetRiskScenarioSummaryList(person.ExternalId);
                        //Map the risk scenario list from interface to scenario summary list for sales gear
                        if (scenarioList != null)
                        {
                            foreach (var scenarioSummary in scenarioList)
                            {
                                var s = new Scenario(person)
                                {
                                    Name = scenarioSummary.Name,
                                    Description = scenarioSummary.Description,
                                    AdviceDate = XPlanAPIMappings.MapDate(scenarioSummary.Modified),
                                    ScenarioType = ScenarioTypes.Risk,
                                };
                                scenarios.Add(s);
                            }
                        }
                        return scenarios;
                    }

                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);

                return scenarios;
            }
            finally
            {
                XplanAPILogger.Log(this, "GetRiskScenarios() Exit");
            }
        }
        /// <summary>
        /// Same flow again; only summaries whose Xtool_Name is exactly "Savings Goals" are typed
        /// Savings.
        /// </summary>
        public List<Scenario> GetSavingsScenarios(Person person)
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "GetSavingsScenarios() Enter");

                var scenarios = new List<Scenario>();

                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();
                        ServicePointManager.SecurityProtocol = Tls12;
                        XPlanAPISavingsScenarioSummary[] scenarioList = _xplanAPI.GetSavingsScenarioSummaryList(person.ExternalId);
                        //Map the savings scenario list from interface to scenario summary list for sales gear
                        if (scenarioList != null)
                        {
                            foreach (var scenarioSummary in scenarioList)
                            {
                                var s = new Scenario(person)
                                {
                                    Name = scenarioSummary.Name,
                                    Description = scenarioSummary.Description,
                                    AdviceDate = XPlanAPIMappings.MapDate(scenarioSummary.Modified),                                    
                                };
                                if (scenarioSummary.Xtool_Name == "Savings Goals")
                                {
                                    s.ScenarioType = ScenarioTypes.Savings;
                                }
                                scenarios.Add(s);
                            }
                        }
                        return scenarios;
                    }

                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);

                return scenarios;
            }
            finally
            {
                XplanAPILogger.Log(this, "GetSavingsScenarios() Exit");
            }
        }

        /// <summary>
        /// Re-reads one person from the remote side. Core details come first, and only when those
        /// exist are contacts, addresses, banking details and dependants read, each list applied
        /// only when the API returns it non-null. Non-Person parties are ignored.
        /// </summary>
        public void Refresh(PartyCore party)
        {
            try
            {
                XplanAPILogger.Log(this, "Refresh() Enter");
                var person = party as Person;
                if (person == null)
                {
                    return;
                }

                int retryCount = 0;
                const int maxRetries = 2;
                
                do
                {
                    retryCount++;

                    try
                    {
                        Login();

                        XPlanAPIClientDetails client = _xplanAPI.GetClientDetails(party.ExternalId);
                        if (client != null)
                        {
                            // PopulatePerson runs first, so ExternalSystem and ExternalId are
                            // reset from the remote client before the child lists are replaced.
                            PopulatePerson(client, person);

                            XPlanAPIClientContact[] contacts = _xplanAPI.GetClientContacts(party.ExternalId);
                            if (contacts != null)
                            {
                                PopulateContacts(person, contacts);
                            }

                            XPlanAPIClientAddress[] addresses = _xplanAPI.GetClientAddresses(party.ExternalId);
                            if (addresses != null)
                            {
                                PopulateAddresses(person, addresses);
                            }

                            XPlanAPIClientBankingDetails[] bankingDetailsList = _xplanAPI.GetClientBankingDetails(party.ExternalId);
                            if (bankingDetailsList != null)
                            {
                                PopulateBankingDetails(person, bankingDetailsList);
                            }

                            XPlanAPIClientDependant[] dependants = _xplanAPI.GetClientDependants(party.ExternalId);
                            if (dependants != null)
                            {
                                PopulateDependants(person, dependants);
                            }
                        }
                    }
                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (ForbiddenException)
                    {
                    }
                    catch (LoginException le)
                    {
                        // This must still break.
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        // Any other failure, including one raised while a dependant is read, logs
                        // out and reruns the whole refresh once; the contact, address and banking
                        // lists are cleared before refilling, so a second pass does not stack
                        // them.
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);
            }
            finally
            {
                XplanAPILogger.Log(this, "Refresh() Exit");
            }
        }

        /// <summary>
        /// Returns without sending anything to the remote system.
        /// </summary>
        public void SaveChanges(PartyCore party)
        {
            return;
        }
              
        /// <summary>
        /// Forces a real remote login even when _loggedIn is already true, and reports any
        /// exception as false, including the one raised when CreateSession has not yet created the
        /// API object.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "TestConnection() Enter");
                try
                {
                    _xplanAPI.Login();
                    _loggedIn = true;
                    return _loggedIn;
                }
                catch
                {
                    return false;
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "TestConnection() Exit");
            }
        }

        /// <summary>
        /// Fills the retirement figures of a scenario by matching the client's ExternalId and the
        /// scenario Name on the remote side; nothing changes when no match or no outputs come back.
        /// </summary>
        public void UpdateRetirementScenarioDetails(Scenario scenario)
        {
            try
            {
                XplanAPILogger.Log(this, "UpdateRetirementScenarioDetails() Enter");

                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();

                        XplanAPIRetirementScenarioDetails scenarioFound = _xplanAPI.GetRetirementScenarioDetails(scenario.AssociatedClient.ExternalId, scenario.Name);
                        
                                // Set scenario values
                        if (scenarioFound != null && scenarioFound.Outputs.Count() > 0)
                        {
                            // Add Planning For Ret Values
                            string strPlanningForRetFutureVal;
                            // Each lookup leaves its string null when the key is absent, and the
                            // ?? "0" below turns that into zero.
                            scenarioFound.Outputs.TryGetValue("Results/Investment Data/Solve/Additional Capital at Retirement FV Agreed", out strPlanningForRetFutureVal);

                            string strPlanningForRetPresentVal;
                            scenarioFound.Outputs.TryGetValue("Results/Investment Data/Solve/Additional Capital at Retirement PV Agreed", out strPlanningForRetPresentVal);

                            string strPlanningForRetAge;
                            scenarioFound.Outputs.TryGetValue("Results/Personal Data/Client/Proposed/Retirement Age", out strPlanningForRetAge);

                            string strInvestmentStrategy;
                            scenarioFound.Outputs.TryGetValue("Results/Chart Return Data/Pre Retirement Profile Agreed", out strInvestmentStrategy);

                            string strReasonForProfileChange;
                            scenarioFound.Outputs.TryGetValue("Input/Proposed/Investment Options/Reason for Profile Change Pre Retirement", out strReasonForProfileChange);

                            // Convert.ToDecimal and Convert.ToInt32 parse with the current
                            // culture; text that does not parse throws, which the catch turns into
                            // a logout and a second attempt.
                            scenario.PlanningforRetFutureVal = Convert.ToDecimal(strPlanningForRetFutureVal ?? "0");
                            scenario.PlanningforRetPresentVal = Convert.ToDecimal(strPlanningForRetPresentVal ?? "0");
                            scenario.PlanningforRetAge = Convert.ToInt32(strPlanningForRetAge ?? "0");

                            // A missing strategy reaches MapInvestmentStrategy as null; a missing
                            // reason falls back to fixed placeholder text.
                            scenario.InvestmentStrategy = XPlanAPIMappings.MapInvestmentStrategy(strInvestmentStrategy);
                            scenario.ReasonForProfileChange = strReasonForProfileChange ?? "Reason for Profile Change.";                           

                        }
                    }
                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);
            }
            finally
            {
                XplanAPILogger.Log(this, "UpdateRetirementScenarioDetails() Exit");
            }
        }

        /// <summary>
        /// Copies the client's life, TPD and trauma recommendation outputs into the scenario's
        /// death, disability and dread amounts.
        /// </summary>
        public void UpdateRiskScenarioDetails(Scenario scenario)
        {
            try
            {
                XplanAPILogger.Log(this, "UpdateRiskScenarioDetails() Enter");

                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();

                        XplanAPIRiskScenarioDetails scenarioFound = _xplanAPI.GetRiskScenarioDetails(scenario.AssociatedClient.ExternalId, scenario.Name);
                        
                        if (scenarioFound != null && scenarioFound.Outputs.Count() > 0)
                        {                            
                            string strRiskDeathAmount;
                            scenarioFound.Outputs.TryGetValue("Results/Recommendations/Client Life Recommendation", out strRiskDeathAmount);
                            string strRiskDisabilityAmount;
                            scenarioFound.Outputs.TryGetValue("Results/Recommendations/Client TPD Recommendation", out strRiskDisabilityAmount);
                            string strRiskDreadAmount;
                            scenarioFound.Outputs.TryGetValue("Results/Recommendations/Client Trauma Recommendation", out strRiskDreadAmount);

                            // A missing recommendation becomes "0" and so 0m; present text is
                            // parsed by Convert.ToDecimal with the current culture.
                            scenario.RiskDeathAmount = Convert.ToDecimal(string.Format("{0:0.00}", strRiskDeathAmount ?? "0"));
                            scenario.RiskDisabilityAmount = Convert.ToDecimal(string.Format("{0:0.00}", strRiskDisabilityAmount ?? "0"));
                            scenario.RiskDreadAmount = Convert.ToDecimal(string.Format("{0:0.00}", strRiskDreadAmount ?? "0"));                            
                        }                        
                    }
                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);
            }
            finally
            {
                XplanAPILogger.Log(this, "UpdateRiskScenarioDetails() Exit");
            }
        }
        /// <summary>
        /// Fills the savings goal amount, period, strategy, present/future value choice, reason and
        /// escalation values of a scenario found by client ExternalId and scenario Name.
        /// </summary>
        public void UpdateSavingsScenarioDetails(Scenario scenario)
        {
            try
            {
                XplanAPILogger.Log(this, "UpdateSavingsScenarioDetails() Enter");

                int retryCount = 0;
                const int maxRetries = 2;

                do
                {
                    retryCount++;

                    try
                    {
                        Login();

                        XplanAPISavingsScenarioDetails scenarioFound = _xplanAPI.GetSavingsScenarioDetails(scenario.AssociatedClient.ExternalId, scenario.Name);

                        if (scenarioFound != null && scenarioFound.Outputs.Count() > 0)
                        {
                            string strSavingsGoalAmount;
                            scenarioFound.Outputs.TryGetValue("Input/Savings/Target Savings Goal Amount", out strSavingsGoalAmount);
                            string strSavingsGoalPeriod;
                            scenarioFound.Outputs.TryGetValue("Results/Agreed/Target Savings Goal Period", out strSavingsGoalPeriod);
                            string strInvestmentProfile;
                            scenarioFound.Outputs.TryGetValue("Results/Agreed/Investment Profile", out strInvestmentProfile);
                            string strPVorFV;
                            scenarioFound.Outputs.TryGetValue("Input/Savings/PV or FV", out strPVorFV);
                            string strReasonForProfileChange;
                            scenarioFound.Outputs.TryGetValue("Input/Savings/Reason for Profile Change", out strReasonForProfileChange);
                            string strCPI;
                            scenarioFound.Outputs.TryGetValue("Input/Savings/Escalation", out strCPI);
                            string strCPIIndex;
                            scenarioFound.Outputs.TryGetValue("Input/Savings/Escalation Index", out strCPIIndex);

                            scenario.SavingsGoalAmount = Convert.ToDecimal(string.Format("{0:0.00}", strSavingsGoalAmount ?? "0"));
                            // The period must be a whole number; text such as "5.5" makes
                            // Convert.ToInt32 throw and sends the loop to its logout-and-retry
                            // path.
                            scenario.SavingsGoalPeriod = Convert.ToInt32(strSavingsGoalPeriod ?? "0");
                            scenario.InvestmentStrategy = XPlanAPIMappings.MapInvestmentStrategy(strInvestmentProfile);
                            // A value that parses to 1 means PresentValue and anything else
                            // FutureValue; a missing key gives null, which Convert.ToDecimal turns
                            // into 0, so it becomes FutureValue.
                            scenario.SavingsGoalAmountType = Convert.ToDecimal(strPVorFV) == 1 ? SavingsGoalAmountType.PresentValue : SavingsGoalAmountType.FutureValue;
                            scenario.ReasonForProfileChange = strReasonForProfileChange ?? "Enter Description ...";
                            // A missing escalation index becomes 0; a missing escalation rate is
                            // null, which Convert.ToDecimal also turns into 0.
                            scenario.SavingsCPIIndex = Convert.ToInt32(strCPIIndex ?? "0");
                            scenario.SavingsCPIRate = Convert.ToDecimal(strCPI);
                            
                        }
                    }
                    catch (UnauthoriseedException)
                    {
                        _loggedIn = false;
                    }
                    catch (LoginException le)
                    {
                        throw new Exception(le.UserMessage);
                    }
                    catch (Exception)
                    {
                        Logout();
                    }

                } while (!_loggedIn && retryCount < maxRetries);
            }
            finally
            {
                XplanAPILogger.Log(this, "UpdateSavingsScenarioDetails() Exit");
            }
        }

        /// <summary>
        /// Authenticates only while _loggedIn is false, so repeated Login calls in the retry loops
        /// skip the server once a session is up; if the remote login throws, the flag stays false.
        /// </summary>
        private void Login()
        {
            try
            {
                ServicePointManager.SecurityProtocol = Tls12;
                XplanAPILogger.Log(this, "Login() Enter");
                if (!_loggedIn)
                {                    
                        _xplanAPI.Login();
                        _loggedIn = true;
                        
                    
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "Login() Exit");
            } 
        }

        /// <summary>
        /// Clears _loggedIn only after the remote logout returns; if that throws, the flag keeps
        /// its value and the exception goes to the caller.
        /// </summary>
        private void Logout()
        {
            try
            {
                XplanAPILogger.Log(this, "Logout() Enter");
                _xplanAPI.Logout();
                _loggedIn = false;
            }
            finally
            {
                XplanAPILogger.Log(this, "Logout() Exit");
            }
        }

        /// <summary>
        /// Overwrites the person's identity, personal and income fields from one remote client
        /// record, then delegates ID and tax fields; used for the main client and for dependants
        /// whose details can be read.
        /// </summary>
        private void PopulatePerson(XPlanAPIClientDetails client, Person person)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulatePerson() Enter");
                person.ExternalSystem = _externalSystemXPlan;
                person.ExternalId = client.Id.ToString();

                person.Title = XPlanAPIMappings.MapTitle(client.Title);
                person.Surname = client.LastName;
                string firstName = client.FirstName;
                string middleName = client.MiddleName;
                string thirdName = client.ThirdName;
                // The three names are joined with single spaces, so missing parts leave extra
                // spaces: "Ann", "" and "" give "Ann  ".
                person.FirstNames = string.Format("{0} {1} {2}", firstName, middleName, thirdName);
                person.NickName = client.PreferredName;                                             
                person.DateOfBirth = XPlanAPIMappings.MapDate(client.DOB);
                person.Gender = XPlanAPIMappings.MapGender(client.Sex);
                person.Smoker = client.IsSmoker;
                person.Education = XPlanAPIMappings.MapEducation(client.Edication);
                person.Occupation = XPlanAPIMappings.MapOccupation(client.AlternativeOccupationZA);
                // The nested TotalIncome value is divided by 12 into a monthly figure, e.g. 120000
                // gives 10000; a null value gives a null MonthlyIncome.
                person.MonthlyIncome = client.TotalIncome.Value.Value.Value == null ? (decimal?)null : (client.TotalIncome.Value.Value.Value / 12);
                person.Language = XPlanAPIMappings.MapLanguage(client.CommsLanguage);
                person.HomeLanguage = XPlanAPIMappings.MapLanguage(client.HomeLanguage);
                // Passes the person's existing DailyActivities along with the four duty-split
                // values; nothing is assigned back to the person here.
                XPlanAPIMappings.MapDailyActivities(person.DailyActivities, client.DutySplitAdmin, client.DutySplitManual, client.dutySplitSupervisory, client.DutySplitTravel);
                person.Race = XPlanAPIMappings.MapRace(client.Race);
                person.MaritalStatus = XPlanAPIMappings.MapMaritalStatus(client.MaritalStatus);
                person.MarriageDate = XPlanAPIMappings.MapDate(client.MarriageDate);
                person.PreviousSurname = client.MaidenName;

                PopulatePersonIdentityInfo(person, client);
                PopulatePersonTaxInfo(person, client);
                
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulatePerson() Exit");
            }
        }

        /// <summary>
        /// Chooses where ID_ZA goes from the mapped ID type: RSAID and FOREIGN fill IDNumber,
        /// PASSPORT fills PassportNumber, and any other or null type leaves both empty because both
        /// are cleared first.
        /// </summary>
        private void PopulatePersonIdentityInfo(Person person, XPlanAPIClientDetails client)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulatePersonIdentityInfo() Enter");
                person.IDType = XPlanAPIMappings.MapIdType(client.IdTypeZA);
                person.IDNumber = string.Empty;
                person.PassportNumber = string.Empty;
                if (person.IDType != null)
                {
                    if (person.IDType == IDTypes.RSAID || person.IDType == IDTypes.FOREIGN)
                    {
                        person.IDNumber = client.ID_ZA; 
                    }
                    else if (person.IDType == IDTypes.PASSPORT)
                    { 
                        person.PassportNumber = client.ID_ZA;
                    }
                }

                person.Nationality = XPlanAPIMappings.MapNationality(client.Nationality);
                person.ExpiryDate = XPlanAPIMappings.MapDate(client.ExpiryDate);                
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulatePersonIdentityInfo() Exit");
            }
        }

        /// <summary>
        /// Reuses an existing Tax object and creates one only when missing, so Tax fields other
        /// than these two keep their values across a refresh.
        /// </summary>
        private void PopulatePersonTaxInfo(Person person, XPlanAPIClientDetails client)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulatePersonTaxInfo() Enter");
                if (person.Tax == null)
                {
                    person.Tax = new Tax();
                }
                person.Tax.IncomeTaxNumber = client.IncomeTaxNumber; 
                person.Tax.TaxOffice = XPlanAPIMappings.MapTaxOffice(client.TaxOffice);
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulatePersonTaxInfo() Exit");
            }
        }

        /// <summary>
        /// Rebuilds both contact lists from the remote entries: an entry whose type is a known
        /// number type becomes a phone number, otherwise a known e-mail type becomes an e-mail
        /// address, and an entry that is neither, or maps to null, is dropped.
        /// </summary>
        private void PopulateContacts(Person person, XPlanAPIClientContact[] contacts)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulateContacts() Enter");
                // Clear all contact numbers - Specification: Alway use what's on the interface
                person.ContactNumbers.Clear();
                person.EmailAddresses.Clear();

                foreach (var contact in contacts)
                {
                    if (XPlanAPIMappings.ContactNumberTypeExists(contact.Fields.Type))
                    {                        
                        var contactType = XPlanAPIMappings.MapContactNumberType(contact.Fields.Type);
                        if (contactType != null)
                        {
                            var contactNumber = new ContactNumber();                                    
                            contactNumber.SkipRules = true;
                            contactNumber.Type = contactType;
                            // Area code and number are joined with no separator, e.g. "12" and
                            // "345" give "12345".
                            contactNumber.Number = string.Concat(contact.Fields.AreaCode, contact.Fields.Value);

                            // The dialing code is set only when the country code matches a known
                            // country; otherwise it keeps whatever a new ContactNumber starts
                            // with.
                            var country = Countries.FindByValue(contact.Fields.CountryCode);
                            if (country != null)
                            {
                                contactNumber.DialingCode = country.DialingCode;
                            }
                            // Add ContactNumber
                            person.ContactNumbers.Add(contactNumber);
                        }                      
                    }
                    else if (XPlanAPIMappings.EmailAddressTypeExists(contact.Fields.Type))
                    {
                        var emailType = XPlanAPIMappings.MapEmailAddressType(contact.Fields.Type);
                        if (emailType != null)
                        {
                            var emailAddress = new EmailAddress();
                            emailAddress.SkipRules = true;
                            emailAddress.Type = emailType;
                            emailAddress.Address = contact.Fields.Value;
                            
                            // Add EmailAddress
                            person.EmailAddresses.Add(emailAddress);
                        }
                    }
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulateContacts() Exit");
            }
        }

        /// <summary>
        /// Replaces all addresses; each remote address becomes one local address, using reference
        /// data for suburb, city and codes when the lookup finds a match.
        /// </summary>
        private void PopulateAddresses(Person person, XPlanAPIClientAddress[] addresses)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulateAddresses() Enter");
                // Clear all addresses - Specification: Alway use what's on the inferface
                person.Addresses.Clear();

                foreach (var address in addresses)
                {
                    AddressSubType addressType = XPlanAPIMappings.MapAddressType(address.Fields.Type);

                    // Get the address lines
                    string line1 = string.Empty, line2 = string.Empty, line3 = string.Empty;

                    if (address.Fields.Street != null)
                    {
                        // Street text is split on newlines with blank lines removed and only the
                        // first three lines kept, e.g. "A\n\nB\nC\nD" gives A, B and C and drops
                        // D.
                        string[] splitAddressLines = address.Fields.Street.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                        if (splitAddressLines.Length > 0)
                        {
                            line1 = splitAddressLines[0];
                        }
                        if (splitAddressLines.Length > 1)
                        {
                            line2 = splitAddressLines[1];
                        }
                        if (splitAddressLines.Length > 2)
                        {
                            line3 = splitAddressLines[2];
                        }
                    }

                    // Looks up reference data by type, suburb and post code with no city; a hit
                    // supplies suburb, city, box code and street code.
                    var addrInfo = _partyService.FindAddressInfo(addressType, null, address.Fields.Suburb, address.Fields.PostCode);
                    if (addrInfo != null)
                    {
                        person.AddAddress(addressType, line1, line2, line3, addrInfo.Suburb, addrInfo.City, addrInfo.BoxCode, addrInfo.StreetCode);
                    }
                    else
                    {
                        // Without a match the remote suburb is used, the city stays null and the
                        // post code fills both the box code and the street code positions.
                        person.AddAddress(addressType, line1, line2, line3, address.Fields.Suburb, null, address.Fields.PostCode, address.Fields.PostCode);    
                    }

                    
                    
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulateAddresses() Exit");
            }
        }

        /// <summary>
        /// Replaces all banking details with one entry per remote record, mapping the account type
        /// and bank name and copying branch, account number and holder as given.
        /// </summary>
        private void PopulateBankingDetails(Person person, XPlanAPIClientBankingDetails[] bankingDetailsList)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulateBankingDetails() Enter");
                // Clear all banking details - Specification: Alway use what's on the interface
                person.BankingDetailsList.Clear();

                foreach (var bankingDetails in bankingDetailsList)
                {
                    AccountType accountType = XPlanAPIMappings.MapAccountType(bankingDetails.Fields.Type);
                    string bankingDetailsName = XPlanAPIMappings.MapBankingDetails(bankingDetails.Fields.BankName);

                    person.AddBankingDetails(accountType, bankingDetailsName, bankingDetails.Fields.BranchName, bankingDetails.Fields.BranchCode, bankingDetails.Fields.AccountNumber, bankingDetails.Fields.AccountHolderName);
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulateBankingDetails() Exit");
            }
        }

        /// <summary>
        /// Merges dependants instead of clearing: each remote dependant updates the relationship
        /// whose related party has the same ExternalId ignoring case, or else becomes a new
        /// relationship, and relationships absent from the remote list stay.
        /// </summary>
        private void PopulateDependants(Person person, XPlanAPIClientDependant[] dependants)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulateDependants() Enter");

                foreach (var dependant in dependants)
                {
                    // A related party with a null ExternalId does not match any dependant.
                    var relationship = person.Relationships.Where(x => x.RelatedParty != null && string.Equals(x.RelatedParty.ExternalId, dependant.Fields.Id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (relationship != null)
                    {
                        PopulateDependant(relationship, dependant);
                    }
                    else
                    {
                        relationship = new Relationship();

                        // The new related party is the local person already linked to this XPlan
                        // id when one exists, otherwise a new one.
                        var dep = _partyService.GetByExternalId<Person>(_externalSystemXPlan, dependant.Fields.Id) ?? _partyService.New<Person>();
                        relationship.RelatedParty = dep;
                        
                        PopulateDependant(relationship, dependant);
                        // The relationship is filled before it is added, so a failure inside
                        // PopulateDependant leaves it out of the list.
                        person.Relationships.Add(relationship);
                    }
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulateDependants() Exit");
            }
        }

        /// <summary>
        /// Sets the relationship type, then fills the related person either from full client
        /// details or, when those are forbidden, from the fields on the dependant record itself.
        /// </summary>
        private void PopulateDependant(Relationship relationship, XPlanAPIClientDependant dependant)
        {
            try
            {
                XplanAPILogger.Log(this, "PopulateDependant() Enter");
                var person = relationship.RelatedParty as Person;

                // A null Relation gives Other, "Partner" in any case gives Partner, and any other
                // value gives Dependant.
                relationship.Type = RelationshipTypes.Other;
                if (dependant.Fields.Relation != null)
                {
                    relationship.Type = dependant.Fields.Relation.Equals("Partner", StringComparison.InvariantCultureIgnoreCase)
                                        ? RelationshipTypes.Partner
                                        : RelationshipTypes.Dependant;
                }

                XPlanAPIClientDetails dependantDetails = null;
                // XPlan APIclient does not have rights to obtain dependants information.
                // Causes calling the routine to break.  
                try
                {
                    // Only ForbiddenException is handled here; any other failure propagates to the
                    // retry loop in Refresh.
                    dependantDetails = _xplanAPI.GetClientDetails(dependant.Fields.Id);
                }
                catch (ForbiddenException)
                {
                    dependantDetails = null;
                }
                if (dependantDetails != null)
                {

                    // PopulatePerson does not read dependants, so filling a dependant never
                    // recurses into further dependants.
                    PopulatePerson(dependantDetails, person);

                }
                else
                {
                    person.ExternalSystem = _externalSystemXPlan;
                    person.ExternalId = dependant.Fields.Id.ToString();

                    person.Title = XPlanAPIMappings.MapTitle(dependant.Fields.Title);
                    person.Surname = dependant.Fields.LastName;
                    person.FirstNames = dependant.Fields.FirstName;
                    person.Gender = XPlanAPIMappings.MapGender(dependant.Fields.Sex);
                    person.DateOfBirth = XPlanAPIMappings.MapDate(dependant.Fields.DOB);

                    person.IDType = XPlanAPIMappings.MapIdType(dependant.Fields.IdType);
                    person.IDNumber = string.Empty;
                    person.PassportNumber = string.Empty;
                    // Here only RSAID fills IDNumber, and both PASSPORT and FOREIGN fill
                    // PassportNumber, unlike PopulatePersonIdentityInfo, which puts FOREIGN in
                    // IDNumber.
                    if (person.IDType == IDTypes.RSAID)
                    {
                        person.IDNumber = dependant.Fields.IdentityNumber;
                    }
                    else if (person.IDType == IDTypes.PASSPORT || person.IDType == IDTypes.FOREIGN)
                    {
                        person.PassportNumber = dependant.Fields.IdentityNumber;
                    }
                }
            }
            finally
            {
                XplanAPILogger.Log(this, "PopulateDependant() Exit");
            }
        }
    }
}
