/*
 * Checks the standard deviation helper: for 2 and 4 the mean is 3, the squared deviations sum to
 * 2, and dividing by n−1 = 1 gives √2; an empty array gives 0.
 */
using EvvaRex.SalesGear.Domain.FundsUtility;
using Xunit;

namespace Small.Tests
{
    public class FundsUtilityTests
    {
        [Theory]
        [InlineData(new[] { 2.0, 4.0 }, 1.4142135623730951)]
        [InlineData(new double[0], 0.0)]
        public void VolatilityIsTheSampleStandardDeviation(double[] returns, double expected)
        {
            Assert.Equal(expected, Maths.CalculateStandardDeviation(returns), 12);
        }
    }
}
