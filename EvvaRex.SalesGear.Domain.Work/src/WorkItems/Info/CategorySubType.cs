/*
 * Work item sub-category; Advice is another name for WithAdvice, value 1.
 */
namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
	public enum CategorySubType
	{
		Normal = 0,
		WithAdvice = 1,
		SubmissionOnly = 2,
		Advice = WithAdvice
	}
}
