using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Interop.Risk;

namespace EvvaRex.SalesGear.Windows.Risk
{
    /// <summary>
    /// Binds the shared generic subject view to GreenlightContract, so the designer can host RiskContractView.
    /// </summary>
    public class RiskContractSubjView : SubjectView<GreenlightContract>
    {
    }
}
