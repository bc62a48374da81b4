using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Domain.RiskAdvice;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    /// <summary>
    /// Subject view for participant
    /// </summary>
    public class ParticipantSubjView : SubjectView<RiskNeed>
    {

        /// <summary>
        /// Create instance of the view
        /// </summary>
        public ParticipantSubjView()
        {
        }
    }
}
