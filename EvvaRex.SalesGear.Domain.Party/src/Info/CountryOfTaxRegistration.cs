/*
 * Holds one country-of-tax-registration entry whose text is stored per culture name. Reads use the
 * current thread's culture and fall back to the entry stored under the empty culture key.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.Threading;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    [Collection(typeof(CountriesOfTaxRegistration))]
    public class CountryOfTaxRegistration : XmlReferenceObject<String>
    {
        /// <summary>
        /// Maps culture names to text; set_Value overwrites any earlier text stored for the same
        /// culture.
        /// </summary>
        IDictionary<String, String> _Value = new Dictionary<String, String>();

        public CountryOfTaxRegistration() 
            : base()
        {
        }
        public CountryOfTaxRegistration(String refId)
            : base(refId)
        {
        }

        public string Value 
        {
            get 
            {
                return get_Value(Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        internal string get_Value(String culture)
        {
            String value;
            // en-ZA reads only the empty-key entry, so text set for en-ZA is never returned.
            if (culture == "en-ZA")
            {
                _Value.TryGetValue("", out value);
            }
            else 
            {
                _Value.TryGetValue(culture, out value);
                // For example, with culture fr-FR and only an empty-key entry stored, the failed
                // lookup leaves value null and the empty-key text is returned.
                if (value == null)
                {
                    _Value.TryGetValue("", out value);
                }
            }
            return value;
        }

        internal void set_Value(String culture, String value)
        {
            _Value[culture] = value;
        }

        public override string ToString()
        {
            // Yields null when neither the culture's text nor the empty-key text was set.
            return Value;
        }

    }
}
