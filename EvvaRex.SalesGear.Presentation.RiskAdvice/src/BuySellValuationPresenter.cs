using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	/// <summary>
	/// Presenter for a buy-sell need's valuation step: shows the advice client's business and
	/// hosts that business's valuation presenter.
	/// </summary>
	public class BuySellValuationPresenter : SubjectPresenter<IBuySellValuationView, BuySellNeed>, INeedSubjectPresenter
	{
		#region Construction
		public BuySellValuationPresenter(IBuySellValuationView view)
			: base(view)
		{
			view.EditBusinessEntity = EditBusinessEntity;
		}
		#endregion

		#region Public implementation
		public void EditBusinessEntity(PartyCore businessEntity)
		{
			ApplicationController.RunModal(businessEntity);
		}
		#endregion

		#region Overrides

		/// <summary>
		/// The business is the party of the advice item's advice client role.
		/// </summary>
		public override void Activate(BuySellNeed subject)
		{
			base.Activate(subject);

			var adviceClient = subject.GetParent<AdviceItem>().Roles.FirstOrDefault(role => role.Info.Type == RoleType.AdviceClient);
			View.AdviceClient = adviceClient;

			var valuation = ApplicationController.Run<BusinessValuationPresenter, PartyCore>(adviceClient.Party, RibbonMode.Collapsed);
			AddChild(valuation);
			View.ValuationPresenter = valuation;
		}
		#endregion
	}
}
