using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    /// <summary>
    /// Fixed list of fund statuses, created lazily on first use.
    /// </summary>
    public class FundStatusTypes : ReferenceObjectList<FundStatusType, int>
    {
        private static FundStatusTypes _default;

        /// <summary>
        /// Entries are added in id order: Open = 1, Discontinued = 2, Closed = 3.
        /// </summary>
        private FundStatusTypes()
        {
            FundStatusType fundStatusType;

            fundStatusType = new FundStatusType(id_Open);
            fundStatusType.set_Name("", "Open");
            // The stored Afrikaans value is empty, so af-ZA falls back to the English name.
            fundStatusType.set_Name("af-ZA", "");
            this.InnerList.Add(fundStatusType);

            fundStatusType = new FundStatusType(id_Discontinued);
            fundStatusType.set_Name("", "Discontinued");
            fundStatusType.set_Name("af-ZA", "");
            this.InnerList.Add(fundStatusType);

            fundStatusType = new FundStatusType(id_Closed);
            fundStatusType.set_Name("", "Closed");
            fundStatusType.set_Name("af-ZA", "");
            this.InnerList.Add(fundStatusType);
        }

        /// <summary>
        /// Gets the single static instance of Fund Status Types.
        /// </summary>
        /// <value>The items.</value>
        public static FundStatusTypes Items
        {
            get
            {
                // Lazy creation with no locking.
                if (_default == null)
                {
                    _default = new FundStatusTypes();
                }
                return _default;
            }
        }

        /// <summary>
        /// Ids start at 1, not 0. The accessors below pass these numbers to the Items indexer
        /// directly.
        /// </summary>
        public const int id_Open = 1;
        public const int id_Discontinued = 2;
        public const int id_Closed = 3;

        /// <summary>
        /// Gets the fund status Open.
        /// </summary>
        public static FundStatusType Open
        {
            get 
            {
                return Items[1];
            }
        }
        
        /// <summary>
        /// Gets the fund status Discontinued.
        /// </summary>
        public static FundStatusType Discontinued
        {
            get 
            {
                return Items[2];
            }
        }
        
        /// <summary>
        /// Gets the fund status Closed.
        /// </summary>
        public static FundStatusType Closed
        {
            get 
            {
                return Items[3];
            }
        }
    }

    [Core.Collection(typeof(Domain.Work.Funds.Info.FundStatusTypes))]
    public class FundStatusType : Core.XmlReferenceObject<int>
    {
        #region Contructors

        public FundStatusType(int refId) :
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
        /// en-ZA maps to the neutral entry. Other cultures fall back to it when their own key is
        /// missing or empty. With neither key present, the result is null.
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
        /// <summary>
        /// A later call for the same culture replaces the earlier value.
        /// </summary>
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
