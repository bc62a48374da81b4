/*
 * Binds the contract portfolio value view to a Contract by deriving from ContractPresenter, with
 * each member either forwarding to the base or exposing it, so all state and call order come from
 * that base class.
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
	/// <summary>
	/// Portfolio value screen for the contract; activation is left entirely to the base presenter.
	/// </summary>
	public class TELRIVIOPortfolioValuePresenter : ContractPresenter<IOMINVPortfolioValueView, Contract>
	{
		/// <summary>
		/// The view goes straight to the base constructor, and no view callbacks are wired here.
		/// </summary>
		public TELRIVIOPortfolioValuePresenter(IOMINVPortfolioValueView view)
			: base(view)
		{
		}

		private IOMINVPortfolioValueView View
		{
			get { return base.View; }
		}

		public override void Activate()
		{
			base.Activate();
		}

		/// <summary>
		/// Only the base call runs, so the subject reaches the view solely through the base
		/// presenter.
		/// </summary>
		public override void Activate(Contract subject)
		{
			base.Activate(subject);
		}
	}
}
