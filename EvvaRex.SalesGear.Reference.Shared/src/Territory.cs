/*
 * Defines the territory reference items and their fixed list. Territories builds South Africa and
 * Namibia once, each with localized names, a VAT rate and a currency symbol. It serves them
 * through Items, the two named shortcuts, GetItem and Convert. Territory holds the per-culture
 * names and resolves Name for the current thread's culture, with the empty-string key as the
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Threading;

namespace EvvaRex.SalesGear.Reference.Shared
{
    public class Territories : ReferenceObjectList<Territory, String>
    {
        public const string id_SouthAfrica = "SouthAfrica";
        public const string id_Namibia = "Namibia";
        static Territories _default;

        /// <summary>
        /// The constructor is private, so the only list is the one Items creates. The empty-string
        /// name is the default and af-ZA is the Afrikaans override.
        /// </summary>
        private Territories()
        {
            Territory t = new Territory(id_SouthAfrica);
            t.set_Name("", "South Africa");
            t.set_Name("af-ZA", "Suid-Afrika");
            // VAT is held as a percent, so 15 on a 100 amount gives 15; Namibia's zero rate
            // gives none.
            t.VATRate = 15m;
            t.Symbol = "R";
            InnerList.Add(t);

            t = new Territory(id_Namibia);
            t.set_Name("", id_Namibia);
            t.set_Name("af-ZA", "Namibië");
            t.VATRate = 0m;
            t.Symbol = "N$";
            InnerList.Add(t);
        }

        public static Territories Items
        {
            get
            {
                // Built on first access and reused on every later call.
                if (_default == null)
                    _default = new Territories();

                return _default;
            }
        }

        public static Territory SouthAfrica
        {
            get
            {
                return Items[id_SouthAfrica];
            }
        }

        public static Territory Namibia
        {
            get
            {
                return Items[id_Namibia];
            }
        }

        public static Territory GetItem(string key)
        {
            return Items[key];
        }

        /// <summary>
        /// Converts a ',' separated string to array.
        /// </summary>
        public static Territory[] Convert(string territories)
        {
            // A null argument throws here. An empty string gives one empty token, which maps to
            // Namibia.
            string[] strTerritories = territories.Split(',');

            List<Territory> result = new List<Territory>();
            foreach (string territory in strTerritories)
            {
                // Only the exact token RSA gives South Africa. Every other token, such as NAM or "
                // RSA" with a leading space, gives Namibia, so "RSA,NAM" yields [SouthAfrica,
                // Namibia].
                if (territory == "RSA")
                    result.Add(Territories.SouthAfrica);
                else
                    result.Add(Territories.Namibia);
            }

            return result.ToArray();
        }
    }

    [Collection(typeof(Territories))]
    public class Territory : XmlReferenceObject<string>
    {
        public Territory(string refId)
            : base(refId)
        {
        }

        /// <summary>
        /// Maps a culture name to a display name. The empty-string key is the default.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get
            {
                return get_Name(Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        public decimal VATRate { get; set; }

        public string Symbol { get; set; }

        public string get_Name(string culture)
        {
            string result;
            // en-ZA reads only the default, so it shows "South Africa". af-ZA finds "Suid-Afrika",
            // and any other culture falls back to the default.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out result);
                return result;
            }

            _Name.TryGetValue(culture, out result);
            if (result == null)
                _Name.TryGetValue("", out result);

            return result;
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
