/*
 * Holds a fund's fee and rate percentages, minimum amount and three type flags. IsStandardFund is
 * true only when none of Elite, ExclusiveAllInFee and Matador is set, and IsMatadorEliteFund only
 * when Elite and Matador both are.
 */
namespace EvvaRex.SalesGear.Calculators
{
    public class CalcInfoFund
    {
        public decimal AssetManagementFeePerc { get; set; }
        public decimal BuySellRatePerc { get; set; }
        public bool Elite { get; set; }
        public bool ExclusiveAllInFee { get; set; }
        public decimal GuaranteeRatePerc { get; set; }
        public bool Matador { get; set; }
        public decimal MinFundAmount { get; set; }
        public decimal OpenArchitectureFeePerc { get; set; }
        public decimal UnitTrustRatePerc { get; set; }

        public bool IsStandardFund()
        {
            return !Elite && !ExclusiveAllInFee && !Matador;
        }

        public bool IsMatadorEliteFund()
        {
            return Elite && Matador;
        }
    }
}
