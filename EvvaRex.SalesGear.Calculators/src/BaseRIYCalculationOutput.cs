using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Holds the amounts from one reduction in yield calculation. Null in any amount means that
    /// amount was not set.
    /// </summary>
    public class BaseRIYCalculationOutput
    {
        /// <summary>
        /// The list is created empty. Callers add entries through the getter because there is no
        /// setter.
        /// </summary>
        private IDictionary<ExpenseTypes, decimal> _expensesList = new Dictionary<ExpenseTypes, decimal>();

        public IDictionary<ExpenseTypes, decimal> ExpensesList
        { get { return _expensesList; } }

        public decimal? NettInvestmentAmt { get; set; }

        public decimal? GrossFundValueBeforeFeesAmt { get; set; }

        /// <summary>
        /// Gross Nett investment value at the end of the term of the agreement
        /// </summary>
        public decimal? GrossIncomeAmt { get; set; }

        /// <summary>
        /// Nett Nett investment value at the end of the term of the agreement
        /// </summary>
        public decimal? NettIncomeAmt { get; set; }

        /// <summary>
        /// Can be used to record the individual result of a RIY calc and 
        /// used for building up the correlation matrix of results
        /// </summary>
        public decimal? NettFundValueAfterFeesAmt { get; set; }
    }
}
