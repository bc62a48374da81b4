/*
 * Provides five fixed allocation bands, keyed 1 to 5, each giving a low and a high percentage for
 * six asset classes. The private constructor fills every band and adds them in key order. Items
 * builds that list on first read and returns the same instance afterwards, while the _1 to _5
 * accessors and GetItem fetch a band through the list indexer. Each band stores its bounds as
 * decimals and offers read-only text properties that format a low/high pair as a range. Across the
 * keys, the SA equity bounds rise and the SA money-market bounds fall.
 */
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class RecommendedAssetAllocations : ReferenceObjectList<RecommendedAssetAllocation, int>
    {

        /// <summary>
        /// Keys 1 to 5 match the order in which the constructor adds the bands; the _1 to _5
        /// accessors use them.
        /// </summary>
        public const int id__1 = 1;

        public const int id__2 = 2;
        public const int id__3 = 3;
        public const int id__4 = 4;
        public const int id__5 = 5;


        private static RecommendedAssetAllocations _default;

        private RecommendedAssetAllocations()
        {
            // Band 1 has the largest money-market range (50 to 80) and at most 10 in SA equity.
            // Its foreign equity is pinned at 0 to 0, which ForeignEquity shows as "0% - 0%".
            RecommendedAssetAllocation instance = new RecommendedAssetAllocation(id__1);
            instance.SAFixedInterestPercLow = (decimal) 20;
            instance.SAFixedInterestPercHigh = (decimal) 40;
            instance.SAPropPercLow = (decimal) 0;
            instance.SAPropPercHigh = (decimal) 15;
            instance.SAMoneyMarketPercLow = (decimal) 50;
            instance.SAMoneyMarketPercHigh = (decimal) 80;
            instance.SAEquityPercLow = (decimal) 0;
            instance.SAEquityPercHigh = (decimal) 10;
            instance.ForeignEquityPercLow = (decimal) 0;
            instance.ForeignEquityPercHigh = (decimal) 0;
            instance.ForeignAssetAllocFIPercLow = (decimal) 0;
            instance.ForeignAssetAllocFIPercHigh = (decimal) 10;
            InnerList.Add(instance);
            // Band 2 widens SA equity to 10-25 and lowers money market to 40-65. Its
            // fixed-interest floor drops from 20 to 10.
            instance = new RecommendedAssetAllocation(id__2);
            instance.SAFixedInterestPercLow = (decimal) 10;
            instance.SAFixedInterestPercHigh = (decimal) 40;
            instance.SAPropPercLow = (decimal) 0;
            instance.SAPropPercHigh = (decimal) 15;
            instance.SAMoneyMarketPercLow = (decimal) 40;
            instance.SAMoneyMarketPercHigh = (decimal) 65;
            instance.SAEquityPercLow = (decimal) 10;
            instance.SAEquityPercHigh = (decimal) 25;
            instance.ForeignEquityPercLow = (decimal) 0;
            instance.ForeignEquityPercHigh = (decimal) 10;
            instance.ForeignAssetAllocFIPercLow = (decimal) 0;
            instance.ForeignAssetAllocFIPercHigh = (decimal) 10;
            InnerList.Add(instance);
            // Band 3 sets SA equity to 25-50 and money market to 20-40. Fixed interest may now go
            // down to 0.
            instance = new RecommendedAssetAllocation(id__3);
            instance.SAFixedInterestPercLow = (decimal) 0;
            instance.SAFixedInterestPercHigh = (decimal) 30;
            instance.SAPropPercLow = (decimal) 0;
            instance.SAPropPercHigh = (decimal) 15;
            instance.SAMoneyMarketPercLow = (decimal) 20;
            instance.SAMoneyMarketPercHigh = (decimal) 40;
            instance.SAEquityPercLow = (decimal) 25;
            instance.SAEquityPercHigh = (decimal) 50;
            instance.ForeignEquityPercLow = (decimal) 0;
            instance.ForeignEquityPercHigh = (decimal) 15;
            instance.ForeignAssetAllocFIPercLow = (decimal) 0;
            instance.ForeignAssetAllocFIPercHigh = (decimal) 10;
            InnerList.Add(instance);
            // Band 4 sets SA equity to 50-75 and money market to 0-15. The foreign fixed-income
            // ceiling falls from 10 to 5.
            instance = new RecommendedAssetAllocation(id__4);
            instance.SAFixedInterestPercLow = (decimal) 0;
            instance.SAFixedInterestPercHigh = (decimal) 20;
            instance.SAPropPercLow = (decimal) 0;
            instance.SAPropPercHigh = (decimal) 15;
            instance.SAMoneyMarketPercLow = (decimal) 0;
            instance.SAMoneyMarketPercHigh = (decimal) 15;
            instance.SAEquityPercLow = (decimal) 50;
            instance.SAEquityPercHigh = (decimal) 75;
            instance.ForeignEquityPercLow = (decimal) 0;
            instance.ForeignEquityPercHigh = (decimal) 20;
            instance.ForeignAssetAllocFIPercLow = (decimal) 0;
            instance.ForeignAssetAllocFIPercHigh = (decimal) 5;
            InnerList.Add(instance);
            // Band 5 is the only band with a non-zero foreign equity floor (10 to 30). SA equity
            // can reach 100, while fixed interest, property and money market each cap at 10.
            instance = new RecommendedAssetAllocation(id__5);
            instance.SAFixedInterestPercLow = (decimal) 0;
            instance.SAFixedInterestPercHigh = (decimal) 10;
            instance.SAPropPercLow = (decimal) 0;
            instance.SAPropPercHigh = (decimal) 10;
            instance.SAMoneyMarketPercLow = (decimal) 0;
            instance.SAMoneyMarketPercHigh = (decimal) 10;
            instance.SAEquityPercLow = (decimal) 60;
            instance.SAEquityPercHigh = (decimal) 100;
            instance.ForeignEquityPercLow = (decimal) 10;
            instance.ForeignEquityPercHigh = (decimal) 30;
            instance.ForeignAssetAllocFIPercLow = (decimal) 0;
            instance.ForeignAssetAllocFIPercHigh = (decimal) 5;
            InnerList.Add(instance);
        }


        /// <summary>
        /// Created on first read and reused afterwards. The bands have public setters, so changing
        /// a band fetched from here changes it for every later reader.
        /// </summary>
        public static RecommendedAssetAllocations Items
        {
            get
            {
                if (_default == null) {
                    _default = new RecommendedAssetAllocations();
                }
                return _default;
            }
        }


        public static RecommendedAssetAllocation _1
        {
            get { return Items[id__1]; }
        }


        public static RecommendedAssetAllocation _2
        {
            get { return Items[id__2]; }
        }


        public static RecommendedAssetAllocation _3
        {
            get { return Items[id__3]; }
        }


        public static RecommendedAssetAllocation _4
        {
            get { return Items[id__4]; }
        }


        public static RecommendedAssetAllocation _5
        {
            get { return Items[id__5]; }
        }


        /// <summary>
        /// Does the same lookup as the _1 to _5 accessors, for a key known only at run time. For
        /// example, GetItem(3) gives the band whose SAEquity text is "25% - 50%".
        /// </summary>
        public static RecommendedAssetAllocation GetItem(int key)
        {
            return Items[key];
        }

    }

    /// <summary>
    /// One band of bounds, identified by the int key passed to the constructor. The Collection
    /// attribute names RecommendedAssetAllocations as its list.
    /// </summary>
    [Collection(typeof(RecommendedAssetAllocations))]
    public class RecommendedAssetAllocation : XmlReferenceObject<int>
    {

        /// <summary>
        /// Bounds hold percentages as plain numbers, so 20 means 20%. Each low and high is set on
        /// its own, so keeping a low at or below its high is up to whoever sets them.
        /// </summary>
        private decimal _SAFixedInterestPercLow;
        private decimal _SAFixedInterestPercHigh;
        private decimal _SAPropPercLow;
        private decimal _SAPropPercHigh;
        private decimal _SAMoneyMarketPercLow;
        private decimal _SAMoneyMarketPercHigh;
        private decimal _SAEquityPercLow;
        private decimal _SAEquityPercHigh;
        private decimal _ForeignEquityPercLow;
        private decimal _ForeignEquityPercHigh;
        private decimal _ForeignAssetAllocFIPercLow;
        private decimal _ForeignAssetAllocFIPercHigh;

        public RecommendedAssetAllocation(int refId) : base(refId) {}


        public decimal SAFixedInterestPercLow
        {
            get { return _SAFixedInterestPercLow; }
            set { _SAFixedInterestPercLow = value; }
        }


        public decimal SAFixedInterestPercHigh
        {
            get { return _SAFixedInterestPercHigh; }
            set { _SAFixedInterestPercHigh = value; }
        }


        public decimal SAPropPercLow
        {
            get { return _SAPropPercLow; }
            set { _SAPropPercLow = value; }
        }


        public decimal SAPropPercHigh
        {
            get { return _SAPropPercHigh; }
            set { _SAPropPercHigh = value; }
        }


        public decimal SAMoneyMarketPercLow
        {
            get { return _SAMoneyMarketPercLow; }
            set { _SAMoneyMarketPercLow = value; }
        }


        public decimal SAMoneyMarketPercHigh
        {
            get { return _SAMoneyMarketPercHigh; }
            set { _SAMoneyMarketPercHigh = value; }
        }


        public decimal SAEquityPercLow
        {
            get { return _SAEquityPercLow; }
            set { _SAEquityPercLow = value; }
        }


        public decimal SAEquityPercHigh
        {
            get { return _SAEquityPercHigh; }
            set { _SAEquityPercHigh = value; }
        }


        public decimal ForeignEquityPercLow
        {
            get { return _ForeignEquityPercLow; }
            set { _ForeignEquityPercLow = value; }
        }


        public decimal ForeignEquityPercHigh
        {
            get { return _ForeignEquityPercHigh; }
            set { _ForeignEquityPercHigh = value; }
        }


        public decimal ForeignAssetAllocFIPercLow
        {
            get { return _ForeignAssetAllocFIPercLow; }
            set { _ForeignAssetAllocFIPercLow = value; }
        }


        public decimal ForeignAssetAllocFIPercHigh
        {
            get { return _ForeignAssetAllocFIPercHigh; }
            set { _ForeignAssetAllocFIPercHigh = value; }
        }


        /// <summary>
        /// Formats both bounds with the current culture into "low% - high%"; band 1 gives "20% -
        /// 40%". The values here were created from ints and print without decimals. A value set
        /// later with a fraction, such as 12.5m, would print it with the culture's decimal
        /// separator.
        /// </summary>
        public string SAFixedInterest
        {
            get { return string.Format("{0}% - {1}%", SAFixedInterestPercLow, SAFixedInterestPercHigh); }
        }


        /// <summary>
        /// Every band gives "0% - 15%" here, except band 5, which gives "0% - 10%".
        /// </summary>
        public string SAProperty
        {
            get { return string.Format("{0}% - {1}%", SAPropPercLow, SAPropPercHigh); }
        }


        /// <summary>
        /// Gives the money-market range, for example "0% - 15%" for band 4.
        /// </summary>
        public string SAMoneyMarket
        {
            get { return string.Format("{0}% - {1}%", SAMoneyMarketPercLow, SAMoneyMarketPercHigh); }
        }


        /// <summary>
        /// Gives the SA equity range, from "0% - 10%" in band 1 up to "60% - 100%" in band 5.
        /// </summary>
        public string SAEquity
        {
            get { return string.Format("{0}% - {1}%", SAEquityPercLow, SAEquityPercHigh); }
        }


        /// <summary>
        /// Bands 1 to 5 give 0-0, 0-10, 0-15, 0-20 and 10-30 here.
        /// </summary>
        public string ForeignEquity
        {
            get { return string.Format("{0}% - {1}%", ForeignEquityPercLow, ForeignEquityPercHigh); }
        }


        /// <summary>
        /// Gives the ForeignAssetAllocFI range: "0% - 10%" for bands 1 to 3 and "0% - 5%" for bands
        /// 4 and 5.
        /// </summary>
        public string ForeignAssetAllocFI
        {
            get { return string.Format("{0}% - {1}%", ForeignAssetAllocFIPercLow, ForeignAssetAllocFIPercHigh); }
        }

    }

}
