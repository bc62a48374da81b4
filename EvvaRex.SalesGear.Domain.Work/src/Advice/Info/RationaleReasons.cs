/*
 * Builds one shared, fixed table of rationale reasons keyed by string id, where each reason
 * carries display names and CAR reason texts per culture, a flag for appending the product name,
 * and a display order. The private constructor fills the table once, and Items creates it on first
 * read. The named static properties and GetItem then look up entries through the base class
 * indexer using the id constants. Text lookups resolve against the calling thread's current
 * culture, and fall back to the default entry stored under the empty-string key. Every caller gets
 * the same RationaleReason objects, so setting a property on one changes it for all readers.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.Collections.ObjectModel;

namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{
    /// <summary>
    /// Collection of Rationale Reasons
    /// </summary>
    public class RationaleReasons : ReferenceObjectList<RationaleReason, string>
    {
        #region Members

        /// <summary>
        /// Reason codes used for rationale
        /// </summary>
        public const string id_BuyAndSell = "BuyAndSell";
        /// <summary>
        /// Each id constant is passed to exactly one RationaleReason constructor below and read
        /// again by the matching static property, so changing a value moves the lookup key for both
        /// at once.
        /// </summary>
        public const string id_BusinessContingency = "BusinessContingency";
        public const string id_KeyPerson = "KeyPerson";
        public const string id_BusinessOverheads = "BusinessOverheads";
        public const string id_CoverStyleProductWholeLife = "CoverStyleProductWholeLife";
        public const string id_CoverStyleAcceleratorWholeLife = "CoverStyleAcceleratorWholeLife";
        public const string id_CoverStyleProductTerm = "CoverStyleProductTerm";
        public const string id_CoverStyleAcceleratorTerm = "CoverStyleAcceleratorTerm";
        public const string id_CoverPatternLevel = "CoverPatternLevel";
        public const string id_CoverPatternIncreasing = "CoverPatternIncreasing";
        public const string id_PremiumPatternLevel = "PremiumPatternLevel";
        public const string id_PremiumPatternIncreasing = "PremiumPatternIncreasing";
        public const string id_PremiumPatternProgressive = "PremiumPatternProgressive";
        public const string id_GuaranteedTerm = "GuaranteedTerm";

        /// <summary>
        /// The single instance handed out by Items; it stays null until the first read of Items, or
        /// of any property or method that goes through Items.
        /// </summary>
        private static RationaleReasons _default;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        private RationaleReasons()
        {
            // A single variable is reused for every entry, and each InnerList.Add stores the
            // current object before the variable is pointed at a new RationaleReason.
            RationaleReason item;

            // Buy and Sell
            item = new RationaleReason(id_BuyAndSell);
            // The empty-string key holds the default text, returned for en-ZA and for any culture
            // with no entry of its own. For these four business reasons the af-ZA name is the same
            // English text, while the af-ZA CAR reason below is translated.
            item.set_Name("", "Buy and Sell");
            item.set_Name("af-ZA", "Buy and Sell");
            item.set_CARReason("", "Reason for the Benefit");
            item.set_CARReason("af-ZA", "Rede vir Voordeel");
            // Only the four business-purpose reasons set this flag, so every other entry keeps the
            // bool default of false.
            item.AppendProductNameToRationale = true;
            // DisplayOrder groups the entries: 1 for the four business reasons, 2 for cover style,
            // 3 for cover pattern, 4 for premium pattern and 5 for guaranteed term. Entries that
            // share a value are not told apart by this field.
            item.DisplayOrder = 1;
            // Entries go into InnerList in the order they are created here, so the list order
            // follows this constructor and not DisplayOrder.
            InnerList.Add(item);

            // Business Contingency
            item = new RationaleReason(id_BusinessContingency);
            item.set_Name("", "Business Contingency");
            item.set_Name("af-ZA", "Business Contingency");
            item.set_CARReason("", "Reason for the Benefit");
            item.set_CARReason("af-ZA", "Rede vir Voordeel");
            item.AppendProductNameToRationale = true;
            item.DisplayOrder = 1;
            InnerList.Add(item);

            // Key Person
            item = new RationaleReason(id_KeyPerson);
            item.set_Name("", "Key Person");
            item.set_Name("af-ZA", "Key Person");
            item.set_CARReason("", "Reason for the Benefit");
            item.set_CARReason("af-ZA", "Rede vir Voordeel");
            item.AppendProductNameToRationale = true;
            item.DisplayOrder = 1;
            InnerList.Add(item);

            // Business Overheads
            item = new RationaleReason(id_BusinessOverheads);
            item.set_Name("", "Business Overheads");
            item.set_Name("af-ZA", "Business Overheads");
            item.set_CARReason("", "Reason for the Benefit");
            item.set_CARReason("af-ZA", "Rede vir Voordeel");
            item.AppendProductNameToRationale = true;
            item.DisplayOrder = 1;
            InnerList.Add(item);

            // Cover Style: Whole-life
            item = new RationaleReason(id_CoverStyleProductWholeLife);
            item.set_Name("", "Cover Style: Whole-life");
            item.set_Name("af-ZA", "Dekkingstyl: Helelewens");
            item.set_CARReason("", "Reason for the Cover Style");
            item.set_CARReason("af-ZA", "Rede vir Dekkingstyl");
            // The cover style entries do not set AppendProductNameToRationale, so it stays false
            // for them.
            item.DisplayOrder = 2;
            InnerList.Add(item);

            // The Accelerator variant has the same names, CAR reasons and order as the Product
            // variant above, so only the refId tells the two apart.
            item = new RationaleReason(id_CoverStyleAcceleratorWholeLife);
            item.set_Name("", "Cover Style: Whole-life");
            item.set_Name("af-ZA", "Dekkingstyl: Helelewens");
            item.set_CARReason("", "Reason for the Cover Style");
            item.set_CARReason("af-ZA", "Rede vir Dekkingstyl");
            item.DisplayOrder = 2;
            InnerList.Add(item);

            // Cover Style: Term
            item = new RationaleReason(id_CoverStyleProductTerm);
            item.set_Name("", "Cover Style: Term");
            item.set_Name("af-ZA", "Dekkingstyl: Termyn");
            item.set_CARReason("", "Reason for the Cover Style");
            item.set_CARReason("af-ZA", "Rede vir Dekkingstyl");
            item.DisplayOrder = 2;
            InnerList.Add(item);

            // As with whole-life, the Product and Accelerator term entries differ only in their
            // ids.
            item = new RationaleReason(id_CoverStyleAcceleratorTerm);
            item.set_Name("", "Cover Style: Term");
            item.set_Name("af-ZA", "Dekkingstyl: Termyn");
            item.set_CARReason("", "Reason for the Cover Style");
            item.set_CARReason("af-ZA", "Rede vir Dekkingstyl");
            item.DisplayOrder = 2;
            InnerList.Add(item);

            // Cover Pattern: Level-Cover
            item = new RationaleReason(id_CoverPatternLevel);
            // Cover pattern entries share DisplayOrder 3 and one CAR reason text, and are told
            // apart by name: Level or Increasing.
            item.set_Name("", "Cover Pattern: Level");
            item.set_Name("af-ZA", "Dekkingspatroon: Gelyk");
            item.set_CARReason("", "Reason for the Cover Pattern");
            item.set_CARReason("af-ZA", "Rede vir Dekkingspatroon");
            item.DisplayOrder = 3;
            InnerList.Add(item);

            // Cover Pattern: Increasing-Cover
            item = new RationaleReason(id_CoverPatternIncreasing);
            item.set_Name("", "Cover Pattern: Increasing");
            item.set_Name("af-ZA", "Dekkingspatroon: Stygend");
            item.set_CARReason("", "Reason for the Cover Pattern");
            item.set_CARReason("af-ZA", "Rede vir Dekkingspatroon");
            item.DisplayOrder = 3;
            InnerList.Add(item);

            // Premium Pattern: Level-Premium
            item = new RationaleReason(id_PremiumPatternLevel);
            // The three premium pattern entries share DisplayOrder 4 and one CAR reason text per
            // culture.
            item.set_Name("", "Premium Pattern: Level");
            item.set_Name("af-ZA", "Premie patroon: Gelyk");
            item.set_CARReason("", "Reason for the Premium Pattern");
            item.set_CARReason("af-ZA", "Rede vir Premie patroon");
            item.DisplayOrder = 4;
            InnerList.Add(item);

            // Premium Pattern: Increasing-Premium
            item = new RationaleReason(id_PremiumPatternIncreasing);
            item.set_Name("", "Premium Pattern: Increasing");
            item.set_Name("af-ZA", "Premie patroon: Stygend");
            item.set_CARReason("", "Reason for the Premium Pattern");
            item.set_CARReason("af-ZA", "Rede vir Premie patroon");
            item.DisplayOrder = 4;
            InnerList.Add(item);

            //Premium Pattern: Progressive-Premium
            item = new RationaleReason(id_PremiumPatternProgressive);
            item.set_Name("", "Premium Pattern: Progressive");
            item.set_Name("af-ZA", "Premie patroon: Progressiewe");
            item.set_CARReason("", "Reason for the Premium Pattern");
            item.set_CARReason("af-ZA", "Rede vir Premie patroon");
            item.DisplayOrder = 4;
            InnerList.Add(item);

            // GuaranteedTerm
            item = new RationaleReason(id_GuaranteedTerm);
            // The guaranteed term entry alone has DisplayOrder 5, so it sorts after all the others
            // when ordered by that field.
            item.set_Name("", "Guaranteed Term");
            item.set_Name("af-ZA", "Gewaarborgde Termyn");
            item.set_CARReason("", "Reason for the Guaranteed Term");
            item.set_CARReason("af-ZA", "Rede vir Gewaarborgde Termyn");
            item.DisplayOrder = 5;
            InnerList.Add(item);
        }
        #endregion

        /// <summary>
        /// Instance of the rationale reasons collection
        /// </summary>
        public static RationaleReasons Items
        {
            get
            {
                // Lazy creation: the first read runs the private constructor, and every later read
                // returns the same object. The constructor is private, so this is the only way to
                // get an instance.
                if (_default == null)
                {
                    _default = new RationaleReasons();
                }
                return _default;
            }
        }

        #region Collection implementation

        /// <summary>
        /// RationaleReason item with BuyAndSell id
        /// </summary>
        public static RationaleReason BuyAndSell
        {
            get
            {
                // Each named property reads through Items, so the first use of any of them also
                // builds the whole table before the indexer looks up the id.
                return RationaleReasons.Items[id_BuyAndSell];
            }
        }

        /// <summary>
        /// RationaleReason item with BusinessContingency id
        /// </summary>
        public static RationaleReason BusinessContingency
        {
            get
            {
                return RationaleReasons.Items[id_BusinessContingency];
            }
        }

        /// <summary>
        /// RationaleReason item with KeyPerson id
        /// </summary>
        public static RationaleReason KeyPerson
        {
            get
            {
                return RationaleReasons.Items[id_KeyPerson];
            }
        }


        /// <summary>
        /// RationaleReason item with BusinessOverheads id
        /// </summary>
        public static RationaleReason BusinessOverheads
        {
            get
            {
                return RationaleReasons.Items[id_BusinessOverheads];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverStyleProductWholeLife id
        /// </summary>
        public static RationaleReason CoverStyleProductWholeLife
        {
            get
            {
                return RationaleReasons.Items[id_CoverStyleProductWholeLife];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverStyleAcceleratorWholeLife id
        /// </summary>
        public static RationaleReason CoverStyleAcceleratorWholeLife
        {
            get
            {
                return RationaleReasons.Items[id_CoverStyleAcceleratorWholeLife];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverStyleProductTerm id
        /// </summary>
        public static RationaleReason CoverStyleProductTerm
        {
            get
            {
                return RationaleReasons.Items[id_CoverStyleProductTerm];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverStyleAcceleratorTerm id
        /// </summary>
        public static RationaleReason CoverStyleAcceleratorTerm
        {
            get
            {
                return RationaleReasons.Items[id_CoverStyleAcceleratorTerm];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverPatternLevel id
        /// </summary>
        public static RationaleReason CoverPatternLevel
        {
            get
            {
                return RationaleReasons.Items[id_CoverPatternLevel];
            }
        }

        /// <summary>
        /// RationaleReason item with CoverPatternIncreasing id
        /// </summary>
        public static RationaleReason CoverPatternIncreasing
        {
            get
            {
                return RationaleReasons.Items[id_CoverPatternIncreasing];
            }
        }

        /// <summary>
        /// RationaleReason item with PremiumPatternLevel id
        /// </summary>
        public static RationaleReason PremiumPatternLevel
        {
            get
            {
                return RationaleReasons.Items[id_PremiumPatternLevel];
            }
        }

        /// <summary>
        /// RationaleReason item with PremiumPatternIncreasing id
        /// </summary>
        public static RationaleReason PremiumPatternIncreasing
        {
            get
            {
                return RationaleReasons.Items[id_PremiumPatternIncreasing];
            }
        }

        /// <summary>
        /// RationaleReason item with PremiumPatternProgressive id
        /// </summary>
        public static RationaleReason PremiumPatternProgressive
        {
            get
            {
                return RationaleReasons.Items[id_PremiumPatternProgressive];
            }
        }

        /// <summary>
        /// RationaleReason item with GuaranteedTerm id
        /// </summary>
        public static RationaleReason GuaranteedTerm
        {
            get
            {
                return RationaleReasons.Items[id_GuaranteedTerm];
            }
        }


        /// <summary>
        /// Returns the RationaleReason by refId.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static RationaleReason GetItem(string key)
        {
            // The key is matched against the refIds given in the constructor, such as
            // id_KeyPerson. What comes back for an unknown key depends on the base class indexer.
            return RationaleReasons.Items[key];
        }

        #endregion
    }

    /// <summary>
    /// Rationale reason reference item
    /// </summary>
    [CollectionAttribute(typeof(RationaleReasons))]
    public class RationaleReason : XmlReferenceObject<string>
    {
        #region Members

        /// <summary>
        /// Only set to true for the four entries with DisplayOrder 1.
        /// </summary>
        bool _AppendProductNameToRationale;
        int _DisplayOrder;
        /// <summary>
        /// Both dictionaries map a culture name such as "af-ZA" to text, and the empty-string key
        /// holds the default used when a culture has no entry.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();
        IDictionary<string, string> _CARReason = new Dictionary<string, string>();

        #endregion

        #region Constructor
        public RationaleReason(string refId)
            :base(refId)
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Get accessor for the current Name
        /// </summary>
        public string Name
        {
            get
            {
                // Uses the culture name of the calling thread, so the same entry can return
                // different text on threads with different cultures: "af-ZA" gives the Afrikaans
                // name, and "en-ZA" gives the default.
                return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// Get accessor for the current CARReason
        /// </summary>
        public string CARReason
        {
            get
            {
                // Resolves the same way as Name, but against the CAR reason dictionary.
                return get_CARReason(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        /// <summary>
        /// Flag indicating whether the product name is appended to the rationale
        /// </summary>
        public bool AppendProductNameToRationale
        {
            get { return _AppendProductNameToRationale; }
            set { _AppendProductNameToRationale = value; }
        }

        /// <summary>
        /// Set from 1 to 5 by RationaleReasons to group the entries. The value is not unique
        /// between entries.
        /// </summary>
        public int DisplayOrder
        {
            get { return _DisplayOrder; }
            set { _DisplayOrder = value; }
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Get the name text for the culture
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public string get_Name(string culture)
        {
            string result;
            // For en-ZA the default entry is read directly, and an "en-ZA" key is never checked,
            // so text stored under "en-ZA" is not returned by this method.
            if (culture == "en-ZA")
            {
                // TryGetValue sets result to null when the key is missing, so this returns null if
                // no default name was ever set.
                _Name.TryGetValue("", out result);
                return result;
            }
            // Example: "af-ZA" on CoverPatternLevel finds "Dekkingspatroon: Gelyk". "en-US" finds
            // nothing, leaves result null, and takes the fallback below, giving "Cover Pattern:
            // Level".
            _Name.TryGetValue(culture, out result);
            // The fallback runs only when no text was found for the culture, so a stored culture
            // entry always wins over the default.
            if (result == null)
                _Name.TryGetValue("", out result);

            // This can be null when neither the culture nor the default key is present.
            return result;
        }

        /// <summary>
        /// Set the name text for the culture
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        public void set_Name(string culture, string value)
        {
            // The indexer assignment adds a new culture or replaces existing text, so calling it
            // twice for the same culture keeps the last value.
            _Name[culture] = value;
        }

        /// <summary>
        /// Get the CAR reason text for the culture
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public string get_CARReason(string culture)
        {
            string result;
            // Same rule as get_Name: en-ZA reads only the default CAR reason and ignores any
            // "en-ZA" key.
            if (culture == "en-ZA")
            {
                _CARReason.TryGetValue("", out result); return result;
            }
            // Example: "af-ZA" on GuaranteedTerm gives "Rede vir Gewaarborgde Termyn". A culture
            // with no entry falls back to "Reason for the Guaranteed Term".
            _CARReason.TryGetValue(culture, out result);
            if (result == null)
                _CARReason.TryGetValue("", out result);

            // This can be null when neither key has text.
            return result;
        }

        /// <summary>
        /// Set the CAR reason text for the culture
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        public void set_CARReason(string culture, string value)
        {
            // Overwrites any earlier text for the same culture, the same way set_Name does.
            _CARReason[culture] = value;
        }

        /// <summary>
        /// Returns the name in the current culture
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The returned text depends on the current thread's culture through Name, and is null
            // when no default name exists.
            return this.Name;
        }
        #endregion
    }
}
