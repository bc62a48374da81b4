/*
 * Defines the fixed set of four withdrawal fund allocation types, each pairing culture-keyed
 * display names with a FundSplitType value. The list is built once through Items, and the named
 * properties and GetItem read entries by id. Voluntary and compulsory variants are separate
 * entries. The two "equally" ids map to different split types, while both specific-fund ids share
 * SpecificFunds, so only the id tells those two apart.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Products.Info;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
    public class FundAllocationTypes : ReferenceObjectList<FundAllocationType, string>
    {
        private static FundAllocationTypes _default;

        public const string id_VoluntaryEquallyAcrossFunds = "VoluntaryEquallyAcrossFunds";
        public const string id_CompulsoryEquallyAcrossFunds = "CompulsoryEquallyAcrossFunds";
        public const string id_VoluntarySpecificFunds = "VoluntarySpecificFunds";
        public const string id_CompulsorySpecificFunds = "CompulsorySpecificFunds";


        /// <summary>
        /// The compulsory "equally" entry uses ProportionateAcrossFunds, not EquallyAcrossFunds, so
        /// code that branches on Type treats it as proportionate.
        /// </summary>
        private FundAllocationTypes()
        {
            FundAllocationType equallyFunds = new FundAllocationType(id_VoluntaryEquallyAcrossFunds);
            equallyFunds.SetName("", "Equally across all funds");
            equallyFunds.SetName("af-ZA", "In gelyke dele uit alle fondse");
            equallyFunds.Type = FundSplitType.EquallyAcrossFunds;
            this.InnerList.Add(equallyFunds);

            FundAllocationType equallyFunds2 = new FundAllocationType(id_CompulsoryEquallyAcrossFunds);
            equallyFunds2.SetName("", "Proportionate disinvestment across all funds");
            equallyFunds2.SetName("af-ZA", "Proporsionele onttrekking uit alle fondse");
            equallyFunds2.Type = FundSplitType.ProportionateAcrossFunds;
            this.InnerList.Add(equallyFunds2);

            FundAllocationType specificFund = new FundAllocationType(id_VoluntarySpecificFunds);
            specificFund.SetName("", "Specific Fund");
            specificFund.SetName("af-ZA", "Spesifieke fonds");
            specificFund.Type = FundSplitType.SpecificFunds;
            this.InnerList.Add(specificFund);

            // Same split type as the voluntary specific-fund entry; only the id and names differ.
            FundAllocationType specificFund2 = new FundAllocationType(id_CompulsorySpecificFunds);
            specificFund2.SetName("", "From one or more funds");
            specificFund2.SetName("af-ZA", "Uit een of meer fondse");
            specificFund2.Type = FundSplitType.SpecificFunds;
            this.InnerList.Add(specificFund2);

        }

        /// <summary>
        /// The first read creates the list, and every later read returns that same instance.
        /// </summary>
        public new static FundAllocationTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new FundAllocationTypes();
                }

                return _default;
            }
        }

        public static FundAllocationType VoluntaryEquallyAcrossFunds
        {
            get { return Items[id_VoluntaryEquallyAcrossFunds]; }
        }
        public static FundAllocationType CompulsoryEquallyAcrossFunds
        {
            get { return Items[id_CompulsoryEquallyAcrossFunds]; }
        }
        public static FundAllocationType VoluntarySpecificFunds
        {
            get { return Items[id_VoluntarySpecificFunds]; }
        }
        public static FundAllocationType CompulsorySpecificFunds
        {
            get { return Items[id_CompulsorySpecificFunds]; }
        }

        /// <summary>
        /// Reads any entry from the shared list by its id string.
        /// </summary>
        public static FundAllocationType GetItem(string key)
        {
            return Items[key];
        }

    }
    [CollectionAttribute(typeof(FundAllocationTypes))]
    public class FundAllocationType : XmlReferenceObject<string>
    {
        /// <summary>
        /// An instance made with this constructor has no names, so Name returns null until SetName
        /// is called.
        /// </summary>
        public FundAllocationType() { }
        public FundAllocationType(string refId)
            : base(refId)
        { }
        /// <summary>
        /// Public setter, so any caller can change the split type of a shared list entry, and every
        /// reader of that entry sees the change.
        /// </summary>
        public FundSplitType Type { get; set; }

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get { return GetName(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        /// <summary>
        /// For en-ZA it returns the default empty-key name. For other cultures it returns that
        /// culture's name, or the default when none is stored. Example: under af-ZA the voluntary
        /// specific-fund entry returns its af-ZA name, and under fr-FR it returns "Specific Fund".
        /// </summary>
        internal string GetName(string culture)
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
        internal void SetName(string culture, string value)
        {
            _Name[culture] = value;
        }


        public override string ToString()
        {
            return Name;
        }
    }
}
