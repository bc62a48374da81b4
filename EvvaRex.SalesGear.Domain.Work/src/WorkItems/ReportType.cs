/*
 * Report format; Pdf shares value 1 with Rtf, so the two cannot be told apart.
 */
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
	public enum ReportType
	{
		Html = 0,
		Rtf = 1,
		Pdf = Rtf
	}
}
