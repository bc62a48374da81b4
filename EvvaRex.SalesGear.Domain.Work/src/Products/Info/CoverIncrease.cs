/*
 * Defines fourteen fixed cover-increase options keyed by string: Level, Perc1 to Perc10, CPI,
 * ZARUSD and ZARGBP. The private constructor adds them in that order and gives each identical text
 * under the default and "af-ZA" cultures. Items builds the list once on first read and reuses it,
 * and each named static property fetches one entry by its id constant. CoverIncrease stores
 * per-culture names and resolves Name, which ToString returns, against the current thread's
 * culture.
 */
using System.Threading;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class CoverIncreases : ReferenceObjectList<CoverIncrease, string>
    {

        /// <summary>
        /// Each constant keys one constructor entry and one named accessor, so adding an option
        /// means adding all three in step.
        /// </summary>
        public const string id_Level = "Level";
        public const string id_Perc1 = "Perc1";
        public const string id_Perc2 = "Perc2";
        public const string id_Perc3 = "Perc3";
        public const string id_Perc4 = "Perc4";
        public const string id_Perc5 = "Perc5";
        public const string id_Perc6 = "Perc6";
        public const string id_Perc7 = "Perc7";
        public const string id_Perc8 = "Perc8";
        public const string id_Perc9 = "Perc9";
        public const string id_Perc10 = "Perc10";
        public const string id_CPI = "CPI";
        public const string id_ZARUSD = "ZARUSD";
        public const string id_ZARGBP = "ZARGBP";


        private static CoverIncreases _default;

        private CoverIncreases()
        {
            CoverIncrease instance = new CoverIncrease(id_Level);
            // Level's label is its id constant, so renaming id_Level also changes the text shown.
            instance.set_Name("", id_Level);
            instance.set_Name("af-ZA", id_Level);
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc1);
            // PercN entries are labelled "N%"; for example, Perc7 shows "7%". Nothing in the entry
            // stores the rate as a number, only as this text.
            instance.set_Name("", "1%");
            instance.set_Name("af-ZA", "1%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc2);
            instance.set_Name("", "2%");
            instance.set_Name("af-ZA", "2%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc3);
            instance.set_Name("", "3%");
            instance.set_Name("af-ZA", "3%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc4);
            instance.set_Name("", "4%");
            instance.set_Name("af-ZA", "4%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc5);
            instance.set_Name("", "5%");
            instance.set_Name("af-ZA", "5%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc6);
            instance.set_Name("", "6%");
            instance.set_Name("af-ZA", "6%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc7);
            instance.set_Name("", "7%");
            instance.set_Name("af-ZA", "7%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc8);
            instance.set_Name("", "8%");
            instance.set_Name("af-ZA", "8%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc9);
            instance.set_Name("", "9%");
            instance.set_Name("af-ZA", "9%");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_Perc10);
            instance.set_Name("", "10%");
            instance.set_Name("af-ZA", "10%");
            InnerList.Add(instance);
            // The last three options use descriptive labels rather than a percentage, and the same
            // English text is set for "af-ZA".
            instance = new CoverIncrease(id_CPI);
            instance.set_Name("", "SA inflation-linked");
            instance.set_Name("af-ZA", "SA inflation-linked");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_ZARUSD);
            instance.set_Name("", "R/US$");
            instance.set_Name("af-ZA", "R/US$");
            InnerList.Add(instance);
            instance = new CoverIncrease(id_ZARGBP);
            // The label contains the non-ASCII "£" sign, so the source file's encoding must keep
            // that character intact for the text to display as written.
            instance.set_Name("", "R/GP£");
            instance.set_Name("af-ZA", "R/GP£");
            InnerList.Add(instance);
        }

        /// <summary>
        /// Built on first read; the same list is then returned to every caller.
        /// </summary>
        public static CoverIncreases Items
        {
            get
            {
                if (_default == null) {
                    _default = new CoverIncreases();
                }
                return _default;
            }
        }


        public static CoverIncrease Level
        {
            get { return Items[id_Level]; }
        }


        public static CoverIncrease Perc1
        {
            get { return Items[id_Perc1]; }
        }


        public static CoverIncrease Perc2
        {
            get { return Items[id_Perc2]; }
        }


        public static CoverIncrease Perc3
        {
            get { return Items[id_Perc3]; }
        }


        public static CoverIncrease Perc4
        {
            get { return Items[id_Perc4]; }
        }


        public static CoverIncrease Perc5
        {
            get { return Items[id_Perc5]; }
        }


        public static CoverIncrease Perc6
        {
            get { return Items[id_Perc6]; }
        }


        public static CoverIncrease Perc7
        {
            get { return Items[id_Perc7]; }
        }


        public static CoverIncrease Perc8
        {
            get { return Items[id_Perc8]; }
        }


        public static CoverIncrease Perc9
        {
            get { return Items[id_Perc9]; }
        }


        public static CoverIncrease Perc10
        {
            get { return Items[id_Perc10]; }
        }


        public static CoverIncrease CPI
        {
            get { return Items[id_CPI]; }
        }


        public static CoverIncrease ZARUSD
        {
            get { return Items[id_ZARUSD]; }
        }


        public static CoverIncrease ZARGBP
        {
            get { return Items[id_ZARGBP]; }
        }

    }

    [Collection(typeof(CoverIncreases))]
    public class CoverIncrease : XmlReferenceObject<string> 
    {

        /// <summary>
        /// Maps a culture name to a label. Every entry added by the constructor stores the same
        /// text under "" and "af-ZA".
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        public CoverIncrease(string refId) : base(refId) {}


        public string Name
        {
            // Looks up the label for the thread's culture at each read. Under any culture Perc3
            // gives "3%", since both of its entries hold that text and other cultures fall back to
            // "".
            get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
        }


        /// <summary>
        /// "en-ZA" reads only the "" entry. Other cultures use their own entry whenever the key
        /// exists, even if its text is empty, and otherwise fall back to "". The result is null
        /// only when that "" entry is also absent.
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
            // Replaces any earlier text for the culture. A null culture key makes the dictionary
            // throw ArgumentNullException.
            _Name[culture] = value;
        }


        public override string ToString()
        {
            // Returns the same text as Name, so string conversion shows the culture-resolved
            // label.
            return Name;
        }

    }

}
