/*
 * A waiting-period item with names stored per culture. Name picks the entry for the current
 * thread's culture and falls back to the empty-key name. get_Name and set_Name are internal, so
 * only this assembly can read or set names by culture.
 */
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    [Collection(typeof(WaitingPeriods))]
    public class WaitingPeriod : XmlReferenceObject<string>
    {
        public WaitingPeriod() { }
        public WaitingPeriod(string refId) : base(refId) { }
        
        public string Name { get { return @get_Name(Thread.CurrentThread.CurrentCulture.Name); } }
        #region Localization

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// en-ZA returns the empty-key entry directly. Other cultures try their own entry first,
        /// and then the empty key.
        /// </summary>
        internal string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out value);
                return value;
            }

            _Name.TryGetValue(culture, out value);
            if (value == null)
                _Name.TryGetValue("", out value);
            return value;
        }

        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

    }
}
