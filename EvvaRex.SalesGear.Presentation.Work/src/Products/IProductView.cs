using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    /// <summary>
    /// View of one product; the product screens add their own lists and choices.
    /// </summary>
    public interface IProductView<T> : ISubjectView<T> where T : Product
    {
    }
}
