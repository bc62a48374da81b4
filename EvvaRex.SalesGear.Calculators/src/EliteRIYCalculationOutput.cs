/*
 * Adds nullable size bonus and term bonus amounts to the base RIY result, for projections of elite
 * funds.
 */
using System;

namespace EvvaRex.SalesGear.Calculators
{
    public class EliteRIYCalculationOutput:BaseRIYCalculationOutput
    {
        #region Elite Specific Properties
        #region SizeBonusAmt
        /// <summary>
        /// Stays null unless a size bonus amount is assigned.
        /// </summary>
        public Nullable<decimal> SizeBonusAmt
        {
            get;
            set;
        }
        #endregion

        #region TermBonusAmt
        public Nullable<decimal> TermBonusAmt
        {
            get;
            set;
        }
        #endregion 
        #endregion
    }
}
