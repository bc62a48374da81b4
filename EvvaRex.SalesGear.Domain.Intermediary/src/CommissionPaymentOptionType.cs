/*
 * The ways commission is paid: upfront, as and when, or a combination.
 */
namespace EvvaRex.SalesGear.Domain.Intermediary
{
    public enum CommissionPaymentOptionType
    {
        upfrontCommission,
        asAndWhenCommission,
        combination
    }

}
