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
    }
}
