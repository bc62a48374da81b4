using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	/// <summary>
	/// List of the intermediaries kept on this machine.
	/// </summary>
	public interface IIntermediaryListView : IListView<Domain.Intermediary.Intermediary>
	{
	}
}
