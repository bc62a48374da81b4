/*
 * Editor view whose subject is an IEditorController. It receives allowed products plus refresh and
 * add-product callbacks, and exposes its TreeController read-only.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface IEditorView : ISubjectView<IEditorController>
    {
        IMessagePresenter MessagePresenter { get;set; }
        IEnumerable<ProductInfo> AllowedProducts { set; }
        ITreeController TreeController { get; }
        Action RefreshRibbon { set; }
        Action RefreshAddProducts { set; }
        Action<ProductInfo> AddProduct { set; }
    }
}
