using System.Collections.Generic;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Tiered charges: each band charges its percent on the part of the amount inside it, and the
    /// band totals are summed.
    /// </summary>
    public static class ExpenseCharges
    {
        /// <summary>
        /// Calculates the total charge.
        /// </summary>
        /// <param name="grossInvestmentAmount">The Gross investment amount.</param>
        /// <param name="limitList">The limit list.</param>
        public static decimal CalculateTotalCharge(decimal grossInvestmentAmount, IList<Limit<decimal>> limitList)
        {
            return CalculateTotalCharge(grossInvestmentAmount, limitList, 0);
        }

        /// <summary>
        /// Calculates the total charge.
        /// </summary>
        /// <param name="investmentAmount">The investment amount.</param>
        /// <param name="limitList">The limit list.</param>
        /// <param name="feeDiscountPercentage">The fee discount perc.</param>
        public static decimal CalculateTotalCharge(decimal investmentAmount, IList<Limit<decimal>> limitList, decimal feeDiscountPercentage)
        {
            decimal totalValue = 0;

            // Bands are not checked for order or overlap, and a band wholly above the amount still
            // counts as full, since UpperLimit is the only test; the list must hold only bands up
            // to the amount's band.
            foreach (Limit<decimal> limit in limitList)
            {
                if (investmentAmount <= limit.UpperLimit)
                {
                    if (feeDiscountPercentage > 0)
                    {
                        // With a discount, the band's previous-ranges total is discounted as well,
                        // unlike the undiscounted branch, which adds it unrounded after rounding.
                        totalValue += CalcRounding.DefaultRoundUp(((investmentAmount - limit.LowerLimit) * (limit.PercentageToApply / 100) + limit.TotalAmountOfPreviousRanges) * (1 - feeDiscountPercentage / 100));
                    }
                    else
                    {
                        // e.g. band 100000-200000 at 1% with amount 150000 adds 500 plus that
                        // band's previous-ranges total.
                        totalValue += CalcRounding.DefaultRoundUp((investmentAmount - limit.LowerLimit) * (limit.PercentageToApply / 100)) + limit.TotalAmountOfPreviousRanges;
                    }
                }
                else
                {
                    if (feeDiscountPercentage > 0)
                    {
                        // A fully used band charges its whole width: 0-100000 at 1.5% gives 1500,
                        // less any discount.
                        totalValue += CalcRounding.DefaultRoundUp((limit.UpperLimit - limit.LowerLimit) * (limit.PercentageToApply / 100) * (1 - feeDiscountPercentage / 100));
                    }
                    else
                    {
                        totalValue += CalcRounding.DefaultRoundUp((limit.UpperLimit - limit.LowerLimit) * (limit.PercentageToApply / 100));
                    }
                }
            }

            // Each band is rounded to 7 places, then the sum is rounded again.
            return CalcRounding.DefaultRoundUp(totalValue);
        }

        /// <summary>
        /// Used for Admin Fee calculations, only exception is that it uses integers instead of decimals for Lower and Upper.
        /// </summary>
        /// <param name="grossInvestmentAmount">The Gross investment amount.</param>
        /// <param name="limitList">The limit list.</param>
        public static decimal CalculateTotalCharge(decimal grossInvestmentAmount, IList<Limit<int>> limitList)
        {
            return CalculateTotalCharge(grossInvestmentAmount, limitList, 0);
        }

        /// <summary>
        /// Used for Admin Fee calculations, only exception is that it uses integers instead of decimals for Lower and Upper.
        /// </summary>
        /// <param name="investmentAmount">The investment amount.</param>
        /// <param name="limitList">The limit list.</param>
        /// <param name="adminFeeDiscountPercentage">The admin fee discount.</param>
        public static decimal CalculateTotalCharge(decimal investmentAmount, IList<Limit<int>> limitList, decimal adminFeeDiscountPercentage)
        {
            decimal totalValue = 0;

            // Same banding as the decimal version, but previous-ranges totals are never added
            // here, so earlier bands must be listed for their charge to count.
            foreach (Limit<int> limit in limitList)
            {
                if (investmentAmount <= limit.UpperLimit)
                {
                    if (adminFeeDiscountPercentage > 0)
                    {
                        // e.g. 50000 over a 0 band at 1% with a 10% discount gives 500 * 0.9 =
                        // 450.
                        totalValue += CalcRounding.DefaultRoundUp(((investmentAmount - limit.LowerLimit) * (limit.PercentageToApply / 100)) * (1 - adminFeeDiscountPercentage / 100));
                    }
                    else
                    {
                        totalValue += CalcRounding.DefaultRoundUp((investmentAmount - limit.LowerLimit) * (limit.PercentageToApply / 100));
                    }
                }
                else
                {
                    if (adminFeeDiscountPercentage > 0)
                    {
                        totalValue += CalcRounding.DefaultRoundUp(((limit.UpperLimit - limit.LowerLimit) * (limit.PercentageToApply / 100)) * (1 - adminFeeDiscountPercentage / 100));
                    }
                    else
                    {
                        totalValue += CalcRounding.DefaultRoundUp(((limit.UpperLimit - limit.LowerLimit) * (limit.PercentageToApply / 100)));
                    }
                }
            }

            return CalcRounding.DefaultRoundUp(totalValue);
        }

    }
}
