/*
 * Describes one payment method as a string-keyed reference object that carries an integer interop
 * code and a display name per culture. set_Name stores the names, Name reads one back through
 * get_Name for the current thread culture, and ToString shows that name.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Reference.Work;
using System.Threading;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    [Collection(typeof(PaymentMethodTypes))]
    public class PaymentMethodType : XmlReferenceObject<string>
    {
        #region Attributes

        /// <summary>
        /// Maps a culture name to a display name. The empty-string key holds the default name that
        /// other lookups fall back to.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        int _InteropCode;

        #endregion

        #region Constructors

        public PaymentMethodType()
            : base() { }

        public PaymentMethodType(string refId)
            : base(refId) { }

        #endregion
        #region Properties

        public string Name
        {
            get
            {
                return get_Name(Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        public int InteropCode
        {
            get { return _InteropCode; }
            set { _InteropCode = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// For en-ZA only the default entry is read. Any other culture tries its own entry first
        /// and then the default, so af-ZA with no af-ZA entry yields the default name. If neither
        /// entry exists the result is null.
        /// </summary>
        internal string get_Name(string culture)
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

        internal void set_Name(string culture, string value)
        {
            // Indexer assignment adds or overwrites, so the last value set for a culture wins.
            _Name[culture] = value;
        }

            public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
