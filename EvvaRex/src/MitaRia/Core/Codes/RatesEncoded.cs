/*
 * Packs a set of rate values into a DateEncoded code and reads them back as decimals scaled by a
 * fixed divider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.SalesGear.Core.Codes
{
  public class RatesEncoded : DateEncoded
  {
    private readonly int _divider;

    private static int CoreLength(IEnumerable<RateDetails> rates)
    {
      return 13 + rates.Sum(rate => rate.Count*rate.Size);
    }

    /// <summary>
    /// Example: one rate of size 7 and count 3 gives a core of 13+21=34. Padding to a multiple of 5
    /// adds 1, and (34+16+1)/5 gives a length of 10.
    /// </summary>
    private static int CalcLength(IEnumerable<RateDetails> rates)
    {
      int length = CoreLength(rates);
      int rem = length % 5;
      if (rem != 0)
        rem = 5 - rem;

      return (length + 16 + rem) / 5;
    }

    /// <summary>
    /// Lists one size per rate slot in order, then the padding that made the core a multiple of 5;
    /// the example above gives 7, 7, 7, 1.
    /// </summary>
    private static int[] Helper(IEnumerable<RateDetails> rates)
    {
      int rem = CoreLength(rates)%5;
      if (rem != 0)
        rem = 5 - rem;

      var pd = new List<int>();
      foreach (RateDetails r in rates)
        for (int count = 0; count < r.Count; count++)
          pd.Add(r.Size);

      if (rem != 0)
        pd.Add(rem);

      return pd.ToArray();
    }

    public RatesEncoded(int rateSize, int rateCount, string key, int validPeriod, PeriodType periodType, int divider)
      : this(new[] {new RateDetails(rateSize, rateCount)}, key, validPeriod, periodType, divider)
    {
    }

    public RatesEncoded(IEnumerable<RateDetails> rates, string key, int validPeriod, PeriodType periodType, int divider)
      : base(CalcLength(rates), key, Helper(rates), 16, DateEncoded.CodeStartYear, validPeriod, periodType)
    {
      _divider = divider;
    }

    public decimal this[int index]
    {
      get { return this[index, false]; }
      set { this[index, false] = value; }
    }

    /// <summary>
    /// Rate slots start at payload index 3. With a divider of 100, setting 12.345 stores 1234 and
    /// reading returns 12.34.
    /// </summary>
    public decimal this[int index, bool signed]
    {
      get { return Payload[index + 3, signed]/(decimal) _divider; }
      set { Payload[index + 3, signed] = (int) Math.Truncate(value*_divider); }
    }

    public int Divider
    {
      get { return _divider; }
    }
  }
}
