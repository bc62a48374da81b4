using EvvaRex.SalesGear.Presentation.Party;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	/// <summary>
	/// Person screen opened from the intermediary screen for its principal or a member of staff.
	/// </summary>
	public interface IIntermediaryPersonView : IPersonView
	{
	}
}
