/*
 * Plain data holder with six settable decimal amounts, four prefixed SA and two Foreign, with no
 * validation, defaults beyond zero, or totals.
 */
namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    public class ActualAssetAllocation
    {
        public decimal SAFixedInterest { get; set; }
        public decimal SAProperty { get; set; }
        public decimal SAMoneyMarket { get; set; }
        public decimal SAEquity { get; set; }
        public decimal ForeignEquity { get; set; }
        public decimal ForeignAAFI { get; set; }
    }
}
