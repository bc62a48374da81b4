/*
 * Computes a full annuity rate from an encoded base rate plus accumulated increases. Nominal and
 * non-nominal rates use separate slot ranges, and the result is divided by ten.
 */
namespace EvvaRex.SalesGear.Reference.Work
{
    using System;
    
    using EvvaRex.SalesGear.Core.Codes;

    [Info("Max Income Annuity Code", "Codes2007", "MaxAnnuityCode", "P2")]
    [Encoded(Charset ="HJYZ6A5T9S4EV7FPN3KLQR8XMW2UDBCG", 
        IncreasesEncoded = new[] {8,1,5,21,6,1,5,5},
        BlankChar='7', 
        PeriodType=PeriodType.Continuous,
        PercentFlag = 1)]
    public class MaxAnnuity : Code
    {
        public decimal FullRate(bool nominal, int year)
        {
            decimal rate;

            if (nominal)
            {
                rate = this[0];
                
                // Adds increases 1 through year, capped at 21; for example, year 3 gives this[0]
                // plus increases 1 to 3.
                for (var i = 1; i <= Math.Min(year, 21); i++)
                {
                    rate += this[i, true];
                }  
            }
            else
            {
                rate = this[22];
                
                if (year > 4)
                {
                    // Adds one increase per completed five years, up to five, so year 12 adds
                    // slots 23 and 24.
                    for (var i = 1; i <= Math.Min(year/5, 5); i++)
                    {
                        rate += this[22 + i, true];
                    }
                }
            }
                
            return rate / 10;
        }
    }
}
