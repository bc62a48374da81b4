/*
 * Reads and writes a table of encoded rates keyed by client tax status and term.
 */
namespace EvvaRex.SalesGear.Reference.Work
{
    using EvvaRex.SalesGear.Core.Codes;

    [Info("Bond Code", "Codes2007", "BondCode", "P1", AltName="BondCode")]
    [Encoded(UpperLimit = 12.00f, 
             DecimalPlaces = 12, 
             Charset = "UMWK5QP34HLBZTRXGJV6NYCA8F792SDE", 
             BlankChar = '7', 
             PeriodType=PeriodType.Continuous,
             PercentFlag = 100)]
    public class Bond : Code
    {
        /// <summary>
        /// Each tax status owns three consecutive slots, so RPF (1) with term 4 reads slot 3*1 +
        /// (4-3) = 4.
        /// </summary>
        public decimal this[ClientTaxStatus tax, int term]
        {
            get { return Encoded[(3 * (int)tax) + (term - 3)]; }
            set { Encoded[(3 * (int)tax) + (term - 3)] = value; }
        }
    }
}
