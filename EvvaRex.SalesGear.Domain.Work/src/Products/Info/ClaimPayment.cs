/*
 * Defines five fixed claim-payment options keyed by string, from Na through 6, 12, 24 and 48
 * months. Each option has the same text under the default and "af-ZA" cultures. The private
 * constructor adds them in that order, and Items builds the list once on first read and reuses it.
 * The named properties and GetItem look entries up through the list indexer. Names are resolved
 * from the current thread's culture through Name and ToString.
 */
using System.Threading;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    public class ClaimPayments : ReferenceObjectList<ClaimPayment, string>
    {

        public const string id_Na = "Na";
        public const string id__6Month = "6Month";
        public const string id__12Month = "12Month";
        public const string id__24Month = "24Month";
        public const string id__48Month = "48Month";


        private static ClaimPayments _default;

        private ClaimPayments()
        {
            ClaimPayment instance = new ClaimPayment(id_Na);
            // The Na option's displayed name is its id constant, so changing id_Na changes the
            // label too.
            instance.set_Name("", id_Na);
            instance.set_Name("af-ZA", id_Na);
            InnerList.Add(instance);
            instance = new ClaimPayment(id__6Month);
            instance.set_Name("", "6 Months");
            instance.set_Name("af-ZA", "6 Months");
            InnerList.Add(instance);
            instance = new ClaimPayment(id__12Month);
            instance.set_Name("", "12 Months");
            instance.set_Name("af-ZA", "12 Months");
            InnerList.Add(instance);
            instance = new ClaimPayment(id__24Month);
            instance.set_Name("", "24 Months");
            instance.set_Name("af-ZA", "24 Months");
            InnerList.Add(instance);
            instance = new ClaimPayment(id__48Month);
            instance.set_Name("", "48 Months");
            instance.set_Name("af-ZA", "48 Months");
            InnerList.Add(instance);
        }

        /// <summary>
        /// Created on first read and shared afterwards by all callers.
        /// </summary>
        public static ClaimPayments Items
        {
            get
            {
                if (_default == null) {
                    _default = new ClaimPayments();
                }
                return _default;
            }
        }


        public static ClaimPayment Na
        {
            get { return Items[id_Na]; }
        }


        public static ClaimPayment _6Month
        {
            get { return Items[id__6Month]; }
        }


        public static ClaimPayment _12Month
        {
            get { return Items[id__12Month]; }
        }


        public static ClaimPayment _24Month
        {
            get { return Items[id__24Month]; }
        }


        public static ClaimPayment _48Month
        {
            get { return Items[id__48Month]; }
        }


        /// <summary>
        /// Looks up a key held as data; for example, GetItem("24Month") returns the entry named "24
        /// Months".
        /// </summary>
        public static ClaimPayment GetItem(string key)
        {
            return Items[key];
        }

    }

    [Collection(typeof(ClaimPayments))]
    public class ClaimPayment : XmlReferenceObject<string> 
    {

        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Creates an entry with no names. Its Name is then null under any culture, since the
        /// dictionary starts empty.
        /// </summary>
        public ClaimPayment() {}


        public ClaimPayment(string refId) : base(refId) {}


        public string Name
        {
            get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
        }


        /// <summary>
        /// Internal, so outside this assembly names can be read only through Name. "en-ZA" reads
        /// just the "" entry; other cultures fall back to "" only when their key is missing, not
        /// when its text is empty.
        /// </summary>
        internal string get_Name(string culture)
        {
            string value;
            if (culture == "en-ZA") {
                _Name.TryGetValue("", out value);
                return value;
            }
            _Name.TryGetValue(culture, out value);
            if (value == null) {
                _Name.TryGetValue("", out value);
            }
            return value;
        }

        /// <summary>
        /// Also internal, so only this assembly can add or change names. A later call for the same
        /// culture replaces the earlier text.
        /// </summary>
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
