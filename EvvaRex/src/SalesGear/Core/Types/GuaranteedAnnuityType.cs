/*
 * Guaranteed annuity type reference value with a string Id and names stored per culture name, the
 * empty key holding the neutral name.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core.Types
{
    [Collection(typeof(GuaranteedAnnuityTypes))]
    public class GuaranteedAnnuityType: XmlReferenceObject<string>
    {
        public GuaranteedAnnuityType() {}
        
        public GuaranteedAnnuityType(string refId) : base(refId) {}
              
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);  }
        }

        internal string get_Name(string culture)
        {
            string result;
            
            // The current thread culture picks the name: en-ZA goes straight to the neutral entry,
            // other cultures fall back to it when their own entry is missing, and the result is
            // null when no neutral entry exists. set_Name replaces an earlier name for the same
            // culture.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue(string.Empty, out result);
                
                return result;
            }
            
            _Name.TryGetValue(culture, out result);
            
            if (result == null)
            {
                _Name.TryGetValue(string.Empty, out result);
            }

            return result;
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

}
