/*
 * Holds a fixed list of six asset allocation categories, each an id-keyed reference object with
 * names per culture. The private constructor creates each item, stores an English default under
 * the empty-string culture key plus an af-ZA entry, and adds it to InnerList. The static Items
 * property builds that list on first read and hands back the same instance afterwards. Named
 * static properties and GetItem look items up by id through the base list's indexer, and Name
 * resolves text from the current thread's culture.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    [Collection(typeof(AssetAllocationTypes))]
    public class AssetAllocationType : XmlReferenceObject<int>
    {
        /// <summary>
        /// Maps a culture name to display text; the empty-string key holds the default that lookups
        /// fall back to.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public AssetAllocationType(int refId) : base(refId) { }

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        public string get_Name(string culture)
        {
            string name;

            // en-ZA skips any culture-specific entry and reads the default directly, so a name
            // stored under "en-ZA" is never returned.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out name);
                return name;
            }

            // For a culture with no entry, such as fr-FR, TryGetValue leaves name null and the
            // check below supplies the default.
            _Name.TryGetValue(culture, out name);
            // A missing entry or a culture stored as an empty string falls back to the default,
            // which covers every af-ZA entry below.
            if (string.IsNullOrEmpty(name))
            {
                _Name.TryGetValue("", out name);
            }

            return name;
        }

        public void set_Name(string culture, string value)
        {
            // Indexer assignment adds or overwrites, so a second call for the same culture
            // replaces the earlier text.
            _Name[culture] = value;
        }

        public override string ToString()
        {
            // Formatting an item therefore depends on the calling thread's culture at that moment.
            return Name;
        }
    }

    public class AssetAllocationTypes : ReferenceObjectList<AssetAllocationType, int>
    {
        public const int id_MoneyMarket = 1;
        public const int id_Equity = 2;
        public const int id_Property = 3;
        public const int id_FixedInterest = 4;
        public const int id_SUKUK = 5;
        public const int id_Other = 6;

        /// <summary>
        /// Single shared instance, null until Items is first read.
        /// </summary>
        private static AssetAllocationTypes _default;

        private AssetAllocationTypes()
        {
            AssetAllocationType info;

            info = new AssetAllocationType(id_MoneyMarket);
            
            info.set_Name("", "Money Market");
            // Stored as empty, so af-ZA users get the English name.
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetAllocationType(id_Equity);
            
            info.set_Name("", "Equity");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetAllocationType(id_Property);
            
            info.set_Name("", "Property");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetAllocationType(id_FixedInterest);
            
            info.set_Name("", "Fixed Interest");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetAllocationType(id_SUKUK);
            
            info.set_Name("", "SUKUK");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetAllocationType(id_Other);
            
            info.set_Name("", "Other");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);
        }

        public new static AssetAllocationTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new AssetAllocationTypes();
                }

                return _default;
            }
        }
        #region Public properties
        public static AssetAllocationType MoneyMarket { get { return Items[id_MoneyMarket]; } }

        public static AssetAllocationType Equity { get { return Items[id_Equity]; } }

        public static AssetAllocationType Property { get { return Items[id_Property]; } }

        public static AssetAllocationType FixedInterest { get { return Items[id_FixedInterest]; } }

        public static AssetAllocationType SUKUK { get { return Items[id_SUKUK]; } }

        public static AssetAllocationType Other { get { return Items[id_Other]; } }
        #endregion

        #region Public methods
        public static AssetAllocationType GetItem(int key)
        {
            return Items[key];
        }
        #endregion
    }
}
