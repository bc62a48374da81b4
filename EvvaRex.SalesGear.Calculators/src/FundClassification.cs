/*
 * Maps a FundGroups value to yes-or-no fund categories through four independent equality checks
 * that share no state.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Provides static classification of funds based on fund groups.
    /// </summary>
    public static class FundClassification
    {
        /// <summary>
        /// EliteOrAllInFee also counts as elite here, so such a fund passes both this check and
        /// IsEliteOrAllInFeeFund.
        /// </summary>
        public static bool IsEliteFund(FundGroups fundGroup)
        {
            return fundGroup == FundGroups.Elite || fundGroup == FundGroups.EliteOrAllInFee;
        }

        public static bool IsEliteOrAllInFeeFund(FundGroups fundGroup)
        {
            return fundGroup == FundGroups.EliteOrAllInFee;
        }

        /// <summary>
        /// Unlike the elite check, this matches AllInFee alone, so EliteOrAllInFee returns false.
        /// </summary>
        public static bool IsAllInFeeFund(FundGroups fundGroup)
        {
            return fundGroup == FundGroups.AllInFee;
        }

        public static bool IsStandardFund(FundGroups fundGroup)
        {
            return fundGroup == FundGroups.Standard;
        }
    }
}
