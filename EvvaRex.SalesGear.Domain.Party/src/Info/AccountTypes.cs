/*
 * Builds a fixed catalogue of four bank account kinds, each keyed by a short string id and
 * carrying a neutral and an af-ZA description. The list is built once, on the first read of Items,
 * and the shortcut properties and GetItem all index into that one shared instance, so callers get
 * the same AccountType objects. Descriptions are looked up per call from the current thread's
 * culture, so one object can show different text on different threads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info {
    public class AccountTypes : ReferenceObjectList<AccountType, string> {
        public const string id_BOND = "BOND";
        public const string id_CUR = "CUR";
        public const string id_SAV = "SAV";
        public const string id_TRANS = "TRANS";
        /// <summary>
        /// Stays null until Items is first read; from then on every lookup goes through this one
        /// instance.
        /// </summary>
        private static AccountTypes _default;
        /// <summary>
        /// Private, so Items is the only way to obtain the list; entries are appended in the order
        /// BOND, CUR, SAV, TRANS, each with texts under the empty-string neutral key and af-ZA.
        /// </summary>
        private AccountTypes() {
            AccountType d;
            d = new AccountType(id_BOND);
            d.set_Description("", "Bond");
            d.set_Description("af-ZA", "Verband");
            InnerList.Add(d);
            d = new AccountType(id_CUR);
            d.set_Description("", "Current");
            d.set_Description("af-ZA", "Tjek");
            InnerList.Add(d);
            d = new AccountType(id_SAV);
            d.set_Description("", "Savings");
            d.set_Description("af-ZA", "Spaar");
            InnerList.Add(d);
            d = new AccountType(id_TRANS);
            d.set_Description("", "Transmission");
            d.set_Description("af-ZA", "Transmissie");
            InnerList.Add(d);
        }
        public static AccountTypes Items {
            get {
                if (_default == null) {
                    _default = new AccountTypes();
                }
                return _default;
            }
        }
        public static AccountType BOND {
            get {
                return Items[id_BOND];
            }
        }
        public static AccountType CUR {
            get {
                return Items[id_CUR];
            }
        }
        public static AccountType SAV {
            get {
                return Items[id_SAV];
            }
        }
        public static AccountType TRANS {
            get {
                return Items[id_TRANS];
            }
        }
        public static AccountType GetItem(string key) {
            return Items[key];
        }
    }

    [Collection(typeof(AccountTypes))]
    public class AccountType : XmlReferenceObject<string> {
        /// <summary>
        /// Culture name to text; the empty-string key holds the neutral text used as the fallback.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        public AccountType(string refId)
            : base(refId) {
        }
        public string Description {
            get {
                return this.get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// en-ZA returns the neutral text directly, even if an en-ZA entry were stored; any other
        /// culture tries its own key and falls back to neutral when it is missing or null. For
        /// example, de-DE on BOND gives Bond, while af-ZA gives Verband.
        /// </summary>
        public string get_Description(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Description.TryGetValue(String.Empty, out value);
                return value;
            }
            _Description.TryGetValue(culture, out value);
            if (value == null) _Description.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Description(string culture, string value) {
            _Description[culture] = value;
        }
        public override string ToString() {
            return Description;
        }
    }
}
