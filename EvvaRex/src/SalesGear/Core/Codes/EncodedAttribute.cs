/*
 * Declares on a code class how its code is laid out: rate bit widths and counts, the key, how long
 * a code stays valid and in what unit, and a divider. Three constructors take these positionally;
 * the named form sets Charset, PercentFlag, UpperLimit, DecimalPlaces or IncreasesEncoded instead,
 * and Rates resolves whichever was given. Code reads the attribute from its own class.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core.Codes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class EncodedAttribute : Attribute
    {
        private readonly RateDetails[] _rates;
        private String _key;
        private readonly int _validPeriod;
        private PeriodType _periodType;
        private int _divider;

        /// <summary>
        /// For the named form: Charset is the key, PercentFlag the divider, and the rates are either
        /// IncreasesEncoded (size, count pairs) or DecimalPlaces rates wide enough for UpperLimit
        /// times PercentFlag. Such a code stays valid for one period of PeriodType.
        /// </summary>
        public EncodedAttribute()
        {
            _validPeriod = 1;
        }

        public EncodedAttribute(RateDetails[] rates, String key, int validPeriod, PeriodType periodType, int divider)
        {
            _rates = rates;
            _key = key;
            _validPeriod = validPeriod;
            _periodType = periodType;
            _divider = divider;
        }

        public EncodedAttribute(int rateSize, int rateCount, String key, int validPeriod, PeriodType periodType, int divider)
            : this(new RateDetails[] { new RateDetails(rateSize, rateCount) }, key, validPeriod, periodType, divider)
        {
        }

        public EncodedAttribute(String key, int validPeriod, PeriodType periodType, int divider, params int[] rates)
            : this(MapRateDetials(rates), key, validPeriod, periodType, divider)
        {
        }

        private static RateDetails[] MapRateDetials(int[] values)
        {
            List<RateDetails> rates = new List<RateDetails>();
            // Reads pairs of size then count: {6,3,8,2} gives (6,3) and (8,2); an odd length
            // reaches past the end and throws.
            for (int i = 0; i < values.Length; i = i + 2)
            {
                rates.Add(new RateDetails(values[i], values[i + 1]));
            }

            return rates.ToArray();
        }

        public int Divider
        {
            get { return _divider; }
        }

        public PeriodType PeriodType 
        { 
            get { return _periodType; } 
            set { _periodType = value; }
        }

        public int ValidPeriod 
        { 
            get { return _validPeriod; } 
        }
        public String Key
        {
            get { return _key; }
        }

        public int RateCount
        {
            get
            {
                int result = 0;
                for (int i = 0; i < Rates.Length; i++)
                {
                    // Counts add across entries, so (6,3) and (8,2) make 5 rates.
                    result += Rates[i].Count;
                }

                return result;
            }
        }

        public RateDetails[] Rates
        {
            get
            {
                // Positional rates win, then IncreasesEncoded pairs; otherwise one entry sized for
                // UpperLimit times PercentFlag, rounded, holding DecimalPlaces rates: 12.5 times
                // 100 gives 1250, which needs 11 bits.
                if (_rates != null)
                    return _rates;
                if (IncreasesEncoded != null)
                    return MapRateDetials(IncreasesEncoded);
                return new[] { new RateDetails(BitsFor((int)Math.Round((decimal)UpperLimit * PercentFlag)), DecimalPlaces) };
            }
        }

        private static int BitsFor(int maxValue)
        {
            // Grows until the shift leaves nothing: 1250 >> 11 is 0, so 11 bits; 0 and 1 still get
            // 1.
            int bits = 1;
            while ((maxValue >> bits) > 0)
                bits++;
            return bits;
        }

        public float UpperLimit { get; set; }

        /// <summary>
        /// Number of rates held when no IncreasesEncoded is given.
        /// </summary>
        public int DecimalPlaces { get; set; }

        public String Charset
        {
            // Shares _key with Key, so either name reads the same value.
            get { return _key; }
            set { _key = value; }
        }

        public char BlankChar { get; set; }

        public int PercentFlag
        {
            // Shares _divider with Divider.
            get { return _divider; }
            set { _divider = value; }
        }

        /// <summary>
        /// Rate sizes and counts in pairs, as for the params constructor.
        /// </summary>
        public int[] IncreasesEncoded { get; set; }
    }
}
