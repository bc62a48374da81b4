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
	/// Presenter for a business overheads need: shows the advice client's business and hosts
	/// that business's overhead presenter.
	/// </summary>
	public class BusinessOverheadPresenter : SubjectPresenter<IBusinessOverheadView, BusinessOverheadsReplacerNeed>, INeedSubjectPresenter
	{
		#region Construction
		public BusinessOverheadPresenter(IBusinessOverheadView view)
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
		public override void Activate(BusinessOverheadsReplacerNeed subject)
		{
			base.Activate(subject);

			var adviceClient = subject.GetParent<AdviceItem>().Roles.FirstOrDefault(role => role.Info.Type == RoleType.AdviceClient);
			View.AdviceClient = adviceClient;

			var overheads = ApplicationController.Run<OverheadPresenter, PartyCore>(adviceClient.Party, RibbonMode.Collapsed);
			AddChild(overheads);
			View.BusinessOverheadsPresenter = overheads;
		}
		#endregion
	}
}
