using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    /// <summary>
    /// Fund types keyed by string. Each id doubles as the English display name.
    /// </summary>
    public class FundTypes : ReferenceObjectList<FundType, string>
    {
        private static FundTypes _default;

        private FundTypes()
        {
            FundType fundType;

            fundType = new FundType(id_Life);
            // The id constant is reused as the neutral name, so renaming a constant changes the
            // displayed text.
            fundType.set_Name("", id_Life);
            fundType.set_Name("af-ZA", "");
            this.InnerList.Add(fundType);

            fundType = new FundType(id_Other);
            fundType.set_Name("", id_Other);
            fundType.set_Name("af-ZA", "");
            this.InnerList.Add(fundType);
        }

        /// <summary>
        /// Gets the single static instance of Fund Types.
        /// </summary>
        /// <value>The items.</value>
        public static FundTypes Items
        {
            get
            {
                // Lazy creation on first access, with no locking.
                if (_default == null)
                {
                    _default = new FundTypes();
                }
                return _default;
            }
        }

        public const string id_Life = "Life";
        public const string id_Other = "Other";

        /// <summary>
        /// Gets the fund type Life.
        /// </summary>
        public static FundType Life
        {
            get
            {
                // Looks up by string key, unlike the numeric lists, so the order of entries does
                // not matter here.
                return Items[id_Life];
            }
        }

        /// <summary>
        /// Gets the fund type Other.
        /// </summary>
        public static FundType Other
        {
            get
            {
                return Items[id_Other];
            }
        }
    }

    [Core.Collection(typeof(Domain.Work.Funds.Info.FundTypes))]
    public class FundType : Core.XmlReferenceObject<string>
    {
        #region Contructors

        public FundType(string refId) :
            base(refId)
        {
            // do nothing
        }

        #endregion

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        /// <summary>
        /// en-ZA reads the neutral entry. Other cultures fall back to it when their own key is
        /// missing or empty. Null is returned if neither key exists.
        /// </summary>
        public string get_Name(string culture)
        {
            string s="";
            if (culture == "en-ZA")
            {
                this._Name.TryGetValue("", out s);
                return s;
            }
            else
            {
                this._Name.TryGetValue(culture, out s);
                if (string.IsNullOrEmpty(s))
                    this._Name.TryGetValue("", out s);
                return s;
            }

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
