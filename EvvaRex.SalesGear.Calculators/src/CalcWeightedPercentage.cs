/*
 * Blends a per-fund fee or rate across single, scheduled and transfer fund sets into one
 * percentage. Each set gets its own split-weighted rate, which is multiplied by the set's total
 * invested amount. The three amounts are summed and divided by the total invested, so larger sets
 * weigh more. getPercentageAccordingToSplit picks which fund field is weighted.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    public static class CalcWeightedPercentage
    {

        public enum TypeOfPercentageToBeCalculated
        {
            AssetManagementPerc,
            OpenArchitecturePerc,
            GuaranteePerc
        }


        /// <summary>
        /// Each dictionary maps a fund to its split percentage, and every key must be an ICoreFund
        /// so its FundSplit.Amount can be read; a null amount counts as zero. A set that is empty,
        /// or whose splits sum to zero, makes its decimal division throw DivideByZeroException.
        /// </summary>
        public static decimal CalcWeightedPerc(
           TypeOfPercentageToBeCalculated typeToBeWeighted,
           decimal scheduledFrequency,
           IDictionary<IFund, decimal> fundsForSingle,
            IDictionary<IFund, decimal> fundsForScheduled,
            IDictionary<IFund, decimal> fundsForTransfer)
        {
            //need to use the same logic as when we apply the fees to the funds
            decimal totalSumPercSingle = 0;
            decimal totalSumPercScheduled = 0;
            decimal totalSumPercTransfers = 0;

            decimal totalSplitInvestmentPercSingle = 0;
            decimal totalSplitInvestmentPercScheduled = 0;
            decimal totalSplitInvestmentPercTransfer = 0;

            decimal lumpSumPercentage = 5;
            decimal totalSplitPercentageToBeCalc = 0;

            decimal finalResult;

            foreach (KeyValuePair<IFund, decimal> fund in fundsForSingle)
            {
                totalSumPercSingle += fund.Value;
                totalSplitPercentageToBeCalc += getPercentageAccordingToSplit(typeToBeWeighted, fund);
                totalSplitInvestmentPercSingle += ((ICoreFund)fund.Key).FundSplit.Amount ?? 0;
            }
            // The weighted sum over the split total gives a fraction. One fund at 100% with a 1.5
            // fee yields 1.5 / 100 = 0.015, so 1000 invested contributes 15.
            totalSplitPercentageToBeCalc /= totalSumPercSingle;
            decimal amountSingle = totalSplitInvestmentPercSingle * totalSplitPercentageToBeCalc;
            // Reset so the next set's weighted sum starts from zero; the split and amount totals
            // are kept separately for each set.
            totalSplitPercentageToBeCalc = 0;

            totalSumPercScheduled = 0;
            foreach (KeyValuePair<IFund, decimal> fund in fundsForScheduled)
            {
                totalSumPercScheduled += fund.Value;
                totalSplitPercentageToBeCalc += getPercentageAccordingToSplit(typeToBeWeighted, fund);
                totalSplitInvestmentPercScheduled += ((ICoreFund)fund.Key).FundSplit.Amount ?? 0;
            }
            totalSplitPercentageToBeCalc /= totalSumPercScheduled;
            // Scheduled amounts are scaled by the frequency multiplier and by 5. For example, 500
            // at multiplier 12 weighs 500 * 12 * 5 = 30000, and a frequency of 0 drops the
            // scheduled set from the blend.
            totalSplitInvestmentPercScheduled = totalSplitInvestmentPercScheduled * scheduledFrequency * lumpSumPercentage;
            decimal amountScheduled = totalSplitInvestmentPercScheduled * totalSplitPercentageToBeCalc;
            totalSplitPercentageToBeCalc = 0;

            totalSumPercTransfers = 0;
            foreach (KeyValuePair<IFund, decimal> fund in fundsForTransfer)
            {
                totalSumPercTransfers += fund.Value;
                totalSplitPercentageToBeCalc += getPercentageAccordingToSplit(typeToBeWeighted, fund);
                totalSplitInvestmentPercTransfer += ((ICoreFund)fund.Key).FundSplit.Amount ?? 0;

            }
            totalSplitPercentageToBeCalc /= totalSumPercTransfers;
            decimal amountTransfer = totalSplitInvestmentPercTransfer * totalSplitPercentageToBeCalc;
            // This is the amount-weighted mean fraction. Multiplied by 100 it is back in percent,
            // so the single-fund example above returns 1.5.
            totalSplitPercentageToBeCalc = (amountSingle + amountScheduled + amountTransfer) / (totalSplitInvestmentPercSingle + totalSplitInvestmentPercScheduled + totalSplitInvestmentPercTransfer);




            return finalResult = totalSplitPercentageToBeCalc * 100;

        }

        /// <summary>
        /// Returns the split divided by 100 times the chosen field; for example, a 40% split of a
        /// 2.0 fee gives 0.8. An unmatched type gives 0.
        /// </summary>
        private static decimal getPercentageAccordingToSplit(TypeOfPercentageToBeCalculated typePerc, KeyValuePair<IFund, decimal> fund)
        {
            decimal percent = 0;
            switch (typePerc)
            {
                case TypeOfPercentageToBeCalculated.AssetManagementPerc:
                    percent = fund.Value / 100 * ((ICoreFund)fund.Key).CoreFundInfo.AssetManagementFee;
                    break;
                case TypeOfPercentageToBeCalculated.OpenArchitecturePerc:
                    percent = fund.Value / 100 * fund.Key.ContractFundInfo.OpenArchitectureFee;
                    break;
                case TypeOfPercentageToBeCalculated.GuaranteePerc:
                    percent = fund.Value / 100 * fund.Key.ContractFundInfo.GuaranteeRate;
                    break;
            }
            return percent;
        }
    }
}
