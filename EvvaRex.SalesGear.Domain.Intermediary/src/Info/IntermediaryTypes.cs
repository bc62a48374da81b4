/*
 * Defines the fixed list of four intermediary types, built on the first read of Items and reused
 * after that. Each type carries per-culture display names and two flags: CanLogon and CanSell.
 * Only Selling may both log on and sell, Sharing may sell without logging on, and IC and Staff may
 * do neither. Name resolves through the current thread culture, falling back to the default ""
 * entry.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    public class IntermediaryTypes : ReferenceObjectList<IntermediaryType, string>
    {
        /// <summary>
        /// These ids are the keys behind the static shortcut properties and GetItem.
        /// </summary>
        public const string id_Selling = "Selling";
        public const string id_Sharing = "Sharing";
        public const string id_IC = "IC";        
        public const string id_Staff = "Staff";

        /// <summary>
        /// Stays null until Items is first read, then holds the single shared list.
        /// </summary>
        private static IntermediaryTypes _default = null;

        /// <summary>
        /// Items are added in the order Selling, Sharing, IC, Staff, and that order is the list
        /// order.
        /// </summary>
        private IntermediaryTypes()
        {
            IntermediaryType item = null;

            item = new IntermediaryType(id_Selling);
            item.set_Name("", "Selling Intermediary");
            item.set_Name("af-ZA", "Selling Intermediary");
            // Selling is the only type with both flags set.
            item.CanLogon = true;
            item.CanSell = true;
            InnerList.Add(item);

            item = new IntermediaryType(id_Sharing);
            item.set_Name("", "Sharing Intermediary");
            item.set_Name("af-ZA", "Sharing Intermediary");
            // Sharing can sell but cannot log on.
            item.CanLogon = false;
            item.CanSell = true;
            InnerList.Add(item);

            // I/C and O/K are the default and af-ZA display names as given; they are shown
            // unchanged.
            item = new IntermediaryType(id_IC);
            item.set_Name("", "I/C");
            item.set_Name("af-ZA", "O/K");
            // IC and Staff below both have every flag false.
            item.CanLogon = false;
            item.CanSell = false;
            InnerList.Add(item);
                        
            item = new IntermediaryType(id_Staff);
            item.set_Name("", "Staff");
            item.set_Name("af-ZA", "Staf");
            item.CanLogon = false;
            item.CanSell = false;
            InnerList.Add(item);
        }

        /// <summary>
        /// Later reads return the same object, so a flag changed on an item through it is seen by
        /// every caller.
        /// </summary>
        public static IntermediaryTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new IntermediaryTypes();
                }
                return _default;
            }
        }

        public static IntermediaryType Selling
        {
            get { return Items[id_Selling]; }
        }

        public static IntermediaryType Sharing
        {
            get { return Items[id_Sharing]; }
        }

        public static IntermediaryType IC
        {
            get { return Items[id_IC]; }
        }

        public static IntermediaryType Staff
        {
            get { return Items[id_Staff]; }
        }

        /// <summary>
        /// Passes the key straight to the list indexer; the key must match one of the four id
        /// constants to name a defined type.
        /// </summary>
        public static IntermediaryType GetItem(string key)
        {
            return Items[key];
        }
    }

    
    /// <summary>
    /// Ties this type to IntermediaryTypes as its owning list.
    /// </summary>
    [Collection(typeof(IntermediaryTypes))]
    public class IntermediaryType : XmlReferenceObject<string>
    {
        public IntermediaryType(string refId)
            : base(refId)
        {
        }

        /// <summary>
        /// These flags have public setters, so any caller can change a shared item's permissions
        /// after the list is built.
        /// </summary>
        private bool _CanLogon;
        public bool CanLogon
        {
            get { return _CanLogon; }
            set { _CanLogon = value; }
        }

        private bool _CanSell;
        public bool CanSell
        {
            get { return _CanSell; }
            set { _CanSell = value; }
        }

        /// <summary>
        /// Keyed by culture name; "" holds the default display name.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        /// <summary>
        /// Trace for Staff: "af-ZA" returns "Staf", "en-ZA" returns "Staff" directly, and "de-DE"
        /// has no entry and falls back to "Staff".
        /// </summary>
        public string get_Name(string culture)
        {
            string val = null;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out val);
                return val;
            }
            else
            {
                _Name.TryGetValue(culture, out val);
                if (val == null)
                {
                    _Name.TryGetValue("", out val);
                }
            }
            return val;
        }
        public void set_Name(string culture, string value)
        {
            // Assigning the same culture again replaces the earlier name.
            _Name[culture] = value;
        }

        /// <summary>
        /// Returns Name, so the text follows the thread culture.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
