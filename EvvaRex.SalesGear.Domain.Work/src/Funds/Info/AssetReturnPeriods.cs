/*
 * Defines three return periods as id-keyed reference objects, each with per-culture names and an
 * integer Periods count, collected into a list that Items builds once on first read. Every af-ZA
 * name here is filled in. get_Name falls back to the default only when the culture has no entry at
 * all, not when the entry is empty.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    [Collection(typeof(AssetReturnPeriods))]
    public class AssetReturnPeriod : XmlReferenceObject<int>
    {
        int _Periods;
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public AssetReturnPeriod(int refId) : base(refId) { }

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        public string get_Name(string culture)
        {
            string name;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out name);
                return name;
            }

            // Only a null result triggers the fallback, so a culture stored as an empty string
            // returns empty text rather than the default. For example, set_Name("af-ZA", "") would
            // make Name blank under af-ZA.
            _Name.TryGetValue(culture, out name);
            if (name == null)
            {
                _Name.TryGetValue("", out name);
            }

            return name;
        }

        public void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Plain settable integer with no range check; the list sets it to 4, 12 and 20 for the
        /// one-, three- and five-year items.
        /// </summary>
        public int Periods
        {
            get { return _Periods; }
            set { _Periods = value; }
        }
    }

    public class AssetReturnPeriods : ReferenceObjectList<AssetReturnPeriod, int>
    {
        public const int id_OneYear = 1;
        public const int id_ThreeYear = 2;
        public const int id_FiveYear = 3;

        private static AssetReturnPeriods _default;

        /// <summary>
        /// Each item gets its names before its Periods value and is added to InnerList only after
        /// both are set.
        /// </summary>
        private AssetReturnPeriods()
        {
            AssetReturnPeriod info;

            info = new AssetReturnPeriod(id_OneYear);
            
            info.set_Name("", "One Year");
            info.set_Name("af-ZA", "Een Jaar");

            info.Periods = 4;
            InnerList.Add(info);

            info = new AssetReturnPeriod(id_ThreeYear);
            
            info.set_Name("", "Three Years");
            info.set_Name("af-ZA", "Drie Jare");

            info.Periods = 12;
            InnerList.Add(info);

            info = new AssetReturnPeriod(id_FiveYear);
            
            info.set_Name("", "Five Years");
            info.set_Name("af-ZA", "Vyf Jare");

            info.Periods = 20;
            InnerList.Add(info);
        }

        public new static AssetReturnPeriods Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new AssetReturnPeriods();
                }

                return _default;
            }
        }
        #region Public properties
        public static AssetReturnPeriod OneYear { get { return Items[id_OneYear]; } }

        public static AssetReturnPeriod ThreeYear { get { return Items[id_ThreeYear]; } }

        public static AssetReturnPeriod FiveYear { get { return Items[id_FiveYear]; } }
        #endregion
    }
}
