/*
 * Defines a fixed list of four relationship kinds, built on first use and keyed by string id. Each
 * kind has a neutral and an Afrikaans description plus a Personal flag. Items constructs the
 * RelationshipTypes instance on first read, and the named properties and GetItem look entries up
 * in it. Descriptions follow the current thread's culture, with "en-ZA" and unlisted cultures
 * resolving to the neutral text.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class RelationshipTypes : ReferenceObjectList<RelationshipType, string>
    {
        public const string id_Partner = "Partner";
        public const string id_Dependant = "Dependant";
        public const string id_BusinessOwner = "BusinessOwner";
        public const string id_Other = "Other";

        #region singleton

        /// <summary>
        /// Cached list; null until Items is first read.
        /// </summary>
        private static RelationshipTypes _default;

        /// <summary>
        /// Only Partner and Dependant have Personal set to true. BusinessOwner and Other keep the
        /// field's default of false.
        /// </summary>
        private RelationshipTypes()
        {
            RelationshipType item = new RelationshipType(id_Partner);
            item.set_Description("", id_Partner);
            item.set_Description("af-ZA", "Lewensmaat");
            item.Personal = true;
            InnerList.Add(item);

            item = new RelationshipType(id_Dependant);
            item.set_Description("", id_Dependant);
            item.set_Description("af-ZA", "Afhanklike");
            item.Personal = true;
            InnerList.Add(item);

            item = new RelationshipType(id_BusinessOwner);
            // The neutral text "Business Owner" contains a space, unlike the id "BusinessOwner",
            // so the id and the displayed text differ for this entry.
            item.set_Description("", "Business Owner");
            item.set_Description("af-ZA", "Besigheids Eienaar");
            InnerList.Add(item);

            item = new RelationshipType(id_Other);
            item.set_Description("", id_Other);
            item.set_Description("af-ZA", "Ander");
            InnerList.Add(item);
        }

        /// <summary>
        /// The first read runs the constructor; later reads return the cached _default.
        /// </summary>
        public static RelationshipTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new RelationshipTypes();
                }
                return _default;
            }
        }

        public static RelationshipType Partner
        {
            get
            {
                return RelationshipTypes.Items[id_Partner];
            }
        }

        public static RelationshipType Dependant
        {
            get
            {
                return RelationshipTypes.Items[id_Dependant];
            }
        }

        public static RelationshipType BusinessOwner
        {
            get
            {
                return RelationshipTypes.Items[id_BusinessOwner];
            }
        }

        public static RelationshipType Other
        {
            get
            {
                return RelationshipTypes.Items[id_Other];
            }
        }

        /// <summary>
        /// Return an RelationshipType based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The RelationshipType with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static RelationshipType GetItem(string key)
        {
            // Example: GetItem(RelationshipTypes.id_Partner).Personal is true, while
            // GetItem("BusinessOwner").Personal is false.
            return Items[key];
        }
        #endregion
    }

    [CollectionAttribute(typeof(RelationshipTypes))]
    public class RelationshipType : XmlReferenceObject<string>
    {
        #region Domain properties
        /// <summary>
        /// Defaults to false; the list constructor sets it to true only for Partner and Dependant.
        /// </summary>
        private bool _Personal = false;
        #endregion

        #region Localized properties
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public RelationshipType(string refId) : base(refId)
        { }

        #region Localized properties
        public string Description
        {
            get { return get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Domain accessors
        /// <summary>
        /// The setter is public and all readers of Items share one instance, so a change made
        /// through any entry is seen by every reader.
        /// </summary>
        public bool Personal
        {
            get { return _Personal; }
            set { _Personal = value; }
        }
        #endregion

        #region Localized accessors
        /// <summary>
        /// "en-ZA" returns the neutral text. For Dependant, "af-ZA" gives "Afhanklike", and a
        /// culture with no entry gives "Dependant".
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
            // Adds or overwrites the text for one culture.
            _Description[culture] = value;
        }
        #endregion

        public override string ToString()
        {
            return Description;
        }
    }
}
