/*
 * Defines the contract group reference list: nine id-keyed items whose names are the same in the
 * default and af-ZA cultures. The private constructor creates them in a fixed order, and Items
 * builds that list on first read and returns the shared instance afterwards. The named static
 * properties and GetItem reach items by id through the base indexer. Name reads the current thread
 * culture through get_Name, which is internal here along with set_Name, so code outside this
 * assembly can read names only through Name and ToString.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    [Collection(typeof(ContractGroupTypes))]
    public class ContractGroupType : XmlReferenceObject<int>
    {
        /// <summary>
        /// Culture name to display text; the empty-string key is the default.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public ContractGroupType() { }

        public ContractGroupType(int refId) : base(refId) { }

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        internal string get_Name(string culture)
        {
            string name;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out name);
                return name;
            }

            _Name.TryGetValue(culture, out name);
            // Falls back only on null, so an empty stored name would be returned as is.
            if (name == null)
            {
                _Name.TryGetValue("", out name);
            }

            return name;
        }

        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ContractGroupTypes : ReferenceObjectList<ContractGroupType, int>
    {
        #region UNRZ-847
        /// <summary>
        /// Ids are neither contiguous nor declared in numeric order: the list uses 2, 3, 4, 10, 11,
        /// 12, 13, 14 and 16, with no item for 1, 5 to 9 or 15.
        /// </summary>
        public const int id_MAX = 11;
        public const int id_GLX = 3;
        public const int id_TELRIVIO = 4;
        public const int id_IF = 2;
        public const int id_GL = 10;
        public const int id_GLNAM = 13;
        public const int id_MAXNAM = 12;
        public const int id_UTSA = 14;
        public const int id_FC = 16;
        #endregion

        private static ContractGroupTypes _default;

        private ContractGroupTypes()
        {
            ContractGroupType info;

            // Items enter InnerList in this order (MAX, GLX, TELRIVIO, IF, then the rest), which
            // differs from id order.
            info = new ContractGroupType(id_MAX);
            
            info.set_Name("", "MAX");
            info.set_Name("af-ZA", "MAX");
            InnerList.Add(info);

            info = new ContractGroupType(id_GLX);
            
            info.set_Name("", "Dalrebex Capital");
            info.set_Name("af-ZA", "Dalrebex Capital");
            InnerList.Add(info);

            info = new ContractGroupType(id_TELRIVIO);
            
            info.set_Name("", "EvvaRex Invest");
            info.set_Name("af-ZA", "EvvaRex Invest");
            InnerList.Add(info);

            info = new ContractGroupType(id_IF);
            
            info.set_Name("", "Investment Frontiers");
            info.set_Name("af-ZA", "Investment Frontiers");
            InnerList.Add(info);

            #region UNRZ 847
            info = new ContractGroupType(id_GL);

            info.set_Name("", "GREENLIGHT");
            info.set_Name("af-ZA", "GREENLIGHT");
            InnerList.Add(info);

            info = new ContractGroupType(id_GLNAM);

            info.set_Name("", "GREENLIGHT Namibia");
            info.set_Name("af-ZA", "GREENLIGHT Namibia");
            InnerList.Add(info);

            info = new ContractGroupType(id_MAXNAM);

            info.set_Name("", "MAX Namibia");
            info.set_Name("af-ZA", "MAX Namibia");
            InnerList.Add(info);

            info = new ContractGroupType(id_UTSA);

            info.set_Name("", "Unit Trust");
            info.set_Name("af-ZA", "Unit Trust");
            InnerList.Add(info);

            info = new ContractGroupType(id_FC);

            // FC shares the display name of GLX, so Name and ToString cannot tell these two apart;
            // compare ids or instances instead.
            info.set_Name("", "Dalrebex Capital");
            info.set_Name("af-ZA", "Dalrebex Capital");
            InnerList.Add(info);
            #endregion
        }

        public new static ContractGroupTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new ContractGroupTypes();
                }

                return _default;
            }
        }

        #region Public properties
        /// <summary>
        /// Each shortcut reads Items, so whichever is touched first builds the whole list.
        /// </summary>
        public static ContractGroupType MAX { get { return Items[id_MAX]; } }

        public static ContractGroupType GLX { get { return Items[id_GLX]; } }

        public static ContractGroupType TELRIVIO { get { return Items[id_TELRIVIO]; } }

        public static ContractGroupType IF { get { return Items[id_IF]; } }

        #region UNRZ 847
        public static ContractGroupType GL { get { return Items[id_GL]; } }

        public static ContractGroupType GLNAM { get { return Items[id_GLNAM]; } }

        public static ContractGroupType MAXNAM { get { return Items[id_MAXNAM]; } }

        public static ContractGroupType UTSA { get { return Items[id_UTSA]; } }

        public static ContractGroupType FC { get { return Items[id_FC]; } }
        #endregion
        #endregion

        #region Public methods
        /// <summary>
        /// Accepts any int, not just the constants above; what happens for an id without an item
        /// depends on the base indexer.
        /// </summary>
        public static ContractGroupType GetItem(int key)
        {
            return Items[key];
        }
        #endregion
    }
}
