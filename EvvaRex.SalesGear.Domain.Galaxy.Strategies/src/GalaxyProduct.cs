/*
 * Decides whether admin fee discounts apply: the result is Active only when the intermediary
 * profile has a positive GalaxyDiscount and the product's discount state is Active, and otherwise
 * NotApplicable.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;


namespace EvvaRex.SalesGear.Domain.Galaxy.Strategies
{
    public static class GalaxyProduct
    {
        public static State GetAdminFeeDiscounts(Intermediary.Intermediary intermediary, ProductInfo info)
        {
            var prof = intermediary.Profile;
            return (prof.GalaxyDiscount > 0) && (info.StateAdminFeeDiscounts == State.Active) ? State.Active : State.NotApplicable;
        }
    }
}
