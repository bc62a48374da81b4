/*
 * Describes one phase-in option as a string-keyed reference object that holds a month count and a
 * display name per culture. Name resolves through get_Name for the current thread culture, and
 * ToString returns Name. Here the name accessors are public.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    [Collection(typeof(PhaseIns))]
    public class PhaseIn : XmlReferenceObject<string>
    {
        #region Attributes

        int _NumberOfMonths;

        /// <summary>
        /// The empty-string key holds the default name that every culture falls back to.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();
        #endregion

        #region Constructors

        public PhaseIn(string refId)
            : base(refId) { }

        #endregion Constructors

        #region Properties

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        public int NumberOfMonths
        {
            get { return _NumberOfMonths; }
            set { _NumberOfMonths = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// en-ZA reads only the default entry. Other cultures fall back to the default when they
        /// have no entry of their own, and the result is null when neither entry is stored.
        /// </summary>
        public string get_Name(string culture)
        {
            string value;

            if (culture == "en-ZA")
            {
                _Name.TryGetValue(string.Empty, out value);
                return value;
            }

            _Name.TryGetValue(culture, out value);
            if (value == null)
                _Name.TryGetValue(string.Empty, out value);

            return value;

        }

        public void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
