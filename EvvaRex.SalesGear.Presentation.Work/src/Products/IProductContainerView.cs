/*
 * Product container view. The view calls the assigned GetChildViews to obtain its child
 * presenters.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    public interface IProductContainerView : ISubjectView<Product>
    {
        Func<IEnumerable<IPresenter>> GetChildViews { set; }
    }
}
