/*
 * A source-of-money item with names stored per culture. Name picks the entry for the current
 * thread's culture, and falls back to the empty-key name when that culture has none. get_Name and
 * set_Name are public.
 */
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    [Collection(typeof(SourceOfMonies))]
    public class SourceOfMoney : XmlReferenceObject<string>
    {
        public SourceOfMoney(string refId) : base(refId) { }
        
        public string Name { get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); } }
        #region Localization

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// Example: for en-ZA or fr-FR the empty-key name is returned, for af-ZA its own entry, and
        /// null if no empty-key name was set.
        /// </summary>
        public string get_Name(string culture)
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

        public void set_Name(string culture, string value)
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
