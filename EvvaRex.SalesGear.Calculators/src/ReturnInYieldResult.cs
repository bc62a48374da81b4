using System.Collections.Generic;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Holds a client's reduction in yield split by expense type, with totals over the split.
    /// </summary>
    public class ReturnInYieldResult
    {
        /// <summary>
        /// Contains a breakdown by expense type of the amount the client has expended due to costs.
        /// </summary>
        public IDictionary<ExpenseTypes, decimal> ReturnInYieldList { get { return _returnInYieldList; } }

        /// <summary>
        /// The list of expenses, asset allocations, etc. that together comprises the client's return in yield
        /// </summary>
        private IDictionary<ExpenseTypes, decimal> _returnInYieldList = new Dictionary<ExpenseTypes, decimal>();

        /// <summary>
        /// The return on the client's investment after expenses have been taken out.
        /// </summary>
        public decimal? ReturnAfterExpenses { get; set; }

        /// <summary>
        /// The total of all costs.
        /// </summary>
        public decimal? TotalReturnInYield
        {
            get
            {
                // An empty breakdown gives 0, not null.
                if (_returnInYieldList != null && _returnInYieldList.Count > 0)
                {
                    decimal? total = 0;
                    foreach (KeyValuePair<ExpenseTypes, decimal> item in _returnInYieldList)
                        total += item.Value;
                    return total;
                }
                return 0;
            }
        }

        /// <summary>
        /// Same total as TotalReturnInYield but leaves out the safety fee entry.
        /// </summary>
        public decimal? TotalReturnInYieldExcludingSafetyFee
        {
            get
            {
                if (_returnInYieldList != null && _returnInYieldList.Count > 0)
                {
                    decimal? total = 0;
                    foreach (KeyValuePair<ExpenseTypes, decimal> item in _returnInYieldList)
                        if (item.Key != ExpenseTypes.SafetyFee)
                            total += item.Value;
                    return total;
                }
                return 0;
            }
        }
    }
}
