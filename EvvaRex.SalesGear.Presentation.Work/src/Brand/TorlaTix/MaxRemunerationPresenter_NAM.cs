/*
 * Fills an IMaxRemunerationView_NAM from an Agreement once the base RemunerationPresenter has
 * activated it. The VAT note text is copied, then the upfront and asset commissions are matched to
 * view slots by remuneration code.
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

namespace EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix
{
	public class MaxRemunerationPresenter_NAM : RemunerationPresenter
	{
		public MaxRemunerationPresenter_NAM(IMaxRemunerationView_NAM view) : base(view) { }

		private IMaxRemunerationView_NAM View { get { return (IMaxRemunerationView_NAM)base.View; } }

		public override void Activate(Agreement subject)
		{
			base.Activate(subject);
			
			View.VATNoteText = subject.Info.VATNoteText;
			// Other codes are skipped. A repeated code leaves the last matching remuneration in
			// the view, and a missing code leaves that slot unchanged.
			foreach (Remuneration remuneration in subject.Remunerations)
				switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
				{
					case "UpfrontCommission":
						View.UpfrontCommission = remuneration;
						break;

					case "AssetCommission":
						View.AssetCommission = remuneration;
						break;
				}
		
		}


	}
}
