/*
 * Holds a fixed set of three model types, each keyed by an int and named per culture. The private
 * constructor builds all three entries. The static Items property creates that list on first read
 * and returns the same instance afterwards. The named static properties look an entry up by its id
 * constant through the list indexer. Each PIGSModelType keeps its names in a culture-to-text
 * dictionary. Name, which ToString returns, resolves that dictionary against the current thread's
 * culture.
 */
using System.Threading;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class PIGSModelTypes : ReferenceObjectList<PIGSModelType, int>
    {

        /// <summary>
        /// Each named accessor below looks its entry up by one of these keys, so the keys have to
        /// stay in step with the entries added in the constructor.
        /// </summary>
        public const int id_Mandate = 1;
        public const int id_Compliant = 2;
        public const int id_Actual = 3;

        private static PIGSModelTypes _default;

        private PIGSModelTypes()
        {
            PIGSModelType instance = new PIGSModelType(id_Mandate);
            instance.set_Name("", "Mandate");
            // The Afrikaans name is an empty string, so get_Name("af-ZA") falls back to the
            // English name.
            instance.set_Name("af-ZA", "");
            InnerList.Add(instance);
            instance = new PIGSModelType(id_Compliant);
            instance.set_Name("", "Compliant");
            instance.set_Name("af-ZA", "");
            InnerList.Add(instance);
            instance = new PIGSModelType(id_Actual);
            instance.set_Name("", "Actual");
            instance.set_Name("af-ZA", "");
            InnerList.Add(instance);
        }

        /// <summary>
        /// Built on first read. Later reads return the same list, so the entries and their names
        /// are shared by all callers.
        /// </summary>
        public static PIGSModelTypes Items
        {
            get
            {
                if (_default == null) {
                    _default = new PIGSModelTypes();
                }
                return _default;
            }
        }


        public static PIGSModelType Mandate
        {
            get { return Items[id_Mandate]; }
        }


        public static PIGSModelType Compliant
        {
            get { return Items[id_Compliant]; }
        }


        public static PIGSModelType Actual
        {
            get { return Items[id_Actual]; }
        }

    }

    [Collection(typeof(PIGSModelTypes))]
    public class PIGSModelType : XmlReferenceObject<int> 
    {

        /// <summary>
        /// Maps a culture name to a display name. The "" key holds the fallback entry read by
        /// get_Name.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        public PIGSModelType(int refId) : base(refId) {}


        public string Name
        {
            // Reads the current thread's culture on each call. Under "en-US" there is no entry of
            // its own, so the Mandate instance yields its "" text, "Mandate".
            get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
        }


        /// <summary>
        /// Culture "en-ZA" reads only the "" entry. Any other culture with no entry of its own, or an
        /// empty one, falls back to "". The result is null only if "" was never set.
        /// </summary>
        public string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA") {
                _Name.TryGetValue("", out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (string.IsNullOrEmpty(value)) {
                _Name.TryGetValue("", out value);
            }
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

    }

}
