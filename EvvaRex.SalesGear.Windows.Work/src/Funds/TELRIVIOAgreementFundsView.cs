/*
 * Agreement-bound subject view with no members of its own.
 */
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Funds
{
	public class TELRIVIOAgreementFundsView : SubjectView<Agreement> { }
}
