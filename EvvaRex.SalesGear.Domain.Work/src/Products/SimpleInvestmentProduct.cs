/*
 * An InvestmentProduct with no additions, marked so it may have a parent.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
    using EvvaRex.SalesGear.Core;

    [AllowParent]
    public class SimpleInvestmentProduct : InvestmentProduct
    {
    }
}
