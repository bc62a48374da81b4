using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    /// <summary>
    /// Base of the product screens: a product of type TSubject shown on a product view.
    /// </summary>
    public abstract class ProductPresenter<TView, TSubject> : SubjectPresenter<TView, TSubject>
        where TView : IProductView<TSubject>
        where TSubject : Product
    {
        protected ProductPresenter(TView view) : base(view)
        {
        }
    }
}
