/*
 * Provides a fixed list of three fund redistribution choices keyed by string id, each with a
 * default name and an af-ZA name. Items creates the list the first time it is read and keeps it in
 * a static field. The named accessors and GetItem then return the same shared objects. Name
 * follows the calling thread's culture: en-ZA reads the default name directly, and other cultures
 * fall back to it when they have no entry.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    using System.Collections.Generic;
    using System.Threading;
    using Unity;
    using EvvaRex.SalesGear.Core;

    public class FundRedistributions : ReferenceObjectList<FundRedistribution, string>
    {
        #region ID's
        public const string id_NA = "NA";
        public const string id_CMA = "CMA";
        public const string id_OriginatingFunds = "OriginatingFunds";
        #endregion

        private static FundRedistributions _default;

        /// <summary>
        /// Private, so Items is the only place instances of this list are created.
        /// </summary>
        private FundRedistributions()
        {
            FundRedistribution rec;

            rec = new FundRedistribution(id_NA) { }; rec.set_Name("", "Not Applicable"); rec.set_Name("af-ZA", "Nie van Toepassing"); InnerList.Add(rec);
            rec = new FundRedistribution(id_CMA) { }; rec.set_Name("", "Cash Management Account (CMA)"); rec.set_Name("af-ZA", "Kontantbestuursrekening (KBR)"); InnerList.Add(rec);
            rec = new FundRedistribution(id_OriginatingFunds) { }; rec.set_Name("", "The funds from which they originated"); rec.set_Name("af-ZA", "Uit die oorspronklike fondse waarin dit belê is"); InnerList.Add(rec);
        }

        public static FundRedistributions Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new FundRedistributions();
                }
                return _default;
            }
        }

        public static FundRedistribution NA { get { return Items[id_NA]; } }
        public static FundRedistribution CMA { get { return Items[id_CMA]; } }
        public static FundRedistribution OriginatingFunds { get { return Items[id_OriginatingFunds]; } }
        /// <summary>
        /// Lookup by raw id, for example GetItem("CMA") returns the same object as CMA.
        /// </summary>
        public static FundRedistribution GetItem(string key)
        {
            return Items[key];
        }
    }


    [Collection(typeof(FundRedistributions))]
    public class FundRedistribution : XmlReferenceObject<string>
    {
        #region Name
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name { get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); } }

        /// <summary>
        /// For example "af-ZA" on CMA gives "Kontantbestuursrekening (KBR)", while an unlisted
        /// culture returns "Cash Management Account (CMA)".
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
        internal void set_Name(string culture, string value) { _Name[culture] = value; }
        #endregion

        public FundRedistribution() { }
        public FundRedistribution(string refId) : base(refId) { }

        public override string ToString()
        {
            return Name;
        }
    }
}
