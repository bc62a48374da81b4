/*
 * Builds a fixed catalogue of five phone-number kinds, each with a sequential number and a neutral
 * and af-ZA name. The list is created on the first read of Items and kept in one shared instance;
 * the shortcut properties and GetItem all index into it by string id, so callers get the same
 * ContactNumberType objects.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info {
    public class ContactNumberTypes : ReferenceObjectList<ContactNumberType, string> {
        public const string id_Home = "Home";
        public const string id_Work = "Work";
        public const string id_WorkFax = "WorkFax";
        public const string id_Cellular = "Cellular";
        public const string id_Other = "Other";
        /// <summary>
        /// Stays null until Items is first read.
        /// </summary>
        private static ContactNumberTypes _default;
        /// <summary>
        /// The numbers run 0 to 4 in list order: Home, Work, WorkFax, Cellular, Other. Most neutral
        /// names reuse the id, but WorkFax is shown as Work Fax.
        /// </summary>
        private ContactNumberTypes() {
            ContactNumberType d;
            d = new ContactNumberType(id_Home);
            d.IValue = 0;
            d.set_Name("", id_Home);
            d.set_Name("af-ZA", "Huis");
            InnerList.Add(d);
            d = new ContactNumberType(id_Work);
            d.IValue = 1;
            d.set_Name("", id_Work);
            d.set_Name("af-ZA", "Werk");
            InnerList.Add(d);
            d = new ContactNumberType(id_WorkFax);
            d.IValue = 2;
            d.set_Name("", "Work Fax");
            d.set_Name("af-ZA", "Werk Faks");
            InnerList.Add(d);
            d = new ContactNumberType(id_Cellular);
            d.IValue = 3;
            d.set_Name("", id_Cellular);
            d.set_Name("af-ZA", "Sellulêr");
            InnerList.Add(d);
            d = new ContactNumberType(id_Other);
            d.IValue = 4;
            d.set_Name("", id_Other);
            d.set_Name("af-ZA", "Ander");
            InnerList.Add(d);
        }
        public static ContactNumberTypes Items {
            get {
                if (_default == null) {
                    _default = new ContactNumberTypes();
                }
                return _default;
            }
        }
        public static ContactNumberType Home {
            get {
                return Items[id_Home];
            }
        }
        public static ContactNumberType Work {
            get {
                return Items[id_Work];
            }
        }
        public static ContactNumberType WorkFax {
            get {
                return Items[id_WorkFax];
            }
        }
        public static ContactNumberType Cellular {
            get {
                return Items[id_Cellular];
            }
        }
        public static ContactNumberType Other {
            get {
                return Items[id_Other];
            }
        }
        /// <summary>
        /// Takes one of the id constants above; for example, GetItem(id_Cellular) returns the same
        /// object as the Cellular property.
        /// </summary>
        public static ContactNumberType GetItem(string key) {
            return Items[key];
        }
    }
}
