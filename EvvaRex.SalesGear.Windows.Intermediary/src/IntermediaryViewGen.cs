using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// Base of IntermediaryView: a SubjectView bound to one intermediary.
    /// </summary>
    public class IntermediaryViewGen : SubjectView<Domain.Intermediary.Intermediary>
    {
    }
}
