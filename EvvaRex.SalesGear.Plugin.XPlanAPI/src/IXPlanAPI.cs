namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    /// <summary>
    /// Contract for one session with the service: call Login before any retrieval method and Logout
    /// when finished.
    /// </summary>
    public interface IXPlanAPI
    {
        /// <summary>
        /// URL of the XPlanAPI
        /// </summary>
        string URL { get; }

        /// <summary>
        /// User name for accessing the XPlanAPI
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Password for accessing the XPlanAPI
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Pagesize of the endpoints
        /// </summary>
        int PageSize { get; }

        #region Login and Logout

        /// <summary>
        /// Login to XplanAPI
        /// </summary>
        void Login();

        /// <summary>
        /// Logout to XplanAPI
        /// </summary>
        void Logout();

        #endregion

        #region Client Retrieval

        /// <summary>
        /// Information on XPlanAPI user
        /// </summary>
        XPlanAPIUserInfo GetUserInfo();

        /// <summary>
        /// Retrieves a list of clients that can be accessed by the authenticated user.
        /// The number of clients per page is controlled through the PageSize API parameter.
        /// </summary>
        /// <param name="userId">The user ID to filter the clients by.</param>
        /// <param name="bookmark">Optional string parameter that is used to get the next page of results.</param>
        XPlanAPIClientSummary[] GetClientSummaryList(int userId, string bookmark);

        /// <summary>
        /// Retrieves the detailed records of a single client.
        /// </summary>
        /// <param name="clientID">Client ID (not ClientCode).</param>
        XPlanAPIClientDetails GetClientDetails(string clientID);

        /// <summary>
        /// Retrieves a list of contact details of a specified client.
        /// The number of contacts per page is controlled through the PageSize API parameter.
        /// </summary>
        /// <param name="clientID">Client ID of the client.</param>
        XPlanAPIClientContact[] GetClientContacts(string clientID);

        /// <summary>
        /// Retrieves a list of addresses of a specified client.
        /// </summary>
        /// <param name="clientID">Client ID of the client.</param>
        XPlanAPIClientAddress[] GetClientAddresses(string clientID);

        /// <summary>
        /// Retrieves a list of banking details of a specified client
        /// </summary>
        /// <param name="clientID">Client ID of the client.</param>
        XPlanAPIClientBankingDetails[] GetClientBankingDetails(string clientID);

        /// <summary>
        /// Retrieves a list of dependants of a specified client
        /// </summary>
        /// <param name="clientID">Client ID of the client.</param>
        XPlanAPIClientDependant[] GetClientDependants(string clientID);

        #endregion

        #region Savings Scenario

        /// <summary>
        /// Lists the savings scenarios stored for a client; the name of each entry is what
        /// GetSavingsScenarioDetails expects.
        /// </summary>
        XPlanAPISavingsScenarioSummary[] GetSavingsScenarioSummaryList(string clientID);

        /// <summary>
        /// Reads one savings scenario, found by the client ID (not ClientCode) together with the
        /// scenario name.
        /// </summary>
        XplanAPISavingsScenarioDetails GetSavingsScenarioDetails(string clientID, string scenarioName);

        #endregion

        #region Risk Scenario

        /// <summary>
        /// Lists the risk scenarios stored for a client; their names feed GetRiskScenarioDetails.
        /// </summary>
        XPlanAPIRiskScenarioSummary[] GetRiskScenarioSummaryList(string clientID);

        /// <summary>
        /// Reads one risk scenario, found by the client ID together with the scenario name.
        /// </summary>
        XplanAPIRiskScenarioDetails GetRiskScenarioDetails(string clientID, string scenarioName);

        #endregion

        #region Retirement Scenario

        /// <summary>
        /// Lists the retirement scenarios stored for a client; their names feed
        /// GetRetirementScenarioDetails.
        /// </summary>
        XPlanAPIRetirementScenarioSummary[] GetRetirementScenarioSummaryList(string clientID);

        /// <summary>
        /// Reads one retirement scenario by client ID and scenario name; the scenario is identified
        /// by name, not by a separate ID.
        /// </summary>
        XplanAPIRetirementScenarioDetails GetRetirementScenarioDetails(string clientID, string scenarioName);

        #endregion
    }
}
