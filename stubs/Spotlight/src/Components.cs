// Stands in for Spotlight's COM client components, created by ProgId (slFuncSecure, SLSelectedClient,
// slClientServices3): managed classes carrying those ProgIds that answer from the records (see
// Records). Every call but the log-in needs the token of an open session, passed by reference.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace EvvaRex.SpotlightStandin
{
    [ProgId("slFuncSecure.SecurityServices")]
    public class SecurityServices
    {
        /// <summary>
        /// Logs the user on and gives the session token; the two further strings are not used here.
        /// </summary>
        public string InitialiseToken(string userName, string password, string database, string server)
        {
            return Records.Open(userName, password);
        }
    }

    /// <summary>
    /// The client selected in the running Spotlight, and a session of the user running it.
    /// </summary>
    [ProgId("SLSelectedClient.CSelectedClient")]
    public class CSelectedClient
    {
        private static string _connection;

        private static XmlElement Selected
        {
            get { return Records.All("Selected").Single(); }
        }

        public Guid Clid
        {
            get { return Records.Get<Guid>(Selected, "Clid"); }
        }

        public string ConnClient
        {
            get
            {
                if (_connection == null)
                {
                    XmlElement user = Records.All("User").Single(u => u.GetAttribute("UserName") == Selected.GetAttribute("User"));
                    _connection = Records.Open(user.GetAttribute("UserName"), user.GetAttribute("Password"));
                }
                return _connection;
            }
        }
    }

    [ProgId("slClientServices3.Services")]
    public class Services
    {
        /// <summary>
        /// The session user's details (its user group in Parent_CLID).
        /// </summary>
        public Recordset GetUserDetail(ref string token, string userName)
        {
            XmlElement user = Records.User(token);
            return new Recordset(new[] { "UserName", "Parent_CLID" },
                new[] { new object[] { user.GetAttribute("UserName"), user.GetAttribute("Parent_CLID") } });
        }
    }

    [ProgId("slClientServices3.Lookup")]
    public class Lookup
    {
        /// <summary>
        /// The rows of a lookup list: its id column, F0 (the name) and F1 (the short id text).
        /// </summary>
        public Recordset GetLookup(ref string token, int lookupId, string filter)
        {
            Records.User(token);
            XmlElement list = Records.All("Lookup").FirstOrDefault(l => l.GetAttribute("ID") == lookupId.ToString());
            if (list == null)
                throw new COMException("Unknown lookup " + lookupId + ".");
            return new Recordset(new[] { list.GetAttribute("Key"), "F0", "F1" },
                Records.All(list, "Row").Select(r => new object[] { Records.Get<int>(r, "Key"), r.GetAttribute("F0"), r.GetAttribute("F1") }));
        }

        /// <summary>
        /// The postal code's places, narrowed to the suburb when one is given.
        /// </summary>
        public Recordset GetPostCode(ref string token, ref string postalCode, string city, ref string suburb, string province, string country, string box)
        {
            Records.User(token);
            string code = postalCode, place = suburb;
            return new Recordset(new[] { "PostalCode", "Suburb0", "City0" },
                Records.All("PostCode").Where(p => p.GetAttribute("PostalCode") == code && (string.IsNullOrEmpty(place) || p.GetAttribute("Suburb").Equals(place, StringComparison.OrdinalIgnoreCase)))
                    .Select(p => new object[] { p.GetAttribute("PostalCode"), p.GetAttribute("Suburb"), p.GetAttribute("City") }));
        }
    }

    [ProgId("slClientServices3.Client")]
    public class Client
    {
        /// <summary>
        /// The clients of the user group; the four further strings (filters) are not used here.
        /// </summary>
        public Recordset GetClients(ref string token, string userGroup, string filter1, string filter2, string filter3, string filter4)
        {
            Records.User(token);
            return new Recordset(new[] { "Clid", "RecordType", "fCompany", "Surname" },
                Records.All("Client").Where(c => c.GetAttribute("Parent_CLID") == userGroup)
                    .Select(c => new object[] { Records.Get<Guid>(c, "Clid"), Records.Get<int>(c, "RecordType"), Records.Get<bool>(c, "fCompany"), c.GetAttribute("Surname") }));
        }

        /// <summary>
        /// The client's relationships; the two flags are not used here.
        /// </summary>
        public Recordset GetRelationships(ref string token, string clientId, bool flag1, bool flag2)
        {
            XmlElement client = Records.Client(token, clientId);
            return new Recordset(new[] { "Relationship_ID", "Related_CLID" },
                client == null ? Enumerable.Empty<object[]>() : Records.All(client, "Relationship").Select(r => new object[] { Records.Get<int>(r, "Relationship_ID"), Records.Get<Guid>(r, "Related_CLID") }));
        }
    }

    /// <summary>
    /// A component that lists one kind of a client's records and loads one of them by its key.
    /// </summary>
    public abstract class ClientRecords
    {
        private readonly string _kind;
        private readonly string _key;
        protected XmlElement Current;

        protected ClientRecords(string kind, string key)
        {
            _kind = kind;
            _key = key;
        }

        protected Recordset List(string token, string clientId)
        {
            XmlElement client = Records.Client(token, clientId);
            return new Recordset(new[] { _key },
                client == null ? Enumerable.Empty<object[]>() : Records.All(client, _kind).Select(r => new object[] { Records.Get<int>(r, _key) }));
        }

        protected bool Load(string token, string clientId, object key)
        {
            XmlElement client = Records.Client(token, clientId);
            Current = client == null ? null : Records.All(client, _kind).FirstOrDefault(r => r.GetAttribute(_key) == Convert.ToString(key));
            return Current != null;
        }
    }

    [ProgId("slClientServices3.Address")]
    public class Address : ClientRecords
    {
        public Address() : base("Address", "Address_ID") { }

        public Recordset GetAddresses(ref string token, ref string clientId) { return List(token, clientId); }

        public bool Refresh(ref string token, ref string clientId, ref object addressId) { return Load(token, clientId, addressId); }

        public int AddressTypeID { get { return Records.Get<int>(Current, "AddressTypeID"); } }
        public string Line1 { get { return Records.Get<string>(Current, "Line1"); } }
        public string Line2 { get { return Records.Get<string>(Current, "Line2"); } }
        public string Line3 { get { return Records.Get<string>(Current, "Line3"); } }
        public string Suburb { get { return Records.Get<string>(Current, "Suburb"); } }
        public string PostalCode { get { return Records.Get<string>(Current, "PostalCode"); } }
    }

    [ProgId("slClientServices3.Phone")]
    public class Phone : ClientRecords
    {
        public Phone() : base("Phone", "ClientPhone_ID") { }

        public Recordset GetPhones(ref string token, ref string clientId) { return List(token, clientId); }

        public bool Refresh(ref string token, ref string clientId, ref object phoneId) { return Load(token, clientId, phoneId); }

        public int PhoneTypeID { get { return Records.Get<int>(Current, "PhoneTypeID"); } }
        public string PhoneCode { get { return Records.Get<string>(Current, "PhoneCode"); } }
        public string PhoneNo { get { return Records.Get<string>(Current, "PhoneNo"); } }
    }

    [ProgId("slClientServices3.Bank")]
    public class Bank : ClientRecords
    {
        public Bank() : base("Bank", "PKBank_ID") { }

        public Recordset GetBanks(ref string token, ref string clientId) { return List(token, clientId); }

        public bool Refresh(ref string token, ref string clientId, ref object bankId) { return Load(token, clientId, bankId); }

        public int TLBankID { get { return Records.Get<int>(Current, "TLBankID"); } }
        public string BankType { get { return Records.Get<string>(Current, "BankType"); } }
        public string Branch { get { return Records.Get<string>(Current, "Branch"); } }
        public string BranchCode { get { return Records.Get<string>(Current, "BranchCode"); } }
        public string Number { get { return Records.Get<string>(Current, "Number"); } }
        public string AccountHolder { get { return Records.Get<string>(Current, "AccountHolder"); } }
    }

    [ProgId("slClientServices3.Proposal")]
    public class Proposal : ClientRecords
    {
        public Proposal() : base("Proposal", "ProposalID") { }

        public Recordset GetProposals(ref string token, string filter, ref string clientId) { return List(token, clientId); }

        public void Refresh(ref string token, string proposalId, ref string clientId) { Load(token, clientId, proposalId); }

        public bool IsFNA { get { return Records.Get<bool>(Current, "IsFNA"); } }
        public decimal NormalIncome { get { return Records.Get<decimal>(Current, "NormalIncome"); } }
        public double MarginalRate { get { return Records.Get<double>(Current, "MarginalRate"); } }
    }

    /// <summary>
    /// One individual client, loaded by Refresh.
    /// </summary>
    [ProgId("slClientServices3.Individual")]
    public class Individual
    {
        private XmlElement _client;

        public void Refresh(ref string token, string userGroup, ref string clientId)
        {
            _client = Records.Client(token, clientId);
            if (_client == null)
                throw new COMException("Client " + clientId + " not found.");
        }

        public string Surname { get { return Records.Get<string>(_client, "Surname"); } }
        public string First1 { get { return Records.Get<string>(_client, "First1"); } }
        public string First2 { get { return Records.Get<string>(_client, "First2"); } }
        public string First3 { get { return Records.Get<string>(_client, "First3"); } }
        public string KnownAs { get { return Records.Get<string>(_client, "KnownAs"); } }
        public string MaidenName { get { return Records.Get<string>(_client, "MaidenName"); } }
        public DateTime DateOfBirth { get { return Records.Get<DateTime>(_client, "DateOfBirth"); } }
        public DateTime WeddingDate { get { return Records.Get<DateTime>(_client, "WeddingDate"); } }
        public int GenderID { get { return Records.Get<int>(_client, "GenderID"); } }
        public int TitleID { get { return Records.Get<int>(_client, "TitleID"); } }
        public int LanguageID { get { return Records.Get<int>(_client, "LanguageID"); } }
        public int HomeLanguage_ID { get { return Records.Get<int>(_client, "HomeLanguage_ID"); } }
        public string Occupation { get { return Records.Get<string>(_client, "Occupation"); } }
        public int EducationID { get { return Records.Get<int>(_client, "EducationID"); } }
        public int SmokerTypeID { get { return Records.Get<int>(_client, "SmokerTypeID"); } }
        public DateTime SmokerDateStopped { get { return Records.Get<DateTime>(_client, "SmokerDateStopped"); } }
        public int MaritalType { get { return Records.Get<int>(_client, "MaritalType"); } }
        public string IDDocumentNumber { get { return Records.Get<string>(_client, "IDDocumentNumber"); } }
        public string PassportNumber { get { return Records.Get<string>(_client, "PassportNumber"); } }
        public DateTime PassportExpiryDate { get { return Records.Get<DateTime>(_client, "PassportExpiryDate"); } }
        public string taxOffice { get { return Records.Get<string>(_client, "taxOffice"); } }
        public string TaxNo { get { return Records.Get<string>(_client, "TaxNo"); } }
        public int RaceID { get { return Records.Get<int>(_client, "RaceID"); } }
        public int NationalityID { get { return Records.Get<int>(_client, "NationalityID"); } }
    }
}
