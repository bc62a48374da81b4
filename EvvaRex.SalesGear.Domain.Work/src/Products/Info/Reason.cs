/*
 * A reason-for-cover item with names stored per culture. Name picks the current thread culture's
 * entry and falls back to the empty-key name. Here get_Name and set_Name are public, so any caller
 * can read or replace a culture's name.
 */
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    [Collection(typeof(ReasonsForCover))]
    public class Reason : XmlReferenceObject<string>
    {
        public Reason(string refId) : base(refId) { }
        
        public string Name { get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); } }
        #region Localization

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// en-ZA goes straight to the empty-key entry. Other cultures try their own key first, and
        /// a null result falls back to the empty key.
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
