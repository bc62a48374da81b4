/*
 * Builds the fixed list of twelve product subcategories. Each has an English name under the empty
 * culture key, an af-ZA name and a display order. The private constructor runs on the first read
 * of Items and fills InnerList in the order shown; later reads return that same instance. Each
 * entry is created with its id constant as refId, and the static properties and GetItem look
 * entries up through the list's string indexer with those same constants.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class ProductSubCategories : ReferenceObjectList<ProductSubCategory, string>
    {
        /// <summary>
        /// Each constant serves twice: as the refId of the entry built in the constructor, and as
        /// the key its static property asks Items for. Changing one changes both, and any stored
        /// text equal to the old id no longer names this entry.
        /// </summary>
        public const string id_FCash = "FCash";
        public const string id_DiscLISP = "DiscLISP";
        public const string id_DiscLIFE = "DiscLIFE";
        public const string id_PreRet = "PreRet";
        public const string id_PostRet = "PostRet";
        public const string id_Death = "Death";
        public const string id_Disability = "Disability";
        public const string id_FutureCover = "FutureCover";
        public const string id_MaxTransfers = "MaxTransfers";
        public const string id_Trauma = "Trauma";
        public const string id_EldaLixLISP = "EldaLixLISP";
        public const string id_EldaLixLIFE = "EldaLixLIFE";
        
        /// <summary>
        /// Null until the first read of Items.
        /// </summary>
        private static ProductSubCategories _default;

        private ProductSubCategories()
        {
            //ProductSubCategory
            ProductSubCategory _ProductSubCategory = new ProductSubCategory(id_FCash);
            // The empty-string culture holds the fallback name. ProductSubCategory.get_Name
            // returns it for en-ZA and for any culture without an entry of its own.
            _ProductSubCategory.set_Name("","FCash");
            _ProductSubCategory.set_Name("af-ZA", "Flexi Cash");
            // Display orders repeat across entries: FCash, DiscLISP and DiscLIFE all have 1, and
            // PreRet has 2. Sorting by DisplayOrder alone therefore leaves ties.
            _ProductSubCategory.DisplayOrder = 1;
            
            // Entries are added in the order written, which fixes their order in InnerList.
            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_DiscLISP);
            _ProductSubCategory.set_Name("","LISP: Discretionary Investment");
            _ProductSubCategory.set_Name("af-ZA", "LISP: Diskresionkre Belegging");
            _ProductSubCategory.DisplayOrder = 1;
            
            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_DiscLIFE);
            _ProductSubCategory.set_Name("","LIFE: Discretionary Investment");
            _ProductSubCategory.set_Name("af-ZA", "LIFE: Diskresionkre Belegging");
            _ProductSubCategory.DisplayOrder = 1;

            InnerList.Add(_ProductSubCategory);


            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_PreRet);
            _ProductSubCategory.set_Name("", "Pre-retirement");
            _ProductSubCategory.set_Name("af-ZA", "Voor Aftrede");
            _ProductSubCategory.DisplayOrder = 2;

            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_PostRet);
            _ProductSubCategory.set_Name("", "Post-retirement");
            _ProductSubCategory.set_Name("af-ZA", "Na Aftrede");
            _ProductSubCategory.DisplayOrder = 3;

            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_Death);
            _ProductSubCategory.set_Name("", "Death");
            _ProductSubCategory.set_Name("af-ZA", "Dood");
            _ProductSubCategory.DisplayOrder = 1;

            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_Disability);
            _ProductSubCategory.set_Name("", "Disability");
            _ProductSubCategory.set_Name("af-ZA", "Ongeskiktheid");
            _ProductSubCategory.DisplayOrder = 2;

            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_FutureCover);
            _ProductSubCategory.set_Name("", "Future Cover");
            _ProductSubCategory.set_Name("af-ZA", "Toekomstige Dekking");
            _ProductSubCategory.DisplayOrder = 2;
            
            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_MaxTransfers);
            _ProductSubCategory.set_Name("", "LIFE: Transfers");
            // The Afrikaans text here follows the English "LIFE: Transfers"; a change to either
            // name should check both.
            _ProductSubCategory.set_Name("af-ZA", "LIFE: Oordragte");
            _ProductSubCategory.DisplayOrder = 1;
            
            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_Trauma);
            _ProductSubCategory.set_Name("", "Trauma");
            _ProductSubCategory.set_Name("af-ZA", "Trauma");
            _ProductSubCategory.DisplayOrder = 2;

            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_EldaLixLISP);
            _ProductSubCategory.set_Name("", "LISP");
            _ProductSubCategory.set_Name("af-ZA", "LISP");
            _ProductSubCategory.DisplayOrder = 2;
            
            InnerList.Add(_ProductSubCategory);

            //ProductSubCategory
            _ProductSubCategory = new ProductSubCategory(id_EldaLixLIFE);
            _ProductSubCategory.set_Name("", "LIFE");
            _ProductSubCategory.set_Name("af-ZA", "LIFE");
            _ProductSubCategory.DisplayOrder = 1;
            
            InnerList.Add(_ProductSubCategory);

        }

        /// <summary>
        /// The list is built on the first read, and that same instance is returned after it.
        /// </summary>
        public static ProductSubCategories Items
        {
            get 
            {
                if ((_default == null))
                {
                    _default = new ProductSubCategories();
                }
                
                return _default; 
            }
        }

        /// <summary>
        /// Each shortcut goes through Items, so whichever shortcut is used first also builds the
        /// whole list.
        /// </summary>
        public static ProductSubCategory FCash { get { return Items[id_FCash]; } }
        public static ProductSubCategory DiscLISP { get { return Items[id_DiscLISP]; } }
        public static ProductSubCategory DiscLIFE { get { return Items[id_DiscLIFE]; } }
        public static ProductSubCategory PreRet { get { return Items[id_PreRet]; } }
        public static ProductSubCategory PostRet { get { return Items[id_PostRet]; } }
        public static ProductSubCategory Death { get { return Items[id_Death]; } }
        public static ProductSubCategory Disability { get { return Items[id_Disability]; } }
        public static ProductSubCategory FutureCover { get { return Items[id_FutureCover]; } }
        public static ProductSubCategory MaxTransfers { get { return Items[id_MaxTransfers]; } }
        public static ProductSubCategory Trauma { get { return Items[id_Trauma]; } }
        public static ProductSubCategory EldaLixLISP { get { return Items[id_EldaLixLISP]; } }
        public static ProductSubCategory EldaLixLIFE { get { return Items[id_EldaLixLIFE]; } }
        
        /// <summary>
        /// Does the same lookup as the named shortcuts, for a key that is only known at run time.
        /// </summary>
        public static ProductSubCategory GetItem(string key)
        {
            return Items[key];
        }
    }
}
