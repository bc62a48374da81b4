/*
 * Defines the two asset location categories, on-shore and off-shore, as id-keyed reference objects
 * with per-culture names. They are held in one list that Items builds on first read and then
 * reuses. Each name lookup goes through get_Name, which treats en-ZA as the default culture and
 * falls back to the empty-string key for other cultures.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    [Collection(typeof(AssetLocationTypes))]
    public class AssetLocationType : XmlReferenceObject<int>
    {
        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public AssetLocationType(int refId) : base(refId) { }

        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        public string get_Name(string culture)
        {
            string name;

            // en-ZA never consults its own entry; it always returns the default text.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out name);
                return name;
            }

            _Name.TryGetValue(culture, out name);
            // A missing or empty culture-specific name falls back to the default name.
            if (string.IsNullOrEmpty(name))
            {
                _Name.TryGetValue("", out name);
            }

            return name;
        }

        public void set_Name(string culture, string value)
        {
            // Overwrites any earlier value for the same culture key.
            _Name[culture] = value;
        }

        public override string ToString()
        {
            // The result follows the current thread culture; for example, OnShore prints "OnShore"
            // under both en-ZA and af-ZA.
            return Name;
        }
    }

    public class AssetLocationTypes : ReferenceObjectList<AssetLocationType, int>
    {
        public const int id_OnShore = 1;
        public const int id_OffShore = 2;

        private static AssetLocationTypes _default;

        private AssetLocationTypes()
        {
            AssetLocationType info;

            info = new AssetLocationType(id_OnShore);
            
            info.set_Name("", "OnShore");
            // af-ZA name is empty, so Name falls back to the default under that culture.
            info.set_Name("af-ZA", "");
            InnerList.Add(info);

            info = new AssetLocationType(id_OffShore);
            
            info.set_Name("", "OffShore");
            info.set_Name("af-ZA", "");
            InnerList.Add(info);
        }

        public new static AssetLocationTypes Items
        {
            get
            {
                // The first read builds the list; later reads return the same instance, so the
                // items are shared by every caller.
                if (_default == null)
                {
                    _default = new AssetLocationTypes();
                }

                return _default;
            }
        }

        #region Public properties
        /// <summary>
        /// Both shortcuts index Items by the id constants above.
        /// </summary>
        public static AssetLocationType OnShore { get { return Items[id_OnShore]; } }

        public static AssetLocationType OffShore { get { return Items[id_OffShore]; } }
        #endregion
    }
}
