/*
 * Names the person slot that the intermediary view selects or edits.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Domain.Intermediary;

	public enum PersonRole
	{
		Intermediary, SalesManager, Submitter
	}
}
