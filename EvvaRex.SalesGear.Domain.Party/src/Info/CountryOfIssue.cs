using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// The list of countries
    /// </summary>
    [Collection(typeof(CountriesOfIssue))]
    public class CountryOfIssue : XmlReferenceObject<string>
    {

        /// <summary>
        /// Parameterless constructor, used when the item is built without a reference id.
        /// </summary>
        public CountryOfIssue() : base() { }

        public CountryOfIssue(string refId) : base(refId) { }

        #region IEntity Members

        /// <summary>
        /// Gets the values, based on the <see cref="Thread.CurrentThread.CurrentCulture"/> if no value is found, 
        /// it returns the neutral language culture default of <see cref="String.Empty"/>
        /// </summary>
        /// <value>The value.</value>
	    public string Value { get { return get_Value(Thread.CurrentThread.CurrentCulture.Name); } }
        /// <summary>
        /// "en-ZA" always reads the neutral entry (key String.Empty), even if an "en-ZA" entry was
        /// set. Any other culture tries its own entry first and then falls back to the neutral one.
        /// Returns null when neither exists.
        /// </summary>
        internal string get_Value(string culture) { 

            string value;

            if(culture == "en-ZA") {
                _Value.TryGetValue(String.Empty, out value);
                return value;
            }

            _Value.TryGetValue(culture, out value);
            if(value == null) _Value.TryGetValue(String.Empty, out value); //Default fall back to the netural results

            return value;
        }

        /// <summary>
        /// Pass String.Empty as the culture to set the neutral default that every other culture
        /// falls back to.
        /// </summary>
        internal void set_Value(string culture, string value) {
            _Value[culture] = value;
        }

        /// <summary>
        /// Returns the <see cref="Value"/>
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // May return null when no neutral value was set.
            return Value;
        }

        #endregion

        private IDictionary<string,string> _Value = new Dictionary<string,string>();
    }
}
