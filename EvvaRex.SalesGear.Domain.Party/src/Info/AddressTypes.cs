/*
 * Builds a fixed catalogue of the two address kinds, Physical and Postal, each with a number, a
 * culture-keyed name and the id of its matching sub-kind. The list is created on the first read of
 * Items and shared by the shortcut properties and GetItem. SubTypeAsType turns the stored sub-kind
 * id into the matching AddressSubType object by looking it up in AddressSubTypes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info {
    public class AddressTypes : ReferenceObjectList<AddressType, string> {
        public const string id_Physical = "Physical";
        public const string id_Postal = "Postal";
        /// <summary>
        /// Stays null until Items is first read.
        /// </summary>
        private static AddressTypes _default;
        private AddressTypes() {
            AddressType d;
            d = new AddressType(id_Physical);
            // The numbers follow list order, Physical 0 and Postal 1.
            d.IValue = 0;
            // The neutral name is the id string itself, so English display and id coincide.
            d.set_Name("", id_Physical);
            d.set_Name("af-ZA", "Fisies");
            // Stored as a string id, not an object, so building this list never touches
            // AddressSubTypes.
            d.SubType = id_Physical;
            InnerList.Add(d);
            d = new AddressType(id_Postal);
            d.IValue = 1;
            d.set_Name("", id_Postal);
            d.set_Name("af-ZA", "Pos");
            d.SubType = id_Postal;
            InnerList.Add(d);
        }
        public static AddressTypes Items {
            get {
                if (_default == null) {
                    _default = new AddressTypes();
                }
                return _default;
            }
        }
        public static AddressType Physical {
            get {
                return Items[id_Physical];
            }
        }
        public static AddressType Postal {
            get {
                return Items[id_Postal];
            }
        }
        public static AddressType GetItem(string key) {
            return Items[key];
        }
    }

    [Collection(typeof(AddressTypes))]
    public class AddressType : XmlReferenceObject<string> {
        private int _IValue;
        private string _SubType;
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();
        public AddressType(string refId) : base(refId) {
        }
        public int IValue {
            get {
                return _IValue;
            }
            set {
                _IValue = value;
            }
        }
        public string Name {
            get {
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }
        public string SubType {
            get {
                return _SubType;
            }
            set {
                _SubType = value;
            }
        }
        public string get_Name(string culture) {
            string value;
            if (culture == "en-ZA") {
                _Name.TryGetValue(String.Empty, out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (value == null) _Name.TryGetValue(String.Empty, out value);
            //Default fall back to the netural results
            return value;
        }
        public void set_Name(string culture, string value) {
            _Name[culture] = value;
        }
        public override string ToString() {
            return Name;
        }
        /// <summary>
        /// Looks up the sub-kind on every call; Physical resolves to the Physical sub-kind and
        /// Postal to the Postal street sub-kind, not POBox or PrivateBag.
        /// </summary>
        public AddressSubType SubTypeAsType { get { return AddressSubTypes.Items[this.SubType]; } }
    }
}
