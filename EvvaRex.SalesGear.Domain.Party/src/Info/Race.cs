/*
 * Provides a fixed list of five race categories, built on first use and keyed by string id, each
 * with a neutral and an Afrikaans description. Items builds the Races instance on first read, and
 * the named properties and GetItem look entries up in it. Each Race picks its description from the
 * current thread's culture; "en-ZA" and cultures without their own entry resolve to the neutral
 * text.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class Races : ReferenceObjectList<Race, string>
    {
        public const string id_Black = "Black";
        public const string id_Coloured = "Coloured";
        public const string id_Indian = "Indian";
        public const string id_White = "White";

        // Added because better acccomodates for POPI
        public const string id_NotSpecified = "NotSpecified";

        #region singleton

        /// <summary>
        /// Null until Items is first read; then holds the single shared list.
        /// </summary>
        private static Races _default;
        /// <summary>
        /// Adds five entries in constant order. The first four reuse the id as neutral text.
        /// NotSpecified gets "Not Specified" with a space, so for that entry the id and the
        /// displayed text differ.
        /// </summary>
        private Races()
        {
            Race item = new Race(id_Black);
            item.set_Description("", id_Black);
            item.set_Description("af-ZA", "Swart");
            InnerList.Add(item);

            item = new Race(id_Coloured);
            item.set_Description("", id_Coloured);
            item.set_Description("af-ZA", "Bruin");
            InnerList.Add(item);

            item = new Race(id_Indian);
            item.set_Description("", id_Indian);
            item.set_Description("af-ZA", "Indiër");
            InnerList.Add(item);

            item = new Race(id_White);
            item.set_Description("", id_White);
            item.set_Description("af-ZA", "Wit");
            InnerList.Add(item);

            item = new Race(id_NotSpecified);
            item.set_Description("", "Not Specified");
            item.set_Description("af-ZA", "Nie Gespesifiseer");
            InnerList.Add(item);
        }

        /// <summary>
        /// Builds the list on first access and returns the cached instance afterwards.
        /// </summary>
        public static Races Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new Races();
                }
                return _default;
            }
        }

        public static Race Black
        {
            get
            {
                return Races.Items[id_Black];
            }
        }

        public static Race Coloured
        {
            get
            {
                return Races.Items[id_Coloured];
            }
        }

        public static Race Indian
        {
            get
            {
                return Races.Items[id_Indian];
            }
        }

        public static Race White
        {
            get
            {
                return Races.Items[id_White];
            }
        }

        public static Race NotSpecified
        {
            get
            {
                // Returns the entry whose neutral description is "Not Specified" and whose
                // Afrikaans description is "Nie Gespesifiseer".
                return Races.Items[id_NotSpecified];
            }
        }

        /// <summary>
        /// Return a Race based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The Race with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static Race GetItem(string key)
        {
            // Example: GetItem("White") returns the entry shown as "Wit" when the culture is
            // "af-ZA".
            return Items[key];
        }
        #endregion
    }

    [CollectionAttribute(typeof(Races))]
    public class Race : XmlReferenceObject<string>
    {
        #region Domain properties
        #endregion

        #region Localized properties
        /// <summary>
        /// Maps a culture name to text; the "" key is the neutral fallback.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public Race(string refId) : base(refId)
        { }

        #region Localized properties
        public string Description
        {
            get { return get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Localized accessors
        /// <summary>
        /// For "en-ZA" the neutral entry is returned directly. Any other culture is looked up
        /// first; if it is absent (e.g. "en-GB") the neutral text is used instead. The result is
        /// null only if no neutral entry was set.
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
            // Adds or replaces the text for one culture.
            _Description[culture] = value;
        }
        #endregion

        /// <summary>
        /// Returns the description resolved for the current thread's culture.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
