/*
 * Builds the selection list for the subject's recommendations. The sparse list pairs allowed
 * RecommendationInfo entries with existing SelectedRecommendation objects, using the finder and
 * remove callback below and Subject.AddSelectedRecommendation to add.
 */
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public partial class PreferencePresenter<TModel>
	{
		#region Private implementation

		/// <summary>
		/// Offers every recommendation the need allows; ticking one adds it to the need's selected
		/// recommendations, unticking removes it.
		/// </summary>
		SparseList<SelectedRecommendation, RecommendationInfo> SelectedRecommendations()
		{
			return new SparseList<SelectedRecommendation, RecommendationInfo>(Subject.SelectedRecommendations, Subject.Info.AllowedRecommendations,
				string.Empty, IsRecommendationSelected, Subject.AddSelectedRecommendation, UnselectRecommendation, null);
		}

		/// <summary>
		/// Linear search comparing each Info with ==. The first match wins, and null means the
		/// recommendation is not selected.
		/// </summary>
		SelectedRecommendation IsRecommendationSelected(RecommendationInfo info)
		{
			foreach (var selected in Subject.SelectedRecommendations)
			{
				if (selected.Info == info)
					return selected;
			}
			return null;
		}

		/// <summary>
		/// Removes by info; the selected object passed in is not used.
		/// </summary>
		void UnselectRecommendation(RecommendationInfo info, SelectedRecommendation selected)
		{
			Subject.RemoveSelectedRecommendation(info);
		}
		#endregion
	}
}
