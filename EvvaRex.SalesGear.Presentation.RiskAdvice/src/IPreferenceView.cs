/*
 * Declares the preference view for a risk need. PreferencePresenter sets every member once on
 * activation: the selected recommendations, the allowed values for each preference kind, and two
 * visibility flags.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface IPreferenceView : INeedSubjectView<RiskNeed>
	{
		SparseList<SelectedRecommendation, RecommendationInfo> SelectedRecommendations { set; }

		IEnumerable<SolutionStructurePreference> SolutionStructurePreferences { set; }

		IEnumerable<CoverStylePreference> CoverStylePreferences { set; }

		IEnumerable<CoverIncreasePreference> CoverIncreasePreferences { set; }

		IEnumerable<PremiumIncreasePreference> PremiumIncreasePreferences { set; }

		IEnumerable<GuaranteedTermPreference> GuaranteedTermPreferences { set; }

		/// <summary>
		/// PreferencePresenter sets these two flags to true only when the matching info state is
		/// Success.
		/// </summary>
		bool ShowConformingLabel { set; }

		bool ShowOwnershipQuestion { set; }
	}
}
