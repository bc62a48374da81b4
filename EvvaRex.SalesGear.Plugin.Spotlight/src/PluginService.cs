/*
 * Imports individual clients from an external client-management system into Person parties,
 * talking to that system only through COM objects created with Interaction.CreateObject and driven
 * by NewLateBinding calls. GetAll logs in to get a session token, lists clients, and for each
 * individual record either fully reloads the existing party or creates a new person with a partial
 * load. Populate refreshes the shared Individual object for one client, turns its coded values
 * into domain enums and reference items, then fills addresses, phones and emails, relationships
 * and bank accounts in turn. All calls share the static _token, which most COM calls take by
 * reference and may replace. Result recordsets are either walked directly with EOF and MoveNext or
 * turned into a DataTable by AsDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Plugin.Spotlight
{
    public partial class PluginService : IPluginService
    {
        #region CTor, Fields, Properties

        /// <summary>
        /// Used only to tell the user that login failed.
        /// </summary>
        private readonly IMessagingService _messagingService;
        /// <summary>
        /// Cache behind UserGroup; an empty value means either not fetched yet or not found, and
        /// both cause a fresh fetch on the next read.
        /// </summary>
        private string _userGroup;
        /// <summary>
        /// Supplies progress scopes sized by row counts, in GetAll and PopulateRelationships.
        /// </summary>
        private readonly IWaitingService _waitingService;
        /// <summary>
        /// Handed back unchanged when GetAll is asked for an Institution type; every other GetAll
        /// call replaces it with a new empty bag before doing anything else.
        /// </summary>
        private IEntityCollection<Institution> _institutions;
        /// <summary>
        /// Finds parties by external id, creates and saves new ones, and resolves address details
        /// from suburb and postal code.
        /// </summary>
        private readonly IPartyService _partyService;
        /// <summary>
        /// Re-entrancy guard for PopulateRelationships: it is true while that method runs, so a
        /// nested call returns at once instead of recursing through related parties.
        /// </summary>
        private bool _buildingRelationships;
        /// <summary>
        /// Gives access to the current Intermediary, whose stored user name and encrypted password
        /// are used to log in.
        /// </summary>
        private IUIContext _uiContext;

        public PluginService(IMessagingService messagingService, IWaitingService waitingService, IPartyService partyService, IUIContext uiContext)
        {
            _messagingService = messagingService;
            _waitingService = waitingService;
            _partyService = partyService;
            _uiContext = uiContext;
        }

        /// <summary>
        /// Session token shared by every instance, because it is static. It is set by
        /// InitialiseToken and RunningToken, and also whenever a COM call hands back a changed
        /// token argument. An empty value means no session.
        /// </summary>
        private static string _token = string.Empty;
        /// <summary>
        /// A single Individual COM object shared by all instances and created once, when the type
        /// is initialised. Populate refreshes it for one client at a time, so its properties always
        /// describe the client refreshed most recently.
        /// </summary>
        private static readonly object _individual = Interaction.CreateObject("slClientServices3.Individual");

        /// <summary>
        /// Falls back to the connection held by the selected-client COM object when no token has
        /// been obtained yet, and caches that value in _token so later reads skip the COM call.
        /// </summary>
        internal static string RunningToken
        {
            get
            {
                // The false argument makes this a binary, case-sensitive comparison, so only an
                // exactly empty token triggers the fetch.
                if (Operators.CompareString(_token, string.Empty, false) == 0)
                {
                    object selectedClient = Interaction.CreateObject("SLSelectedClient.CSelectedClient");
                    _token = Conversions.ToString(NewLateBinding.LateGet(selectedClient, null, "ConnClient", new object[0], null, null, null));
                }
                return _token;
            }
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Turns an ADO recordset returned by a COM call into a DataTable named "DataSet", so rows
        /// can be filtered with DataTable.Select or enumerated with foreach. The first path uses
        /// OleDbDataAdapter.Fill with the recordset overload.
        /// </summary>
        private DataTable AsDataTable(object recordSet)
        {
            var dataAdapter = new OleDbDataAdapter();
            var dataSet = new DataSet("DataSet");
            try
            {
                dataAdapter.Fill(dataSet, recordSet, "DataSet");
            }
            catch (NotImplementedException)
            {
                // Mono has no OLE DB: the recordset's fields and rows are copied across one by one.
                FillFromFields(dataSet.Tables.Add("DataSet"), recordSet);
            }
            // Both the adapter path and the field-copy path create a table under this same name,
            // so this lookup works whichever path ran.
            DataTable table = dataSet.Tables["DataSet"];
            return table;
        }

        /// <summary>
        /// Adds a column per field (typed by the current record's value, text when there is none)
        /// and a row per record, from the current position to EOF.
        /// </summary>
        private static void FillFromFields(DataTable table, object recordSet)
        {
            object fields = NewLateBinding.LateGet(recordSet, null, "Fields", new object[0], null, null, null);
            int count = Conversions.ToInteger(NewLateBinding.LateGet(fields, null, "Count", new object[0], null, null, null));
            // Column types are taken from the record the recordset is positioned on. If it is
            // already at EOF there is no current record, so every column becomes a string column
            // and the row loop adds nothing.
            bool eof = Conversions.ToBoolean(NewLateBinding.LateGet(recordSet, null, "EOF", new object[0], null, null, null));
            for (int i = 0; i < count; i++)
            {
                object field = NewLateBinding.LateGet(fields, null, "Item", new object[] { i }, null, null, null);
                // A null or DBNull value on the first record also yields a string column, because
                // that record gives no type to infer.
                object value = eof ? null : NewLateBinding.LateGet(field, null, "Value", new object[0], null, null, null);
                table.Columns.Add(Conversions.ToString(NewLateBinding.LateGet(field, null, "Name", new object[0], null, null, null)),
                                  value == null || value is DBNull ? typeof(string) : value.GetType());
            }
            // EOF is read again on every pass, because MoveNext at the end of each pass is the
            // only thing that moves toward it.
            while (!Conversions.ToBoolean(NewLateBinding.LateGet(recordSet, null, "EOF", new object[0], null, null, null)))
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < count; i++)
                {
                    object field = NewLateBinding.LateGet(fields, null, "Item", new object[] { i }, null, null, null);
                    // A null field value is stored as DBNull.Value, the marker a DataRow uses for
                    // a missing value.
                    row[i] = NewLateBinding.LateGet(field, null, "Value", new object[0], null, null, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
                NewLateBinding.LateCall(recordSet, null, "MoveNext", new object[0], null, null, null, true);
            }
        }

        private object DoLookup<T, TId>(ReferenceObjectList<T, TId> list, int lookupid, int value, string column,
                                        bool allLangs, bool stripFullStop = false, T @default = null,
                                        Func<string, T, T> extraMatch = null)
            where T : class, IIdObject<TId>
            where TId : IComparable
        {
            object lookup = Interaction.CreateObject("slClientServices3.Lookup");
            // The token goes in by value here, so any token the lookup returns is not copied back.
            object recordSet = NewLateBinding.LateGet(lookup, null, "GetLookup", new object[]
                                                                                     {
                                                                                         _token, lookupid, string.Empty
                                                                                     }, null, null, null);
            // If the token is still empty, RunningToken fills it; this affects only the calls that
            // come later.
            if (Operators.CompareString(_token, string.Empty, false) == 0)
            {
                _token = RunningToken;
            }
            DataTable data = AsDataTable(recordSet);
            T item = @default;
            // The code is quoted inside the filter expression, which DataTable.Select compares
            // against the column's values.
            DataRow[] rows = data.Select(string.Format("{0} = '{1}'", column, value));
            // Only a single matching row is trusted; when zero or several rows match, the default
            // is kept.
            if (rows.Length == 1)
            {
                string itemName = rows[0]["F0"].ToString();
                string itemId = rows[0]["F1"].ToString();

                if (stripFullStop)
                {
                    // Trim('.') removes dots only at the two ends, so "Dr." becomes "Dr" while
                    // "A.B." becomes "A.B".
                    itemName = itemName.Trim('.');
                    itemId = itemId.Trim('.');
                }
                if (allLangs)
                {
                    // With allLangs, an item matches when its text equals F0 ignoring case, or
                    // when F1 starts with its text. The first item in list order that meets either
                    // test wins, so a short item text can match the prefix of a longer F1.
                    item = list.FirstOrDefault(delegate(T i)
                                                   {
                                                       return
                                                           itemName.Equals(i.ToString(),
                                                                           StringComparison.InvariantCultureIgnoreCase) ||
                                                           itemId.StartsWith(i.ToString(),
                                                                             StringComparison.InvariantCultureIgnoreCase);
                                                   });
                }
                else
                {
                    item = list.FirstOrDefault(i => itemName.Equals(i.ToString(), StringComparison.InvariantCultureIgnoreCase));
                }
                // extraMatch gets the raw F0 name and the current match, which may be null, and
                // may replace or keep it.
                if (extraMatch != null)
                {
                    // E.g. for Languages we want to compensate for the fact Spotlight's Ndebele means different things for Languages and ISO3166Language
                    item = extraMatch(itemName, item);
                }
            }
            if (item == null)
            {
                item = @default;
            }
            return item;
        }

        /// <summary>
        /// Returns the raw F0 text of the single row whose column equals value, with no matching
        /// against a list. It returns an empty string when zero or several rows match.
        /// PopulateBankDetails uses it to get a bank name by id.
        /// </summary>
        private string DoEnglishLookup(int lookupid, int value, string column)
        {
            object lookup = Interaction.CreateObject("slClientServices3.Lookup");
            object[] args = new object[] { _token, lookupid, string.Empty };
            // LateGet writes arguments that bound to ByRef parameters back into args, and after
            // the call each true flag marks one of them. The flagged slot is then copied back,
            // which is how a token the service has changed reaches _token.
            bool[] copyBack = new bool[] { true, true, true };
            object recordSet = NewLateBinding.LateGet(lookup, null, "GetLookup", args, null, null, copyBack);
            if (copyBack[0])
            {
                _token = Conversions.ToString(args[0]);
            }
            DataTable data = AsDataTable(recordSet);
            string item = string.Empty;
            DataRow[] rows = data.Select(string.Format("{0} = '{1}'", column, value));
            if (rows.Length == 1)
            {
                string itemName = rows[0]["F0"].ToString();
                item = itemName;
            }
            return item;
        }

        /// <summary>
        /// Logs in with the current Intermediary's user name and decrypted password and stores the
        /// returned token. On any exception it shows a login-failed message and leaves _token as it
        /// was, so GetAll's empty-token check still works after a failed first login.
        /// </summary>
        private void InitialiseToken(bool runningOnly)
        {
            Intermediary intermediary = _uiContext.GetContext<Intermediary>();
            string username = intermediary.SpotlightUserName;
            string password = Security.DecryptString(intermediary.SpotlightPwd); ;
            object securityServices = Interaction.CreateObject("slFuncSecure.SecurityServices");
            try
            {
                _token = Conversions.ToString(NewLateBinding.LateGet(securityServices, null, "InitialiseToken", new[]
                                                                                                                    {
                                                                                                                        username, password, string.Empty, string.Empty
                                                                                                                    }, null, null, null));
            }
            catch (Exception exception)
            {
                // SetProjectError and ClearProjectError record the exception in VB's Err state and
                // then clear it, so the failure is swallowed once the user has seen the message.
                ProjectData.SetProjectError(exception);
                _messagingService.Show("Spotlight login failed.", "Check login credentials on 'Intermediary | External Interface' details screen.");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Fetches the user's group id on first use with GetUserDetail. The result is accepted only
        /// when the returned recordset has State 1 and is neither at EOF nor at BOF, which means it
        /// sits on a record. The group is then that record's Parent_CLID value; otherwise it is
        /// empty, and the next read tries again.
        /// </summary>
        private string UserGroup
        {
            get
            {
                if (string.IsNullOrEmpty(this._userGroup))
                {
                    object services = Interaction.CreateObject("slClientServices3.Services");
                    object[] args = new object[] { _token, string.Empty };
                    // Only the token is copied back; the second argument is an output-less
                    // placeholder here.
                    bool[] copyBack = new bool[] { true, false };
                    object detail = NewLateBinding.LateGet(services, null, "GetUserDetail", args, null, null, copyBack);
                    if (copyBack[0])
                    {
                        _token = Conversions.ToString(args[0]);
                    }
                    if (((detail != null) && Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(detail, null, 
                            "State", new object[0], null, null, null), 1, false)) && 
                            Conversions.ToBoolean(Operators.NotObject(Operators.OrObject(
                            Conversions.ToBoolean(NewLateBinding.LateGet(detail, null, "EOF", new object[0], null, null, null)), 
                            Conversions.ToBoolean(NewLateBinding.LateGet(detail, null, "BOF", new object[0], null, null, null))))))
                    {
                        this._userGroup = NewLateBinding.LateGet(NewLateBinding.LateGet(detail, null, "Fields", new object[] { "Parent_CLID" }, null, null, null), null, "Value", new object[0], null, null, null).ToString();
                    }
                    else
                    {
                        this._userGroup = string.Empty;
                    }
                }
                return this._userGroup;
            }
        }

        /// <summary>
        /// Normalises an address through the external postcode lookup and then through the party
        /// service. GetPostCode takes the postal code and suburb by reference, so the service may
        /// return adjusted values, and these are passed on. City0 is used only when exactly one row
        /// comes back; otherwise the city stays empty. FindAddressInfo may return null, which
        /// PopulateAddresses handles by storing raw values.
        /// </summary>
        private AddressInfo GetAddressInfo(AddressSubType type, string suburb, string postalCode)
        {
            object lookup = Interaction.CreateObject("slClientServices3.Lookup");
            object[] args = new object[]
                                {
                                    _token, postalCode, string.Empty, suburb, string.Empty,
                                    string.Empty, string.Empty
                                };
            // The flags select the token (slot 0), the postal code (slot 1) and the suburb (slot
            // 3) for copy-back; the other slots are not written back.
            bool[] copyBack = new bool[] { true, true, false, true, false, false, false };
            object recordSet = NewLateBinding.LateGet(lookup, null, "GetPostCode", args, null, null, copyBack);
            if (copyBack[0])
            {
                _token = Conversions.ToString(args[0]);
            }
            if (copyBack[1])
            {
                postalCode = Conversions.ToString(args[1]);
            }
            if (copyBack[3])
            {
                suburb = Conversions.ToString(args[3]);
            }

            DataTable data = AsDataTable(recordSet);

            string city = string.Empty;
            if (data.Rows.Count == 1)
            {
                city = data.Rows[0]["City0"].ToString();
            }
            return _partyService.FindAddressInfo(type, city, suburb, postalCode);
        }

        /// <summary>
        /// Rebuilds the person's bank accounts from the external system. GetBanks gives a list of
        /// keys; for each key the bank object is refreshed and its properties are read, so the
        /// object holds one account at a time. A bank type of "Cheque Account" maps to CUR,
        /// "Transmission Account" to TRANS, and anything else to SAV. The bank name comes from
        /// DoEnglishLookup on the TLBankID code and is then normalised by MapInstitutionName.
        /// </summary>
        private void PopulateBankDetails(string clientId, Person person)
        {
            object bank = Interaction.CreateObject("slClientServices3.Bank");
            object[] args = new object[] { _token, clientId };
            bool[] copyBack = new bool[] { true, true };
            object recordSet = NewLateBinding.LateGet(bank, null, "GetBanks", args, null, null, copyBack);
            if (copyBack[0])
            {
                _token = Conversions.ToString(args[0]);
            }
            if (copyBack[1])
            {
                clientId = Conversions.ToString(args[1]);
            }
            object records = recordSet;
            // Clearing first means a reload replaces the accounts instead of adding duplicates.
            person.BankingDetailsList.Clear();
            while (
                Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(records, null, "Eof", new object[0], 
                    null, null, null))))
            {
                // Only the key is read from the list recordset; every other detail comes from the
                // bank object after Refresh.
                object pkey = NewLateBinding.LateGet(NewLateBinding.LateGet(records, null, "Fields", 
                    new[] { "PKBank_ID" }, null, null, null), null, "Value", new object[0], null, null, null);
                object[] refreshArgs = new object[] { _token, clientId, pkey };
                bool[] refreshCopyBack = new bool[] { true, true, true };
                object found = NewLateBinding.LateGet(bank, null, "Refresh", refreshArgs, null, null, refreshCopyBack);
                if (refreshCopyBack[0])
                {
                    _token = Conversions.ToString(refreshArgs[0]);
                }
                if (refreshCopyBack[1])
                {
                    clientId = Conversions.ToString(refreshArgs[1]);
                }
                // When Refresh reports no record, that key is skipped and nothing is added for it.
                if (Conversions.ToBoolean(found))
                {
                    object tLBankID = NewLateBinding.LateGet(bank, null, "TLBankID", new object[0], null, null, null);
                    object bankType = NewLateBinding.LateGet(bank, null, "BankType", new object[0], null, null, null);
                    var type = AccountTypes.SAV;
                    // The false argument makes these exact, case-sensitive text comparisons, so
                    // other spellings fall through to SAV.
                    if (Operators.ConditionalCompareObjectEqual(bankType, "Cheque Account", false))
                    {
                        type = AccountTypes.CUR;
                    }
                    else if (Operators.ConditionalCompareObjectEqual(bankType, "Transmission Account", false))
                    {
                        type = AccountTypes.TRANS;
                    }
                    string bankId = this.MapInstitutionName(this.DoEnglishLookup(0x13, 
                        Conversions.ToInteger(tLBankID), "Bank_ID"));

                    person.AddBankingDetails(type, bankId, 
                        Conversions.ToString(NewLateBinding.LateGet(bank, null, "Branch", new object[0], null, null, null)), 
                        Conversions.ToString(NewLateBinding.LateGet(bank, null, "BranchCode", new object[0], null, null, null)), 
                        Conversions.ToString(NewLateBinding.LateGet(bank, null, "Number", new object[0], null, null, null)), 
                        Conversions.ToString(NewLateBinding.LateGet(bank, null, "AccountHolder", new object[0], null, null, null)));
                }
                // MoveNext runs whether or not the record was found, so a missing record cannot
                // stall the loop.
                NewLateBinding.LateCall(records, null, "MoveNext", new object[0], null, null, null, true);
            }
        }

        /// <summary>
        /// Built on first use by MapInstitutionName; it maps lower-case institution names to the
        /// names used by this system.
        /// </summary>
        Dictionary<string, string> spotlightInstitutionMappings;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each lower-case key may appear only once,
        /// although several keys can share one target name. Keys must be lower case, because
        /// lookups lower-case their input first.
        /// </summary>
        private void InitialiseSpotlightMappingDictionary()
        {
            spotlightInstitutionMappings = new Dictionary<string, string>();

  
            spotlightInstitutionMappings.Add("absa", "Absa");
            spotlightInstitutionMappings.Add("absa bank", "Absa");
            spotlightInstitutionMappings.Add("african bank", "African Bank");
            spotlightInstitutionMappings.Add("african bank limited", "African Bank");
            spotlightInstitutionMappings.Add("bank of athens ltd", "Bank Of Athens Ltd");
            spotlightInstitutionMappings.Add("bank windhoek", "Bank Windhoek");
            spotlightInstitutionMappings.Add("bank windhoek limited", "Bank Windhoek");
            spotlightInstitutionMappings.Add("citibank n a", "Citibank N A");
            spotlightInstitutionMappings.Add("citizen bank", "Citibank N A");
            spotlightInstitutionMappings.Add("fidelity bank", "Fidelity Bank");
            spotlightInstitutionMappings.Add("fbc fidelity bank", "Fidelity Bank");
            spotlightInstitutionMappings.Add("firstrand bank limited", "Firstrand Bank Limited");
            spotlightInstitutionMappings.Add("habib overseas bank limited", "Habib Overseas Bank Limited");
            spotlightInstitutionMappings.Add("hbz bank limited", "Hbz Bank Limited");
            spotlightInstitutionMappings.Add("investec bank", "Investec Bank Limited");
            spotlightInstitutionMappings.Add("investec bank limited", "Investec Bank Limited");
            spotlightInstitutionMappings.Add("kwazulu ithala bank", "Ithala Bank (Absa)");
            spotlightInstitutionMappings.Add("mercantile bank", "Mercantile Bank Limited");
            spotlightInstitutionMappings.Add("mercantile bank limited", "Mercantile Bank Limited");
            spotlightInstitutionMappings.Add("ixbezo lesotho", "Ixbezo Lesotho");
            spotlightInstitutionMappings.Add("ixbezo limited", "Ixbezo Limited");
            spotlightInstitutionMappings.Add("ixbezo ltd incorp. boe bank", "Ixbezo Limited");
            spotlightInstitutionMappings.Add("ixbezo", "Ixbezo Limited");
            spotlightInstitutionMappings.Add("ixbezo swaziland", "Ixbezo Swaziland");
            spotlightInstitutionMappings.Add("perm", "Permanent Bank");
            spotlightInstitutionMappings.Add("permanent bank", "Permanent Bank");
            spotlightInstitutionMappings.Add("post bank", "Post Bank");
            spotlightInstitutionMappings.Add("reserve bank", "Reserve Bank");
            spotlightInstitutionMappings.Add("sa reserve bank", "Reserve Bank");
            spotlightInstitutionMappings.Add("standard bank", "Standard Bank");
            spotlightInstitutionMappings.Add("standard bank ithala", "Standard Bank");
            spotlightInstitutionMappings.Add("standard bank lesotho", "Standard Bank Lesotho");
            spotlightInstitutionMappings.Add("standard bank swaziland", "Standard Bank Swaziland");
            spotlightInstitutionMappings.Add("standard chartered swaziland ltd", "Standard Chartered Bank");
        }

        /// <summary>
        /// Lower-cases the incoming name and returns the mapped name when the map has that key;
        /// otherwise it returns the input unchanged, with its original casing. This makes a name
        /// typed in any mix of cases resolve to the same mapped value.
        /// </summary>
        private string MapInstitutionName(string slInstitution)
        {
            if (spotlightInstitutionMappings == null)
            {
                InitialiseSpotlightMappingDictionary();
            }

            if (spotlightInstitutionMappings.ContainsKey(slInstitution.ToLower()))
            {
                return spotlightInstitutionMappings[slInstitution.ToLower()];
            }

            return slInstitution;
        }

        /// <summary>
        /// Rebuilds the person's addresses using the same list-then-Refresh pattern as
        /// PopulateBankDetails, keyed by Address_ID. Each found address is typed, normalised
        /// through GetAddressInfo, and added, with Line2 and Line3 joined by a space and trimmed
        /// into the second line.
        /// </summary>
        private void PopulateAddresses(string clientId, Person person)
        {
            object address = Interaction.CreateObject("slClientServices3.Address");
            object[] args = new object[] { _token, clientId };
            bool[] copyBack = new bool[] { true, true };
            object rs = NewLateBinding.LateGet(address, null, "GetAddresses", args, null, null, copyBack);
            if (copyBack[0])
            {
                _token = Conversions.ToString(args[0]);
            }
            if (copyBack[1])
            {
                clientId = Conversions.ToString(args[1]);
            }
            object records = rs;
            // Clearing first means a reload replaces the addresses instead of adding duplicates.
            person.Addresses.Clear();
            while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(records, null, "Eof", new object[0], 
                        null, null, null))))
            {
                object pkey = NewLateBinding.LateGet(NewLateBinding.LateGet(records, null, "Fields", new[]
                                                                                                         {
                                                                                                             "Address_ID"
                                                                                                         }, null, null, null), null, "Value", new object[0], null, null, null);
                object[] refreshArgs = new object[] { _token, clientId, pkey };
                bool[] refreshCopyBack = new bool[] { true, true, true };
                object found = NewLateBinding.LateGet(address, null, "Refresh", refreshArgs, null, null, refreshCopyBack);
                if (refreshCopyBack[0])
                {
                    _token = Conversions.ToString(refreshArgs[0]);
                }
                if (refreshCopyBack[1])
                {
                    clientId = Conversions.ToString(refreshArgs[1]);
                }
                if (Conversions.ToBoolean(found))
                {
                    AddressSubType type;

                    // Line1 is tested first: a "PO Box" or "Posbus" prefix gives POBox, and a
                    // "Priva" prefix gives PrivateBag. These prefix tests are case-sensitive.
                    if (NewLateBinding.LateGet(address, null, "Line1", new object[0], null, null, null).ToString().StartsWith("PO Box") | NewLateBinding.LateGet(address, null, "Line1", new object[0], null, null, null).ToString().StartsWith("Posbus"))
                    {
                        type = AddressSubTypes.POBox;
                    }
                    else if (NewLateBinding.LateGet(address, null, "Line1", new object[0], null, null, null).ToString().StartsWith("Priva"))
                    {
                        type = AddressSubTypes.PrivateBag;
                    }
                    else
                    {
                        object addressTypeID = NewLateBinding.LateGet(address, null, "AddressTypeID", new object[0], null, null, null);
                        // Otherwise AddressTypeID 1, 2 or 4 gives Physical, and any other value
                        // gives Postal.
                        if (Conversions.ToBoolean(Conversions.ToBoolean(Operators.CompareObjectEqual(addressTypeID, 1, false)) || Conversions.ToBoolean(Operators.CompareObjectEqual(addressTypeID, 2, false)) || Conversions.ToBoolean(Operators.CompareObjectEqual(addressTypeID, 4, false))))
                        {
                            type = AddressSubTypes.Physical;
                        }
                        else
                        {
                            type = AddressSubTypes.Postal;
                        }
                    }
                    AddressInfo info = this.GetAddressInfo(type, Conversions.ToString(NewLateBinding.LateGet(address, null, "Suburb", new object[0], null, null, null)), Conversions.ToString(NewLateBinding.LateGet(address, null, "PostalCode", new object[0], null, null, null)));
                    if (info == null)
                    {
                        // When no address info is found, the raw suburb is stored with an empty
                        // city, and the postal code serves as both box code and street code.
                        person.AddAddress(type, Conversions.ToString(NewLateBinding.LateGet(address, null, "Line1", new object[0], null, null, null)), Conversions.ToString(NewLateBinding.LateGet(Operators.AddObject(Operators.AddObject(NewLateBinding.LateGet(address, null, "Line2", new object[0], null, null, null), " "), NewLateBinding.LateGet(address, null, "Line3", new object[0], null, null, null)), null, "Trim", new object[0], null, null, null)), string.Empty, new CultureString(Conversions.ToString(NewLateBinding.LateGet(address, null, "Suburb", new object[0], null, null, null))), (CultureString)string.Empty, Conversions.ToString(NewLateBinding.LateGet(address, null, "PostalCode", new object[0], null, null, null)), Conversions.ToString(NewLateBinding.LateGet(address, null, "PostalCode", new object[0], null, null, null)));
                    }
                    else
                    {
                        // When info is found, its suburb, city and separate box and street codes
                        // replace the raw values.
                        person.AddAddress(type, Conversions.ToString(NewLateBinding.LateGet(address, null, "Line1", new object[0], null, null, null)), Conversions.ToString(NewLateBinding.LateGet(Operators.AddObject(Operators.AddObject(NewLateBinding.LateGet(address, null, "Line2", new object[0], null, null, null), " "), NewLateBinding.LateGet(address, null, "Line3", new object[0], null, null, null)), null, "Trim", new object[0], null, null, null)), string.Empty, info.Suburb, info.City, info.BoxCode, info.StreetCode);
                    }
                }
                NewLateBinding.LateCall(records, null, "MoveNext", new object[0], null, null, null, true);
            }
        }

        /// <summary>
        /// Rebuilds both contact numbers and email addresses from a single phone list, because the
        /// external system stores emails as phone records. PhoneTypeID decides the result: 1 gives
        /// Home, 2 and 3 give Work, 4 gives Cellular, 5 gives WorkFax and 6 gives Other. The codes
        /// 9, 10 and 11 give Other, Work and Home emails, with the address taken from PhoneNo. Any
        /// other type id is ignored.
        /// </summary>
        private void PopulateEMailAndContact(string clientId, Person person)
        {
            object phone = Interaction.CreateObject("slClientServices3.Phone");
            object[] args = new object[] { _token, clientId };
            bool[] copyBack = new bool[] { true, true };
            object recordSet = NewLateBinding.LateGet(phone, null, "GetPhones", args, null, null, copyBack);
            if (copyBack[0])
            {
                _token = Conversions.ToString(args[0]);
            }
            if (copyBack[1])
            {
                clientId = Conversions.ToString(args[1]);
            }
            object records = recordSet;
            // Both lists are cleared up front, because one loop fills both.
            person.ContactNumbers.Clear();
            person.EmailAddresses.Clear();
            while (
                Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(records, null, "Eof", new object[0], 
                        null, null, null))))
            {
                object pkey = NewLateBinding.LateGet(NewLateBinding.LateGet(records, null, "Fields", new[]
                                                                                                         {
                                                                                                             "ClientPhone_ID"
                                                                                                         }, null, null, null), null, "Value", new object[0], null, null, null);

                object[] refreshArgs = new object[] { _token, clientId, pkey };
                bool[] refreshCopyBack = new bool[] { true, true, true };
                object found = NewLateBinding.LateGet(phone, null, "Refresh", refreshArgs, null, null, refreshCopyBack);
                if (refreshCopyBack[0])
                {
                    _token = Conversions.ToString(refreshArgs[0]);
                }
                if (refreshCopyBack[1])
                {
                    clientId = Conversions.ToString(refreshArgs[1]);
                }
                // Records that Refresh does not find are skipped; MoveNext still advances.
                if (Conversions.ToBoolean(found))
                {
                    int phoneType = Conversions.ToInteger(NewLateBinding.LateGet(phone, null, "PhoneTypeID", 
                        new object[0], null, null, null));
                    string phoneNumber = Conversions.ToString(NewLateBinding.LateGet(phone, null, "PhoneNo", 
                        new object[0], null, null, null));
                    string areaCode = Conversions.ToString(NewLateBinding.LateGet(phone, null, "PhoneCode", 
                        new object[0], null, null, null));
                    switch (phoneType)
                    {
                        case 1:
                            {
                                person.AddContactNumber(ContactNumberTypes.Home, areaCode, phoneNumber);
                                break;
                            }
                        case 2:
                        case 3:
                            {
                                person.AddContactNumber(ContactNumberTypes.Work, areaCode, phoneNumber);
                                break;
                            }
                        case 4:
                            {
                                person.AddContactNumber(ContactNumberTypes.Cellular, areaCode, phoneNumber);
                                break;
                            }
                        case 5:
                            {
                                person.AddContactNumber(ContactNumberTypes.WorkFax, areaCode, phoneNumber);
                                break;
                            }
                        case 6:
                            {
                                person.AddContactNumber(ContactNumberTypes.Other, areaCode, phoneNumber);
                                break;
                            }
                        case 9:
                            {
                                person.AddEmailAddress(EmailAddressTypes.Other, phoneNumber);
                                break;
                            }
                        case 10:
                            {
                                person.AddEmailAddress(EmailAddressTypes.Work, phoneNumber);
                                break;
                            }
                        case 11:
                            {
                                person.AddEmailAddress(EmailAddressTypes.Home, phoneNumber);
                                break;
                            }
                    }
                }
                NewLateBinding.LateCall(records, null, "MoveNext", new object[0], null, null, null, true);
            }
        }

        /// <summary>
        /// Serves as DoLookup's extraMatch for the home language, where lang is the lookup's F0
        /// name. "Ndebele - South" gives NDB, "Sotho - South" gives SSTH and "Siswati" gives SWT.
        /// "Ndebele - North", "Sesotho" and every other name keep the match DoLookup already found,
        /// which may be null.
        /// </summary>
        private Language ExtraLanguage(object lang, Language original)
        {
            if (Operators.ConditionalCompareObjectEqual(lang, "Ndebele - North", false))
            {
            }
            else
            {
                if (Operators.ConditionalCompareObjectEqual(lang, "Ndebele - South", false))
                {
                    return Languages.NDB;
                }
                if (Operators.ConditionalCompareObjectEqual(lang, "Sesotho", false))
                {
                }
                else
                {
                    if (Operators.ConditionalCompareObjectEqual(lang, "Sotho - South", false))
                    {
                        return Languages.SSTH;
                    }
                    if (Operators.ConditionalCompareObjectEqual(lang, "Siswati", false))
                    {
                        return Languages.SWT;
                    }
                }
            }

            return original;
        }

        /// <summary>
        /// Loads one client into person. It logs in afresh, refreshes the shared Individual object,
        /// and sets the basic name, birth date and gender fields. Unless partial is true, it then
        /// maps the coded attributes, reads income from proposals, and fills addresses, contacts,
        /// relationships and bank details. The Individual fields must be read before any other
        /// Populate call refreshes the shared object.
        /// </summary>
        private void Populate(string clientId, Person person, bool partial)
        {
            this.InitialiseToken(false);

            // Reading UserGroup here may itself call GetUserDetail with the freshly issued token.
            object[] refreshArgs = new object[] { _token, UserGroup, clientId };
            bool[] refreshCopyBack = new bool[] { true, false, true };
            NewLateBinding.LateCall(_individual, null, "Refresh", refreshArgs, null, null, refreshCopyBack, true);
            if (refreshCopyBack[0])
            {
                _token = Conversions.ToString(refreshArgs[0]);
            }
            if (refreshCopyBack[2])
            {
                clientId = Conversions.ToString(refreshArgs[2]);
            }
            person.Surname = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "Surname", new object[0], 
                null, null, null));
            person.DateOfBirth = (DateTime?)NewLateBinding.LateGet(_individual, null, "DateOfBirth", new object[0], 
                null, null, null);
            // First1, First2 and First3 are joined with single spaces and trimmed. For example
            // "X", "Y" and "" give "X Y " and then "X Y"; an empty middle name leaves a double
            // space inside the result.
            person.FirstNames = Conversions.ToString(NewLateBinding.LateGet(Operators.AddObject(Operators.ConcatenateObject(Operators.AddObject(Operators.ConcatenateObject(NewLateBinding.LateGet(_individual, null, "First1", new object[0], null, null, null), " "), NewLateBinding.LateGet(_individual, null, "First2", new object[0], null, null, null)), " "), NewLateBinding.LateGet(_individual, null, "First3", new object[0], null, null, null)), null, "Trim", new object[0], null, null, null));
            // GenderID 1 gives Male; any other value, including none, gives Female.
            person.Gender = Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(_individual, null, "GenderID", new object[0], null, null, null), 1, false) ? Genders.Male : Genders.Female;

            // A partial load sets only surname, birth date, first names and gender. GetAll uses it
            // for newly created persons.
            if (partial)
            {
                return;
            }

            // The title is looked up in table 12 with dot stripping and the allLangs prefix test.
            // It is assigned only when found, so an existing title survives a failed lookup.
            var title = (Title)this.DoLookup<Title, string>(Titles.Items, 12, Conversions.ToInteger(NewLateBinding.LateGet(_individual, null, 
                "TitleID", new object[0], null, null, null)), "Title_ID", true, true);
            if (title != null) person.Title = title;

            // LanguageID 0 gives ENG and any other value gives AFR.
            if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(_individual, null, "LanguageID", 
                new object[0], null, null, null), 0, false))
            {
                person.Language = Languages.ENG;
            }
            else
            {
                person.Language = Languages.AFR;
            }
            person.DateOfBirth = (DateTime?)NewLateBinding.LateGet(_individual, null, "DateOfBirth", new object[0], 
                null, null, null);
            // The occupation is the first OccupationInfo whose name text equals the Occupation
            // property, or Unknown when none does.
            person.Occupation = (new OccupationInfos().FirstOrDefault(delegate(OccupationInfo occ)
                                                                      {
                                                                          return
                                                                              Operators.
                                                                                  ConditionalCompareObjectEqual(
                                                                                      occ.Name.ToString(),
                                                                                      NewLateBinding.LateGet(
                                                                                          _individual, null,
                                                                                          "Occupation",
                                                                                          new object[0], null, null, null),
                                                                                      false);
                                                                      }) ?? OccupationInfos.Unknown);
            object education =
                NewLateBinding.LateGet(_individual, null, "EducationID", new object[0], null, null, null);
            // EducationID 8, 10, 14, 16, 20 or 26 gives ProfessionalDegree.
            if (Conversions.ToBoolean(Operators.CompareObjectEqual(education, 8, false)) ||
                Conversions.ToBoolean(Operators.CompareObjectEqual(education, 10, false)) ||
                Conversions.ToBoolean(Operators.CompareObjectEqual(education, 14, false)) ||
                Conversions.ToBoolean(Operators.CompareObjectEqual(education, 16, false)) ||
                Conversions.ToBoolean(Operators.CompareObjectEqual(education, 20, false)) ||
                Conversions.ToBoolean(Operators.CompareObjectEqual(education, 26, false)))
            {
                person.Education = EducationStatuses.ProfessionalDegree;
            }
            else
            {
                // Codes 13, 17 (0x11) and 24 (0x18) give Grade12.
                if (Conversions.ToBoolean(
                    Conversions.ToBoolean(Operators.CompareObjectEqual(education, 13, false)) ||
                    Conversions.ToBoolean(Operators.CompareObjectEqual(education, 0x11, false))) ||
                    Conversions.ToBoolean(Operators.CompareObjectEqual(education, 0x18, false)))
                {
                    person.Education = EducationStatuses.Grade12;
                }
                else
                {
                    // Codes 6, 7, 9, 15, 18, 19, 21, 22 and 23 give DiplomaOrDegree; every other
                    // value, including an empty one, gives NoGrade12.
                    if (Conversions.ToBoolean(Operators.CompareObjectEqual(education, 6, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 7, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 9, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 15, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 18, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 19, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 21, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 22, false)) ||
                        Conversions.ToBoolean(Operators.CompareObjectEqual(education, 23, false)))
                    {
                        person.Education = EducationStatuses.DiplomaOrDegree;
                    }
                    else
                    {
                        person.Education = EducationStatuses.NoGrade12;
                    }
                }
            }
            object smoker = NewLateBinding.LateGet(_individual, null, "SmokerTypeID", new object[0], null, null, null);
            // SmokerTypeID 1 gives false and 2 gives true. For 3, the person counts as a smoker
            // only if the stop date is later than one year before today, so someone who stopped
            // six months ago is still a smoker. Any other id leaves Smoker unchanged.
            if (Operators.ConditionalCompareObjectEqual(smoker, 1, false))
            {
                person.Smoker = false;
            }
            else if (Operators.ConditionalCompareObjectEqual(smoker, 2, false))
            {
                person.Smoker = true;
            }
            else if (Operators.ConditionalCompareObjectEqual(smoker, 3, false))
            {
                person.Smoker =
                    Operators.ConditionalCompareObjectGreater(
                        NewLateBinding.LateGet(_individual, null, "SmokerDateStopped", new object[0], null, null, null),
                        DateAndTime.Today.AddYears(-1), false);
            }
            object maritalType = NewLateBinding.LateGet(_individual, null, "MaritalType", new object[0], null, null, null);
            // MaritalType 0, 1 or 2 gives MARRIED, 4 gives DIVORCED and 5 gives WIDOWED; every
            // other value, including 3, gives SINGLE.
            if (Conversions.ToBoolean(Conversions.ToBoolean(Operators.CompareObjectEqual(maritalType, 0, false)) || Conversions.ToBoolean(Operators.CompareObjectEqual(maritalType, 1, false))) || Conversions.ToBoolean(Operators.CompareObjectEqual(maritalType, 2, false)))
            {
                person.MaritalStatus = MaritalStatusses.MARRIED;
            }
            else if (Operators.ConditionalCompareObjectEqual(maritalType, 4, false))
            {
                person.MaritalStatus = MaritalStatusses.DIVORCED;
            }
            else if (Operators.ConditionalCompareObjectEqual(maritalType, 5, false))
            {
                person.MaritalStatus = MaritalStatusses.WIDOWED;
            }
            else
            {
                person.MaritalStatus = MaritalStatusses.SINGLE;
            }
            person.IDNumber = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "IDDocumentNumber", new object[0], null, null, null));
            // The ID type is set to RSAID only when an ID number is present; otherwise it keeps
            // its previous value.
            if (!string.IsNullOrEmpty(person.IDNumber))
            {
                person.IDType = IDTypes.RSAID;
            }
            person.PassportNumber = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "PassportNumber", new object[0], null, null, null));
            // The passport expiry date is copied only when it is later than the fixed tick-count
            // date; dates at or before it leave ExpiryDate untouched. The same threshold guards
            // the wedding date below.
            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(_individual, null, "PassportExpiryDate", new object[0], null, null, null), new DateTime(599265216000000000L), false))
            {
                person.ExpiryDate = (DateTime?)NewLateBinding.LateGet(_individual, null, "PassportExpiryDate", new object[0], null, null, null);
            }
            // The tax office is the first one whose Office equals the taxOffice property, or null
            // when none matches, which overwrites any earlier value.
            person.Tax.TaxOffice = TaxOffices.Items.FirstOrDefault(delegate(TaxOffice txof)
                                                                       {
                                                                           return
                                                                               Operators.ConditionalCompareObjectEqual(
                                                                                   txof.Office,
                                                                                   NewLateBinding.LateGet(_individual,
                                                                                                          null, "taxOffice",
                                                                                                          new object[0],
                                                                                                          null, null, null),
                                                                                   false);
                                                                       });
            person.Tax.IncomeTaxNumber = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "TaxNo", 
                new object[0], null, null, null));
            // Race uses lookup table 0x17 with name-only matching and falls back to NotSpecified.
            // Nationality below uses table 10 with the prefix test and has no default, so it can
            // become null.
            person.Race = (Race)this.DoLookup<Race, string>(Races.Items, 0x17, Conversions.ToInteger(NewLateBinding.LateGet(_individual, null, "RaceID", new object[0], null, null, null)), "Race_ID", false, false, Races.NotSpecified);
            person.PreviousSurname = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "MaidenName", 
                new object[0], null, null, null));
            person.Nationality = (Nationality)this.DoLookup<Nationality, string>(Nationalities.Items, 10, Conversions.ToInteger(NewLateBinding.LateGet(_individual, null, "NationalityID", new object[0], null, null, null)), "Nationality_ID", true, false);
            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(_individual, null, "WeddingDate", new object[0], null, null, null), new DateTime(599265216000000000L), false))
            {
                person.MarriageDate = (DateTime?)NewLateBinding.LateGet(_individual, null, "WeddingDate", new object[0], null, null, null);
            }
            try
            {
                // Any failure in the home-language lookup or its conversion is swallowed, and
                // HomeLanguage keeps its previous value; ExtraLanguage corrects the language-name
                // mismatches.
                person.HomeLanguage = (Language)this.DoLookup<Language, string>(Languages.Items, 0x3a, Conversions.ToInteger(NewLateBinding.LateGet(_individual, null, "HomeLanguage_ID", new object[0], null, null, null)), "HomeLanguage_ID", true, false, null, new Func<string, Language, Language>(ExtraLanguage));
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            person.NickName = Conversions.ToString(NewLateBinding.LateGet(_individual, null, "KnownAs", new object[0], null, null, null));
            // The proposal object is refreshed in turn for each of the client's proposals, until
            // one is an FNA or the list ends. Income and tax rate are then read from whichever
            // proposal was refreshed last.
            object propObj = Interaction.CreateObject("slClientServices3.Proposal");
            object[] proposalArgs = new object[] { _token, string.Empty, clientId };
            bool[] proposalCopyBack = new bool[] { true, false, true };
            object propRecordSet = NewLateBinding.LateGet(propObj, null, "GetProposals", proposalArgs, null, null, proposalCopyBack);
            if (proposalCopyBack[0])
            {
                _token = Conversions.ToString(proposalArgs[0]);
            }
            if (proposalCopyBack[2])
            {
                clientId = Conversions.ToString(proposalArgs[2]);
            }
            object propRecords = propRecordSet;
            // The loop is entered only when the proposal recordset is not at both EOF and BOF,
            // which means it holds at least one row.
            if (Conversions.ToBoolean(Operators.NotObject(!Conversions.ToBoolean(NewLateBinding.LateGet(propRecords, null, "EOF", new object[0], null, null, null)) || !Conversions.ToBoolean(NewLateBinding.LateGet(propRecords, null, "BOF", new object[0], null, null, null)) ? ((object)false) : ((object)true))))
            {
                NewLateBinding.LateCall(propRecords, null, "MoveFirst", new object[0], null, null, null, true);
                do
                {
                    object[] propRefreshArgs = new object[]
                                                   {
                                                       _token, NewLateBinding.LateGet(NewLateBinding.LateGet(propRecords, null, "Fields", new object[] { "ProposalID" }, null, null, null), null, "Value", new object[0], null, null, null).ToString(), clientId
                                                   };
                    bool[] propRefreshCopyBack = new bool[] { true, false, true };
                    NewLateBinding.LateCall(propObj, null, "Refresh", propRefreshArgs, null, null, propRefreshCopyBack, true);
                    if (propRefreshCopyBack[0])
                    {
                        _token = Conversions.ToString(propRefreshArgs[0]);
                    }
                    if (propRefreshCopyBack[2])
                    {
                        clientId = Conversions.ToString(propRefreshArgs[2]);
                    }
                    NewLateBinding.LateCall(propRecords, null, "MoveNext", new object[0], null, null, null, true);
                }
                // Iteration continues while the list is not at EOF and the proposal just loaded is
                // not an FNA, so the first FNA proposal stops the loop.
                while (
                    Conversions.ToBoolean(
                        Operators.NotObject(
                            Conversions.ToBoolean(NewLateBinding.LateGet(propRecords, null, "EOF", new object[0], null, null, null)) ||
                            Conversions.ToBoolean(NewLateBinding.LateGet(propObj, null, "IsFNA", new object[0], null, null, null)))));
            }
            // Monthly income is the annual NormalIncome divided by 12, so 120000 gives 10000.
            // MarginalRate is stored as a percentage, so 0.36 becomes 36.
            person.MonthlyIncome = (decimal?)Operators.DivideObject(NewLateBinding.LateGet(propObj, null, "NormalIncome", new object[0], null, null, null), 12);
            person.Tax.MarignalTaxRate = Convert.ToDecimal(Operators.MultiplyObject(NewLateBinding.LateGet(propObj, null, "MarginalRate", new object[0], null, null, null), 100));
            // These calls receive clientId as the copy-backs above left it, and each clears and
            // refills its own part of the person.
            this.PopulateAddresses(clientId, person);
            this.PopulateEMailAndContact(clientId, person);
            this.PopulateRelationships(clientId, person);
            this.PopulateBankDetails(clientId, person);
        }

        /// <summary>
        /// Replaces the person's relationships with those from GetRelationships. It skips rows
        /// whose Relationship_ID is 13, fetches or creates each related person by external id and
        /// saves new ones, and types the link as Partner for ids 1 and 2 and as Dependant
        /// otherwise. The guard flag is reset in finally, so an exception cannot leave later calls
        /// blocked.
        /// </summary>
        private void PopulateRelationships(string clientId, Person person)
        {
            if (_buildingRelationships)
                return;
            _buildingRelationships = true;
            try
            {
                object relObj = Interaction.CreateObject("slClientServices3.Client");
                // The two trailing flags are passed by value and never copied back.
                object[] args = new object[] { _token, clientId, true, false };
                bool[] copyBack = new bool[] { true, true, false, false };
                object recordSet = NewLateBinding.LateGet(relObj, null, "GetRelationships", args, null, null, copyBack);
                if (copyBack[0])
                {
                    _token = Conversions.ToString(args[0]);
                }
                DataTable rec = AsDataTable(recordSet);
                person.Relationships.Clear();

                using (var waiting = _waitingService.Start(rec.Rows.Count))
                {
                    foreach (DataRow rr in rec.Rows)
                    {
                        if (Operators.ConditionalCompareObjectEqual(rr["Relationship_ID"], 13, false))
                        {
                            continue;
                        }
                        // Related_CLID must hold a Guid. Its "B" form, the GUID in braces, is the
                        // same external-id format GetAll writes, so both paths find the same
                        // party.
                        Guid relclid = (Guid)rr["Related_CLID"];
                        string externalId = relclid.ToString("B");
                        var relatedParty = this._partyService.GetByExternalId<Person>("Spotlight", externalId, true);
                        // A newly created related person is saved before it is linked, so the
                        // relationship points at a persisted party.
                        if (relatedParty.IsTransient())
                        {
                            this._partyService.SaveChanges(relatedParty);
                        }

                        var relationship = new Relationship();
                        relationship.RelatedParty = relatedParty;

                        switch (Conversions.ToInteger(rr["Relationship_ID"]))
                        {
                            case 1:
                            case 2:
                                {
                                    relationship.Type = RelationshipTypes.Partner;
                                    break;
                                }
                            default:
                                {
                                    relationship.Type = RelationshipTypes.Dependant;
                                    break;
                                }
                        }
                        person.Relationships.Add(relationship);
                    }
                }
            }
            finally
            {
                _buildingRelationships = false;
            }
        }

        #endregion

        #region IPluginService Members

        /// <summary>
        /// Fully reloads only Person parties, keyed by their ExternalId; every other party type is
        /// left untouched.
        /// </summary>
        public void Refresh(PartyCore party)
        {
            Person person = (party as Person);
            if (person != null)
                this.Populate(party.ExternalId, person, false);
        }

        /// <summary>
        /// Returns every individual client visible to the user's group as Person parties. It
        /// returns null when login yields no token. Existing parties get a full Populate. New
        /// non-company clients are created with the external system and id set and get only a
        /// partial Populate, with SkipRules kept on during the load.
        /// </summary>
        public IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore
        {
            // For an Institution type the bag left in _institutions by the latest non-institution
            // call is returned as is, without contacting the external system.
            if (typeof (Institution).IsAssignableFrom(typeof (TParty)))
                return (IEntityCollection<TParty>) _institutions;
            _institutions = new BindingBag<Institution>();

            object clientInterface = Interaction.CreateObject("slClientServices3.Client");

            object clients = null;

            this.InitialiseToken(false);

            if ((string.IsNullOrEmpty(_token) == false))
            {
                object[] args = new object[]
                                    {
                                        _token, UserGroup, string.Empty,
                                        string.Empty, string.Empty, string.Empty
                                    };
                bool[] copyBack = new bool[] { true, false, false, false, false, false };
                object recordSet = NewLateBinding.LateGet(clientInterface, null, "GetClients", args, null, null, copyBack);
                if (copyBack[0])
                {
                    _token = Conversions.ToString(args[0]);
                }
                clients = AsDataTable(recordSet);
            }
            // A null here means login gave no token, so the caller gets null rather than an empty
            // collection.
            if (clients == null)
                return null;

            var collection = new BindingBag<Person>();
            using (var waiting = 
                _waitingService.Start(
                    Conversions.ToInteger
                    (NewLateBinding.LateGet
                    (NewLateBinding.LateGet(clients, null, "Rows", new object[0], null, null, null), null, "Count", new object[0], null, null, null))))
            {
                foreach (DataRow client in ((DataTable)clients).Rows )
                {
                    // Only rows with RecordType 1 are processed; the rest just advance the
                    // progress.
                    if (Conversions.ToInteger(client["RecordType"]) != 1)
                    {
                        waiting.Step();
                        continue;
                    }

                    // The Clid GUID in braces form is the external id stored on the party and
                    // passed to Populate.
                    string clientType = ((Guid)client["Clid"]).ToString("B");
                    
                    // Load existing
                    var party = _partyService.GetByExternalId<Person>("Spotlight", clientType);
                    // A match loaded by external id is added and fully refreshed; otherwise only
                    // non-company rows produce a new person, and company rows are dropped.
                    if (party != null)
                    {
                        collection.Add(party);
                        Populate(clientType, party, false);
                    }
                    else
                    {
                        if (Conversions.ToBoolean(Conversions.ToBoolean(client["fCompany"]) == false))
                        {
                            var person = _partyService.New<Person>();
                            // SkipRules stays true while the partial load sets fields on the new
                            // person and is switched off once it is in the collection.
                            person.SkipRules = true;
                            person.ExternalSystem = "Spotlight";
                            person.ExternalId = clientType;
                            Populate(clientType, person, true);

                            collection.Add(person);
                            person.SkipRules = false;
                        }
                    }

                    waiting.Step();
                }
            }

            // The cast goes through object because BindingBag<Person> has no static conversion to
            // IEntityCollection<TParty>.
            return (IEntityCollection<TParty>)(object)collection;
        }

        /// <summary>
        /// Each of the three scenario queries returns null, whatever person it is given.
        /// </summary>
        public List<Scenario> GetRiskScenarios(Person clientId)
        {
            return null;
        }

        public List<Scenario> GetRetirementScenarios(Person clientId)
        {
            return null;
        }

        public List<Scenario> GetSavingsScenarios(Person clientId)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Does nothing with its arguments; sessions in this class are opened by InitialiseToken,
        /// using the Intermediary's stored credentials.
        /// </summary>
        public void CreateSession(string url, string username, string password)
        {
        }

        /// <summary>
        /// Does nothing with its arguments, so GetAll's client list is not filtered by date range
        /// or surname.
        /// </summary>
        public void SetClientFetchCondistionValue(DateTime FromDate, DateTime ToDate, string ClientSurName)
        {
        }
    }
}
