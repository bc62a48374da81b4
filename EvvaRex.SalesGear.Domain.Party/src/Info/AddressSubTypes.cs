/*
 * Builds a fixed catalogue of four address sub-kinds, each tied to one of the address kinds in
 * AddressTypes and carrying culture-keyed texts for a description, two field labels and up to two
 * prefixes. As in the other reference lists here, the instance is created on the first read of
 * Items and shared by the shortcut properties and GetItem. Every text getter resolves the current
 * thread's culture through the same rule: en-ZA goes straight to the neutral text, other cultures
 * try their own key first and then fall back to neutral. Only the two box-style sub-kinds define
 * prefixes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info {
    public class AddressSubTypes : ReferenceObjectList<AddressSubType, string> {
        public const string id_Physical = "Physical";
        public const string id_Postal = "Postal";
        public const string id_POBox = "POBox";
        public const string id_PrivateBag = "PrivateBag";
        /// <summary>
        /// Stays null until Items is first read.
        /// </summary>
        private static AddressSubTypes _default;
        /// <summary>
        /// Reading AddressTypes.Physical and AddressTypes.Postal here builds that list first if it
        /// does not exist yet; AddressTypes stores only string ids for sub-kinds and never reads
        /// this list while it is being built, so the two lists do not wait on each other. Three of
        /// the four sub-kinds map to the Postal type; only Physical maps to Physical.
        /// </summary>
        private AddressSubTypes() {
            AddressSubType d;
            d = new AddressSubType(id_Physical);
            d.set_Description("", "Physical / Residential Address");
            d.set_Description("af-ZA", "Fisise- / Huisadres");
            // This is the same shared object returned by AddressTypes.Items, so comparing it by
            // reference with AddressTypes.Physical is reliable.
            d.Type = AddressTypes.Physical;
            d.set_Label1("", "Address line 1");
            d.set_Label1("af-ZA", "Adres lyn 1");
            d.set_Label2("", "Address line 2");
            d.set_Label2("af-ZA", "Adres lyn 2");
            InnerList.Add(d);
            d = new AddressSubType(id_Postal);
            d.set_Description("", "Street Address for Postal Delivery");
            d.set_Description("af-ZA", "Straat adres vir posaflewering");
            d.Type = AddressTypes.Postal;
            d.set_Label1("", "Address line 1");
            d.set_Label1("af-ZA", "Adres lyn 1");
            d.set_Label2("", "Address line 2");
            d.set_Label2("af-ZA", "Adres lyn 2");
            InnerList.Add(d);
            // Only this entry and PrivateBag set Prefix1; for Physical and Postal the Prefix1 and
            // Prefix2 getters find no key at all and return null, so callers must allow for null.
            d = new AddressSubType(id_POBox);
            d.set_Description("", "Postal (PO Box) Address");
            d.set_Description("af-ZA", "Posadres (Posbus)");
            d.Type = AddressTypes.Postal;
            d.set_Label1("", "Postal (Po Box)");
            d.set_Label1("af-ZA", "Posadres (Posbus)");
            d.set_Label2("", "Address line 2");
            d.set_Label2("af-ZA", "Adres lyn 2");
            d.set_Prefix1("", "PO Box");
            d.set_Prefix1("af-ZA", "Posbus");
            InnerList.Add(d);
            // The only entry that sets both prefixes; its af-ZA label and prefix for the private
            // bag are stored exactly as written here.
            d = new AddressSubType(id_PrivateBag);
            d.set_Description("", "Postal (Private Bag) Address");
            d.set_Description("af-ZA", "Posadres (Privaatsak)");
            d.Type = AddressTypes.Postal;
            d.set_Label1("", "PostNet Suite");
            d.set_Label1("af-ZA", "PostNet Suite");
            d.set_Label2("", "Private Bag");
            d.set_Label2("af-ZA", "Privaaksak");
            d.set_Prefix1("", "PostNet Suite");
            d.set_Prefix1("af-ZA", "PostNet Suite");
            d.set_Prefix2("", "Private Bag");
            d.set_Prefix2("af-ZA", "Privaaksak");
            InnerList.Add(d);
        }
        public static AddressSubTypes Items {
            get {
                if (_default == null) {
                    _default = new AddressSubTypes();
                }
                return _default;
            }
        }
        public static AddressSubType Physical {
            get {
                return Items[id_Physical];
            }
        }
        public static AddressSubType Postal {
            get {
                return Items[id_Postal];
            }
        }
        public static AddressSubType POBox {
            get {
                return Items[id_POBox];
            }
        }
        public static AddressSubType PrivateBag {
            get {
                return Items[id_PrivateBag];
            }
        }
        public static AddressSubType GetItem(string key) {
            return Items[key];
        }
    }

    [Collection(typeof(AddressSubTypes))]
    public class AddressSubType : XmlReferenceObject<string> {
        /// <summary>
        /// The parent address kind; it is set only in the AddressSubTypes constructor and is left
        /// null for a sub-kind created elsewhere until assigned.
        /// </summary>
        private AddressType _Type;
        /// <summary>
        /// Each dictionary maps a culture name to text, with the empty-string key as the neutral
        /// fallback; a second set for the same culture overwrites the first.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Description = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.IDictionary<string, string> _Label1 = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.IDictionary<string, string> _Label2 = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.IDictionary<string, string> _Prefix1 = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.IDictionary<string, string> _Prefix2 = new System.Collections.Generic.Dictionary<string, string>();
        public AddressSubType(string refId)
            : base(refId) {
        }
        public string Description {
            get {
                return this.get_Description(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        public AddressType Type {
            get {
                return _Type;
            }
            set {
                _Type = value;
            }
        }
        public string Label1 {
            get {
                return this.get_Label1(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        public string Label2 {
            get {
                return this.get_Label2(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        public string Prefix1 {
            get {
                return this.get_Prefix1(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        public string Prefix2 {
            get {
                return this.get_Prefix2(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        /// <summary>
        /// For example, with culture af-ZA on POBox this returns Posadres (Posbus); with fr-FR it
        /// finds no fr-FR key and returns the neutral Postal (PO Box) Address.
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
        public string get_Label1(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Label1.TryGetValue(String.Empty, out value);
                return value;
            }
            _Label1.TryGetValue(culture, out value);
            if (value == null) _Label1.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Label1(string culture, string value) {
            _Label1[culture] = value;
        }
        public string get_Label2(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Label2.TryGetValue(String.Empty, out value);
                return value;
            }
            _Label2.TryGetValue(culture, out value);
            if (value == null) _Label2.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Label2(string culture, string value) {
            _Label2[culture] = value;
        }
        /// <summary>
        /// For Physical or Postal both lookups miss, so the result is null whatever the culture.
        /// </summary>
        public string get_Prefix1(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Prefix1.TryGetValue(String.Empty, out value);
                return value;
            }
            _Prefix1.TryGetValue(culture, out value);
            if (value == null) _Prefix1.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Prefix1(string culture, string value) {
            _Prefix1[culture] = value;
        }
        public string get_Prefix2(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Prefix2.TryGetValue(String.Empty, out value);
                return value;
            }
            _Prefix2.TryGetValue(culture, out value);
            if (value == null) _Prefix2.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Prefix2(string culture, string value) {
            _Prefix2[culture] = value;
        }
        /// <summary>
        /// Shows the description in the current thread's culture, so the displayed text can differ
        /// between threads.
        /// </summary>
        public override string ToString() {
            return Description;
        }
    }
}
