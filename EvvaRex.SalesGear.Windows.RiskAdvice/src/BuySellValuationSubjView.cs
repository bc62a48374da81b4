/*
 * Specializes SubjectView for BuySellNeed and adds no members of its own.
 */
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class BuySellValuationSubjView : SubjectView<BuySellNeed>
    {
    }
}
