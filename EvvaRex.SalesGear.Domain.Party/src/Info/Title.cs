/*
 * Reference-data title whose display text is stored per culture name in a dictionary. The entry
 * under the empty key is the default text. Name looks up the current thread's culture, so one
 * instance can give different text on threads with different cultures. set_Name fills the table,
 * and ToString returns Name.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    [Collection(typeof(Titles))]
    public class Title : XmlReferenceObject<string>
    {
        private int _QuoteId;
        private Gender _Gender;
        private Boolean _EngOnly;
        private Boolean _AfrOnly;
        /// <summary>
        /// Keyed by culture name, such as "af-ZA". The entry under the empty key is read for en-ZA
        /// and whenever a culture has no entry of its own.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public Title()
        { }

        public Title(string refId)
            : base(refId)
        { }

        public int QuoteId
        {
            get { return _QuoteId; }
            set { _QuoteId = value; }
        }

        public String Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        public Gender Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        public Boolean EngOnly
        {
            get { return _EngOnly; }
            set { _EngOnly = value; }
        }

        public Boolean AfrOnly
        {
            get { return _AfrOnly; }
            set { _AfrOnly = value; }
        }

        /// <summary>
        /// For en-ZA this reads only the default entry, even if an en-ZA entry exists. For any
        /// other culture it tries that culture first, then the default. With entries for the empty
        /// key and "af-ZA", "af-ZA" gives the af-ZA text and "en-US" gives the default. If neither
        /// entry exists, the result is null.
        /// </summary>
        internal String get_Name(String culture)
        {
            String value;
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out value);
                return value;
            }

            _Name.TryGetValue(culture, out value);
            if (value == null)
            {
                _Name.TryGetValue("", out value);
            }

            return value;
        }

        /// <summary>
        /// Uses the indexer, so a second call for the same culture replaces the earlier text
        /// instead of throwing.
        /// </summary>
        internal void set_Name(String culture, String value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
