using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Products;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Max
{
    /// <summary>
    /// Max section 54 product screen; the presenter locks it while an investment or limited payment
    /// agreement is included.
    /// </summary>
    public interface IMaxSection54View : IProductView<InvestmentProduct>
    {
    }
}
