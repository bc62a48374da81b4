/*
 * Holds a reference item with an integer value and a name stored per culture. Names are written
 * with set_Name and read with get_Name, while Name and ToString read them for the current thread's
 * culture.
 */
using System.Collections;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info 
{
    [Collection(typeof(ContactNumberTypes))]
    public class ContactNumberType : XmlReferenceObject<string>
    {
        private int _IValue;
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public ContactNumberType(string refId) : base(refId) { }
        public int IValue { get { return _IValue; } set { _IValue = value; } }
        public string Name { get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); } }
        public string get_Name(string culture)
        {
            string result = null;
            // For en-ZA only the entry under the empty culture key is read, so a name stored under
            // en-ZA itself is never returned.
            if (culture == "en-ZA") // default culture
            {
                _Name.TryGetValue("", out result);
                return result;
            }
            _Name.TryGetValue(culture, out result);
            // Other cultures fall back to the empty-key entry; if neither exists the result is
            // null, which Name and ToString pass on.
            if (result == null) _Name.TryGetValue("", out result);
            return result;
        }
        /// <summary>
        /// Indexer assignment replaces any existing name for the same culture instead of throwing.
        /// </summary>
        public void set_Name(string culture, string value) { _Name[culture] = value; }
        public override string ToString() { return Name; }
    }
}
