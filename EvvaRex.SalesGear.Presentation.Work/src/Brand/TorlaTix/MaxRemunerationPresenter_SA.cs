using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix
{
	/// <summary>
	/// Shows the Max agreement's VAT note and hands its upfront and asset remuneration lines to the
	/// view.
	/// </summary>
	public class MaxRemunerationPresenter_SA : RemunerationPresenter
	{
		public MaxRemunerationPresenter_SA(IMaxRemunerationView_SA view) : base(view) { }

		private IMaxRemunerationView_SA View { get { return (IMaxRemunerationView_SA)base.View; } }

		public override void Activate(Agreement subject)
		{
			base.Activate(subject);

			View.VATNoteText = subject.Info.VATNoteText;
			// Other codes are skipped; a repeated code overwrites the earlier view value.
			foreach (Remuneration remuneration in subject.Remunerations)
				switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
				{
					case "AsAndWhenRemuneration":
						View.UpfrontRemuneration = remuneration;
						break;

					case "AssetRemuneration":
						View.AssetRemuneration = remuneration;
						break;
				}
		}
	}
}
