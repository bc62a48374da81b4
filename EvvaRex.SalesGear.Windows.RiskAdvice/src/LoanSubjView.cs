/*
 * Specializes the generic SubjectView for Loan subjects, adding nothing beyond an empty
 * constructor.
 */
using System.Windows.Forms;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class LoanSubjView : SubjectView<Loan>
    {
        public LoanSubjView()
        {
        }
    }
}
