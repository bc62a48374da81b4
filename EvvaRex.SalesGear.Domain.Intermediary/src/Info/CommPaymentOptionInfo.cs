/*
 * Defines three fixed lookup lists: bank broker types, broker types and group scheme types. Each
 * list is built once, on the first read of its static Items property, and the same instance is
 * returned after that. Each item is keyed by a string id constant and keeps a display name per
 * culture name. Name chooses among these using the current thread's culture and falls back to the
 * default entry stored under the empty-string key.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{    
    /// <summary>
    /// The private constructor means Items is the only way to get this list, and all the static
    /// shortcuts read through it.
    /// </summary>
    public class BankBrokerTypes : ReferenceObjectList<BankBrokerType, string>
    {
        /// <summary>
        /// These ids are the keys passed to the Items indexer by the shortcut properties below.
        /// </summary>
        public const string id_FNB = "FNB";
        public const string id_Standard = "Standard";
        public const string id_NFP = "NFP";

        /// <summary>
        /// Stays null until Items is first read; after that it holds the one shared list.
        /// </summary>
        private static BankBrokerTypes _default =  null;

        /// <summary>
        /// Each item gets a default name under "" and an af-ZA name before it is added. The order
        /// of the Add calls is the order of the list.
        /// </summary>
        private BankBrokerTypes()  
        {
            BankBrokerType item = null;

            item = new BankBrokerType(id_FNB);
            item.set_Name("", "First National Bank");
            item.set_Name("af-ZA", "Eerste Nasionale Bank");
            InnerList.Add(item);

            item = new BankBrokerType(id_Standard);
            item.set_Name("", "Standard Bank");
            item.set_Name("af-ZA", "Standard Bank");      
            InnerList.Add(item);

            item = new BankBrokerType(id_NFP);
            item.set_Name("", "Ixbezo Financial Planning");
            item.set_Name("af-ZA", "Ixbezo Finansiële Beplanning");
            InnerList.Add(item);

        }

        /// <summary>
        /// The first read builds the list; later reads return that same object, so any item changed
        /// through it is changed for every caller.
        /// </summary>
        public static BankBrokerTypes Items
        {
            get
            {
                if (_default == null) 
                {
                    _default = new BankBrokerTypes();
                }
                return _default;
            }
        }

        /// <summary>
        /// Each shortcut looks up its own id constant in the shared list.
        /// </summary>
        public static BankBrokerType FNB
        {
            get { return Items[id_FNB]; }
        }

        public static BankBrokerType Standard
        {
            get { return Items[id_Standard]; }
        }

        public static BankBrokerType NFP
        {
            get { return Items[id_NFP]; }
        }

        /// <summary>
        /// Passes the key to the list indexer unchanged, so a key that does not match one of the
        /// ids gets whatever the indexer does with it.
        /// </summary>
        public static BankBrokerType GetItem(string key)
        {
            return Items[key];
        }
    }

    /// <summary>
    /// Ties this item type to BankBrokerTypes as its owning list.
    /// </summary>
    [Collection(typeof(BankBrokerTypes))]
    public class BankBrokerType : XmlReferenceObject<string>
    {
        public BankBrokerType()
        {
        }

        public BankBrokerType(string refId)
            : base(refId)
        {
        }

        /// <summary>
        /// Maps a culture name to a display name; the "" entry is the default used when no
        /// culture-specific name exists.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        /// <summary>
        /// Uses the current thread's culture, so the same shared item can show different text on
        /// threads with different cultures.
        /// </summary>
        public string Name
        {            
            get
            {
                return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// Trace for FNB: "af-ZA" finds "Eerste Nasionale Bank"; "fr-FR" finds nothing and falls
        /// back to "First National Bank"; "en-ZA" goes straight to the default. The result is null
        /// only if neither the culture nor "" has an entry.
        /// </summary>
        internal string get_Name(string culture)
        {
            string val = null;

            // en-ZA skips the culture lookup, so an en-ZA entry added with set_Name would never be
            // read.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out val);
                return val;
            }
            else
            {
                _Name.TryGetValue(culture, out val);
                // A stored null value also triggers this fallback, just as a missing key does.
                if (val == null)
                {
                    _Name.TryGetValue("", out val);
                }
            }

            return val;
        }
        /// <summary>
        /// Uses the indexer, so setting a culture a second time replaces the earlier name and does
        /// not throw.
        /// </summary>
        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }        

        /// <summary>
        /// Returns the localized name, so the text depends on the thread culture and can be null
        /// when no default name was set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    
    /// <summary>
    /// Builds four broker kinds whose default names are their id strings. Only Independant and
    /// Corporate have distinct af-ZA names.
    /// </summary>
    public class BrokerTypes : ReferenceObjectList<BrokerType, string>
    {
        public const string id_Bank = "Bank";
        public const string id_Masthead = "Masthead";
        public const string id_Independant = "Independant";
        public const string id_Corporate = "Corporate";

        private static BrokerTypes _default = null;

        private BrokerTypes()
        {

            BrokerType item = null;

            item = new BrokerType(id_Bank);
            // The default name here is the id constant itself, so the id and the English display
            // text are the same string.
            item.set_Name("", id_Bank);
            item.set_Name("af-ZA", id_Bank);
            InnerList.Add(item);

            item = new BrokerType(id_Masthead);
            item.set_Name("", id_Masthead);
            item.set_Name("af-ZA", id_Masthead);
            InnerList.Add(item);

            item = new BrokerType(id_Independant);
            item.set_Name("", id_Independant);
            item.set_Name("af-ZA", "Onafhanklik");
            InnerList.Add(item);

            item = new BrokerType(id_Corporate);
            item.set_Name("", id_Corporate);
            item.set_Name("af-ZA", "Korporatief");
            InnerList.Add(item);
        }

        public static BrokerTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new BrokerTypes();
                }
                return _default;
            }
        }

        public static BrokerType Bank
        {
            get { return Items[id_Bank]; }
        }

        public static BrokerType Masthead
        {
            get { return Items[id_Masthead]; }
        }

        public static BrokerType Independant
        {
            get { return Items[id_Independant]; }
        }

        public static BrokerType Corporate
        {
            get { return Items[id_Corporate]; }
        }

        public static BrokerType GetItem(string key)
        {
            return Items[key];
        }
    }

    /// <summary>
    /// Unlike BankBrokerType, this type has no parameterless constructor, so every instance needs a
    /// reference id.
    /// </summary>
    [Collection(typeof(BrokerTypes))]
    public class BrokerType : XmlReferenceObject<string>
    {
        public BrokerType(string refId)
            : base(refId)
        {
        }

        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        public string Name
        {
            get 
            {
                return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// Same culture resolution as BankBrokerType. Here get_Name and set_Name are public rather
        /// than internal, so code outside this assembly can change the names on the shared items.
        /// </summary>
        public string get_Name(string culture)
        {
            string val = null;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out val);
                return val;
            }
            else
            {
                _Name.TryGetValue(culture, out val);
                if (val == null)
                {
                    _Name.TryGetValue("", out val);
                }
            }
            return val;
        }
        public void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    
    /// <summary>
    /// Holds two group scheme kinds whose af-ZA names are the same as their default names.
    /// </summary>
    public class GroupSchemeTypes : ReferenceObjectList<GroupSchemeType, string>
    {

        public const string id_TraineePrincipal = "TraineePrincipal";
        public const string id_FranchiseAgent = "FranchiseAgent";

        private static GroupSchemeTypes _default = null;

        private GroupSchemeTypes()
        {
            // The first item is created at its declaration rather than through a null-initialised
            // variable. The result is the same as in the other constructors.
            GroupSchemeType item = new GroupSchemeType(id_TraineePrincipal);
            item.set_Name("", "Trainee Principal");
            item.set_Name("af-ZA", "Trainee Principal");
            InnerList.Add(item);

            item = new GroupSchemeType(id_FranchiseAgent);
            item.set_Name("", "Franchise Agent");
            item.set_Name("af-ZA", "Franchise Agent");
            InnerList.Add(item);
        }

        /// <summary>
        /// Built lazily on first read and reused afterwards, like the other lists in this file.
        /// </summary>
        public static GroupSchemeTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new GroupSchemeTypes();
                }
                return _default;
            }
        }

        public static GroupSchemeType TraineePrincipal
        {
            get { return Items[id_TraineePrincipal]; }
        }

        public static GroupSchemeType FranchiseAgent
        {
            get { return Items[id_FranchiseAgent]; }
        }

        public static GroupSchemeType GetItem(string key)
        {
            return Items[key];
        }
    }

    [Collection(typeof(GroupSchemeTypes))]
    public class GroupSchemeType : XmlReferenceObject<string>
    {
        public GroupSchemeType()
        {
        }

        public GroupSchemeType(string refId)
            : base(refId)
        {
        }
                
        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        public string Name
        {
            get
            {
                return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// Same rules as the other types: en-ZA reads the default only; any other culture tries its
        /// own entry, then "".
        /// </summary>
        internal string get_Name(string culture)
        {
            string val = null;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out val);
                return val;
            }
            else
            {
                _Name.TryGetValue(culture, out val);
                if (val == null)
                {
                    _Name.TryGetValue("", out val);
                }
            }

            return val;
        }
        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }
        
        public override string ToString()
        {
            return Name;
        }
    }    
}
