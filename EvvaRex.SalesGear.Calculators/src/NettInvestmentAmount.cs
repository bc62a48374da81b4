namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    

    public class NettInvestmentAmount
    {
        private IList<ExpenseTypes> _expensesToExclude;

        /// <summary>
        /// Initializes a new instance of the <see cref="NettInvestmentAmount"/> class.
        /// </summary>
        /// <param name="expensesToExclude">The expenses to exclude.</param>
        public NettInvestmentAmount(IList<ExpenseTypes> expensesToExclude)
        {
            this._expensesToExclude = expensesToExclude;
        }

        /// <summary>
        /// Calculates the nett investments amounts. The gross investment amount has the upfront 
        /// remuneration and administration fees subtracted unless they are excluded, and the 
        /// upfront unit trust fee subtracted when 'None' is excluded or nothing is excluded.
        /// </summary>
        /// <param name="grossInvestmentAmount">The gross investment amount computed according to the contract funds structure.</param>
        /// <param name="upfrontAdmininstrationFeeAmount">The upfront admininstration fee amount. Sales gearing will need to accommodate the inclusion of this parameter too and it may fall under this bucket.</param>
        /// <param name="upfrontRemunerationFeeAmount">The upfront broker fee amount.</param>
        /// <param name="upfrontUnitTrustFeeAmount">The upfront unit trust fee amount.</param>
        public decimal CalculateNettInvestmentAmount(decimal grossInvestmentAmount,
                                                    decimal upfrontAdmininstrationFeeAmount,
                                                    decimal upfrontRemunerationFeeAmount,
                                                    decimal upfrontUnitTrustFeeAmount)
        {
            // A null exclusion list throws here, so callers must pass at least an empty list.
            decimal netInvestmentAmount = grossInvestmentAmount;

            // If we are not to exclude the fee, subtract it
            if (!this._expensesToExclude.Contains(ExpenseTypes.RemunerationFee))
            {
                netInvestmentAmount -= upfrontRemunerationFeeAmount;
            }

            // If we are not to exclude the fee, subtract it
            if (!this._expensesToExclude.Contains(ExpenseTypes.AdministrationFee))
            {
                netInvestmentAmount -= upfrontAdmininstrationFeeAmount;
            }

            // The unit trust fee is subtracted only when None is listed or the list is empty.
            // Listing only other fee types keeps this fee in the investment.
            if (this._expensesToExclude.Contains(ExpenseTypes.None) || this._expensesToExclude.Count == 0)  //if "ExpenseTypes.None" is listed or nothing is excluded, subtract the "Unit-Trust-Fee"
            {
                netInvestmentAmount -= upfrontUnitTrustFeeAmount;
            }

            return netInvestmentAmount;
        }
    }
}
