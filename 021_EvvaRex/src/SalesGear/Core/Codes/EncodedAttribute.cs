using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core.Codes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class EncodedAttribute : Attribute
    {
        private readonly RateDetails[] _rates;
        private readonly String _key;
        private readonly int _validPeriod;
        private readonly PeriodType _periodType;
        private readonly int _divider;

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
                    result += Rates[i].Count;
                }

                return result;
            }
        }

        public RateDetails[] Rates
        {
            get { return _rates; }
        }
    }
}
