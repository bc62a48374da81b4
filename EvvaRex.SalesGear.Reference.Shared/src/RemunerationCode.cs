/*
 * A reference item listed in RemunerationCodes that holds a display name per culture and an
 * optional heading. Name passes the current thread's culture to get_Name, which falls back to the
 * default entry under the empty-string key. set_Name fills those entries.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.Xml.Serialization;
using System.Threading;

namespace EvvaRex.SalesGear.Reference.Shared
{
    [Collection(typeof(RemunerationCodes))]
    public class RemunerationCode : XmlReferenceObject<String>
    {
        public RemunerationCode()
        {
        }

        public RemunerationCode(string refId)
            : base(refId)
        {
        }

        /// <summary>
        /// Maps a culture name to a display name. The empty-string key holds the default.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get
            {
                return get_Name(Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        string _Heading;
        /// <summary>
        /// Optional heading.
        /// </summary>
        public string Heading
        {
            get
            {
                return _Heading;
            }
            set
            {
                _Heading = value;
            }
        }

        internal string get_Name(string culture)
        {
            string result;
            // en-ZA always reads the default entry, even if an en-ZA entry was set.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out result);
                return result;
            }

            _Name.TryGetValue(culture, out result);
            // A culture with no entry, such as fr-FR, falls back to the default. With no default
            // either, the result is null, and so is ToString.
            if (result == null)
                _Name.TryGetValue("", out result);

            return result;
        }

        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
