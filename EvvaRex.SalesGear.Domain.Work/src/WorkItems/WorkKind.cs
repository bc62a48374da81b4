/*
 * What a new work item is: a quotation or a submission.
 */
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
	public enum WorkKind
	{
		Quotation = 0,
		Submission = 1
	}
}
