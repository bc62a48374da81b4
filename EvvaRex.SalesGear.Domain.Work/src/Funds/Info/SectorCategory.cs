/*
 * Defines eleven fixed sector categories keyed by string, each with a default English name and an
 * Afrikaans name. The private constructor adds every category. Items builds that list on first
 * read and returns the same instance afterwards. Each named static property fetches one entry by
 * its id constant. SectorCategory keeps its names in a culture-keyed dictionary, and Name, which
 * ToString returns, resolves them against the current thread's culture through get_Name.
 */
using System.Threading;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class SectorCategories : ReferenceObjectList<SectorCategory, string>
    {

        /// <summary>
        /// These keys double as lookup ids for the named accessors. Five of them (Industrials,
        /// Telecommunications, Utilities, Financials, Technology) also serve as English display
        /// text, so editing one of those constants changes both the key and the name.
        /// </summary>
        public const string id_OilandGas = "OilandGas";
        public const string id_BasicMaterials = "BasicMaterials";
        public const string id_Industrials = "Industrials";
        public const string id_ConsumerGoods = "ConsumerGoods";
        public const string id_HealthCare = "HealthCare";
        public const string id_ConsumerServices = "ConsumerServices";
        public const string id_Telecommunications = "Telecommunications";
        public const string id_Utilities = "Utilities";
        public const string id_Financials = "Financials";
        public const string id_Technology = "Technology";
        public const string id_NonSAEquity = "NonSAEquity";

        private static SectorCategories _default;

        private SectorCategories()
        {
            // Every category sets both a "" default name and an "af-ZA" name.
            SectorCategory instance = new SectorCategory(id_OilandGas);
            instance.set_Name("", "Oil and Gas");
            instance.set_Name("af-ZA", "Olie en Gas");
            InnerList.Add(instance);
            instance = new SectorCategory(id_BasicMaterials);
            instance.set_Name("", "Basic Materials");
            instance.set_Name("af-ZA", "Basiese Materiaal");
            InnerList.Add(instance);
            instance = new SectorCategory(id_Industrials);
            instance.set_Name("", id_Industrials);
            instance.set_Name("af-ZA", "Nywerhede");
            InnerList.Add(instance);
            instance = new SectorCategory(id_ConsumerGoods);
            instance.set_Name("", "Consumer Goods");
            instance.set_Name("af-ZA", "Verbruikersgoedere");
            InnerList.Add(instance);
            instance = new SectorCategory(id_HealthCare);
            instance.set_Name("", "Health Care");
            instance.set_Name("af-ZA", "Gesondheidsorg");
            InnerList.Add(instance);
            instance = new SectorCategory(id_ConsumerServices);
            instance.set_Name("", "Consumer Services");
            instance.set_Name("af-ZA", "Verbruik Dienste");
            InnerList.Add(instance);
            instance = new SectorCategory(id_Telecommunications);
            instance.set_Name("", id_Telecommunications);
            instance.set_Name("af-ZA", "Telekommunikasie");
            InnerList.Add(instance);
            instance = new SectorCategory(id_Utilities);
            instance.set_Name("", id_Utilities);
            instance.set_Name("af-ZA", "Basiese Dienste");
            InnerList.Add(instance);
            instance = new SectorCategory(id_Financials);
            instance.set_Name("", id_Financials);
            instance.set_Name("af-ZA", "Finansiele Aandele");
            InnerList.Add(instance);
            instance = new SectorCategory(id_Technology);
            instance.set_Name("", id_Technology);
            instance.set_Name("af-ZA", "Tegnologie");
            InnerList.Add(instance);
            instance = new SectorCategory(id_NonSAEquity);
            instance.set_Name("", "Non-SA Equity and Underlying Fund Holdings");
            instance.set_Name("af-ZA", "Nie-SA Aandele en Onderliggende Fondsbesit");
            InnerList.Add(instance);
        }

        /// <summary>
        /// Lazily created on first read, then shared by every caller.
        /// </summary>
        public static SectorCategories Items
        {
            get
            {
                if (_default == null) {
                    _default = new SectorCategories();
                }
                return _default;
            }
        }


        public static SectorCategory OilandGas
        {
            get { return Items[id_OilandGas]; }
        }


        public static SectorCategory BasicMaterials
        {
            get { return Items[id_BasicMaterials]; }
        }


        public static SectorCategory Industrials
        {
            get { return Items[id_Industrials]; }
        }


        public static SectorCategory ConsumerGoods
        {
            get { return Items[id_ConsumerGoods]; }
        }


        public static SectorCategory HealthCare
        {
            get { return Items[id_HealthCare]; }
        }


        public static SectorCategory ConsumerServices
        {
            get { return Items[id_ConsumerServices]; }
        }


        public static SectorCategory Telecommunications
        {
            get { return Items[id_Telecommunications]; }
        }


        public static SectorCategory Utilities
        {
            get { return Items[id_Utilities]; }
        }


        public static SectorCategory Financials
        {
            get { return Items[id_Financials]; }
        }


        public static SectorCategory Technology
        {
            get { return Items[id_Technology]; }
        }


        public static SectorCategory NonSAEquity
        {
            get { return Items[id_NonSAEquity]; }
        }

    }

    [Collection(typeof(SectorCategories))]
    public class SectorCategory : XmlReferenceObject<string> 
    {

        /// <summary>
        /// Maps a culture name to a display name. "" holds the default and "af-ZA" the Afrikaans
        /// text.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        public SectorCategory(string refId) : base(refId) {}


        public string Name
        {
            // Resolved anew on each read, so the same category reads "Olie en Gas" under "af-ZA"
            // and "Oil and Gas" under "en-ZA".
            get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
        }


        /// <summary>
        /// Culture "en-ZA" reads only the "" entry. Other cultures fall back to "" only when their
        /// key is missing. An entry that holds "" is returned as empty rather than replaced. For
        /// example, HealthCare under "de-DE" has no entry, so value stays null and the second
        /// lookup yields "Health Care".
        /// </summary>
        public string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA") {
                _Name.TryGetValue("", out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (value == null) {
                _Name.TryGetValue("", out value);
            }
            return value;
        }

        public void set_Name(string culture, string value)
        {
            // Overwrites any existing entry for that culture. A stored null value causes a
            // fallback to "" on read, and a null culture makes the dictionary throw
            // ArgumentNullException.
            _Name[culture] = value;
        }


        public override string ToString()
        {
            // Can be null only when neither the culture's entry nor the "" entry yields a value.
            return Name;
        }

    }

}
