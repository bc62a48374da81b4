using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	/// <summary>
	/// One grid row of a need's contract: a recommended product on one life covered, with the
	/// products the recommendation could use instead.
	/// </summary>
	public class ContractLifeCoveredData
	{
		private IList<RecommendationLinkInfo> _ProductsAvailable = new List<RecommendationLinkInfo>();
		private RecommendationLinkInfo _SelectedProduct;

		public IWaitingService WaitService { get; set; }

		public RiskProduct Product { get; set; }

		public PartyCore LifeCovered { get; set; }

		public Recommendation Recommendation { get; set; }

		public decimal AnnualPremium { get; set; }

		public decimal MonthlyPremium { get; set; }

		public int DisplayOrder { get; set; }

		/// <summary>
		/// Never null and has no setter; the presenter adds the choices offered in the product
		/// column.
		/// </summary>
		public IList<RecommendationLinkInfo> ProductsAvailable
		{
			get { return _ProductsAvailable; }
		}

		/// <summary>
		/// Choosing another product once the row is built (Recommendation set) swaps the
		/// recommendation over to it; the presenter's own settings while building change nothing.
		/// </summary>
		public RecommendationLinkInfo SelectedProduct
		{
			get { return _SelectedProduct; }
			set
			{
				if (Recommendation != null && value != null && value != _SelectedProduct)
				{
					ChangeProduct(value);
				}
				_SelectedProduct = value;
			}
		}

		/// <summary>
		/// True when the product covers less than the recommendation requires.
		/// </summary>
		public bool RequirementNotMet
		{
			get
			{
				var recommendation = Recommendation as RiskRecommendation;
				return recommendation != null && Product.CoverAmount < recommendation.RequiredCover;
			}
		}

		/// <summary>
		/// Replaces the product by one of the chosen kind and shows its premium under the
		/// agreement's frequency, as the presenter does when building the row.
		/// </summary>
		private void ChangeProduct(RecommendationLinkInfo toLink)
		{
			using (IBusyWaiting waiting = WaitService.Start(2))
			{
				waiting.Step();

				var fromAgreement = Product.Agreements.FirstOrDefault(agr => agr is RiskRecurringAgreement);
				var agreement = Recommendation.ChangeRecommendation(fromAgreement, toLink) as RiskRecurringAgreement;
				Product = agreement.GetParent<RiskProduct>();
				Product.Calculate();

				AnnualPremium = 0;
				MonthlyPremium = 0;
				if (agreement.Frequency == Frequencies.Monthly)
					MonthlyPremium = Product.Premium;
				if (agreement.Frequency == Frequencies.Yearly)
					AnnualPremium = Product.Premium;

				waiting.Step();
			}
		}
	}
}
