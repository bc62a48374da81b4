/*
 * Holds the fixed set of phase-in options, from Direct at zero months up to twelve months in steps
 * of three. The private constructor fills the list, and Items builds the one shared instance on
 * first use. The named static accessors and GetItem look entries up by the id constants.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    public class PhaseIns : ReferenceObjectList<PhaseIn, string>
    {

        #region Attributes
        /// <summary>
        /// This is the shared instance. It stays null until Items is first read.
        /// </summary>
        static PhaseIns _default;
        public const string id_Direct = "Direct";
        /// <summary>
        /// These id values begin with a digit. The constants carry a double underscore, and the
        /// matching accessors are named _3Months and so on.
        /// </summary>
        public const string id__3Months = "3Months";
        public const string id__6Months = "6Months";
        public const string id__9Months = "9Months";
        public const string id__12Months = "12Months";
        #endregion Attributes

        #region Constructor

        private PhaseIns()
        {
            {
                PhaseIn direct = new PhaseIn(id_Direct);
                // The default name reuses the id constant, so Direct's default name is the text
                // "Direct".
                direct.set_Name("", id_Direct);
                direct.set_Name("af-ZA", "Direk");
                // In every entry NumberOfMonths matches the number in its id, and Direct is set to
                // 0.
                direct.NumberOfMonths = 0;
                InnerList.Add(direct);

                PhaseIn threeMonths = new PhaseIn(id__3Months);
                threeMonths.set_Name("", "3 Months");
                threeMonths.set_Name("af-ZA", "3 Maande");
                threeMonths.NumberOfMonths = 3;
                InnerList.Add(threeMonths);

                PhaseIn sixMonths = new PhaseIn(id__6Months);
                sixMonths.set_Name("", "6 Months");
                sixMonths.set_Name("af-ZA", "6 Maande");
                sixMonths.NumberOfMonths = 6;
                InnerList.Add(sixMonths);

                PhaseIn nineMonths = new PhaseIn(id__9Months);
                nineMonths.set_Name("", "9 Months");
                nineMonths.set_Name("af-ZA", "9 Maande");
                nineMonths.NumberOfMonths = 9;
                InnerList.Add(nineMonths);

                PhaseIn twelveMonths = new PhaseIn(id__12Months);
                twelveMonths.set_Name("", "12 Months");
                twelveMonths.set_Name("af-ZA", "12 Maande");
                twelveMonths.NumberOfMonths = 12;
                InnerList.Add(twelveMonths);
            }
        }

        #endregion Constructor

        #region Get Methods

        public static PhaseIns Items
        {
            // The null-coalescing assignment builds the list only when none is stored yet. After
            // that it returns the stored list.
            get { return _default ?? (_default = new PhaseIns()); }
        }
        public static PhaseIn Direct
        {
            get { return Items[id_Direct]; }
        }

        public static PhaseIn _3Months
        {
            get { return Items[id__3Months]; }
        }

        public static PhaseIn _6Months
        {
            get { return Items[id__6Months]; }
        }

        public static PhaseIn _9Months
        {
            get { return Items[id__9Months]; }
        }

        public static PhaseIn _12Months
        {
            get { return Items[id__12Months]; }
        }
        /// <summary>
        /// Takes an id such as "6Months" and returns the entry whose NumberOfMonths is 6.
        /// </summary>
        public static PhaseIn GetItem(string key)
        {
            return Items[key];
        }

        #endregion Get Methods

    }
}
