using System;

namespace EvvaRex.SalesGear.Calculators
{
    public static class CalcRounding
    {
        // put a value on decimal used to adjust rounding error, correction factor
        private static readonly decimal AdjustValue;

        static CalcRounding()
        {
            // 0.500001 rather than 0.5 is added so that a midpoint value nudged just below .5 by
            // earlier arithmetic still rounds up before truncation.
            AdjustValue = 0.500001M;
        }

        /// <summary>
        /// Returns 10 to the power of numberOfPlaces for 0 to 9 places; any other count, including
        /// negatives, gets 1 and so rounds to whole units.
        /// </summary>
        private static decimal RoundFactor(int numberOfPlaces)
        {
            switch (numberOfPlaces)
            {
                case 0:
                    return 1.0M;

                case 1:
                    return 10.0M;

                case 2:
                    return 100.0M;

                case 3:
                    return 1000.0M;

                case 4:
                    return 10000.0M;

                case 5:
                    return 100000.0M;

                case 6:
                    return 1000000.0M;

                case 7:
                    return 10000000.0M;

                case 8:
                    return 100000000.0M;

                case 9:
                    return 1000000000.0M;
            }

            // default to no adjustment
            return new decimal(1);
        }

        /* rounds a decimal number to the nearest total in N decimal places, specified by
        * the variable numberOfPlaces passed into Function. */

        public static decimal RoundNear(int numberOfPlaces, decimal numberToRound)
        {
            // default this to 1 if it is zero
            decimal factor = RoundFactor(numberOfPlaces);
            if (factor == new decimal(0))
                factor = new decimal(1);

            // ToInt64 truncates toward zero, so adding the correction gives half-up rounding only
            // for non-negative values; a negative value comes out one step toward zero, e.g. -2.5
            // at 0 places gives -1. Values whose scaled size exceeds the Int64 range throw
            // OverflowException.
            return decimal.ToInt64((numberToRound * factor) + AdjustValue) / (factor);
        }

        public static decimal RoundToNearerCent(decimal numberToRound)
        {
            decimal factor = new decimal(100);

            // Same half-up scheme at 2 places: 12.345 becomes 1234.5 + 0.500001, truncated to
            // 1235, returned as 12.35.
            return decimal.ToInt64((numberToRound * factor) + AdjustValue) / (factor);
        }

        /// <summary>
        /// Rounds the to nearer two decimals.
        /// 
        /// NB - This is the VB UDF: RoundToNearTwoDecimals - This is used by the narrative engine to achieve UDF rounding. 
        /// Typically, it is used for projected amounts but can be used to round off any numeric value that you want to.
        /// </summary>
        /// <param name="NumberToRound">The number to round.</param>
        ///	<returns>Number rounded to two decimal places</returns>
        public static decimal RoundToNearerTwoDecimals(decimal numberToRound)
        {
            decimal factor = new decimal(100);

            return decimal.ToInt64((numberToRound * factor) + AdjustValue) / (factor);
        }

        // / <summary>
        // / Rounds the value up
        // / </summary>
        // / <param name="Value">Value</param>
        // / <param name="DecimalPlaces">Decimal places</param>
        // / <returns>Rounded value</returns>
        public static decimal RoundUp(decimal value, int decimalPlaces)
        {
            // 10 to the power of -decimalPlaces is computed via double, so the half step is
            // approximate; e.g. 2 places gives a 0.005 step.
            var fivePlacesValue = CalcUtilities.RaiseDecimalToPower(10, -decimalPlaces);
            // Adding half a step before rounding away from zero pushes most values up: 1.231 at 2
            // places becomes 1.236, then 1.24.
            return decimal.Round(value + fivePlacesValue / 2, decimalPlaces, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds up using the default specificed by CalculatorConstants.CALC_ROUND_TO
        /// </summary>
        /// <param name="value">The value.</param>
        public static decimal DefaultRoundUp(decimal value)
        {
            return decimal.Round(value, CalculatorConstants.CALC_ROUND_TO, MidpointRounding.AwayFromZero);
        }

        public static decimal DefaultAmountRoundUp(decimal value)
        {
            return decimal.Round(value, CalculatorConstants.CALC_ROUND_TO_AMOUNT, MidpointRounding.AwayFromZero);
        }

        public static decimal DefaultRoundUp(decimal value, int decimalPlaces)
        {
            return decimal.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Function used to round off a number to a specific value(except that, the function does not
        /// undertake a common mathematical rounding, it just rounds off the number at the decimal places
        /// specified and not perform any addition or subtraction to the original value)
        /// Eg : RoundDown(32.1223, 1) returns 32.1
        /// </summary>
        /// <param name="numberToRound">Number to be rounded off</param>
        /// <param name="numberOfPlaces">Number of decimal places to be returned</param>
        /// <returns>The rounded value</returns>

        public static decimal RoundDown(decimal numberToRound, int numberOfPlaces)
        {
            decimal factor = RoundFactor(numberOfPlaces);

            if (factor == new decimal(0))
                factor = new decimal(1);

            // Truncation drops digits toward zero for negatives too: -32.19 at 1 place gives
            // -32.1.
            return decimal.Truncate((numberToRound * factor)) / (factor);
        }
    }
}
