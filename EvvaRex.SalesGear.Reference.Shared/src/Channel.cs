/*
 * Builds a fixed list of eight sales channel reference items keyed by int id, each with
 * per-culture display names and two flags, Limited and Namibia. The private constructor runs once,
 * on the first read of Items, and later reads return the same instance. The named static
 * properties and GetItem look up through Items, and Parse turns a short code into one of those
 * same cached items. Names resolve against the current thread's culture: en-ZA uses the neutral
 * entry, and other cultures try their own entry before the neutral one.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Reference.Shared
{
    using EvvaRex.SalesGear.Core;
    
    public class Channels : ReferenceObjectList<Channel, int>
    {
        /// <summary>
        /// Ids are neither in declaration order nor contiguous: 0 to 5, 8 and 9 are used, while 6
        /// and 7 are not.
        /// </summary>
        public const int id_PFA = 1;
        public const int id_BD = 0;
        public const int id_PWM = 2;
        public const int id_AFD = 5;
        public const int id_OMGSADV = 4;
        public const int id_OMGSBD = 3;
        public const int id_OMGSBR = 8;
        public const int id_PFDirect = 9;

        /// <summary>
        /// Single shared instance, created by the first read of Items.
        /// </summary>
        private static Channels _default;
        private Channels()
            : base()
        {
            Channel refobj;

            refobj = new Channel(id_PFA);
            refobj.set_Name("", "Personal Financial Advice");
            refobj.set_Name("af-ZA", "Persoonlike Finansiële Advies");
            // Every channel here sets Limited to false; Namibia is true only for PFA and BD.
            refobj.Limited = false;
            refobj.Namibia = true;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_BD);
            refobj.set_Name("", "Broker Distribution");
            refobj.set_Name("af-ZA", "Makelaar Distribusie");
            refobj.Limited = false;
            refobj.Namibia = true;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_PWM);
            refobj.set_Name("", "Private Wealth Management");
            // This af-ZA entry repeats the English text, so it gives the same result the neutral
            // fallback would give without it.
            refobj.set_Name("af-ZA", "Private Wealth Management");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_AFD);
            refobj.set_Name("", "Agency Franchise Division");
            refobj.set_Name("af-ZA", "Agentskap Franchise Divisie");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_OMGSADV);
            refobj.set_Name("", "RMM Adviser");
            refobj.set_Name("af-ZA", "RMM Adviseur");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_OMGSBD);
            refobj.set_Name("", "RMM Franchise");
            refobj.set_Name("af-ZA", "RMM Franchise");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_OMGSBR);
            refobj.set_Name("", "RMM Broker");
            refobj.set_Name("af-ZA", "RMM Broker");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);

            refobj = new Channel(id_PFDirect);
            refobj.set_Name("", "PF Direct");
            refobj.set_Name("af-ZA", "PF Direct");
            refobj.Limited = false;
            refobj.Namibia = false;
            this.InnerList.Add(refobj);
        }

        public static Channels Items
        {
            get
            {
                if (_default == null) _default = new Channels();
                return _default;
            }
        }


        public static Channel PFA
        {
            get { return Items[id_PFA]; }
        }

        public static Channel BD
        {
            get { return Items[id_BD]; }
        }

        public static Channel PWM
        {
            get { return Items[id_PWM]; }
        }

        public static Channel AFD
        {
            get { return Items[id_AFD]; }
        }

        public static Channel OMGSADV
        {
            get { return Items[id_OMGSADV]; }
        }

        public static Channel OMGSBD
        {
            get { return Items[id_OMGSBD]; }
        }

        public static Channel OMGSBR
        {
            get { return Items[id_OMGSBR]; }
        }

        public static Channel PFDirect
        {
            get { return Items[id_PFDirect]; }
        }


        /// <summary>
        /// Hides a same-named base member, so calls bound to the base type do not reach this one.
        /// </summary>
        public static new Channel GetItem(int key)
        {
            return Items[key];
        }

        /// <summary>
        /// The code must equal a property name exactly and case-sensitively. For example, "OMGSADV"
        /// returns the RMM Adviser channel, while "pfa" returns null. Any unmatched text returns
        /// null, and a null text throws NullReferenceException because Equals is called on it.
        /// </summary>
        public static Channel Parse(string text)
        {
            if (text.Equals("PFA")) { return Channels.PFA; }
            if (text.Equals("BD")) { return Channels.BD; }
            if (text.Equals("PWM")) { return Channels.PWM; }
            if (text.Equals("AFD")) { return Channels.AFD; }
            if (text.Equals("OMGSADV")) { return Channels.OMGSADV; }
            if (text.Equals("OMGSBD")) { return Channels.OMGSBD; }
            if (text.Equals("OMGSBR")) { return Channels.OMGSBR; }
            if (text.Equals("PFDirect")) { return Channels.PFDirect; }
            return null;
        }
    }

    [CollectionAttribute(typeof(Channels))]
    public class Channel : XmlReferenceObject<int>
    {
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Both flags default to false until the list constructor sets them.
        /// </summary>
        private bool _Limited;
        private bool _Namibia;

        public Channel() : base() { }
        public Channel(int refId) : base(refId) { }

        public string Name
        {
            get
            {
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        public bool Limited
        {
            get { return this._Limited; }
            set { this._Limited = value; }
        }

        public bool Namibia
        {
            get { return this._Namibia; }
            set { this._Namibia = value; }
        }
        #region Collection Support
        /// <summary>
        /// On a miss TryGetValue sets val to null, which triggers the neutral fallback and is also
        /// what comes back when no neutral entry exists. For example, en-US for PFA finds no entry
        /// of its own and yields Personal Financial Advice.
        /// </summary>
        internal string get_Name(string culture)
        {
            string val;

            if (culture == "en-ZA")
            {
                this._Name.TryGetValue("", out val);
            }
            else
            {
                this._Name.TryGetValue(culture, out val);
                if (val == null) { this._Name.TryGetValue("", out val); }
            }
            return val;
        }

        internal void set_Name(string culture, string value)
        {
            // Adds or overwrites the entry for that culture.
            this._Name[culture] = value;
        }
        #endregion
        public override string ToString()
        {
            // Follows the current thread's culture, so the same object can print differently on
            // different threads.
            return this.Name;
        }
    }
}
