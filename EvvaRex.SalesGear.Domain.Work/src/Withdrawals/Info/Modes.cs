/*
 * Defines the two withdrawal modes, Arrear and Advance, as a lazily built single list whose
 * entries carry a default name and an af-ZA name. The static Arrear and Advance properties read
 * that list by id. Each Mode resolves its display name from the current thread's culture.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
    public class Modes : ReferenceObjectList<Mode, string>
    {
        public const string id_Arrear = "Arrear";
        public const string id_Advance = "Advance";

        private static Modes _default;

        private Modes()
        {

            Mode arrear = new Mode(id_Arrear);
            arrear.SetName("", "Arrear");
            arrear.SetName("af-ZA", "Agterna");
            this.InnerList.Add(arrear);

            Mode advance = new Mode(id_Advance);
            advance.SetName("", "Advance");
            advance.SetName("af-ZA", "Vooruit");
            this.InnerList.Add(advance);
        }

        /// <summary>
        /// Builds the list on first access and returns the same instance on every later access.
        /// </summary>
        public new static Modes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new Modes();
                }

                return _default;
            }
        }

        public static Mode Arrear
        {
            get { return Items[id_Arrear]; }
        }

        public static Mode Advance
        {
            get { return Items[id_Advance]; }
        }
    }

    [CollectionAttribute(typeof(Modes))]
    public class Mode : XmlReferenceObject<string>
    {
        public Mode(string refId)
            : base(refId)
        { }


        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get { return GetName(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        /// <summary>
        /// Public here, unlike in the allocation types, so any caller can read or add names by
        /// culture. For en-ZA only the empty-key default is returned. For other cultures a missing
        /// entry falls back to the default, so fr-FR gives "Arrear".
        /// </summary>
        public string GetName(string culture)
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
        public void SetName(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
