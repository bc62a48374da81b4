/*
 * Holds one text in English and Afrikaans and returns the one that matches the current thread's UI
 * culture when turned into a string. It converts implicitly to and from string, reads itself from
 * XML, and compares by both languages, with a looser equality for values built from a single text.
 */
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvvaRex.SalesGear.Core.Utils
{
    public struct CultureString : IXmlSerializable, System.IComparable, System.IComparable<CultureString>
    {
        /// <summary>
        /// True only when built by the one-argument constructor; it loosens Equals so that a match
        /// in either language is enough.
        /// </summary>
        readonly bool _single;
        public string English { get; set; }
        public string Afrikaans { get; set; }

        public CultureString(string english, string afrikaans)
            : this()
        {
            English = english ?? string.Empty;
            Afrikaans = afrikaans ?? string.Empty;
            _single = false;
        }

        public CultureString(string both)
            : this()
        {
            English = both ?? string.Empty;
            Afrikaans = both ?? string.Empty;
            _single = true;
        }

        public override string ToString()
        {
            // Only the exact culture name af-ZA selects Afrikaans; every other culture name gets
            // English.
            return Thread.CurrentThread.CurrentUICulture.Name == "af-ZA"
                 ? Afrikaans
                : English;
        }

        public static implicit operator string(CultureString s)
        {
            return s.ToString();
        }

        /// <summary>
        /// Puts the same text in both languages but leaves _single false, so Equals needs both
        /// languages to match.
        /// </summary>
        public static implicit operator CultureString(string value)
        {
            return new CultureString(value, value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CultureString))
                return false;

            CultureString other = (CultureString)obj;
            // Example: new CultureString("Yes") equals ("Yes", "Ja") because English matches,
            // while ("Yes", "Ja") and ("Yes", "Jaa") differ because neither side is single.
            return _single || other._single
                ? English == other.English || Afrikaans == other.Afrikaans
                : English == other.English && Afrikaans == other.Afrikaans;
        }

        public override int GetHashCode()
        {
            return (GetType().FullName + English + Afrikaans).GetHashCode();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Expects an outer element holding two child elements, English first and then
            // Afrikaans; only their order matters, not their names.
            reader.ReadStartElement();
            reader.ReadStartElement();
            English = reader.ReadString();
            reader.ReadEndElement();
            reader.ReadStartElement();
            Afrikaans = reader.ReadString();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
        }

        int System.IComparable.CompareTo(object obj)
        {
            if (obj is CultureString)
            {
                var cstemp = (CultureString) obj;
                // Adds the English and Afrikaans comparison results; any other type of object
                // sorts as smaller (-1).
                return this.English.CompareTo(cstemp.English) + this.Afrikaans.CompareTo(cstemp.Afrikaans);
            }

            return -1;
        }

        int System.IComparable<CultureString>.CompareTo(CultureString other)
        {
            return this.English.CompareTo(other.English) + this.Afrikaans.CompareTo(other.Afrikaans);
        }
    }
}
