using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    /// <summary>
    /// LoanSubGenView class implementation for ILoanSubjView
    /// </summary>
    public class LoanSubGenView : SubjectView<BusinessContingencyNeed>
    {
        #region  constructors

        /// <summary>
        /// SubGenView class implementation
        /// </summary>
        public LoanSubGenView()
        {
        }

        #endregion
    }
}
