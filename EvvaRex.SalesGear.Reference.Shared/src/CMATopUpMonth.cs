/*
 * Defines a fixed list of three top-up month reference items keyed by string id, each with display
 * names per culture. The list constructor is private, so the only instance comes from Items, which
 * builds it on first read and returns the same one afterwards. The named static properties and
 * GetItem all look up through Items. Each item keeps its names in a culture-keyed dictionary and
 * resolves Name from the current thread's culture.
 */
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Reference.Shared
{
    using EvvaRex.SalesGear.Core;
    
    public class CMATopUpMonths : ReferenceObjectList<CMATopUpMonth, string>
    {
        public const string id_NA = "NA";
        public const string id_Month1 = "Month1";
        public const string id_Month12 = "Month12";

        /// <summary>
        /// Cached single instance; null until Items is first read.
        /// </summary>
        private static CMATopUpMonths _default;
        private CMATopUpMonths()
            : base()
        {
            CMATopUpMonth refobj;

            //Not Applicable
            refobj = new CMATopUpMonth(id_NA);
            // The empty-string key holds the neutral name that get_Name falls back to, and the
            // only one en-ZA ever reads.
            refobj.set_Name("", "Not Applicable");
            refobj.set_Name("af-ZA", "Not Applicable");
            this.InnerList.Add(refobj);

            //1 Month
            refobj = new CMATopUpMonth(id_Month1);
            refobj.set_Name("", "1 Month");
            refobj.set_Name("af-ZA", "1 Month");
            this.InnerList.Add(refobj);

            //12 Months
            refobj = new CMATopUpMonth(id_Month12);
            refobj.set_Name("", "12 Months");
            refobj.set_Name("af-ZA", "12 Months");
            this.InnerList.Add(refobj);

        }

        public static CMATopUpMonths Items
        {
            get
            {
                if (_default == null) _default = new CMATopUpMonths();
                return _default;
            }
        }


        public static CMATopUpMonth NA
        {
            get { return Items[id_NA]; }
        }

        public static CMATopUpMonth Month1
        {
            get { return Items[id_Month1]; }
        }

        public static CMATopUpMonth Month12
        {
            get { return Items[id_Month12]; }
        }

        public static new CMATopUpMonth GetItem(string key)
        {
            return Items[key];
        }

    }

    [CollectionAttribute(typeof(CMATopUpMonths))]
    public class CMATopUpMonth : XmlReferenceObject<string> 
    {
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();
        public CMATopUpMonth() : base() { }
        public CMATopUpMonth(string refId) : base(refId) { }

        public string Name
        {
            get
            {
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        #region Collection Support
        /// <summary>
        /// en-ZA reads only the empty key; any other culture tries its own key first and then the
        /// empty key. For example, af-ZA finds its own entry, while en-US finds none and falls back
        /// to the neutral name. The result is null if neither key is present.
        /// </summary>
        internal string get_Name(string culture)
        {
            string val;

            if (culture == "en-ZA")
            {
                this._Name.TryGetValue("", out val);
            }
            else
            {
                this._Name.TryGetValue(culture, out val);
                if (val == null) { this._Name.TryGetValue("", out val); }
            }
            return val;
        }

        internal void set_Name(string culture, string value)
        {
            // Indexer assignment adds or overwrites, so setting a culture twice keeps the last
            // value.
            this._Name[culture] = value;
        }
        #endregion
        public override string ToString()
        {
            return this.Name;
        }

    }
}
