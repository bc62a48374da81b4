using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    /// <summary>
    /// Fixes the subject type of the landing view to AdviceItem; behaviour comes from SubjectView.
    /// </summary>
    public class LandingSubjView : SubjectView<AdviceItem>
    {
    }
}
