/*
 * Binds a Contract to an IOMINVTRFPortfolioValueView entirely through ContractPresenter. Both
 * Activate overloads and the View property only forward to the base class, so all behaviour for
 * this view comes from there.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Agreements;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
	public class OMINVTRFPortfolioValuePresenter : ContractPresenter<IOMINVTRFPortfolioValueView, Contract>
	{
		public OMINVTRFPortfolioValuePresenter(IOMINVTRFPortfolioValueView view)
			: base(view)
		{
		}

		/// <summary>
		/// Hides the inherited View with a private property of the same type; because the body
		/// reads base.View, it does not call itself.
		/// </summary>
		private IOMINVTRFPortfolioValueView View
		{
			get { return base.View; }
		}

		public override void Activate()
		{
			base.Activate();
		}

		public override void Activate(Contract subject)
		{
			base.Activate(subject);
		}
	}
}
