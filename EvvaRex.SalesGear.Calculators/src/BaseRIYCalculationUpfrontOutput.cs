/*
 * Holds the four upfront amounts of an RIY calculation result. Each is a nullable decimal, so each
 * can stay null until a value is assigned.
 */
using System;

namespace EvvaRex.SalesGear.Calculators
{
    public class BaseRIYCalculationUpfrontOutput
    {
        #region Upfront properties
        #region GrossInvestmentAmt
        /// <summary>
        /// Typed as Nullable&lt;decimal&gt;, so a result that never had this amount set shows null
        /// rather than 0.
        /// </summary>
        public Nullable<decimal> GrossInvestmentAmt
        {
            get;
            set;
        }

        #endregion

        #region UpfrontAdministrationFeeAmt
        public Nullable<decimal> UpfrontAdministrationFeeAmt
        {
            get;
            set;
        }
        #endregion

        #region UpfrontRemunerationFeeAmt
        public Nullable<decimal> UpfrontRemunerationFeeAmt
        {
            get;
            set;
        }
        #endregion

        #region UpfrontUnitTrustFeeAmt
        public Nullable<decimal> UpfrontUnitTrustFeeAmt
        {
            get;
            set;
        }
        #endregion 
        #endregion
    }
}
