/*
 * Supplies a list of three name suffixes, built on first use and keyed by string id, each storing
 * a localized Name rather than a Description. Items creates the SuffixTitles instance on first
 * read, and None, JR, SR and GetItem look entries up in it. Names resolve from the current
 * thread's culture, with "en-ZA" and cultures without an entry resolving to the neutral text.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class SuffixTitles : ReferenceObjectList<SuffixTitle, string>
    {
        public const string id_None = "None";
        public const string id_JR = "JR";
        public const string id_SR = "SR";

        #region singleton

        /// <summary>
        /// Null until Items is first read.
        /// </summary>
        private static SuffixTitles _default;
        private SuffixTitles()
        {
            // None stores an empty string for both cultures. That is a value, not null, so
            // get_Name returns it instead of falling back, and ToString on None yields empty text.
            SuffixTitle item = new SuffixTitle(id_None);
            item.set_Name("", "");
            item.set_Name("af-ZA", "");
            InnerList.Add(item);

            item = new SuffixTitle(id_JR);
            // JR and SR use the same text in both cultures, so the culture has no effect on them.
            item.set_Name("", "Jr");
            item.set_Name("af-ZA", "Jr");
            InnerList.Add(item);

            item = new SuffixTitle(id_SR);
            item.set_Name("", "Sr");
            item.set_Name("af-ZA", "Sr");
            InnerList.Add(item);
        }

        /// <summary>
        /// The first read builds and caches the list; later reads return the same instance.
        /// </summary>
        public static SuffixTitles Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new SuffixTitles();
                }
                return _default;
            }
        }

        public static SuffixTitle None
        {
            get
            {
                return SuffixTitles.Items[id_None];
            }
        }

        public static SuffixTitle JR
        {
            get
            {
                return SuffixTitles.Items[id_JR];
            }
        }

        public static SuffixTitle SR
        {
            get
            {
                return SuffixTitles.Items[id_SR];
            }
        }

        /// <summary>
        /// Return a SuffixTitle based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The SuffixTitle with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static SuffixTitle GetItem(string key)
        {
            // Example: GetItem("SR").Name gives "Sr" in any culture.
            return Items[key];
        }
        #endregion
    }

    [CollectionAttribute(typeof(SuffixTitles))]
    public class SuffixTitle : XmlReferenceObject<string>
    {
        #region Domain properties
        #endregion

        #region Localized properties
        /// <summary>
        /// Maps a culture name to suffix text; "" holds the neutral entry.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public SuffixTitle(string refId) : base(refId)
        { }

        #region Localized properties
        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Localized accessors
        /// <summary>
        /// Fallback only happens when the lookup leaves value null, so an empty string stored for a
        /// culture is returned as it is.
        /// </summary>
        public string get_Name(string culture)
        {
            string value;

            // default culture is neutral
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out value);
                return value;
            }

            _Name.TryGetValue(culture, out value);
            // fall back to neutral
            if (value == null)
            {
                _Name.TryGetValue("", out value);
            }

            return value;
        }

        public void set_Name(string culture, string value)
        {
            // Adds or overwrites the text for one culture.
            _Name[culture] = value;
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
