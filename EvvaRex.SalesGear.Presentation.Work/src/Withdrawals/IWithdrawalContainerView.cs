/*
 * Withdrawal container view. The view calls the assigned GetChildViews to obtain its child
 * presenters.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public interface IWithdrawalContainerView : ISubjectView<Withdrawal>
	{
		Func<IEnumerable<IPresenter>> GetChildViews { set; }
	}
}
