/*
 * Presents an InvestmentProduct on an IOMINVCalculatorView through ProductPresenter, and passes
 * activation straight to the base class.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
	public class TELRIVIOCalculatorPresenter : ProductPresenter<IOMINVCalculatorView, InvestmentProduct>
	{
		public TELRIVIOCalculatorPresenter(IOMINVCalculatorView view) : base(view)
		{
			// Gives the view a delegate to TriggerCalc in the constructor, before any Activate
			// call, so the view decides when a calculation is asked for.
			view.TriggerCalc = TriggerCalc;
		}
	
		private IOMINVCalculatorView View
		{
			get { return base.View; }
		}

		public override void Activate()
		{
			base.Activate();
		}
		
		public override void Activate(InvestmentProduct subject)
		{
			base.Activate(subject);
		}

		public void TriggerCalc()
		{
		}
	}
}
