/*
 * Builds the fixed list of nine sources of money on the first read of Items, and keeps that
 * instance for later reads. Each entry is created with its id constant and given one name under
 * both the empty culture and af-ZA. It is then appended to InnerList, so the Add order is the list
 * order. The static properties and GetItem look entries up through the list's indexer with the
 * same constants used at construction.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class SourceOfMonies : ReferenceObjectList<SourceOfMoney, string>
    {
        /// <summary>
        /// Each constant is both the refId given to its SourceOfMoney and the key its static
        /// property asks Items for. Renaming one changes both together.
        /// </summary>
        public const string id_Voluntary = "Voluntary";
        public const string id_RA = "RA";
        public const string id_Pension = "Pension";
        public const string id_Provident = "Provident";
        public const string id_Dir135 = "Dir135";
        public const string id_GCF = "GCF";
        public const string id_FlexiConv = "FlexiConv";
        public const string id_FlexiRA = "FlexiRA";
        public const string id_Transfer = "Transfer";
        
        private static SourceOfMonies _default;

        private SourceOfMonies()
        {
            //SourceOfMoney
            SourceOfMoney _SourceOfMoney = new SourceOfMoney(id_Voluntary);
            // The empty-key name is the fallback for every culture, and en-ZA always reads it. The
            // af-ZA name repeats the English text for every entry here.
            _SourceOfMoney.set_Name("", "Voluntary");
            _SourceOfMoney.set_Name("af-ZA", "Voluntary");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_RA);
            _SourceOfMoney.set_Name("", "Retirement Annuity");
            _SourceOfMoney.set_Name("af-ZA", "Retirement Annuity");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_Pension);
            _SourceOfMoney.set_Name("", "Pension Fund");
            _SourceOfMoney.set_Name("af-ZA", "Pension Fund");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_Provident);
            _SourceOfMoney.set_Name("", "Provident Fund");
            _SourceOfMoney.set_Name("af-ZA", "Provident Fund");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_Dir135);
            _SourceOfMoney.set_Name("", "Directive 135 transfer from external company");
            _SourceOfMoney.set_Name("af-ZA", "Directive 135 transfer from external company");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_GCF);
            _SourceOfMoney.set_Name("", "Guaranteed Capital Fund");
            _SourceOfMoney.set_Name("af-ZA", "Guaranteed Capital Fund");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_FlexiConv);
            _SourceOfMoney.set_Name("", "Flexi Conventional Policy");
            _SourceOfMoney.set_Name("af-ZA", "Flexi Conventional Policy");

            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_FlexiRA);
            _SourceOfMoney.set_Name("", "Flexi Retirement Annuity");
            _SourceOfMoney.set_Name("af-ZA", "Flexi Retirement Annuity");
        
            // A newly added source needs an id constant, a block here, and a shortcut property
            // below. Without the block, the shortcut's lookup has nothing stored under that id.
            InnerList.Add(_SourceOfMoney);

            //SourceOfMoney
            _SourceOfMoney = new SourceOfMoney(id_Transfer);
            _SourceOfMoney.set_Name("", "Transfer");
            _SourceOfMoney.set_Name("af-ZA", "Transfer");
            
            InnerList.Add(_SourceOfMoney);

        }

        /// <summary>
        /// The first read runs the private constructor. Later reads return the same instance, so
        /// all callers share one set of SourceOfMoney objects.
        /// </summary>
        public static SourceOfMonies Items
        {
            get 
            {
                if ((_default == null))
                {
                    _default = new SourceOfMonies();
                }
                
                return _default; 
            }
        }

        /// <summary>
        /// Each shortcut reads Items, so using any of them builds the whole list.
        /// </summary>
        public static SourceOfMoney Voluntary { get { return Items[id_Voluntary]; } }
        public static SourceOfMoney RA { get { return Items[id_RA]; } }
        public static SourceOfMoney Pension { get { return Items[id_Pension]; } }
        public static SourceOfMoney Provident { get { return Items[id_Provident]; } }
        public static SourceOfMoney Dir135 { get { return Items[id_Dir135]; } }
        public static SourceOfMoney GCF { get { return Items[id_GCF]; } }
        public static SourceOfMoney FlexiConv { get { return Items[id_FlexiConv]; } }
        public static SourceOfMoney FlexiRA { get { return Items[id_FlexiRA]; } }
        public static SourceOfMoney Transfer { get { return Items[id_Transfer]; } }
        
        /// <summary>
        /// Same lookup as the shortcuts, for a key that is only known at run time.
        /// </summary>
        public static SourceOfMoney GetItem(string key)
        {
            return Items[key];
        }
    }
}
