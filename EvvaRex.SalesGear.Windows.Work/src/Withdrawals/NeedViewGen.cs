/*
 * Closes the generic subject view over Withdrawal as an empty, non-generic class.
 */
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    public class NeedViewGen : SubjectView<Withdrawal>
    {
    }
}
