/*
 * Describes a single agreement for the calculators: its gross amount, trail remuneration
 * percentage, upfront admin and remuneration amounts, and its input parameters. It can work out
 * how much of the gross amount falls into a given fund group by using the fund allocations in
 * those input parameters.
 */
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class CalcAgreementDetails
    {
        #region Gross Investment Amount.
        public decimal GrossInvestmentAmount
        {
            get;
            set;
        }
        #endregion

        #region Trail Remuneration Percentage
        public decimal TrailRemunerationPerc
        {
            get;
            set;
        }
        #endregion

        #region Investment Input Parameters
        public InvestmentInputParameters InputParameters
        {
            get;
            set;
        }
        #endregion

        #region UpfrontAdminFeeAmt
        public decimal UpfrontAdminFeeAmt
        {
            get;
            set;
        }
        #endregion

        #region UpfrontRemunerationFeeAmt
        public decimal UpfrontRemunerationAmt
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Calculates the applicable investment amount.
        /// </summary>
        /// <param name="fundGroup">The fund group.</param>
        public decimal CalculateApplicableInvestmentAmount(FundGroups fundGroup)
        {
            // The second argument is true only when the group asked for is
            // FundGroups.EliteOrAllInFee. InputParameters must be set before this call, or reading
            // its Funds throws.
            decimal applicableAllocationPerc = General.CalcTotalAllocationPercToSpecifiedFunds(InputParameters.Funds, (fundGroup == FundGroups.EliteOrAllInFee), false, false);
            // The percentage is turned into a fraction of the gross amount. For example, a gross
            // amount of 100000 with 40 percent allocated to the group gives 100000 * 0.40 = 40000.
            return GrossInvestmentAmount * (applicableAllocationPerc / 100.00M);
        }
    }
}
