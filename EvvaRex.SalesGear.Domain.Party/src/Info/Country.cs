/*
 * Represents a country reference item whose display text is stored per culture and shown together
 * with its dialing code. Text is written through set_Value or the culture indexer and read back
 * through get_Value. Value reads it for the current thread's culture, falling back to the entry
 * under the empty culture key.
 */
using System.Collections;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    [Collection(typeof(Countries))]
    public class Country : XmlReferenceObject<string>
    {
        private IDictionary<string, string> _Value = new Dictionary<string, string>();

        public Country() { }
        public Country(string refId) : base(refId) { }
        public string Value { get { return get_Value(System.Threading.Thread.CurrentThread.CurrentCulture.Name); } }
        internal string get_Value(string culture)
        {
            string result = null;
            // en-ZA reads only the empty-key entry: with both "" and en-ZA entries set,
            // get_Value("en-ZA") returns the "" text.
            if (culture == "en-ZA") // default culture
            {
                _Value.TryGetValue("", out result);
                return result;
            }
            _Value.TryGetValue(culture, out result);
            // An unknown culture with no empty-key entry yields null.
            if (result == null) _Value.TryGetValue("", out result);
            return result;
        }
        /// <summary>
        /// Writing the same culture twice keeps only the last text.
        /// </summary>
        internal void set_Value(string culture, string value) { _Value[culture] = value; }
        /// <summary>
        /// The text for a culture, read and written as get_Value and set_Value do (Countries fills it this way).
        /// </summary>
        public string this[string culture] { get { return get_Value(culture); } set { set_Value(culture, value); } }

        /// <summary>
        /// string.Format renders null arguments as empty, so a country with no text or dialing code
        /// shows " - ".
        /// </summary>
        public override string ToString() { return string.Format("{0} - {1}", Value, DialingCode); }
        public string DialingCode { get; set; }
    }
}
