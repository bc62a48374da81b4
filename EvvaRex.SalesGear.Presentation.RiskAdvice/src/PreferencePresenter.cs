/*
 * Fills the preference view of a risk need when the presenter is activated. The allowed values for
 * each preference kind and both visibility flags come from the need's info, which lists the
 * permitted solution structures, cover styles, cover and premium increases, and guaranteed terms.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public partial class PreferencePresenter<TModel> : SubjectPresenter<IPreferenceView, TModel, RiskNeed>, INeedSubjectPresenter
		where TModel : RiskNeed
	{
		#region Construction
		public PreferencePresenter(IPreferenceView view)
			: base(view)
		{
		}
		#endregion

		#region Protected implementation

		public override void Activate(TModel subject)
		{
			base.Activate(subject);

			var view = View;
			view.SelectedRecommendations = SelectedRecommendations();
			view.SolutionStructurePreferences = Subject.Info.AllowedSolutionStructures;
			view.CoverStylePreferences = Subject.Info.AllowedCoverStyles;
			view.CoverIncreasePreferences = Subject.Info.AllowedCoverIncreases;
			view.PremiumIncreasePreferences = Subject.Info.AllowedPremiumIncreases;
			view.GuaranteedTermPreferences = Subject.Info.AllowedGuaranteedTerms;
			// Each flag is true only when its info state is exactly Success; any other state hides
			// the conforming label or the ownership question.
			view.ShowConformingLabel = Subject.Info.StateConforming == EvvaRex.SalesGear.Core.State.Success;
			view.ShowOwnershipQuestion = Subject.Info.StateOwnershipQuestion == EvvaRex.SalesGear.Core.State.Success;
		}
		#endregion
	}
}
