/*
 * Defines two fixed cover styles, WholeLife and Term, keyed by string with the same label under
 * the default and "af-ZA" cultures. The private constructor adds both, and Items builds that list
 * on first read and reuses it. The two named properties fetch an entry by id. CoverStyle resolves
 * its label from the current thread's culture through get_Name, and ToString returns that label.
 */
using System.Threading;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class CoverStyles : ReferenceObjectList<CoverStyle, string>
    {

        public const string id_WholeLife = "WholeLife";
        public const string id_Term = "Term";


        private static CoverStyles _default;

        private CoverStyles()
        {
            CoverStyle instance = new CoverStyle(id_WholeLife);
            // The label "Whole-Life" differs from the id "WholeLife", while Term's label is the id
            // constant itself.
            instance.set_Name("", "Whole-Life");
            instance.set_Name("af-ZA", "Whole-Life");
            InnerList.Add(instance);
            instance = new CoverStyle(id_Term);
            instance.set_Name("", id_Term);
            instance.set_Name("af-ZA", id_Term);
            InnerList.Add(instance);
        }

        public static CoverStyles Items
        {
            get
            {
                if (_default == null) {
                    _default = new CoverStyles();
                }
                return _default;
            }
        }


        public static CoverStyle WholeLife
        {
            get { return Items[id_WholeLife]; }
        }


        public static CoverStyle Term
        {
            get { return Items[id_Term]; }
        }

    }

    [Collection(typeof(CoverStyles))]
    public class CoverStyle : XmlReferenceObject<string> 
    {

        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        public CoverStyle(string refId) : base(refId) {}


        public string Name
        {
            get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
        }


        /// <summary>
        /// "en-ZA" reads only the "" entry. Other cultures fall back to "" when they have no entry,
        /// so under "en-US" Term reads "Term".
        /// </summary>
        public string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA") {
                _Name.TryGetValue("", out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (value == null) {
                _Name.TryGetValue("", out value);
            }
            return value;
        }

        public void set_Name(string culture, string value)
        {
            // Replaces any earlier label for that culture.
            _Name[culture] = value;
        }


        public override string ToString()
        {
            return Name;
        }

    }

}
