using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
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

        // The sixth optimal profile, whose id is published, is in the list the utility's profile is chosen from.
        [Fact]
        public void OptimalProfileSixIsMaximumReturn()
        {
            Assert.Equal("Maximum Return", OptInvestmentObjectiveProfiles.GetItem(OptInvestmentObjectiveProfiles.id__6)?.Name);
        }
    }
}
