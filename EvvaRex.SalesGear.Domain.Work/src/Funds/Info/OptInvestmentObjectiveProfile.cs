/*
 * Provides a fixed, in-memory list of six investment objective profiles keyed by int, each with
 * display text per culture. Items builds the list on its first read and caches it, and the static
 * accessors and GetItem all look profiles up through Items. A profile's Name depends on the
 * current thread's culture: en-ZA always reads the default entry stored under the empty key, and
 * any other culture tries its own entry first and falls back to that default.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    using System.Collections.Generic;
    using System.Threading;
    using EvvaRex.SalesGear.Core;

    public class OptInvestmentObjectiveProfiles : ReferenceObjectList<OptInvestmentObjectiveProfile, int>
    {
        #region IDs
        public const int id__1 = 1;
        public const int id__2 = 2;
        public const int id__3 = 3;
        public const int id__4 = 4;
        public const int id__5 = 5;
        public const int id__6 = 6;
        #endregion

        /// <summary>
        /// Created on the first read of Items and reused afterwards, so every lookup returns the
        /// same profile objects.
        /// </summary>
        private static OptInvestmentObjectiveProfiles _default;

        private OptInvestmentObjectiveProfiles()
        {
            OptInvestmentObjectiveProfile rec;

            rec = new OptInvestmentObjectiveProfile(id__1) { }; rec.set_Name("", "Enhanced Income"); rec.set_Name("af-ZA", "Verhoogde Inkomste"); InnerList.Add(rec);
            rec = new OptInvestmentObjectiveProfile(id__2) { }; rec.set_Name("", "Inflation plus 2-3%"); rec.set_Name("af-ZA", "Inflasie plus 2-3%"); InnerList.Add(rec);

            rec = new OptInvestmentObjectiveProfile(id__3) { }; rec.set_Name("", "Inflation plus 3-4%"); rec.set_Name("af-ZA", "Inflasie plus 3-4%"); InnerList.Add(rec);

            rec = new OptInvestmentObjectiveProfile(id__4) { }; rec.set_Name("", "Inflation plus 4-5%"); rec.set_Name("af-ZA", "Inflasie plus 4-5%"); InnerList.Add(rec);

            rec = new OptInvestmentObjectiveProfile(id__5) { }; rec.set_Name("", "Inflation plus 5-7%"); rec.set_Name("af-ZA", "Inflasie plus 5-7%"); InnerList.Add(rec);

            // Id 6 has only a default name, so under af-ZA get_Name falls back to the English
            // text.
            rec = new OptInvestmentObjectiveProfile(id__6) { }; rec.set_Name("", "Maximum Return"); InnerList.Add(rec);
        }

        public static OptInvestmentObjectiveProfiles Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new OptInvestmentObjectiveProfiles();
                }
                return _default;
            }
        }

        public static OptInvestmentObjectiveProfile _1 { get { return Items[id__1]; } }
        public static OptInvestmentObjectiveProfile _2 { get { return Items[id__2]; } }
        public static OptInvestmentObjectiveProfile _3 { get { return Items[id__3]; } }
        public static OptInvestmentObjectiveProfile _4 { get { return Items[id__4]; } }
        public static OptInvestmentObjectiveProfile _5 { get { return Items[id__5]; } }

        /// <summary>
        /// Looks up any key through the shared list, for example GetItem(3) returns the same object
        /// as _3.
        /// </summary>
        public static OptInvestmentObjectiveProfile GetItem(int key)
        {
            return Items[key];
        }
    }

    [Collection(typeof(OptInvestmentObjectiveProfiles))]
    public class OptInvestmentObjectiveProfile : XmlReferenceObject<int>
    {
        #region Name
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// Read on each access, so one profile can show different text on threads with different
        /// cultures.
        /// </summary>
        public string Name { get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); } }

        /// <summary>
        /// For id 1, "af-ZA" gives "Verhoogde Inkomste", while "de-DE" has no entry and falls back
        /// to "Enhanced Income". The result is null when even the default entry is missing.
        /// </summary>
        internal string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (value == null)
            {
                _Name.TryGetValue("", out value);
            }
            return value;
        }
        /// <summary>
        /// Overwrites any earlier text stored for the same culture.
        /// </summary>
        internal void set_Name(string culture, string value) { _Name[culture] = value; }
        #endregion

        public OptInvestmentObjectiveProfile() { }
        public OptInvestmentObjectiveProfile(int refId) : base(refId) { }

        /// <summary>
        /// Returns text for the current culture, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
