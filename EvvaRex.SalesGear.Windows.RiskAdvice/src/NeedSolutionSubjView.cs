/*
 * Specializes SubjectView for BusinessRiskNeed subjects, adding no members or behavior of its own.
 */
#region

using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;

#endregion

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class NeedSolutionSubjView : SubjectView<BusinessRiskNeed>
    {
        /// <summary>
        /// Adds nothing beyond the base constructor.
        /// </summary>
        public NeedSolutionSubjView()
        {}
    }
}
