/*
 * Provides a two-entry list, built on first use, that maps a bool key to a smoker description with
 * neutral and Afrikaans texts. Items constructs the SmokerStatusses instance on first read. True,
 * False and GetItem look entries up by bool, so a stored flag becomes display text through
 * GetItem(flag).ToString().
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class SmokerStatusses : ReferenceObjectList<SmokerStatus, bool>
    {
        /// <summary>
        /// These match the bool literals the constructor and the True and False properties use as
        /// keys.
        /// </summary>
        public const bool id_True = true;
        public const bool id_False = false;

        #region singleton

        /// <summary>
        /// Null until Items is first read.
        /// </summary>
        private static SmokerStatusses _default;
        private SmokerStatusses()
        {
            // true maps to "Smoker" and false to "Non-smoker". A bool has only these two values,
            // so the two entries cover every possible key.
            SmokerStatus item = new SmokerStatus(true);
            item.set_Description("", "Smoker");
            item.set_Description("af-ZA", "Roker");
            InnerList.Add(item);

            item = new SmokerStatus(false);
            item.set_Description("", "Non-smoker");
            item.set_Description("af-ZA", "Nie-roker");
            InnerList.Add(item);
        }

        /// <summary>
        /// Built on the first read and cached for later reads.
        /// </summary>
        public static SmokerStatusses Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new SmokerStatusses();
                }
                return _default;
            }
        }

        public static SmokerStatus True
        {
            get
            {
                return SmokerStatusses.Items[true];
            }
        }

        public static SmokerStatus False
        {
            get
            {
                return SmokerStatusses.Items[false];
            }
        }

        /// <summary>
        /// Return a SmokerStatus based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The SmokerStatus with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static SmokerStatus GetItem(bool key)
        {
            // Example: GetItem(false) displays "Nie-roker" under the "af-ZA" culture and
            // "Non-smoker" under "en-ZA".
            return Items[key];
        }
        #endregion
    }

    [CollectionAttribute(typeof(SmokerStatusses))]
    public class SmokerStatus : XmlReferenceObject<bool>
    {
        #region Domain properties
        #endregion

        #region Localized properties
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        public SmokerStatus(bool refId) : base(refId)
        { }

        #region Localized properties
        public string Description
        {
            get { return get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Localized accessors
        /// <summary>
        /// "en-ZA" reads the neutral entry directly; other cultures fall back to it when they have
        /// no entry of their own.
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
            _Description[culture] = value;
        }
        #endregion

        public override string ToString()
        {
            // The text depends on the culture, e.g. "Roker" for the true entry under "af-ZA".
            return Description;
        }
    }
}
