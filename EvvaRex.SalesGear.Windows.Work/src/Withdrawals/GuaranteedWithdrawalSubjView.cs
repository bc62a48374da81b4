using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    /// <summary>
    /// Fixes the subject type of the guaranteed withdrawal view to GuaranteedWithdrawal.
    /// </summary>
    public class GuaranteedWithdrawalSubjView : SubjectView<GuaranteedWithdrawal>
    {
    }
}
