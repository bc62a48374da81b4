/*
 * Contract container view. The caller assigns GetChildViews, and the view calls it to obtain the
 * child presenters it shows.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    public interface IContractContainerView : ISubjectView<Contract>
    {
        Func<IEnumerable<IPresenter>> GetChildViews { set; }
    }
}
