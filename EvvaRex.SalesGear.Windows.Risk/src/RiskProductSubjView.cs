/*
 * Specializes the generic SubjectView for RiskProduct subjects and adds no behavior of its own.
 */
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Interop.Risk;

namespace EvvaRex.SalesGear.Windows.Risk
{
    public class RiskProductSubjView : SubjectView<RiskProduct>
    {
        public RiskProductSubjView() : base() { }
    }
}
