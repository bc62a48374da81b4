/*
 * Moves records from a legacy sales database into the current party, intermediary and work
 * services, and rewrites quote XML so it points at the new parties. A caller has to run the steps
 * in order. MigrateIntermediaries fills two intermediary lookups, one keyed by preparer id and one
 * by numeric code. MigratePersons and MigrateInstitutions map legacy client ids to new party
 * GUIDs. MigrateRelationships, MigrateSubmissions and MigrateQuotations then read those lookups,
 * so running them first leaves links unresolved or throws. Per-item problems that don't stop the
 * run are appended to the shared message buffer, and every other failure is rethrown wrapped in a
 * step-specific message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Work;
using Unity;
using EvvaRex.SalesGear.Reference.Shared;
using System.Linq;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    /// <summary>
    /// Holds the lookup state shared between migration steps, so one instance must carry a whole
    /// run from intermediaries through quotations.
    /// </summary>
    internal class Migrate
    {
        #region Fields

        /// <summary>
        /// Source of the repositories and services each step resolves, including a fresh WorkItem
        /// for each quote.
        /// </summary>
        readonly IUnityContainer _iocContainer;
        readonly IPartyService _partyService;
        readonly IWaitingService _waiting;
        /// <summary>
        /// Owned by the caller, who reads it after the run; submissions and quotes that could not
        /// be fully migrated add one line each here.
        /// </summary>
        readonly StringBuilder _messages;

        /// <summary>
        /// Legacy client id to new party GUID, filled by MigratePersons (last duplicate wins) and
        /// MigrateInstitutions (duplicates throw), and read by MigrateRelationships and
        /// UpdateQuotation.
        /// </summary>
        readonly Dictionary<int, Guid> _partyIds = new Dictionary<int, Guid>();
        /// <summary>
        /// Only persons are stored here, so quotes whose client is an institution get their ids
        /// rewritten but no party attached.
        /// </summary>
        readonly Dictionary<Guid, PartyCore> _parties = new Dictionary<Guid, PartyCore>();

        /// <summary>
        /// Keyed by the legacy PreparerID and read by MigrateQuotations.
        /// </summary>
        readonly Dictionary<int, Intermediary> _imedIds = new Dictionary<int, Intermediary>();
        /// <summary>
        /// Keyed by the legacy intermediary Code parsed as an int and read by MigrateSubmissions.
        /// </summary>
        readonly Dictionary<int, Intermediary> _imedCodes = new Dictionary<int, Intermediary>();
        #endregion



        /// <summary>
        /// Resolves the party and waiting services once, so every step shares the same instances.
        /// </summary>
        public Migrate(IUnityContainer iocContainer, StringBuilder messages)
        {

            _iocContainer = iocContainer;
            _partyService = _iocContainer.Resolve<IPartyService>();
            _waiting = _iocContainer.Resolve<IWaitingService>();
            _messages = messages;
        }


        /// <summary>
        /// Copies each public property of T whose value is not null onto output, through
        /// reflection. A null source value leaves the target's existing value in place, so defaults
        /// set by New&lt;T&gt;() survive. Read-only properties are skipped.
        /// </summary>
        private static void Copy<T>(T input, T output)
        {

            //Copy legancy data
            foreach (var prop in typeof(T).GetProperties())
            {
                var value = prop.GetValue(input, Type.EmptyTypes);
                if (prop.CanWrite && value != null)
                    prop.SetValue(output, value, Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Same lookup as the two-argument overload, truncated to maxLength. For example, a
        /// 300-character Surname becomes its first 255 characters, and a missing node gives an
        /// empty string.
        /// </summary>
        static string XmlValue(XmlNode node, string path, int maxLength)
        {
            return XmlValue(node, path).Substring(0, Math.Min(XmlValue(node, path).Length, maxLength));
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath relative to node, or an
        /// empty string when nothing matches. Callers therefore treat "missing" and "empty" alike.
        /// </summary>
        static string XmlValue(XmlNode node, string path)
        {
            var subNode = node.SelectSingleNode(path);
            return (subNode == null) ? string.Empty : subNode.InnerText;
        }

        /// <summary>
        /// Re-keys one quote's XML from legacy client ids to new parties, attaches those parties to
        /// workItem, and writes the rewritten XML back through xml. It returns false only for empty
        /// or unparseable XML. document is assigned before any check, so the caller always gets a
        /// non-null document, possibly empty.
        /// </summary>
        bool UpdateQuotation(WorkItem workItem, ref string xml, out XmlDocument document)
        {
            document = new XmlDocument();
            // Compared with string.Empty only. A null xml reaches LoadXml, which throws, and the
            // catch below then turns it into false.
            if (xml == string.Empty) return false;
            try
            {
                document.LoadXml(xml);
            }
            catch
            {
                return false;
            }

            // Maps each legacy client id to the hash code of its new party GUID. That integer is
            // what later replaces the legacy id everywhere in the XML.
            var conversionTable = new Dictionary<int, int>();
            // The source marker comes from either of two schemas: a Clients/Source element or a
            // client_source attribute on quote.
            var source = document.SelectSingleNode("//Clients/Source|//quote/@client_source");
            // Client entries from both schemas, including dependants; each is handled the same
            // way.
            var xmlClients = document.SelectNodes("//Clients/Client|//quote|//DependantClients/Client");
            if (xmlClients == null) return true;
            foreach (XmlNode client in xmlClients)
            {
                int clientId;
                // Entries without an integer id are skipped and get no mapping, so references to
                // them stay unchanged below.
                if (!int.TryParse(XmlValue(client, "ClientID|@client_id"), out clientId))
                    continue;
                int hashCode;
                // Quotes from another system (source present and not OMUQUOTE) carry their clients
                // inline. Each one is matched or created from the XML, tagged with the external
                // system and its alternative id, saved, and attached. Quotes with no source or an
                // OMUQUOTE source fall through to the legacy id lookup.
                if (source != null && source.InnerText != "OMUQUOTE")
                {
                    Person person;
                    PopulatePersonFromXml(out person, client, true);
                    person.ExternalSystem = source.InnerText;
                    person.ExternalId = XmlValue(client, "AltClientID|@alt_client_id");
                    
                    _partyService.SaveChanges(person);
                    var altNode = client.SelectSingleNode("AltClientID|@alt_client_id");
                    // The alternative id node is overwritten with the new party's GUID in braced
                    // upper-case form after the old value has been copied to ExternalId.
                    if (altNode != null) altNode.InnerText = person.Id.ToString("B").ToUpper();
                    hashCode = person.Id.GetHashCode();
                    workItem.Parties.Add(person);
                }
                else
                {
                    Guid id;
                    // Relies on MigratePersons or MigrateInstitutions having already run; an
                    // unknown id gets no mapping.
                    if (_partyIds.TryGetValue(clientId, out id))
                    {
                        var altClientId = client.SelectSingleNode("AltClientID|@alt_client_id");
                        if (altClientId != null)
                        {
                            altClientId.InnerText = id.ToString("B").ToUpper();
                        }

                        hashCode = id.GetHashCode();
                        PartyCore actualParty;
                        if(_parties.TryGetValue(id, out actualParty))
                            workItem.Parties.Add(actualParty);
                    }
                    else
                    {
                        // int.MinValue marks "no mapping" so the entry is left out of the
                        // conversion table.
                        hashCode = int.MinValue;
                    }

                }

                if (hashCode != int.MinValue)
                {
                    // Add throws if the same client id appears twice in one quote.
                    // MigrateQuotations then wraps that exception and stops the run.
                    conversionTable.Add(clientId, hashCode);
                }
            }

            // Every element that can hold a client reference is rewritten. For example,
            // LifeCovered1 = "17" with 17 mapped to a GUID whose hash is -1204 becomes "-1204".
            // Non-numeric or unmapped values are left as they are.
            var xmlIds = document.SelectNodes("//ClientID|//LifeCovered1|//LifeCovered2|//MainClientID|//WaiverClientID");
            if (xmlIds != null)
            {

                foreach (XmlNode clientIdNode in xmlIds)
                {
                    int legacyClientId;
                    if (!int.TryParse(clientIdNode.InnerText, out legacyClientId)) continue;
                    var quoteClientId = 0;
                    if (conversionTable.TryGetValue(legacyClientId, out quoteClientId))
                    {
                        clientIdNode.InnerText = quoteClientId.ToString();
                    }
                }
            }

            // Marks the quote as converted, whichever source it had.
            if (source != null) source.InnerText = "FRONTOFFICE";
            xml = document.OuterXml;

            return true;
        }

        /// <summary>
        /// Looks up an existing person by surname, first names, date of birth and id number, and
        /// creates an unsaved new one only when none is found. An existing person is returned
        /// untouched, without contact details from this node. The defaults argument is not read.
        /// </summary>
        void PopulatePersonFromXml(out Person person, XmlNode node, bool defaults)
        {
            var surname = XmlValue(node, "Surname", 255);
            var firstNames = XmlValue(node, "FirstNames", 255);
            // Dates are expected as yyyy-MM-dd.
            var format = new DateTimeFormatInfo { ShortDatePattern = "yyyy-MM-dd" };
            var dob = DateTime.Today;
            // A failed parse sets dob to DateTime.MinValue, not today. That value is then clamped
            // to today minus 200 years, so a missing DOB ends up 200 years back.
            DateTime.TryParse(XmlValue(node, "DOB"), format, DateTimeStyles.None, out dob);
            if (dob > DateTime.Today.AddYears(200)) dob = DateTime.Today.AddYears(200);
            if (dob < DateTime.Today.AddYears(-200)) dob = DateTime.Today.AddYears(-200);
            var idNumber = XmlValue(node, "IDNumber");
            person = _partyService.FindPerson(surname, firstNames, dob, idNumber);
            if (person != null) return;
            person = _partyService.New<Person>();
            person.StaffCode = XmlValue(node, "Code");
            person.Surname = surname;
            person.FirstNames = firstNames;
            // Any gender value other than "M", including an empty one, maps to Female.
            person.Gender = XmlValue(node, "Gender") == "M" ? Genders.Male : Genders.Female;
            person.DateOfBirth = dob;
            person.IDNumber = idNumber;

            var contactNumberNodes = node.SelectNodes("ContactNumbers/ClientContactNumber");
            if (contactNumberNodes != null)
                foreach (XmlNode contactNumberNode in contactNumberNodes)
                {
                    var contactNumberNode1 = contactNumberNode;
                    // Entries with no number are skipped.
                    if (string.IsNullOrEmpty(XmlValue(contactNumberNode, "ContactNumber"))) continue;
                    // The Kind attribute is matched against the type ids; an unknown kind yields a
                    // null type.
                    var contactNumberType = ContactNumberTypes.Items.FirstOrDefault(type => type.Id == XmlValue(contactNumberNode1, "@Kind"));
                    // Keeps at most one number per type, so the first of several numbers of the
                    // same kind wins. This also holds for numbers whose kind is unknown.
                    if (person.ContactNumbers.FirstOrDefault(cn => cn.Type == contactNumberType) != null)
                        continue;
                    person.AddContactNumber(contactNumberType, null, XmlValue(contactNumberNode, "ContactNumber")); 
                }
            var emailAddressNodes = node.SelectNodes("EMailAddresses/ClientEMailAddress");
            if (emailAddressNodes != null)
                foreach (XmlNode emailAddressNode in emailAddressNodes)
                {
                    var emailAddressNode1 = emailAddressNode;
                    // Same rules as for contact numbers: skip empty entries, match the kind by id,
                    // and keep the first address of each type.
                    if (string.IsNullOrEmpty(XmlValue(emailAddressNode, "Address"))) continue;
                    var emailAddressType = EmailAddressTypes.Items.FirstOrDefault(type => type.Id == XmlValue(emailAddressNode1, "@Kind"));
                    if (person.EmailAddresses.FirstOrDefault(em => em.Type == emailAddressType) != null)
                        continue;
                    person.AddEmailAddress(emailAddressType, XmlValue(emailAddressNode, "Address"));
                }
        }


        /// <summary>
        /// Builds one Intermediary per legacy record from that record's XML, saves it with its
        /// sales office people, and registers it in both intermediary lookups. Any failure, such as
        /// invalid XML, a non-numeric DefaultCommission or Code, or a repeated preparer id or code,
        /// aborts the whole step with a wrapped exception.
        /// </summary>
        internal void MigrateIntermediaries()
        {

            try
            {
                var intermediaryRepository = _iocContainer.Resolve<MigrateRepository<MigrateIntermediary>>();
                var intermediaryService =
                    _iocContainer.Resolve<IIntermediaryService>();

                var intermediaries = intermediaryRepository.GetAll();
                using (var waitHandle = _waiting.Start("Migrating intermediaries", intermediaries.Count))
                {
                    var totalCount = intermediaries.Count;
                    var currentCount = 0;
                    foreach (var imedMig in intermediaries)
                    {
                        currentCount++;
                        _waiting.ShowStatusMessage(string.Format("Migrating intermediary {0} of {1}: {2}", currentCount,
                                                                 totalCount, imedMig.Name));
                        var documnet = new XmlDocument();
                        documnet.LoadXml(imedMig.XML);
                        Person person;
                        XmlNode xmlPerson;
                        // The intermediary's own person comes from the Preparer or LoggedOn node,
                        // whichever the XPath union finds first in document order.
                        PopulatePersonFromXml(out person, documnet.SelectSingleNode("//Preparer|//LoggedOn"), false);
                        person.ExternalSystem = "Sales Member";

                        var intermediary = new Intermediary {Person = person};

                        // The person is saved before the intermediary that refers to it.
                        _partyService.SaveChanges(intermediary.Person);

                        intermediary.Code = XmlValue(documnet, "//Preparer/Code");
                        // Parsed with the current culture; an empty or malformed value throws and
                        // ends the step.
                        intermediary.DefaultCommission = decimal.Parse(XmlValue(documnet, "//DefaultCommission"));
                        // Only the exact text "Annual" gives Yearly; anything else, including a
                        // missing value, gives Monthly.
                        intermediary.CommissionFrequency = XmlValue(documnet, "//CommissionFrequency") == "Annual"
                                                               ? Frequencies.Yearly
                                                               : Frequencies.Monthly;
                        intermediary.ExternalPrefix = XmlValue(documnet, "//ExtRefNo");
                        intermediary.AccreditationNumber = XmlValue(documnet, "//OxygenNo");
                        intermediary.RMMBrokerCode = XmlValue(documnet, "//RMMBrokerCode");
                        intermediary.IntermediaryType = IntermediaryTypes.Selling;
                        intermediary.SalesOffice = new SalesOffice();
                        intermediary.SalesOffice.Channel =
                            Channels.Items.FirstOrDefault(ch => ch.Id == imedMig.Channel);
                        intermediary.SalesOffice.BranchName = XmlValue(documnet, "//BranchName");
                        intermediary.SalesOffice.SalesCentreCode = XmlValue(documnet, "//BranchCode");
                        intermediary.SalesOffice.BrokerType =
                            BrokerTypes.Items.FirstOrDefault(
                                bt => bt.Id == XmlValue(documnet, "//BrokerType"));
                        intermediary.SalesOffice.BankBrokerType =
                            BankBrokerTypes.Items.FirstOrDefault(
                                bbt => bbt.Id == XmlValue(documnet, "//BankBroker"));
                        intermediary.SalesOffice.BrokerageName = XmlValue(documnet, "//BrokerageName");
                        // Picks the first region of the office's channel whose name starts with
                        // the Region text, ignoring case. For example, "west" matches "Western
                        // Cape". An empty Region text matches every name, so it yields the
                        // channel's first region.
                        intermediary.SalesOffice.Region =
                            Regions.Items.FirstOrDefault(
                                reg =>
                                reg.Channel == intermediary.SalesOffice.Channel &&
                                reg.Name.StartsWith(
                                    XmlValue(documnet, "//Region"),
                                    StringComparison.CurrentCultureIgnoreCase));
                        intermediary.SalesOffice.SubmitterBranchName =
                            XmlValue(documnet, "//Submitter/BranchName");
                        // Only "RSA" maps to South Africa; every other value, empty included, maps
                        // to Namibia.
                        intermediary.SalesOffice.Territory =
                            XmlValue(documnet, "//Territory") == "RSA"
                                ? Territories.SouthAfrica
                                : Territories.Namibia;
                        xmlPerson = documnet.SelectSingleNode("//SalesManager");
                        if (xmlPerson != null)
                        {
                            PopulatePersonFromXml(out person, xmlPerson, false);
                            person.ExternalSystem = "Sales Member";
                            intermediary.SalesOffice.SalesManager = person;
                            _partyService.SaveChanges(intermediary.SalesOffice.SalesManager);
                        }
                        xmlPerson = documnet.SelectSingleNode("//Submitter");
                        // A Submitter element without a surname is treated as absent.
                        if (xmlPerson != null && XmlValue(xmlPerson, "Surname") != string.Empty)
                        {
                            PopulatePersonFromXml(out person, xmlPerson, false);
                            intermediary.SalesOffice.Submitter = person;
                            person.ExternalSystem = "Sales Member";
                            _partyService.SaveChanges(intermediary.SalesOffice.Submitter);
                        }
                        intermediaryService.SaveChanges(intermediary);

                        // Registered only after the save, so later steps link to persisted
                        // intermediaries. Add throws on a repeated PreparerID or code, and
                        // int.Parse throws on a non-numeric code.
                        _imedIds.Add(imedMig.PreparerID, intermediary);
                        _imedCodes.Add(int.Parse(imedMig.Code), intermediary);

                        waitHandle.Step();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of 'Intermediaries'", ex);
            }
        }

        /// <summary>
        /// Makes sure three tables in UserData2.mdb are linked to F4ApplicationDB.mdb in the data
        /// directory. It returns false without changes when either of those two files is missing.
        /// </summary>
        static bool LinkDatabases()
        {
            string[] tableNames = {"ApplicationForms", "QuoteOriginal", "RulesData"};
            // DataDirectory must be set on the current AppDomain; otherwise GetData returns null
            // and ToString throws.
            var dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory").ToString();
            var pathMDB1 = Path.Combine(dataDirectory, "F4ApplicationDB.mdb");
            var pathMDB2 = Path.Combine(dataDirectory, "UserData2.mdb");
            var pathMDB3 = Path.Combine(dataDirectory, "Openclient.mdb");

            if (!File.Exists(pathMDB1) || !File.Exists(pathMDB2)) return false;
            // The Jet OLE DB provider opens the Access file with its database password.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(dataDirectory, "UserData2.mdb") + ";Jet OLEDB:Database Password=<database-password>";
            ADODB.ConnectionClass conn = new ADODB.ConnectionClass();
            conn.Open(connectionString, string.Empty, string.Empty,
                0);

            ADOX.Catalog catalog = new ADOX.CatalogClass();
            catalog.ActiveConnection = conn;

            foreach (string t in tableNames)
            {
                ADOX._Table tbl;
                try
                {
                    // Indexing a table that is not in the catalog throws, which is how the catch
                    // below decides to create the link. An existing table is only re-pointed at
                    // the current file path.
                    tbl = catalog.Tables[t];
                    tbl.Properties["Jet OLEDB:Link Datasource"].Value = pathMDB1;
                    tbl.Properties["Jet OLEDB:Link Provider String"].Value = "MS Access;Pwd=<linked-database-password>";
                } catch (Exception   )
                {
                    // create link
                    tbl = new ADOX.Table();
                    tbl.Name = t;
                    tbl.ParentCatalog = catalog;
                    // Link-specific code.
                    tbl.Properties["Jet OLEDB:Remote Table Name"].Value = tbl.Name; // remote table name is the same
                    tbl.Properties["Jet OLEDB:Create Link"].Value = true;
                    // MS Access
                    tbl.Properties["Jet OLEDB:Link Datasource"].Value = pathMDB1;
                    tbl.Properties["Jet OLEDB:Link Provider String"].Value = "MS Access;Pwd=<linked-database-password>";

                    // Appending the table creates the link in UserData2.mdb.
                    catalog.Tables.Append(tbl);
                }
            }

            return true;
        }
        
        /// <summary>
        /// True only when the linked tables could be set up and the person repository can be read.
        /// Any exception from the read is treated as "no database".
        /// </summary>
        internal bool DoesDatabaseExist()
        {
            if(!LinkDatabases()) return false;
            try
            {
                var personRepository = _iocContainer.Resolve<MigrateRepository<MigratePerson>>();
                personRepository.GetAll();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates one new Person per legacy natural client by copying matching properties, saves
        /// it, and records it in both party lookups. A repeated legacy client id overwrites the
        /// earlier mapping rather than throwing.
        /// </summary>
        internal void MigratePersons()
        {
            try
            {
                _waiting.ShowStatusMessage("Migrating Natural Clients");
                var personRepository = _iocContainer.Resolve<MigrateRepository<MigratePerson>>();
                var persons = personRepository.GetAll();
                using (var waitHandle = _waiting.Start("Migrating Natural Clients", persons.Count))
                {
                    var totalCount = persons.Count;
                    var currentCount = 0;
                    foreach (var personMig in persons)
                    {
                        _waiting.ShowStatusMessage(string.Format("Migrating Natural Client {0} of {1}: {2}",
                                                                 ++currentCount, totalCount, personMig.FullName));
                        var person = _partyService.New<Person>();
                        Copy(personMig, person);
                        _partyService.SaveChanges(person);
                        // Indexer assignment rather than Add, so the last record with a given
                        // client id wins.
                        _partyIds[personMig.ClientID] = person.Id;
                        _parties[person.Id] = person;
                        waitHandle.Step();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of Natural Clients'", ex);
            }
        }

        /// <summary>
        /// Creates one Institution per legacy non-natural client, sets its tax data and type, and
        /// maps its legacy client id. The institution is not added to the party cache that quotes
        /// use to attach parties.
        /// </summary>
        internal void MigrateInstitutions()
        {
            try
            {
                _waiting.ShowStatusMessage("Migrating Non-natural Clients");
                var institutionRepository = _iocContainer.Resolve<MigrateRepository<MigrateInstitution>>();
                var institutions = institutionRepository.GetAll();
                using (var waitHandle = _waiting.Start("Migrating Non-natural Clients", institutions.Count))
                {
                    var totalCount = institutions.Count;
                    var currentCount = 0;
                    foreach (var instMig in institutions)
                    {
                        currentCount++;
                        _waiting.ShowStatusMessage(string.Format("Migrating non-natural client {0} of {1}: {2}", currentCount,
                                                                 totalCount, instMig.FullName));
                        var institution = _partyService.New<Institution>();
                        Copy(instMig, institution);
                        // Tax may be left null by the copy, so it is created before the rate is
                        // set.
                        if(institution.Tax == null) institution.Tax = new Tax();
                        institution.Tax.MarignalTaxRate = instMig.TaxRate;
                        // Legacy tax status codes 1 to 5 select the institution type; any other
                        // code keeps whatever type the new institution already had.
                        switch (instMig.TaxStatus)
                        {
                            case 1:
                                institution.InstitutionType = InstitutionTypes.Corporate;
                                break;
                            case 2:
                                institution.InstitutionType = InstitutionTypes.TaxExemptInstitution;
                                break;
                            case 3:
                                institution.InstitutionType = InstitutionTypes.TrustIndividual;
                                break;
                            case 4:
                                institution.InstitutionType = InstitutionTypes.TrustCorporation;
                                break;
                            case 5:
                                institution.InstitutionType = InstitutionTypes.TrustTaxExemptInstitution;
                                break;
                        }
                        _partyService.SaveChanges(institution);
                        // Add throws on a client id already mapped, including one used by a
                        // natural client, and that aborts the step.
                        _partyIds.Add(instMig.ClientID, institution.Id);
                        waitHandle.Step();
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of Migrating Non-natural Clients", ex);
            }
        }

        /// <summary>
        /// Attaches each legacy relationship to its source party, pointing at the related party.
        /// Both legacy ids must already be mapped, or the dictionary lookup throws and the step
        /// aborts.
        /// </summary>
        internal void MigrateRelationships()
        {
            try
            {
                _waiting.ShowStatusMessage("Migrating Relationships");
                var relationshipRepository = _iocContainer.Resolve<MigrateRepository<MigrateRelationship>>();
                var partyService = _iocContainer.Resolve<IPartyService>();
                var relationships = relationshipRepository.GetAll();
                using (var waitHandle = _waiting.Start("Migrating Relationships", relationships.Count))
                {
                    foreach (var relMig in relationships)
                    {
                        var transmitter = partyService.GetById(_partyIds[relMig.ClientID]);
                        var relationship = new Relationship();
                        // Only a related person can be the target; relationships to institutions
                        // are skipped.
                        var transmitted = partyService.GetById(_partyIds[relMig.RelatedClientID]) as Person;
                        if (transmitted == null) continue;
                        relationship.RelatedParty = transmitted;
                        relationship.Type = relMig.Type;
                        // List-changed notifications are suppressed only for this one Add and then
                        // switched back on.
                        transmitter.Relationships.RaiseListChangedEvents = false;
                        transmitter.Relationships.Add(relationship);
                        transmitter.Relationships.RaiseListChangedEvents = true;
                        waitHandle.Step();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of Relationships", ex);
            }
        }

        /// <summary>
        /// Converts each legacy submission into a read-only LegacySubmission and saves it. Failures
        /// are caught per item, so a bad submission is reported in the message buffer and the loop
        /// moves on. Only repository or service resolution errors abort the step.
        /// </summary>
        internal void MigrateSubmissions()
        {
            try
            {
                _waiting.ShowStatusMessage("Migrating Submissions");
                var submissionRepository = _iocContainer.Resolve<MigrateRepository<MigrateSubmission>>();
                var submissions = submissionRepository.GetAll();
                var submissionService = _iocContainer.Resolve<IWorkService>();
                using (var waitHandle = _waiting.Start("Migrating Submissions", submissions.Count))
                {
                    var totalCount = submissions.Count;
                    var currentCount = 0;
                    foreach (var submMig in submissions)
                    {
                        currentCount++;
                        _waiting.ShowStatusMessage(string.Format("Migrating submission {0} of {1}: {2}", currentCount,
                                                                 totalCount, submMig.FullName));
                        var submission = new LegacySubmission();
                        try
                        {
                            submMig.TrySetCategory();
                            Copy(submMig, submission);
                            if (submission.Category == null) submission.Category = CategoryInfos.Unknown;
                            Intermediary intermediary;
                            // Matched by intermediary code. When no match exists, intermediary
                            // stays null and is still passed to the interop wrapper below.
                            if (_imedCodes.TryGetValue(submMig.IntermCode, out intermediary))
                            {
                                submission.PrimaryIntermediary = intermediary;
                            }
                            var documentInterop = new SubmissionInterop(submission);
                            MigrateUtils.OpenFinalisor(documentInterop,
                                                       new IntermediaryInterop(intermediary),
                                                       (short) Math.Max(submission.UserMode, 1));
                            // Every migrated submission ends up read-only and not loadable,
                            // whatever the legacy flags said.
                            submission.State = ItemStates.ReadOnly;
                            submission.CanLoad = false;
                            submission.SaveDate = submMig.SaveDate;

                            submissionService.SaveChanges(submission);
                        }
                        catch
                        {
                            // WorkNumber is whatever the submission held when the failure
                            // happened.
                            _messages.AppendFormat("Submission #{0} (Intermediary {1}) could not be migrated.\n", submission.WorkNumber, submMig.IntermCode);
                        }
                        waitHandle.Step();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of Submissions", ex);
            }
        }

        /// <summary>
        /// Copies each legacy quote into a new WorkItem, re-keys its XML to the new parties when
        /// the quote is still loadable, copies its reports, decides its state, and saves it. Unlike
        /// submissions, there is no per-item catch, so any exception stops the whole step.
        /// </summary>
        internal void MigrateQuotations()
        {
            try
            {
                var quotationRepository = _iocContainer.Resolve<MigrateRepository<MigrateQuotation>>();
                var quotations = quotationRepository.GetAll();
                var quotationService = _iocContainer.Resolve<IWorkService>();
                using (var waitHandle = _waiting.Start(quotations.Count))
                {
                    var totalCount = quotations.Count;
                    var currentCount = 0;
                    foreach (var quoteMig in quotations)
                    {
                        currentCount++;
                        _waiting.ShowStatusMessage(string.Format("Migrating quote {0} of {1}: {2}", currentCount,
                                                                 totalCount, quoteMig.FullName));
                        XmlDocument document = null;
                        var quotation = _iocContainer.Resolve<WorkItem>();
                        Intermediary intermediary;
                        // The intermediary stays null when the preparer was not migrated; the
                        // category is then set without one.
                        _imedIds.TryGetValue(quoteMig.PreparerID, out intermediary);
                        quoteMig.TrySetCategory(intermediary);
                        Copy(quoteMig, quotation);
                        if (quotation.Category == null) quotation.Category = CategoryInfos.Unknown;
                        // XML is kept and converted only when the quote and its category both
                        // allow loading and the quote was saved within the last 30 days. For
                        // example, a quote saved 31 days ago takes the else branch and loses its
                        // XML.
                        if (quotation.CanLoad && quotation.Category.CanLoad && quotation.SaveDate >= DateTime.Today.AddDays(-30))
                        {
                            var xml = quotation.Xml;
                            // The rewritten XML is written back through xml even when conversion
                            // fails, so the stored XML is unchanged in that case.
                            quotation.CanLoad = UpdateQuotation(quotation, ref xml, out document);
                            if (quotation.Parties.Count > 0)
                            {
                                // The first party attached during conversion becomes the primary
                                // party.
                                quotation.PrimaryParty = quotation.Parties[0];
                            }
                            if(!quotation.CanLoad) _messages.AppendFormat("Quote #{0} could not be migrated.\n", quoteMig.QuoteID);
                            quotation.Xml = xml;
                        }
                        else
                        {
                            quotation.CanLoad = false;
                            quotation.Xml = null;
                        }
                        // Also clears CanLoad when the XML is the empty string. A null XML from
                        // the else branch already has CanLoad false.
                        quotation.CanLoad &= (quotation.Xml != string.Empty);
                        foreach (MigrateReport reportMigrate in quoteMig.Reports2)
                        {
                            var report = new Report();
                            Copy(reportMigrate, report);
                            quotation.Reports.Add(report);
                        }
                        if (document != null)
                        {
                            // document is non-null whenever conversion ran, even on failure.
                            // Advice records then choose between the quotation-with-advice state
                            // and the plain quotation state.
                            var hasAdvice = document.SelectNodes("//Advice/AdviceRecord").Count > 0;
                            // The state comes from the legacy record's CanLoad flag, not from the
                            // converted quote's flag set above.
                            quotation.State = quoteMig.CanLoad
                                                  ? hasAdvice
                                                        ? ItemStates.Quotation_Advice
                                                        : ItemStates.Quotation
                                                  : ItemStates.ReadOnly;
                        }
                        else
                        {
                            quotation.State = ItemStates.ReadOnly;
                        }
                        if (intermediary != null)
                        {
                            quotation.PrimaryIntermediary = intermediary;
                        }else
                        {
                            // A quote without a migrated intermediary is always saved read-only,
                            // overriding the state chosen above.
                            quotation.State = ItemStates.ReadOnly;
                        }

                        quotationService.SaveChanges(quotation);
                        waitHandle.Step();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred during migration of 'Quotations'", ex);
            }
        }
    }
}
