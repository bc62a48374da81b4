/*
 * Default product rule that reports admin-fee discounts as State.Disabled for every intermediary
 * and product.
 */
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
    public static class DefaultProduct
    {
        public static State GetAdminFeeDiscounts(Intermediary.Intermediary intermediary, ProductInfo info)
        {
            return State.Disabled;
        }
    }
}
