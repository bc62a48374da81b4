/*
 * Binds the generic subject view to the Need domain type.
 */
namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    public class RationalesGenView : EvvaRex.SalesGear.Windows.Core.SubjectView<Domain.Work.Advice.Need> { }
}
