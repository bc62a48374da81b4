/*
 * Defines a fixed, lazily built list of two bilingual yes/no reference items, keyed "Yes" and
 * "No". Each item keeps display names per culture, with a fallback under the empty-string key.
 * Callers reach the items through the shared Items instance or its two static shortcuts.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    [Collection(typeof(OnBehalfOfMinors))]
    public class OnBehalfOfMinor : XmlReferenceObject<string>
    {
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        public OnBehalfOfMinor(string refId) : base(refId) { }

        #region Internationalization

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        /// <summary>
        /// Example: "af-ZA" gives "Ya", while "de-DE" has no entry and falls back to "Yes"; "en-ZA"
        /// skips straight to the fallback. The result is null if even the fallback is missing.
        /// </summary>
        public string get_Name(string culture)
        {
            string name;

            if (culture == "en-ZA")
            { _Name.TryGetValue(string.Empty, out name); return name; }

            _Name.TryGetValue(culture, out name); if (name == null) _Name.TryGetValue(string.Empty, out name);
            return name;
        }

        /// <summary>
        /// Overwrites any earlier name for the same culture; the empty-string culture is the
        /// fallback.
        /// </summary>
        public void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }

    public class OnBehalfOfMinors : ReferenceObjectList<OnBehalfOfMinor, string>
    {
        public const string id_Yes       = "Yes";
        public const string id_No        = "No";
        
        private static OnBehalfOfMinors _default;

        private OnBehalfOfMinors()
        {

            var item = new OnBehalfOfMinor(id_Yes);
            item.set_Name(string.Empty, id_Yes);
            item.set_Name("af-ZA", "Ya");
            this.InnerList.Add(item);

            item = new OnBehalfOfMinor(id_No);
            item.set_Name(string.Empty, id_No);
            item.set_Name("af-ZA", "Nee");
            this.InnerList.Add(item);
        }

        public static OnBehalfOfMinors Items
        {
            get
            {
                // Built once on first access; later calls reuse the same instance.
                if (_default == null)
                    _default = new OnBehalfOfMinors();

                return _default;
            }
        }

        #region Convenience Accessors

        public static OnBehalfOfMinor WholeLife
        {
            get
            { return Items[id_Yes]; }
        }
        public static OnBehalfOfMinor Term
        {
            get
            { return Items[id_No]; }
        }

        #endregion
    }
}
