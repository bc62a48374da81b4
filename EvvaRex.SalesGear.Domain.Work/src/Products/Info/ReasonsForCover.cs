/*
 * Builds the fixed list of six reasons for cover on the first read of Items, and returns the same
 * instance afterwards. Each entry is created with its id constant, given the same text for the
 * empty culture and for af-ZA, and added to InnerList in the order shown. The static properties
 * fetch entries through the list's indexer with those same constants. Reason has no display order,
 * so the order of the Add calls is the only ordering here.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class ReasonsForCover : ReferenceObjectList<Reason, string>
    {
        /// <summary>
        /// WaitingPeriods also has an id_Na with the same text. The two live in separate lists, so
        /// each lookup stays within its own type.
        /// </summary>
        public const string id_Na = "Na";
        public const string id_BusContingency = "BusContingency";
        public const string id_BuySell = "BuySell";
        public const string id_Keyperson = "Keyperson";
        public const string id_Personal = "Personal";
        public const string id_BusOverheads = "BusOverheads";
        
        private static ReasonsForCover _default;

        private ReasonsForCover()
        {
            //Reason
            Reason _Reason = new Reason(id_Na);
            // For every reason the af-ZA name equals the English one, so both cultures show the
            // same text. A translation would go in the second set_Name call of each entry.
            _Reason.set_Name("","Na");
            _Reason.set_Name("af-ZA", "Na");
            
            InnerList.Add(_Reason);

            //Reason
            _Reason = new Reason(id_BusContingency);
            _Reason.set_Name("", "Business Contingency");
            _Reason.set_Name("af-ZA", "Business Contingency");
            
            InnerList.Add(_Reason);

            //Reason
            _Reason = new Reason(id_BuySell);
            _Reason.set_Name("", "Buy and Sell");
            _Reason.set_Name("af-ZA", "Buy and Sell");
            
            InnerList.Add(_Reason);

            //Reason
            _Reason = new Reason(id_Keyperson);
            _Reason.set_Name("", "Keyperson");
            _Reason.set_Name("af-ZA", "Keyperson");
            
            InnerList.Add(_Reason);

            //Reason
            _Reason = new Reason(id_Personal);
            _Reason.set_Name("", "Personal");
            _Reason.set_Name("af-ZA", "Personal");
            
            InnerList.Add(_Reason);

            //Reason
            _Reason = new Reason(id_BusOverheads);
            _Reason.set_Name("", "Business Overheads");
            _Reason.set_Name("af-ZA", "Business Overheads");
            
            InnerList.Add(_Reason);

        }

        public static ReasonsForCover Items
        {
            get 
            {
                if ((_default == null))
                {
                    // The constructor is private, so this is the only place an instance is made.
                    _default = new ReasonsForCover();
                }
                
                return _default; 
            }
        }

        /// <summary>
        /// Every shortcut reads Items first, so touching any one of them builds the full list.
        /// </summary>
        public static Reason Na { get { return Items[id_Na]; } }
        public static Reason BusContingency { get { return Items[id_BusContingency]; } }
        public static Reason BuySell { get { return Items[id_BuySell]; } }
        public static Reason Keyperson { get { return Items[id_Keyperson]; } }
        public static Reason Personal { get { return Items[id_Personal]; } }
        public static Reason BusOverheads { get { return Items[id_BusOverheads]; } }
    }
}
