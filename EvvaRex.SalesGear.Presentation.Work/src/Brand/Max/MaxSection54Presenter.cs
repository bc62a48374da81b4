/*
 * Presents an InvestmentProduct on an IMaxSection54View. On parameterless activation, it disables
 * the whole view when the product already includes an investment or limited payment agreement.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Max
{
	public class MaxSection54Presenter : ProductPresenter<IMaxSection54View, InvestmentProduct>
	{
		public MaxSection54Presenter(IMaxSection54View view)
			: base(view)
		{
		}

		private IMaxSection54View View
		{
			get { return base.View; }
		}
		
		public override void Activate()
		{
			base.Activate();
			Agreement agreementInvestment = Subject.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Investment);
			Agreement agreementLimitedPayment = Subject.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.LimitedPayment);
			// Only the first agreement of each type is checked, and && binds tighter than ||.
			// Example: an Investment agreement with Included false and a LimitedPayment agreement
			// with Included true gives DisableAll(true). With neither type present, it gives
			// DisableAll(false).
			View.DisableAll(agreementInvestment != null && agreementInvestment.Included || agreementLimitedPayment != null && agreementLimitedPayment.Included);
		}
		
		public override void Activate(InvestmentProduct subject)
		{
			base.Activate(subject);
		}

	}

}
