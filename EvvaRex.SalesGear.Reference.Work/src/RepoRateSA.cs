/*
 * Exposes an encoded daily repo rate as a fraction.
 */
namespace EvvaRex.SalesGear.Reference.Work
{
    using EvvaRex.SalesGear.Core.Codes;

    [Encoded(UpperLimit = 12.00f, 
             DecimalPlaces = 1, 
             Charset = "UV5YQDC8PBMWEX3FZLRT74GK92NHA6JS", 
             BlankChar = '1', 
             PeriodType=PeriodType.Daily,
             PercentFlag = 100)]
    [Info("South African Repo Rate", "Codes2007", "RepoRate", "P2", AltName="RepoRateCode")]
    public class RepoRateSA : Code
    {
        public decimal Rate 
        {
            // An invalid code gives 0; otherwise slot 0 is divided by 100, so 7.5 yields 0.075.
            get { return IsValid ? this[0] / 100 : 0; }  
        }
    }
}
