/*
 * Adapts a remote XML-RPC planning service to the plugin interface: it pulls client records and
 * planning scenarios and copies them onto local Person and Scenario objects. The main constructor
 * opens a long-lived session object that every fetch then goes through. Full client detail arrives
 * as an XML node, and PopulatePerson walks it field by field through small static lookup tables
 * that turn remote codes and labels into local reference values. PopulatePerson then fills tax,
 * contacts, addresses, banking and relationships, and relationship mapping calls PopulatePerson
 * again for partners and dependants, guarded by a flag so the recursion stops one level down.
 * Scenario lists come from XML-RPC structs read as dictionaries, with each list entry fetched in
 * its own try block.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Authentication;
using System.Xml;
using CookComputing.XmlRpc;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Plugin.XPlan.Exceptions;
using EvvaRex.SalesGear.Reference.Shared;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Plugin.XPlan
{
    public class XplanPluginService : IPluginService
    {
        public const SslProtocols _Tls12 = SslProtocols.Tls12;
        public const SecurityProtocolType Tls12 = SecurityProtocolType.Tls12;


        /// <summary>
        /// Used to find or create local parties by external ID. It is null when the four-argument
        /// constructor is used.
        /// </summary>
        private readonly IPartyService _partyService;

        private readonly string _xplanUsername;
        private readonly string _xplanPassword;
        private readonly string _xplanUrl;
        private readonly bool _useProxy;

        /// <summary>
        /// Session created once by the main constructor and shared by every fetch in this class. It
        /// stays null under the four-argument constructor, so only TestConnection and
        /// GetAllInstitutions work on such an instance.
        /// </summary>
        private readonly XPlanSession _xplanSession;

        /// <summary>
        /// Re-entrancy flag for MapRelationships. It is set while a client's relationships are
        /// mapped, so nested PopulatePerson calls for partners and dependants skip their own
        /// relationships instead of recursing without end.
        /// </summary>
        private bool _currentlyMappingRelationships;

        /// <summary>
        /// Login token and proxy written only by TestConnection; no other member reads them.
        /// </summary>
        private string token;
        private IXPlanInterface IXPlan;

        #region Constructors

        /// <summary>
        /// Validates every argument except the proxy flag, stores them, and then connects at once
        /// through ConnectToXPlan. A failure to connect therefore surfaces from the constructor
        /// itself.
        /// </summary>
        public XplanPluginService(IPartyService partyService, string xplanUrl, bool useProxy, string xplanUserName, string xplanPassword)
        {
            if (partyService == null)
            {
                throw new ArgumentNullException("partyService");
            }
            if (xplanUrl == null)
            {
                throw new ArgumentNullException("xplanUrl");
            }
            if (xplanUserName == null)
            {
                throw new ArgumentNullException("xplanUserName");
            }
            if (xplanPassword == null)
            {
                throw new ArgumentNullException("xplanPassword");
            }

            _partyService = partyService;
            _xplanUsername = xplanUserName;
            _xplanPassword = xplanPassword;
            _xplanUrl = xplanUrl;
            _useProxy = useProxy;

            _xplanSession = ConnectToXPlan();
        }

        /// <summary>
        /// Lightweight constructor with no party service and no session. It is enough for
        /// TestConnection, which builds its own proxy from the stored URL and credentials.
        /// </summary>
        public XplanPluginService(string xplanUrl, bool useProxy, string xplanUserName, string xplanPassword)
        {
            if (xplanUrl == null)
                throw new ArgumentNullException("xplanUrl");

            if (xplanUserName == null)
                throw new ArgumentNullException("xplanUserName");

            if (xplanPassword == null)
                throw new ArgumentNullException("xplanPassword");

            _xplanUsername = xplanUserName;
            _xplanPassword = xplanPassword;
            _xplanUrl = xplanUrl;
            _useProxy = useProxy;
            
        }
        #endregion
        #region IPluginService
        public void SetClientFetchCondistionValue(DateTime FromDate, DateTime ToDate, string ClientSurName)
            {
        }

        public void CreateSession(string url, string username, string password)
            {
        }

        public void SaveChanges(PartyCore party)
            {
        }

        /// <summary>
        /// Asks the session for the client's full detail by the party's ExternalId and returns the
        /// session's boolean answer; the fetched node itself is discarded.
        /// </summary>
        public bool ClientExistsOnInterface(PartyCore party)
            {

            // SecurityProtocol is process-wide, so this assignment also affects every later
            // ServicePointManager connection in the AppDomain, not just this call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            XmlNode clientDetailsXml;
                return _xplanSession.FetchXplanClientFullDetails(party.ExternalId, out clientDetailsXml); 
        }

        /// <summary>
        /// Performs a throwaway login/logout round trip on a fresh proxy and reports whether a
        /// non-empty token came back. The shared session is not touched.
        /// </summary>
        public bool TestConnection()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // A new proxy is generated on every call, so proxy and timeout settings never leak
            // between tests.
            IXPlan = XmlRpcProxyGen.Create<IXPlanInterface>();
            if (_useProxy)
            {
                IXPlan.Proxy = WebRequest.DefaultWebProxy;
                IXPlan.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }

            // Trailing slashes are trimmed before "/RPC2" is appended, so a base of "srv/" and a
            // base of "srv" both give "srv/RPC2".
            IXPlan.Url = string.Format("{0}/RPC2", _xplanUrl.TrimEnd('/'));
            SecureString password = Security.DecryptStringSecure(_xplanPassword);
            // The decrypted password is copied into an unmanaged BSTR so it can be passed to Login
            // as a plain string. ZeroFreeBSTR below zeroes and frees that buffer after use.
            IntPtr ptr = Marshal.SecureStringToBSTR(password);
            // Timeout is in milliseconds, giving a 30-second limit per call.
            IXPlan.Timeout = 30000;
            try
            {
                token = IXPlan.Login(_xplanUsername, Marshal.PtrToStringBSTR(ptr));
            }
            catch
            {
                token = null;
            }

            // Logout runs only after a successful login, so the test does not leave a session open
            // on the server.
            if (!string.IsNullOrEmpty(token))
            {
              IXPlan.Logout(token);
            }
            Marshal.ZeroFreeBSTR(ptr);

            return !(string.IsNullOrEmpty(token));
        }

        /// <summary>
        /// Reloads one client in full from the remote system. Non-Person parties are ignored, and
        /// when the fetch fails the person is left unchanged.
        /// </summary>
        public void Refresh(PartyCore party)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            Person person = party as Person;

            if (person == null)
            {
                return;
            }

            XmlNode clientDetailsXml;

            if (_xplanSession.FetchXplanClientFullDetails(party.ExternalId, out clientDetailsXml))
            {
                // The owner "client" makes MapXplanSalary pick the cashflow entry owned by the
                // client rather than a partner or dependant.
                PopulatePerson(clientDetailsXml, person, "client");
            }
        }

        public void Delete(PartyCore party)
        {
        }

        /// <summary>
        /// Returns summary records for every client the session lists, reusing existing local
        /// parties where the external ID matches. Any type other than Person yields an empty
        /// collection with no remote call.
        /// </summary>
        public IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore
        {
            var parties = new BindingBag<TParty>();

            if (typeof(TParty) != typeof(Person))
                return parties;

            try
            {
                string xplanImedID = _xplanSession.FetchXplanImedUserID(_xplanUsername); 
                // The flag passed to the summary fetch is true exactly when the user-ID lookup
                // returned a non-empty string.
                bool searchAllAdvisers = xplanImedID != "";
                XmlNodeList clientNodes = _xplanSession.FetchXplanClientSummaryNodes(xplanImedID, searchAllAdvisers);

                foreach (XmlNode clientNode in clientNodes)
                {
                    // The node's "name" attribute is the remote entity ID; a node without it
                    // throws NullReferenceException here.
                    string entityId = clientNode.Attributes["name"].Value;
                    // Parties are matched under the external-system key "XPlan"; an unknown ID
                    // gets a fresh party from the party service, so repeated calls update rather
                    // than duplicate known clients.
                    TParty party = _partyService.GetByExternalId<TParty>("XPlan", entityId) ?? _partyService.New<TParty>();

                    var person = party as Person;
                    if (person != null)
                    {
                        PopulateSummarisedPerson(clientNode, person);
                        parties.Add(party as TParty);
                    }
                }

                return parties;
            }
            catch (XplanInterfaceException ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Builds one Risk scenario per name the session lists for the person. Each scenario's
        /// summary is fetched separately, and an exception for one name, such as a missing "_desc"
        /// key, drops only that scenario.
        /// </summary>
        public List<Scenario> GetRiskScenarios(Person person)
        {
            var scenarios = new List<Scenario>();
            List<string> names = _xplanSession.GetRiskScenarioNames(person.ExternalId);
            foreach (string name in names)
            {
                try
                {
                    Dictionary<string, object> riskScenarioSummary = _xplanSession.GetRiskScenarioSummary(person.ExternalId, name);

                    var scenario = new Scenario(person);
                    scenario.Name = name;
                    scenario.ScenarioType = ScenarioTypes.Risk;
                    // Dictionary indexers throw KeyNotFoundException on a missing key, and that is
                    // caught below, so every listed scenario needs both "_desc" and "_modified".
                    scenario.Description = riskScenarioSummary["_desc"].GetTrimmedString();
                    scenario.AdviceDate = GetXplanDate(riskScenarioSummary["_modified"]);

                    scenarios.Add(scenario);
                }
                catch
                {
                }
            }
            return scenarios;
        }

        /// <summary>
        /// Fills the three risk amounts of an existing scenario. The client must be a Person,
        /// because person.ExternalId is read without a null check.
        /// </summary>
        public void UpdateRiskScenarioDetails(Scenario scenario)
        {
            var person = scenario.AssociatedClient as Person;

            decimal riskDeathAmount = 0;
            decimal riskDisabilityAmount = 0;
            decimal riskTraumaAmount = 0;

            Dictionary<string, object> riskScenarioNeedIndicator = _xplanSession.GetRiskScenarioNeedIndicator(person.ExternalId, scenario.Name);

            Dictionary<string, object> riskScenarioDetails = _xplanSession.GetRiskScenarioDetails(person.ExternalId, scenario.Name);
            
            // Each amount is copied only when its need-indicator flag is true; a false flag leaves
            // the scenario's current amount untouched.
            if(riskScenarioNeedIndicator["ni_formatted_death"].ToBool())
            {
                // TryParse sets the out value to 0 on failure, so a non-numeric amount is stored
                // as 0 rather than left as the previous value. Parsing follows the current
                // culture, so "150000.50" gives 150000.50 only where '.' is the decimal separator.
                decimal.TryParse(riskScenarioDetails["riskDeathAmount"].GetTrimmedString(), out riskDeathAmount);
                scenario.RiskDeathAmount = riskDeathAmount;
            }

            if (riskScenarioNeedIndicator["ni_formatted_tpd"].ToBool())
            {
                decimal.TryParse(riskScenarioDetails["riskDisabilityAmount"].GetTrimmedString(), out riskDisabilityAmount);
                scenario.RiskDisabilityAmount = riskDisabilityAmount;
            }

            if (riskScenarioNeedIndicator["ni_formatted_trauma"].ToBool())
            {
                decimal.TryParse(riskScenarioDetails["riskDreadAmount"].GetTrimmedString(), out riskTraumaAmount);
                scenario.RiskDreadAmount = riskTraumaAmount;
            }
        }

        /// <summary>
        /// Same per-name pattern as GetRiskScenarios but typed PlanningForRet; a failing name is
        /// skipped and the rest still load.
        /// </summary>
        public List<Scenario> GetRetirementScenarios(Person person)
        {
            var scenarios = new List<Scenario>();

            List<string> names = _xplanSession.GetRetirementScenarioNames(person.ExternalId);
            foreach (string name in names)
            {
                try
                {

                    Dictionary<string, object> summary = _xplanSession.GetRetirementScenarioSummary(person.ExternalId, name);

                    var scenario = new Scenario(person);
                    scenario.Name = name;
                    scenario.ScenarioType = ScenarioTypes.PlanningForRet;
                    scenario.Description = summary["_desc"].GetTrimmedString();
                    scenario.AdviceDate = GetXplanDate(summary["_modified"]);

                    scenarios.Add(scenario);
                }
                catch
                {
                }
            }
            return scenarios;
        }

        /// <summary>
        /// Copies age, present and future values, strategy and reason from the retirement details
        /// struct. No try block surrounds this, so a missing key raises KeyNotFoundException to the
        /// caller.
        /// </summary>
        public void UpdateRetirementScenarioDetails(Scenario scenario)
        {
            var person = scenario.AssociatedClient as Person;

            Dictionary<string, object> retirementScenarioSummary = _xplanSession.GetRetirementScenarioDetails(person.ExternalId, scenario.Name);

            int planningForRetAge;
            // An unparsable age becomes 0 because TryParse zeroes its out value on failure.
            int.TryParse(retirementScenarioSummary["planningForRetAge"].GetTrimmedString(), out planningForRetAge);
            scenario.PlanningforRetAge = planningForRetAge;

            decimal planningforRetPresentVal = retirementScenarioSummary["planningForRetPresentval"].ToString().GetStringDecimalValue();
            scenario.PlanningforRetPresentVal = planningforRetPresentVal;

            decimal planningforRetFutureVal = retirementScenarioSummary["planningForRetFutureVal"].ToString().GetStringDecimalValue();
            scenario.PlanningforRetFutureVal = planningforRetFutureVal;

            scenario.InvestmentStrategy = retirementScenarioSummary["investmentStrategy"].MapInvestmentStrategy();
            scenario.ReasonForProfileChange = retirementScenarioSummary["reasonForProfileChange"].GetTrimmedString();
        }

        /// <summary>
        /// Same per-name pattern as the other scenario lists but typed Savings. It also reads
        /// SavingsCPIIndex, so a missing or non-integer index drops that scenario through the catch
        /// below.
        /// </summary>
        public List<Scenario> GetSavingsScenarios(Person person)
        {
            var scenarios = new List<Scenario>();

            List<string> names = _xplanSession.GetSavingsScenarioNames(person.ExternalId);
            foreach (string name in names)
            {
                try
                {
                    Dictionary<string, object> summary = _xplanSession.GetSavingsScenarioSummary(person.ExternalId, name);

                    var scenario = new Scenario(person);
                    scenario.Name = name;
                    scenario.ScenarioType = ScenarioTypes.Savings;
                    scenario.Description = summary["_desc"].GetTrimmedString();
                    scenario.AdviceDate = GetXplanDate(summary["_modified"]);
                    // Convert.ToInt32 throws on a null or non-numeric value; the exception is
                    // caught so this scenario alone is skipped.
                    scenario.SavingsCPIIndex = Convert.ToInt32(summary["SavingsCPIIndex"]);

                    scenarios.Add(scenario);
                }
                catch
                {
                }
            }
            return scenarios;
        }

        /// <summary>
        /// Copies the savings goal fields from the details struct; as in the other update methods,
        /// the client must be a Person and every key must exist.
        /// </summary>
        public void UpdateSavingsScenarioDetails(Scenario scenario)
        {
            var person = scenario.AssociatedClient as Person;

            Dictionary<string, object> savingsScenarioDetails = _xplanSession.GetSavingsScenarioDetails(person.ExternalId, scenario.Name);

            decimal savingsGoalAmount;
            decimal.TryParse(savingsScenarioDetails["savingsGoalAmount"].GetTrimmedString(), out savingsGoalAmount);
            scenario.SavingsGoalAmount = savingsGoalAmount;

            int savingsGoalPeriod;
            int.TryParse(savingsScenarioDetails["savingsGoalPeriod"].GetTrimmedString(), out savingsGoalPeriod);
            scenario.SavingsGoalPeriod = savingsGoalPeriod;

            decimal pvOrFv;
            decimal.TryParse(savingsScenarioDetails["pvOrFv"].GetTrimmedString(), out pvOrFv);
            // Only a parsed value of exactly 1 selects PresentValue; "2", an empty value, or any
            // unparsable text (which parses to 0) all give FutureValue.
            scenario.SavingsGoalAmountType = pvOrFv == 1 ? SavingsGoalAmountType.PresentValue : SavingsGoalAmountType.FutureValue;

            scenario.InvestmentStrategy = savingsScenarioDetails["investmentStrategy"].MapInvestmentStrategy();
            scenario.ReasonForProfileChange = savingsScenarioDetails["reasonForProfileChange"].GetTrimmedString();
            scenario.SavingsCPIIndex = scenario.SavingsCPIIndex;
        }
        #endregion

        /// <summary>
        /// Turns a remote date struct into a DateTime. The struct must hold a nested struct under
        /// "d" with year, month and day members. The method returns null for a null input, a
        /// missing "d", any non-integer part, or an impossible date.
        /// </summary>
        private DateTime? GetXplanDate(object dateObj)
        {
            if (dateObj == null)
            {
                return null;
            }

            // A non-null argument must be an XmlRpcStruct; anything else becomes null through as,
            // and indexing it throws outside the try block.
            var dateStruct = (dateObj as XmlRpcStruct)["d"] as XmlRpcStruct;
            if (dateStruct == null)
            {
                return null;
            }

            string yearStr = dateStruct["year"].ToString();
            string monthStr = dateStruct["month"].ToString();
            string dayStr = dateStruct["day"].ToString();
            try
            {
                int year, month, day;
                // The parts are parsed separately so that one bad component yields null rather
                // than a partly built date.
                if (int.TryParse(yearStr, out year) && int.TryParse(monthStr, out month) && int.TryParse(dayStr, out day))
                {
                    // Out-of-range parts, such as month 13 or day 31 in a 30-day month, make the
                    // constructor throw; the catch below turns that into null.
                    return new DateTime(year, month, day);
                }
            }
            catch
            {
            }
            return null;
        }



        /// <summary>
        /// Builds the shared session from the stored URL, user name, proxy flag and the password
        /// decrypted by Security.DecryptStringSecure.
        /// </summary>
        private XPlanSession ConnectToXPlan()
        {

            return new XPlanSession(_xplanUrl, _xplanUsername, Security.DecryptStringSecure(_xplanPassword), string.Empty, _useProxy);

        }

        /// <summary>
        /// Exact, case-sensitive lookup of the title text, so "Mr" maps but "mr" or "MR." returns
        /// null. The value must not be null; callers pass getValue results, which never are.
        /// </summary>
        private static Title MapXplanTitle(string value)
        {
            IDictionary<string, Title> titleMapping = new Dictionary<string, Title>
                {
                    {"Mr", Titles.Mr},
                    {"Mrs", Titles.Mrs},
                    {"Miss", Titles.Miss},
                    {"Ms", Titles.Ms},
                    {"Dr", Titles.Dr},
                    {"Adv", Titles.Adv},
                    {"Judge", Titles.Judge},
                    {"Prof", Titles.Prof},
                }; 

            Title res;
            if (titleMapping.TryGetValue(value, out res))
            {
                return res;
            }
            return null;
        }

        /// <summary>
        /// Groups education labels, compared case-insensitively, into four local statuses; any
        /// other text, including an empty string, returns null.
        /// </summary>
        private static EducationStatus MapXplanEducation(string value)
        {
            EducationStatus result = null;
            if (value.Equals("Doctorate", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("Honours Degree", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("Masters Degree", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("Professional Qualification", StringComparison.InvariantCultureIgnoreCase))
            {
                return EducationStatuses.ProfessionalDegree;
            }

            if (value.Equals("Bachelors Degree", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("Teachers Diploma", StringComparison.InvariantCultureIgnoreCase) ||
                value.Equals("Technikon Diploma", StringComparison.InvariantCultureIgnoreCase))
            {
                return EducationStatuses.DiplomaOrDegree;
            }

            if (value.Equals("Matric", StringComparison.InvariantCultureIgnoreCase))
            {
                return EducationStatuses.Grade12;
            }

            if (value.Equals("No Matric", StringComparison.InvariantCultureIgnoreCase))
            {
                return EducationStatuses.NoGrade12;
            }
            return result;
        }

        /// <summary>
        /// Text "1" gives Male and "0" gives Female. Null gives null, while any other value,
        /// including the empty string getValue returns for a missing field, gives Genders.None.
        /// </summary>
        private static Gender MapXPlanGender(string sourceGender)
        {
            if (sourceGender == null)
            {
                return null;
            }
            if (sourceGender.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                return Genders.Male;
            }
            if (sourceGender.Equals("0", StringComparison.InvariantCultureIgnoreCase))
            {
                return Genders.Female;
            }
            return Genders.None;
        }

        /// <summary>
        /// Maps remote status codes to local values. Several codes share one target, and code "14"
        /// is listed with null, the same result as a code missing from the table.
        /// </summary>
        private static MaritalStatus MapXPlanMaritalStatus(string value)
        {
            IDictionary<string, MaritalStatus> maritalStatusMapping = new Dictionary<string, MaritalStatus>
                {
                 
                    // XPlan                     EvvaRex
                    {"1", MaritalStatusses.SINGLE},
                    {"4", MaritalStatusses.DIVORCED},
                    {"5", MaritalStatusses.MARRIED},
                    {"6", MaritalStatusses.MARRIED},
                    {"7", MaritalStatusses.MARRIED},
                    {"8", MaritalStatusses.SINGLE},
                    {"9", MaritalStatusses.SINGLE},
                    {"11", MaritalStatusses.WIDOWED},
                    {"12", MaritalStatusses.SINGLE},
                    {"13", MaritalStatusses.MARRIED},
                    {"14", null}, 
                };

            MaritalStatus maritalStatus = null;
            if (maritalStatusMapping.TryGetValue(value, out maritalStatus))
            {
                return maritalStatus;
            }
            return null;
        }

        /// <summary>
        /// Unknown codes, including an empty string, fall back to NotSpecified rather than null.
        /// Codes "1" and "4" both map to Indian.
        /// </summary>
        private static Race MapXPlanRace(string value)
        {
            IDictionary<string, Race> raceMapping = new Dictionary<string, Race>
                {

                    // XPlan                     EvvaRex
                    {"1", Races.Indian},
                    {"2", Races.Black},
                    {"3", Races.Coloured},
                    {"4", Races.Indian},
                    {"5", Races.White},
                    {"6", Races.NotSpecified},
                }; 
            Race race = null;
            if (raceMapping.TryGetValue(value, out race))
            {
                return race;
            }
            return Races.NotSpecified;
        }

        /// <summary>
        /// Maps codes "1" to "42" onto TaxOffices members of the same number; the table has no
        /// "31", so that code returns null like any other unlisted value.
        /// </summary>
        private static TaxOffice MapXPlanTaxOffice(string value)
        {
            IDictionary<string, TaxOffice> taxOfficeMapping = new Dictionary<string, TaxOffice>
                {
                    {"1", TaxOffices._1},
                    {"2", TaxOffices._2},
                    {"3", TaxOffices._3},
                    {"4", TaxOffices._4},
                    {"5", TaxOffices._5},
                    {"6", TaxOffices._6},
                    {"7", TaxOffices._7},
                    {"8", TaxOffices._8},
                    {"9", TaxOffices._9},
                    {"10", TaxOffices._10},
                    {"11", TaxOffices._11},
                    {"12", TaxOffices._12},
                    {"13", TaxOffices._13},
                    {"14", TaxOffices._14},
                    {"15", TaxOffices._15},
                    {"16", TaxOffices._16},
                    {"17", TaxOffices._17},
                    {"18", TaxOffices._18},
                    {"19", TaxOffices._19},
                    {"20", TaxOffices._20},
                    {"21", TaxOffices._21},
                    {"22", TaxOffices._22},
                    {"23", TaxOffices._23},
                    {"24", TaxOffices._24},
                    {"25", TaxOffices._25},
                    {"26", TaxOffices._26},
                    {"27", TaxOffices._27},
                    {"28", TaxOffices._28},
                    {"29", TaxOffices._29},
                    {"30", TaxOffices._30},
                    {"32", TaxOffices._32},
                    {"33", TaxOffices._33},
                    {"34", TaxOffices._34},
                    {"35", TaxOffices._35},
                    {"36", TaxOffices._36},
                    {"37", TaxOffices._37},
                    {"38", TaxOffices._38},
                    {"39", TaxOffices._39},
                    {"40", TaxOffices._40},
                    {"41", TaxOffices._41},
                    {"42", TaxOffices._42}
                }; 
            TaxOffice taxOffice = null;
            if (taxOfficeMapping.TryGetValue(value, out taxOffice))
            {
                return taxOffice;
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive lookup of the language label. Any unlisted label, including an empty one,
        /// defaults to English, and both "SignLanguage" and "Other" map to OTH.
        /// </summary>
        private static Language MapXPlanLanguage(string value)
        {
            IDictionary<string, Language> languageMapping = new Dictionary<string, Language>
                {
                    {"English", Languages.ENG},
                    {"Afrikaans", Languages.AFR},
                    {"Ndebele", Languages.NDB},
                    {"Northern Sotho", Languages.NSTH},
                    {"Sotho", Languages.SSTH},
                    {"SignLanguage", Languages.OTH},
                    {"Swazi", Languages.SWT},
                    {"Tsonga", Languages.TSG},
                    {"Tswana", Languages.TSW},
                    {"Venda", Languages.VND},
                    {"Xhosa", Languages.XHO},
                    {"Zulu", Languages.ZUL},
                    {"Other", Languages.OTH}
                };
            Language language;
            if (languageMapping.TryGetValue(value, out language))
            {
                return language;
            }
            return Languages.ENG;
        }

        /// <summary>
        /// Codes "1" and "2" both give PASSPORT; an unlisted code gives null, which leaves both ID
        /// fields empty in PopulatePerson.
        /// </summary>
        private static IDType MapXPlanIdType(string value)
        {
            IDictionary<string, IDType> idMapping = new Dictionary<string, IDType>
                {
                    {"0", IDTypes.RSAID},
                    {"1", IDTypes.PASSPORT},
                    {"2", IDTypes.PASSPORT},
                    {"3", IDTypes.FOREIGN}
                };

            IDType idType;
            if (idMapping.TryGetValue(value, out idType))
            {
                return idType;
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive lookup of the country name; anything unlisted, including an empty string,
        /// returns OTHER.
        /// </summary>
        private static Nationality MapXPlanNationality(string value)
        {
            IDictionary<string, Nationality> nationalityMapping = new Dictionary<string, Nationality>
                {
                    {"Australia", Nationalities.AUS},
                    {"Bangladesh", Nationalities.BAN},
                    {"Belgium", Nationalities.BEL},
                    {"Brazil", Nationalities.BRA},
                    {"Chile", Nationalities.CHI},
                    {"France", Nationalities.FRA},
                    {"Germany", Nationalities.DEU},
                    {"Greece", Nationalities.GRE},
                    {"Hong Kong", Nationalities.HKG},
                    {"India", Nationalities.IND},
                    {"Indonesia", Nationalities.INA},
                    {"Italy", Nationalities.ITA},
                    {"Japan", Nationalities.JPN},
                    {"Luxembourg", Nationalities.LUX},
                    {"Mexico", Nationalities.MEX},
                    {"Namibia", Nationalities.NAM},
                    {"Netherlands", Nationalities.HOL},
                    {"New Zealand", Nationalities.NZL},
                    {"Pakistan", Nationalities.PAK},
                    {"Portugal", Nationalities.POR},
                    {"Russia", Nationalities.RUS},
                    {"Samoa", Nationalities.SAM},
                    {"Singapore", Nationalities.SIN},
                    {"South Africa", Nationalities.RSA},
                    {"Spain", Nationalities.ESP},
                    {"Sri Lanka", Nationalities.SRI},
                    {"Swaziland", Nationalities.SWI},
                    {"United Kingdom", Nationalities.GBR},
                    {"United States of America", Nationalities.USA}
                };

            Nationality nationality;
            if (nationalityMapping.TryGetValue(value, out nationality))
            {
                return nationality;
            }
            return Nationalities.OTHER;
        }

        /// <summary>
        /// Converts four duty-split texts to decimals, with unparsable text counted as 0, and
        /// stores them as three answers. Admin and supervisory are summed into the first question.
        /// For example, admin 40, supervisory 10, manual 30 and travel 20 give answers 50, 30 and
        /// 20. The Questions list needs at least three entries.
        /// </summary>
        private static void MapXplanDailyActivities(DailyActivites activities, string admin, string manual, string supervisory, string travel)
        {

            decimal adminDecimal;
            if (!decimal.TryParse(admin, out adminDecimal))
            {
                adminDecimal = 0;
            }

            decimal manualDecimal;
            if (!decimal.TryParse(manual, out manualDecimal))
            {
                manualDecimal = 0;
            }

            decimal supervisoryDecimal;
            if (!decimal.TryParse(supervisory, out supervisoryDecimal))
            {
                supervisoryDecimal = 0;
            }

            decimal travelDecimal;
            if (!decimal.TryParse(travel, out travelDecimal))
            {
                travelDecimal = 0;
            }

            activities.SetAnswer(activities.Info.Questions[0], adminDecimal + supervisoryDecimal);
            activities.SetAnswer(activities.Info.Questions[1], manualDecimal);
            activities.SetAnswer(activities.Info.Questions[2], travelDecimal);
            
        }

        /// <summary>
        /// Replaces the person's addresses with one entry per child of the address node; with no
        /// such node the list ends up empty.
        /// </summary>
        private void MapAddresses(Person targetPerson, XmlNode source)
        {
            targetPerson.Addresses.Clear();
            foreach (XmlNode addressNode in source.SelectNodes("Node[@name='address']/*"))
            {
                AddAddress(targetPerson, addressNode);
            }
        }

        /// <summary>
        /// Builds one address from a remote address node. Each field is read from its "u" child
        /// first and its "s" child when that is empty, a pattern used throughout this class.
        /// </summary>
        private void AddAddress(Person targetPerson, XmlNode addressNode)
        {
            IDictionary<string, AddressSubType> addressTypeMapping = new Dictionary<string, AddressSubType>
                {
                    // Xplan Postal           Postal
                    {"0", AddressSubTypes.Postal},

                    // Xplan Business         Physical
                    {"1", AddressSubTypes.Physical},
                    
                    // Xplan Home             Physical
                    {"2", AddressSubTypes.Physical},

                    // Xplan Res              Physical
                    {"3", AddressSubTypes.Physical},
                    
                    {"4", AddressSubTypes.Physical},
                    
                    {"5", AddressSubTypes.Postal},
                };

            AddressSubType addressType;
            string addressTypeString = getValue(addressNode, "Val[@name='type']/u");
            if (string.IsNullOrEmpty(addressTypeString))
            {
                addressTypeString = getValue(addressNode, "Val[@name='type']/s");
            }

            // A type code missing from the table, including an empty one, is treated as Physical.
            if (addressTypeMapping.ContainsKey(addressTypeString))
            {
                addressType = addressTypeMapping[addressTypeString];
            }
            else
            {
                addressType = AddressSubTypes.Physical;
            }

            string line1 = string.Empty;
            string line2 = string.Empty;
            string line3 = string.Empty;
            string suburb = string.Empty;
            string postCode = string.Empty;

            string streetNode = getValue(addressNode, "Val[@name='street']/u");
            if (string.IsNullOrEmpty(streetNode))
            {
                streetNode = getValue(addressNode, "Val[@name='street']/s");
            }

            // The street text splits on "\n" only, with blank lines dropped, and just the first
            // three parts are kept. "12 Main\n\nBlock B\nUnit 4\nRear" gives "12 Main", "Block B"
            // and "Unit 4", and "Rear" is lost. Any "\r" stays at the end of a part.
            string[] nodes = streetNode.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (nodes.Length > 0)
            {
                line1 = nodes[0];
            }
            if (nodes.Length > 1)
            {
                line2 = nodes[1];
            }
            if (nodes.Length > 2)
            {
                line3 = nodes[2];
            }


            suburb = getValue(addressNode, "Val[@name='suburb']/u");
            if (string.IsNullOrEmpty(suburb))
            {
                suburb = getValue(addressNode, "Val[@name='suburb']/s");
            }


            postCode = getValue(addressNode, "Val[@name='postcode']/u");
            if (string.IsNullOrEmpty(postCode))
            {
                postCode = getValue(addressNode, "Val[@name='postcode']/s");
            }


            // Suburb and postcode are looked up in local reference data. On a match, the reference
            // suburb, city and codes replace the raw text.
            AddressInfo addressInfo = _partyService.FindAddressInfo(addressType, null, suburb, postCode);

            if(addressInfo != null)
            {
                targetPerson.AddAddress(addressType, line1, line2, line3, addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
            }
            else
            {
                // Without a match the raw suburb is kept, the city is null, and the postcode fills
                // both the box code and the street code.
                targetPerson.AddAddress(addressType, line1, line2, line3, new CultureString(suburb), (string)null, postCode, postCode);
            }
        }

        /// <summary>
        /// Rebuilds the person's phone numbers and e-mail addresses from the contact nodes. Both
        /// lists are cleared first, so stale entries do not survive a refresh.
        /// </summary>
        private void MapContacts(IEntityCollection<ContactNumber> targetContacts, IEntityCollection<EmailAddress> targetEmails, XmlNode source)
        {
            targetContacts.Clear();
            targetEmails.Clear();

            IDictionary<string, ContactNumberType> numberTypeMapping = new Dictionary<string, ContactNumberType>
                {
                    {"p1", ContactNumberTypes.Home},
                    {"p2", ContactNumberTypes.Work},
                    {"p3", ContactNumberTypes.Cellular},
                    {"f2", ContactNumberTypes.WorkFax},
                    {"p5", ContactNumberTypes.Other},
                    {"f1", ContactNumberTypes.Other},
                    {"p4", ContactNumberTypes.Other},
                    {"f3", ContactNumberTypes.Other},
                    {"f4", ContactNumberTypes.Other},
                };

            IDictionary<string, EmailAddressType> emailTypeMapping = new Dictionary<string, EmailAddressType>
                {
                    {"m1", EmailAddressTypes.Home},
                    {"m2", EmailAddressTypes.Work},
                    {"m3", EmailAddressTypes.Other},
                    {"mx", EmailAddressTypes.Other},
                    {"mg", EmailAddressTypes.Other},
                };

            foreach (XmlNode contactNode in source.SelectNodes("Node[@name='contact']/*"))
            {
                string typeString = getValue(contactNode, "Val[@name='type']/u");
                if (string.IsNullOrEmpty(typeString))
                {
                    typeString = getValue(contactNode, "Val[@name='type']/s");
                }

                // The phone table is checked before the e-mail table. A type code found in
                // neither, including an empty one, is skipped without error.
                if (numberTypeMapping.ContainsKey(typeString))
                {
                    targetContacts.Add(GetContact(contactNode, numberTypeMapping[typeString]));
                }
                else if (emailTypeMapping.ContainsKey(typeString))
                {
                    targetEmails.Add(GetEmail(contactNode, emailTypeMapping[typeString]));
                }
            }
        }

        /// <summary>
        /// Creates an e-mail entry of the given type with SkipRules set, taking the address from
        /// the "value" field.
        /// </summary>
        private EmailAddress GetEmail(XmlNode contactNode, EmailAddressType type)
        {
            var email = new EmailAddress();
            email.SkipRules = true;
            email.Type = type;

            string address = getValue(contactNode, "Val[@name='value']/u");
            if (string.IsNullOrEmpty(address))
            {
                address = getValue(contactNode, "Val[@name='value']/s");
            }

            email.Address = address;

            return email;
        }

        /// <summary>
        /// Creates a phone entry whose Number is the area code joined directly to the number. For
        /// example, "21" and "1234567" become "211234567".
        /// </summary>
        private ContactNumber GetContact(XmlNode contactNode, ContactNumberType type)
        {
            IDictionary<string, Country> countryDict = new Dictionary<string, Country>
                {
                    {"South Africa", Countries.ZAF}
                };

            var contact = new ContactNumber();
            contact.SkipRules = true;
            contact.Type = type;

            string areaCode = getValue(contactNode, "Val[@name='area_code']/u");
            if (string.IsNullOrEmpty(areaCode))
            {
                areaCode = getValue(contactNode, "Val[@name='area_code']/s");
            }

            string actualNumber = getValue(contactNode, "Val[@name='value']/u");
            if (string.IsNullOrEmpty(actualNumber))
            {
                actualNumber = getValue(contactNode, "Val[@name='value']/s");
            }

            string countryCode = getValue(contactNode, "Val[@name='country_code']/u");
            // The country code is read from the "u" child only and must equal "South Africa"
            // exactly; any other value leaves DialingCode unset.
            if (!string.IsNullOrEmpty(countryCode) && countryDict.ContainsKey(countryCode))
            {
                contact.DialingCode = countryDict[countryCode].DialingCode;
            }

            contact.Number = areaCode + actualNumber;

            return contact;
        }

        /// <summary>
        /// Updates one relationship from a dependant node. It first tries the related person's full
        /// record and otherwise falls back to the few fields held on the dependant node itself.
        /// </summary>
        private void UpdateDependentRelationship(Relationship relationship, Person relatedPerson, XmlNode dependentNode)
        {
            string xplanRelationship = getValue(dependentNode, "Val[@name='dep_rel']/u");
            if (string.IsNullOrEmpty(xplanRelationship))
            {
                xplanRelationship = getValue(dependentNode, "Val[@name='dep_rel']/s");
            }


            // Only a dep_rel of "Partner", in any case, yields a Partner relationship; every other
            // value, including an empty one, yields Dependant.
            relationship.Type = xplanRelationship.Equals("Partner", StringComparison.InvariantCultureIgnoreCase)
                                    ? RelationshipTypes.Partner
                                    : RelationshipTypes.Dependant;

            relatedPerson.ExternalId = getValue(dependentNode, "Val[@name='dependent_entityid']/i");

            XmlNode dependentDetails;

            // When the full record is fetched, PopulatePerson overwrites ExternalId from that
            // record. The owner string, "partner" or "dependant", selects which salary cashflow
            // applies.
            if (_xplanSession.FetchXplanClientFullDetails(relatedPerson.ExternalId, out dependentDetails))
            {
                string xplanOwner = "partner";
                if (relationship.Type == RelationshipTypes.Dependant)
                {
                    xplanOwner = "dependant";
                }

                PopulatePerson(dependentDetails, relatedPerson, xplanOwner);
            }
            else
            {
                relatedPerson.ExternalSystem = "XPlan";

                string title = getValue(dependentNode, "Val[@name='dep_title']/u");
                if (string.IsNullOrEmpty(title))
                {
                    title = getValue(dependentNode, "Val[@name='dep_title']/s");
                }
                relatedPerson.Title = MapXplanTitle(title);

                // Surname and first names are read from the "u" child only, with no "s" fallback.
                relatedPerson.Surname = getValue(dependentNode, "Val[@name='dep_last_name']/u");
                relatedPerson.FirstNames = getValue(dependentNode, "Val[@name='dep_name']/u");

                string gender = getValue(dependentNode, "Val[@name='dep_sex']/u");
                if (string.IsNullOrEmpty(gender))
                {
                    gender = getValue(dependentNode, "Val[@name='dep_sex']/s");
                }

                relatedPerson.Gender = MapXPlanGender(gender);

                relatedPerson.DateOfBirth = getDateTimeValue(dependentNode, "Val[@name='dep_dob']/i");

                relatedPerson.IDType = MapXPlanIdType(getValue(dependentNode, "Val[@name='dep_id_type']/i"));
                // For an RSA ID the number goes to IDNumber; for passport and foreign types it
                // goes to PassportNumber. The other field is emptied in each case. A null ID type
                // leaves both fields as they were.
                if (relatedPerson.IDType == IDTypes.RSAID)
                {
                    relatedPerson.IDNumber = getValue(dependentNode, "Val[@name='dep_id']/u");
                    relatedPerson.PassportNumber = string.Empty;
                }
                else if (relatedPerson.IDType == IDTypes.PASSPORT || relatedPerson.IDType == IDTypes.FOREIGN)
                {
                    relatedPerson.PassportNumber = getValue(dependentNode, "Val[@name='dep_id']/u");
                    relatedPerson.IDNumber = string.Empty;
                }
            }
            relationship.RelatedParty = relatedPerson;
        }

        /// <summary>
        /// Marks the relationship as Partner and fills the partner from their own full record,
        /// using the "partner" owner for salary matching.
        /// </summary>
        private void UpdatePartnerRelationship(Relationship relationship, Person partner, string partnerXPlanID, XmlNode clientXml)
        {
            relationship.Type = RelationshipTypes.Partner;
            partner.ExternalId = partnerXPlanID;

            PopulatePerson(clientXml, partner, "partner");
            relationship.RelatedParty = partner;
        }

        /// <summary>
        /// Merges a client's dependants and partner into the existing relationship list. Entries
        /// are matched case-insensitively on the related party's ExternalId; matches are updated in
        /// place and new ones appended. Relationships absent from the XML are never removed.
        /// </summary>
        private void MapRelationships(ICollection<Relationship> existingRelationships, XmlNode clientNode)
        {
            // A nested call made while filling a partner or dependant returns at once, so their
            // own relationships are not mapped.
            if (_currentlyMappingRelationships)
                return;

            try
            {
                _currentlyMappingRelationships = true;


                //Check if dependant client details already exists
                XmlNode dependentNodes = clientNode.SelectSingleNode("Node[@name='dependent']");
                if (dependentNodes != null)
                {
                    foreach (XmlNode dependantNode in dependentNodes.SelectNodes("*"))
                    {
                        string xplanId = getValue(dependantNode, "Val[@name='dependent_entityid']/i");

                        Relationship existingRelationship = existingRelationships.Where(x => x.RelatedParty != null && string.Equals(x.RelatedParty.ExternalId, xplanId, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (existingRelationship != null)
                        {
                            UpdateDependentRelationship(existingRelationship, existingRelationship.RelatedParty as Person, dependantNode);
                            continue;
                        }

                        // A dependant with no matching relationship is looked up among local
                        // parties under "XPlan", and a new Person is created when none is found.
                        Person relatedClient = _partyService.GetByExternalId<Person>("XPlan", xplanId) ?? _partyService.New<Person>();

                        var relationship = new Relationship();
                        UpdateDependentRelationship(relationship, relatedClient, dependantNode);

                        existingRelationships.Add(relationship);
                    }
                }

                //Check if partner details already exists
                string partnerId = getValue(clientNode, "Node[@name='field']/Val[@name='partner_entity_id']/*");
                XmlNode partnerXml;
                // The partner is mapped only when an ID is present and their full record can be
                // fetched. Because this runs after the dependant loop, a partner also listed as a
                // dependant ends up typed Partner.
                if (partnerId != "" && _xplanSession.FetchXplanClientFullDetails(partnerId, out partnerXml))
                {
                    Relationship existingRelationship = existingRelationships.Where(x => x.RelatedParty != null && string.Equals(x.RelatedParty.ExternalId, partnerId, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (existingRelationship != null)
                    {
                        UpdatePartnerRelationship(existingRelationship, existingRelationship.RelatedParty as Person, partnerId, partnerXml);
                    }
                    else
                    {
                        Person partner = _partyService.GetByExternalId<Person>("XPlan", partnerId) ?? _partyService.New<Person>();

                        var relationship = new Relationship();
                        UpdatePartnerRelationship(relationship, partner, partnerId, partnerXml);

                        existingRelationships.Add(relationship);
                    }
                }
            }
            finally
            {
                // The finally block clears the flag even when mapping throws, so later refreshes
                // still map relationships.
                _currentlyMappingRelationships = false;
            }
        }

        /// <summary>
        /// Fills only the summary fields, reading each from its "s" child, for the bulk listing in
        /// GetAll. The node must carry a name attribute, which becomes the ExternalId.
        /// </summary>
        private void PopulateSummarisedPerson(XmlNode sourceXml, Person person)
        {
            person.ExternalSystem = "XPlan";
            person.ExternalId = sourceXml.SelectSingleNode("@name").Value;
            person.Surname = getValue(sourceXml, "Node[@name='field']/Val[@name='last_name']/s");
            person.FirstNames = getValue(sourceXml, "Node[@name='field']/Val[@name='first_name']/s");
            person.DateOfBirth = getDateTimeValue(sourceXml, "Node[@name='field']/Val[@name='dob']/i");
            person.Gender = MapXPlanGender(getValue(sourceXml, "Node[@name='field']/Val[@name='sex']/s"));
        }

        /// <summary>
        /// Returns the inner text of the first node the XPath selects, relative to sourceXml, or an
        /// empty string when nothing matches. It never returns null, which the lookup helpers rely
        /// on.
        /// </summary>
        private string getValue(XmlNode sourceXml, string xpathString)
        {
            if(sourceXml.SelectSingleNode(xpathString) == null)
            {
                return string.Empty;
            }

            return sourceXml.SelectSingleNode(xpathString).InnerText;
        }

        /// <summary>
        /// Copies a full remote client record onto the person. Simple fields come first, then tax,
        /// contacts, addresses, banking and finally relationships. The owner string is used only to
        /// pick the salary cashflow.
        /// </summary>
        private void PopulatePerson(XmlNode sourceXml, Person person, string owner)
        {
            person.ExternalSystem = "XPlan";

            person.ExternalId = sourceXml.SelectSingleNode("@name").Value;

            string title = getValue(sourceXml, "Node[@name='field']/Val[@name='title']/*");
            person.Title = MapXplanTitle(title);

            person.Surname = getValue(sourceXml, "Node[@name='field']/Val[@name='last_name']/*");
            string firstName = getValue(sourceXml, "Node[@name='field']/Val[@name='first_name']/*");
            string middleName = getValue(sourceXml, "Node[@name='field']/Val[@name='middle_name']/*");
            string thirdName = getValue(sourceXml, "Node[@name='field']/Val[@name='third_name']/*");
            // The three name parts are always joined with single spaces, so a first name with
            // empty middle and third parts gains two trailing spaces.
            person.FirstNames = string.Format("{0} {1} {2}", firstName, middleName, thirdName);

            person.DateOfBirth = getDateTimeValue(sourceXml, "Node[@name='field']/Val[@name='dob']/i");

            string gender = getValue(sourceXml, "Node[@name='field']/Val[@name='sex']/*");
            person.Gender = MapXPlanGender(gender);

            person.Smoker = MapXplanIsSmoker(getValue(sourceXml, "Node[@name='field']/Val[@name='is_smoker']/i"));

            string education = getValue(sourceXml, "Node[@name='field']/Val[@name='education']/*");
            person.Education = MapXplanEducation(education);

            string occupation = getValue(sourceXml, "Node[@name='field']/Val[@name='alternative_occupation_za']/*");

            person.Occupation = MapXplanOccupation(occupation);

            person.MonthlyIncome = MapXplanSalary(sourceXml, owner);

            string language = getValue(sourceXml, "Node[@name='field']/Val[@name='comms_language']/*");
            person.Language = MapXPlanLanguage(language);

            MapXplanDailyActivities(person.DailyActivities, getValue(sourceXml, "Node[@name='field']/Val[@name='duty_split_admin']/f"),
                                    getValue(sourceXml, "Node[@name='field']/Val[@name='duty_split_manual']/f"),
                                    getValue(sourceXml, "Node[@name='field']/Val[@name='duty_split_supervisory']/f"),
                                    getValue(sourceXml, "Node[@name='field']/Val[@name='duty_split_travel']/f"));

            string homeLanguage = getValue(sourceXml, "Node[@name='field']/Val[@name='home_language']/*");
            person.HomeLanguage = MapXPlanLanguage(homeLanguage);
            
            person.NickName = getValue(sourceXml, "Node[@name='field']/Val[@name='preferred_name']/*");

            string race = getValue(sourceXml, "Node[@name='field']/Val[@name='race']/*");
            person.Race = MapXPlanRace(race);

            string maritalStatus = getValue(sourceXml, "Node[@name='field']/Val[@name='marital_status']/*");
            person.MaritalStatus = MapXPlanMaritalStatus(maritalStatus);

            string marriageDateString = getValue(sourceXml, "Node[@name='field']/Val[@name='marriage_date']/i");
            // An empty value or "0" leaves MarriageDate unchanged. Any other text must be exactly
            // yyyyMMdd, or ParseExact throws FormatException and aborts the rest of the
            // population.
            if (!string.IsNullOrEmpty(marriageDateString) && marriageDateString != "0")
            {
                person.MarriageDate = DateTime.ParseExact(marriageDateString, "yyyyMMdd", CultureInfo.InvariantCulture);
            }

            person.PreviousSurname = getValue(sourceXml, "Node[@name='field']/Val[@name='maiden_name']/*");
            person.IDType = MapXPlanIdType(getValue(sourceXml, "Node[@name='field']/Val[@name='id_type_za']/i"));

            // Both ID fields are reset first, so an unmapped ID type leaves the person with
            // neither an ID number nor a passport number.
            person.IDNumber = "";
            person.PassportNumber = "";

            if (person.IDType == IDTypes.RSAID)
            {
                person.IDNumber = getValue(sourceXml, "Node[@name='field']/Val[@name='id_za']/*");
                person.PassportNumber = string.Empty;
            }
            else if (person.IDType == IDTypes.PASSPORT)
            {
                person.PassportNumber = getValue(sourceXml, "Node[@name='field']/Val[@name='id_za']/*");
                person.IDNumber = string.Empty;
            }
            else if (person.IDType == IDTypes.FOREIGN)
            {
                person.IDNumber = getValue(sourceXml, "Node[@name='field']/Val[@name='id_za']/*");
                person.PassportNumber = string.Empty;
            }

            string nationality = getValue(sourceXml, "Node[@name='field']/Val[@name='nationality']/*");
            person.Nationality = MapXPlanNationality(nationality);

            person.ExpiryDate = getDateTimeValue(sourceXml, "Node[@name='field']/Val[@name='expiry_date']/i");

            MapTax(sourceXml, person);
            MapContacts(person.ContactNumbers, person.EmailAddresses, sourceXml);
            MapAddresses(person, sourceXml);
            MapBankingDetails(person, sourceXml.SelectSingleNode("Node[@name='bank']"));
            // Relationships are mapped last, once this person's own fields are complete; inside
            // nested calls the re-entrancy flag makes this a no-op.
            MapRelationships(person.Relationships, sourceXml);
        }

        /// <summary>
        /// Replaces the party's banking entries with one per child of the bank node. When the node
        /// is missing the method returns before clearing, so existing banking details are kept.
        /// </summary>
        private void MapBankingDetails(PartyCore targetParty, XmlNode bankingDetailsNode)
        {
            if (bankingDetailsNode == null)
            {
                return;
            }

            targetParty.BankingDetailsList.Clear();

            foreach (XmlNode bankingDetail in bankingDetailsNode.SelectNodes("*"))
            {
                string typeStr = getValue(bankingDetail, "Val[@name='type']/u");
                if (string.IsNullOrEmpty(typeStr))
                {
                    typeStr = getValue(bankingDetail, "Val[@name='type']/s");
                }

                string bankName = getValue(bankingDetail, "Val[@name='bank_name_alt']/u");
                if (string.IsNullOrEmpty(bankName))
                {
                    bankName = getValue(bankingDetail, "Val[@name='bank_name_alt']/s");
                }
                // Bank name and type use the "u"-then-"s" fallback. Branch is read from "s" only,
                // and branch code, account number and holder name from "u" only.
                targetParty.AddBankingDetails(MapXplanAccountDetails(typeStr), bankName, getValue(bankingDetail, "Val[@name='branch']/s"),
                                              getValue(bankingDetail, "Val[@name='bsb']/u"),
                                              getValue(bankingDetail, "Val[@name='acct_no']/u"), getValue(bankingDetail, "Val[@name='acct_holder_name']/u"));
            }
        }

        /// <summary>
        /// Case-sensitive lookup of the account type. "Credit" and any unlisted text both give a
        /// null type.
        /// </summary>
        private AccountType MapXplanAccountDetails(string value)
        {
            IDictionary<string, AccountType> accountTypeMapping = new Dictionary<string, AccountType>
                {
                    {"Current", AccountTypes.CUR},
                    {"Transmission", AccountTypes.TRANS},
                    {"Savings", AccountTypes.SAV},
                    {"Credit", null},
                    {"Bond", AccountTypes.BOND}
                }; 
            return accountTypeMapping.ContainsKey(value) ? accountTypeMapping[value] : null;
        }

        /// <summary>
        /// Creates the Tax object when missing, then sets the office (from "u", falling back to
        /// "s") and the income tax number (from "s" only).
        /// </summary>
        private void MapTax(XmlNode sourceXml, Person person)
        {
            if (person.Tax == null)
            {
                person.Tax = new Tax();
            }

            string taxOfficeStr = getValue(sourceXml, "Node[@name='field']/Val[@name='tax_office']/u");
            if (string.IsNullOrEmpty(taxOfficeStr))
            {
                taxOfficeStr = getValue(sourceXml, "Node[@name='field']/Val[@name='tax_office']/s");
            }
            person.Tax.TaxOffice = MapXPlanTaxOffice(taxOfficeStr);
            person.Tax.IncomeTaxNumber = getValue(sourceXml, "Node[@name='field']/Val[@name='tfn']/s");

        }

        /// <summary>
        /// Parses the selected text as exactly eight digits in yyyyMMdd form. An empty value, "0",
        /// or any other length or format gives null instead of throwing.
        /// </summary>
        private DateTime? getDateTimeValue(XmlNode sourceXml, string xpath)
        {
            DateTime returnValue;

            if (DateTime.TryParseExact(getValue(sourceXml, xpath), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out returnValue))
            {
                return returnValue;
            }

            return null;

        }

        /// <summary>
        /// Finds the first cashflow whose type is "i209" and whose owner matches,
        /// case-insensitively, and converts its amount to a monthly figure as amount times
        /// frequency divided by 12. An amount of 120000 with frequency 1 gives 10000, and 5000 with
        /// frequency 12 gives 5000.
        /// </summary>
        private decimal MapXplanSalary(XmlNode sourceXml, string owner)
        {
            foreach (XmlNode cashflow in sourceXml.SelectNodes("Node[@name='cashflow']/*"))
            {
                if (getValue(cashflow, "Val[@name='type']/*").Equals("i209", StringComparison.InvariantCultureIgnoreCase) &&
                    getValue(cashflow, "Val[@name='owner']/*").ToLower().Equals(owner, StringComparison.InvariantCultureIgnoreCase))
                {
                    decimal amount = 0;
                    // The amount is taken from the second child of the Currency node. If it or the
                    // frequency fails to parse, the method returns 0 at once without checking
                    // later cashflows.
                    if (!decimal.TryParse(getValue(cashflow, "Val[@name='amount']/Currency/*[2]"), out amount))
                    {
                        return 0;
                    }

                    decimal freq = 0;

                    if (!decimal.TryParse(getValue(cashflow, "Val[@name='freq']/*"), out freq))
                    {
                        return 0;
                    }

                    // A frequency of 0 is treated as 1, so an amount of 1200 with frequency 0
                    // gives 100.
                    return amount*(freq == 0 ? 1 : freq)/12;
                }
            }
            // No matching cashflow also gives 0, so a missing salary and a zero salary look the
            // same.
            return 0;
        }

        /// <summary>
        /// Matches the text case-insensitively against occupation IDs and falls back to Unknown for
        /// empty text or no match.
        /// </summary>
        private OccupationInfo MapXplanOccupation(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                IEnumerable<OccupationInfo> matches = OccupationInfos.Items.Where(occ => string.Equals(occ.Id, value, StringComparison.InvariantCultureIgnoreCase));
                OccupationInfo occupation = matches.FirstOrDefault();
                if (occupation != null)
                    return occupation;
            }

            return OccupationInfos.Unknown;
        }

        /// <summary>
        /// Only the exact text "1" counts as a smoker; an empty or missing value gives false.
        /// </summary>
        private bool MapXplanIsSmoker(string value)
        {
            if (value.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null, so callers receive no institution collection from this plugin.
        /// </summary>
        public IEntityCollection<Institution> GetAllInstitutions()
        {

            return null;
        }
    }
}
