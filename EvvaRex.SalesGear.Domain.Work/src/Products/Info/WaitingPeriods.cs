/*
 * Builds the fixed list of six waiting periods on the first read of Items, and returns the same
 * instance after that. Each entry is created with its id constant, named the same under the empty
 * culture and af-ZA, and added to InnerList in the order shown. The static properties look entries
 * up with those same constants.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class WaitingPeriods : ReferenceObjectList<WaitingPeriod, string>
    {
        public const string id_Na = "Na";
        /// <summary>
        /// A C# identifier cannot start with a digit, so ids such as "7Day" are held in constants
        /// named id__7Day. The matching properties are named _7Day and so on.
        /// </summary>
        public const string id__7Day = "7Day";
        public const string id__1Month = "1Month";
        public const string id__3Month = "3Month";
        public const string id__6Month = "6Month";
        public const string id__24Month = "24Month";
        
        private static WaitingPeriods _default;

        private WaitingPeriods()
        {
            //WaitingPeriod
            WaitingPeriod _WaitingPeriod = new WaitingPeriod(id_Na);
            _WaitingPeriod.set_Name("","Na");
            _WaitingPeriod.set_Name("af-ZA", "Na");

            InnerList.Add(_WaitingPeriod);

            //WaitingPeriod
            _WaitingPeriod = new WaitingPeriod(id__7Day);
            // The same English text is stored for af-ZA, so every culture shows "7 Day".
            _WaitingPeriod.set_Name("", "7 Day");
            _WaitingPeriod.set_Name("af-ZA", "7 Day");

            InnerList.Add(_WaitingPeriod);

            //WaitingPeriod
            _WaitingPeriod = new WaitingPeriod(id__1Month);
            _WaitingPeriod.set_Name("", "1 Month");
            _WaitingPeriod.set_Name("af-ZA", "1 Month");

            InnerList.Add(_WaitingPeriod);

            //WaitingPeriod
            _WaitingPeriod = new WaitingPeriod(id__3Month);
            _WaitingPeriod.set_Name("", "3 Months");
            _WaitingPeriod.set_Name("af-ZA", "3 Months");

            InnerList.Add(_WaitingPeriod);

            //WaitingPeriod
            _WaitingPeriod = new WaitingPeriod(id__6Month);
            _WaitingPeriod.set_Name("", "6 Months");
            _WaitingPeriod.set_Name("af-ZA", "6 Months");

            InnerList.Add(_WaitingPeriod);

            //WaitingPeriod
            _WaitingPeriod = new WaitingPeriod(id__24Month);
            _WaitingPeriod.set_Name("", "24 Months");
            _WaitingPeriod.set_Name("af-ZA", "24 Months");
            
            InnerList.Add(_WaitingPeriod);

        }

        /// <summary>
        /// The list is built on the first read and reused for every later read.
        /// </summary>
        public static WaitingPeriods Items
        {
            get 
            {
                if ((_default == null))
                {
                    _default = new WaitingPeriods();
                }
                
                return _default; 
            }
        }

        /// <summary>
        /// Each shortcut reads Items first, so the first one used builds the whole list.
        /// </summary>
        public static WaitingPeriod Na { get { return Items[id_Na]; } }
        public static WaitingPeriod _7Day { get { return Items[id__7Day]; } }
        public static WaitingPeriod _1Month { get { return Items[id__1Month]; } }
        public static WaitingPeriod _3Month { get { return Items[id__3Month]; } }
        public static WaitingPeriod _6Month { get { return Items[id__6Month]; } }
        public static WaitingPeriod _24Month { get { return Items[id__24Month]; } }
        
        /// <summary>
        /// Same lookup as the shortcuts, for a key that is only known at run time.
        /// </summary>
        public static WaitingPeriod GetItem(string key)
        {
            return Items[key];
        }
    }
}
