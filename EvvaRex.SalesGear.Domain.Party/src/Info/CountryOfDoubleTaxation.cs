/*
 * Stores a text per culture name and returns the one for the current thread's culture, falling
 * back to the entry stored under an empty culture name.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    [Collection(typeof(CountriesOfDoubleTaxation))]
    public class CountryOfDoubleTaxation : XmlReferenceObject<String>
    {
        private IDictionary<String, String> _Value = new Dictionary<String, String>();

        public CountryOfDoubleTaxation() { }
        public CountryOfDoubleTaxation(String refId) : base(refId) { }
        public String Value
        {
            get { return get_Value(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        /// <summary>
        /// Requests for en-ZA never read an en-ZA entry. Other cultures fall back to the empty-name
        /// entry when their own is missing. The result is null if neither exists.
        /// </summary>
        internal String get_Value(String culture)
        {
            String d;
            if (culture == "en-ZA")
            {
                _Value.TryGetValue("", out d);
                return d;
            }
            _Value.TryGetValue(culture, out d);
            if (d == null) _Value.TryGetValue("", out d);
            return d;
        }

        internal void set_Value(String culture, String value)
        {
            // Indexer assignment replaces an earlier text for the same culture.
            _Value[culture] = value;
        }

        public override String ToString()
        {
            return Value;
        }
    }
}
