/*
 * Declares the view for a buy-sell need. Its setters receive a business valuation presenter, the
 * advice client role and a callback that edits a business entity.
 */
using System;

using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Presentation.Party;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface IBuySellValuationView : INeedSubjectView<BuySellNeed>
	{
		BusinessValuationPresenter ValuationPresenter { set; }
		Role AdviceClient { set; }
		Action<PartyCore> EditBusinessEntity { set; }
	}
}
