/*
 * Builds a fixed catalogue of thirteen overhead cost categories, created on first use and keyed by
 * string id. Each category carries a neutral description and an Afrikaans one. The static Items
 * property creates the single OverheadTypes instance on first read. The named static properties
 * and GetItem all look entries up in that instance through the inherited indexer. Each
 * OverheadType picks its description from the current thread's culture: "en-ZA" resolves to the
 * neutral entry, and so does any culture that has no entry of its own.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class OverheadTypes : ReferenceObjectList<OverheadType, string>
    {
        /// <summary>
        /// These values are the lookup keys for the entries the constructor adds. For Rent,
        /// Electricity, Water, Telephone and Other they are also reused as the neutral description
        /// text.
        /// </summary>
        public const string id_Rent = "Rent";
        public const string id_IntOnMortBond = "IntOnMortBond";
        public const string id_IntOnOtherDebt = "IntOnOtherDebt";
        public const string id_PropTax = "PropTax";
        public const string id_Electricity = "Electricity";
        public const string id_Water = "Water";
        public const string id_Telephone = "Telephone";
        public const string id_Maintenance = "Maintenance";
        public const string id_EquipmentTLeasing = "EquipmentTLeasing";
        public const string id_Insurance = "Insurance";
        public const string id_AccountingFees = "AccountingFees";
        public const string id_SalariesOfSupportStaff = "SalariesOfSupportStaff";
        public const string id_Other = "Other";
        #region singleton

        /// <summary>
        /// Stays null until Items is first read, then holds the one shared list.
        /// </summary>
        private static OverheadTypes _default;
        /// <summary>
        /// Private, so the list is built only through Items. Each block creates an entry keyed by
        /// its constant, stores neutral text under the "" culture and Afrikaans text under "af-ZA",
        /// then appends it, giving thirteen entries, one per constant.
        /// </summary>
        private OverheadTypes()
        {
            OverheadType item = new OverheadType(id_Rent);
            item.set_Description("", id_Rent);
            item.set_Description("af-ZA", "Huurgeld");
            InnerList.Add(item);

            item = new OverheadType(id_IntOnMortBond);
            item.set_Description("", "Interest on mortgage bond");
            item.set_Description("af-ZA", "Verbandrente");
            InnerList.Add(item);

            item = new OverheadType(id_IntOnOtherDebt);
            item.set_Description("", "Interest payments on any other outstanding debt");
            item.set_Description("af-ZA", "Rentebetalings op enige ander uitstaande skuld");
            InnerList.Add(item);

            item = new OverheadType(id_PropTax);
            item.set_Description("", "Property taxes");
            item.set_Description("af-ZA", "Eiensdombelasting");
            InnerList.Add(item);

            item = new OverheadType(id_Electricity);
            item.set_Description("", id_Electricity);
            item.set_Description("af-ZA", "Elektrisiteit");
            InnerList.Add(item);

            item = new OverheadType(id_Water);
            // The Afrikaans entry reuses the id text, so get_Description("af-ZA") returns "Water",
            // the same as the neutral lookup.
            item.set_Description("", id_Water);
            item.set_Description("af-ZA", id_Water);
            InnerList.Add(item);

            item = new OverheadType(id_Telephone);
            item.set_Description("", id_Telephone);
            item.set_Description("af-ZA", "Telefoon");
            InnerList.Add(item);


            item = new OverheadType(id_Maintenance);
            item.set_Description("", "Regular maintenance services");
            item.set_Description("af-ZA", "Gereelde onderhoudsdienste");
            InnerList.Add(item);

            item = new OverheadType(id_EquipmentTLeasing);
            item.set_Description("", "Equipment leasing costs");
            item.set_Description("af-ZA", "Huurkoste van toerusting");
            InnerList.Add(item);

            item = new OverheadType(id_Insurance);
            item.set_Description("", "Insurance premiums");
            item.set_Description("af-ZA", "Versekeringspremies");
            InnerList.Add(item);

            item = new OverheadType(id_AccountingFees);
            item.set_Description("", "Accounting fees");
            item.set_Description("af-ZA", "Boekhougelde");
            InnerList.Add(item);

            item = new OverheadType(id_SalariesOfSupportStaff);
            item.set_Description("", "Salaries of support staff");
            item.set_Description("af-ZA", "Salarisse van steunpersoneel");
            InnerList.Add(item);

            item = new OverheadType(id_Other);
            item.set_Description("", id_Other);
            item.set_Description("af-ZA", "Ander");
            InnerList.Add(item);
        }

        /// <summary>
        /// The first read runs the private constructor and caches the result in _default. Later
        /// reads return that cached instance, so every named property and GetItem sees the same
        /// entry objects.
        /// </summary>
        public static OverheadTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new OverheadTypes();
                }
                return _default;
            }
        }

        /// <summary>
        /// Shortcut for Items[id_Rent]. Reading it also triggers construction of the list if Items
        /// has not been read yet.
        /// </summary>
        public static OverheadType Rent
        {
            get
            {
                return OverheadTypes.Items[id_Rent];
            }
        }

        public static OverheadType IntOnMortBond
        {
            get
            {
                return OverheadTypes.Items[id_IntOnMortBond];
            }
        }

        public static OverheadType IntOnOtherDebt
        {
            get
            {
                return OverheadTypes.Items[id_IntOnOtherDebt];
            }
        }

        public static OverheadType PropTax
        {
            get
            {
                return OverheadTypes.Items[id_PropTax];
            }
        }

        public static OverheadType Electricity
        {
            get
            {
                return OverheadTypes.Items[id_Electricity];
            }
        }

        public static OverheadType Water
        {
            get
            {
                return OverheadTypes.Items[id_Water];
            }
        }

        public static OverheadType Telephone
        {
            get
            {
                return OverheadTypes.Items[id_Telephone];
            }
        }

        public static OverheadType Maintenance
        {
            get
            {
                return OverheadTypes.Items[id_Maintenance];
            }
        }

        public static OverheadType EquipmentTLeasing
        {
            get
            {
                return OverheadTypes.Items[id_EquipmentTLeasing];
            }
        }

        public static OverheadType Insurance
        {
            get
            {
                return OverheadTypes.Items[id_Insurance];
            }
        }

        public static OverheadType AccountingFees
        {
            get
            {
                return OverheadTypes.Items[id_AccountingFees];
            }
        }

        public static OverheadType SalariesOfSupportStaff
        {
            get
            {
                return OverheadTypes.Items[id_SalariesOfSupportStaff];
            }
        }

        public static OverheadType Other
        {
            get
            {
                return OverheadTypes.Items[id_Other];
            }
        }

        /// <summary>
        /// Return an OverheadType based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The OverheadType with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static OverheadType GetItem(string key)
        {
            // Example: GetItem(OverheadTypes.id_PropTax) returns the entry whose neutral
            // description is "Property taxes" and whose Afrikaans description is
            // "Eiensdombelasting".
            return Items[key];
        }
        #endregion
    }

    /// <summary>
    /// A single reference entry. Apart from the id passed to the base, its only data is a
    /// culture-keyed description table.
    /// </summary>
    [CollectionAttribute(typeof(OverheadTypes))]
    public class OverheadType : XmlReferenceObject<string>
    {
        #region Domain properties
        #endregion

        #region Localized properties
        /// <summary>
        /// Maps a culture name to description text. The "" key holds the neutral entry used as
        /// fallback, and entries are written only through set_Description.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public OverheadType(string refId) : base(refId)
        { }

        #region Localized properties
        public string Description
        {
            // Resolves using the current thread's culture name, so the same item can show
            // different text on threads with different cultures.
            get { return get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Localized accessors
        /// <summary>
        /// Example with the PropTax entry: "af-ZA" returns "Eiensdombelasting". "en-ZA" goes
        /// straight to the neutral "Property taxes", even if an "en-ZA" entry had been stored.
        /// "de-DE" has no entry, so TryGetValue leaves value null and the neutral text is returned.
        /// If neither the culture nor "" is present, the result is null.
        /// </summary>
        public string get_Description(string culture)
        {
            string value;

            // default culture is neutral
            if (culture == "en-ZA")
            {
                _Description.TryGetValue("", out value);
                return value;
            }

            // A stored null value is treated the same as a missing key and also falls back to the
            // neutral entry.
            _Description.TryGetValue(culture, out value);
            // fall back to neutral
            if (value == null)
            {
                _Description.TryGetValue("", out value);
            }

            return value;
        }

        public void set_Description(string culture, string value)
        {
            // Indexer assignment adds or overwrites, so calling this twice for one culture keeps
            // the last value.
            _Description[culture] = value;
        }
        #endregion

        /// <summary>
        /// Returns the culture-resolved description, which is null if the entry has no neutral
        /// text.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
