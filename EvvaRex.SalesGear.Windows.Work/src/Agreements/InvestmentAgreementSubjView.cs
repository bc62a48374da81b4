/*
 * Specializes the generic subject view for agreements, adding no behavior of its own.
 */
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;

namespace EvvaRex.SalesGear.Windows.Work.Agreements
{
	public class InvestmentAgreementSubjView : SubjectView<Agreement>
	{
		/// <summary>
		/// Only the base constructor runs.
		/// </summary>
		public InvestmentAgreementSubjView()
		{
		}
	}
}
