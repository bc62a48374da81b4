using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Reference.Shared;
using Xunit;

namespace WorkTests
{
    public class CalcLimitTests
    {
        /// <summary>
        /// No band for the product or brand, so the territory's (Calculators.sql: one band at the standard admin fee)
        /// is read from the calc limits tables through CalcDatabase.
        /// </summary>
        [Fact]
        public void TrailAdminFeeIsChargedOnTheTerritoryBandOfTheNewAndExistingValue()
        {
            using (new Work())
            {
                Assert.Equal(100000 * CalculatorConstants.STANDARD_ADMIN_FEE_PERC / 100,
                    Expenses.CalcTrailAdminFeeAmount(60000, 40000, ProductCodes.NAM_LISP_INV02_STANDALONE, ""));
            }
        }

        /// <summary>
        /// The territory's admin fee band, loaded first by a lookup without running totals, is then asked for with them
        /// (the lowest band, as the tax calculators ask for it).
        /// </summary>
        [Fact]
        public void ABandLoadedWithoutRunningTotalsIsGivenWithThemWhenAskedLater()
        {
            using (new Work())
            {
                Assert.Single(CalcDatabase.Instance.GetLimitsBasedOnAmount("TrailAdminFeeAmt", ProductCodes.SA_LISP_INV02_STANDALONE, "", 100000, false));

                Limit<decimal> band = CalcDatabase.Instance.GetLimitDetailsOfMinimumRangeBasedOnAmount("TrailAdminFeeAmt", ProductCodes.SA_LISP_INV02_STANDALONE, "");

                Assert.Equal(CalculatorConstants.STANDARD_ADMIN_FEE_PERC, band.PercentageToApply);
                Assert.Equal(0m, band.TotalAmountOfPreviousRanges);
            }
        }
    }
}
