/*
 * Fills an IOMINVRemunerationView from an Agreement after the base RemunerationPresenter has
 * activated it. It copies the VAT note and shows the FPF section only for recurring agreements. It
 * picks one of two trail advice fee texts from the parent product's code. Each remuneration is
 * then routed to a view slot by its agreement code.
 */
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Presentation.Work.Properties;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
	public class TELRIVIORemunerationPresenter : RemunerationPresenter
	{
		public TELRIVIORemunerationPresenter(IOMINVRemunerationView view) : base(view) { }

		/// <summary>
		/// The base view is cast on every read, so the view given to the constructor must implement
		/// IOMINVRemunerationView or this throws InvalidCastException.
		/// </summary>
		private IOMINVRemunerationView View { get { return (IOMINVRemunerationView)base.View; } }

		public override void Activate(Agreement subject)
		{
			base.Activate(subject);
			
			View.VATNoteText = subject.Info.VATNoteText;
			View.ShowFPFRemuneration = subject is RecurringAgreement;
			
			View.ShowAdviserFeeNote = subject.Info.ShowAdviserFeeNote;
			if (subject.Info.ShowAdviserFeeNote)
			{
				Product parentProd = subject.GetParent<Product>();
				if (parentProd != default(Product))
				{
					// Only the product code SA_LIFE_TELRIVIO_TRF gets the with-transfer text, and
					// every other code gets the no-transfer text. When there is no parent product,
					// TrailAdviceFeeText keeps whatever value it had.
					if (parentProd.Info.ProductCode.Id == "SA_LIFE_TELRIVIO_TRF")
						View.TrailAdviceFeeText = EvvaRex.SalesGear.Presentation.Work.Properties.Resources.TrailAdviceFeeWithTransferText;
					else
						View.TrailAdviceFeeText = EvvaRex.SalesGear.Presentation.Work.Properties.Resources.TrailAdviceFeeNoTransferText;
				}
			}

			// Codes not listed are ignored. If two remunerations share a code, the later one in
			// the list replaces the earlier one in the view slot.
			foreach (Remuneration remuneration in subject.Remunerations)
				switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
				{
					case "AsAndWhenRemuneration":
						View.UpfrontRemuneration = remuneration;
						break;

					case "AssetRemuneration":
						View.AssetRemuneration = remuneration;
						break;

					case "FinancialPlanningFee":
						View.FPFPremiumOption = remuneration.FPFPremiumOption;
						View.FinancialPlanningFee = remuneration;
						break;
				}
		}
	}
}
