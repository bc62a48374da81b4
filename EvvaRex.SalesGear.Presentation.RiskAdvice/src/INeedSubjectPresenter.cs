using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	/// <summary>
	/// Marks the presenters of a risk need's steps (participants, preferences, loans, valuation,
	/// overheads), the counterpart of INeedSubjectView.
	/// </summary>
	public interface INeedSubjectPresenter : ISubjectPresenter
	{
	}
}
