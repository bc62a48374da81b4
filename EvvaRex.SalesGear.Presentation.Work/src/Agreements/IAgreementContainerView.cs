/*
 * Agreement container view that has two presenter factories. The view calls GetChildViews for its
 * children, and GetDetailsPresenter can also be read back.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Agreements
{
    public interface IAgreementContainerView : ISubjectView<Agreement>
    {
        Func<IEnumerable<IPresenter>> GetChildViews { set; }
        Func<IPresenter> GetDetailsPresenter { get; set; }
    }
}
