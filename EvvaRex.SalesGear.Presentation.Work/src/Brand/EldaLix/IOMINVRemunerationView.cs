/*
 * Remuneration view whose upfront, asset and FinancialPlanningFee values can be both read and
 * written, while note texts and visibility flags are write-only.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix
{
	public interface IOMINVRemunerationView : IRemunerationView
	{
        Remuneration UpfrontRemuneration { get; set; }
        Remuneration AssetRemuneration { get; set; }
		Remuneration FinancialPlanningFee { get; set; }
		string VATNoteText { set; }
		bool ShowAdviserFeeNote { set; }
		bool ShowFPFRemuneration { set; }
		/// <summary>
		/// Nullable, so it can hold no choice as well as true or false.
		/// </summary>
		bool? FPFPremiumOption { get; set; }
        string TrailAdviceFeeText { set; }
	}
}
