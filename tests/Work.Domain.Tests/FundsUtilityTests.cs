/*
 * Tests how FundsUtilityCore compounds quarterly benchmark returns over a period. Each test
 * replaces the stored benchmark history with its own quarters through the container's session
 * before resolving the utility. The utility then builds its cumulative quarters from that history.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using Unity;
using Xunit;

namespace WorkTests
{
    public class FundsUtilityTests
    {
        /// <summary>
        /// A stored benchmark history in place of the shipped one, oldest quarter first, with the money market return of
        /// each quarter; the funds utility reads it through the repositories when the container builds it.
        /// </summary>
        private static FundsUtilityCore Utility(Work work, params decimal[] moneyMarket)
        {
            var session = work.Container.Resolve<SessionManager>().Session;
            // Removes the shipped history so that only the quarters given by the test remain.
            session.CreateSQLQuery("DELETE FROM IndexBenchmarkHistory").ExecuteUpdate();
            for (int i = 0; i < moneyMarket.Length; i++)
            {
                // The quarter date doubles as the Id. Dates start at 2020-03-31 and step three
                // months, so five values end at 2021-03-31. Every other benchmark column is zero.
                session.CreateSQLQuery("INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES (:date, :date, :moneyMarket, 0, 0, 0, 0, 0, 0)")
                    .SetParameter("date", new DateTime(2020, 3, 31).AddMonths(3 * i))
                    .SetParameter("moneyMarket", moneyMarket[i])
                    .ExecuteUpdate();
            }
            var utility = work.Container.Resolve<FundsUtilityCore>();
            // Tests that need another period set it after this call.
            utility.Period = AssetReturnPeriods.OneYear;
            return utility;
        }

        [Fact]
        public void ReturnsCompoundOverTheLatestQuartersOfThePeriod()
        {
            using (var work = new Work())
            {
                var utility = Utility(work, 10, 1, 2, 3, 4);

                var quarters = utility.ActualQuarterlyReturns;

                // One year takes the latest four quarters, 1, 2, 3 and 4 percent, and drops the
                // oldest 10. Compounding gives 1.01, then 1.01 × 1.02 = 1.0302, then × 1.03 =
                // 1.061106, then × 1.04 = 1.10355024, each less one.
                Assert.Equal(new[] { 0.01m, 0.0302m, 0.061106m, 0.10355024m }, quarters.Select(q => q.SAMoneyMarketPerc));
                Assert.Equal(new DateTime(2021, 3, 31), quarters.Last().Date);
                Assert.Equal(0.10355024m, utility.ActualBenchmarks.First(p => p.Name == "SA Money Market").Value);
            }
        }

        [Fact]
        public void CpiTargetGrowsByCpiPlusAYear()
        {
            using (var work = new Work())
            {
                var utility = Utility(work, 0, 0, 0, 0);
                utility.CPIPlus = 4;

                // With CPI at zero, CPIPlus 4 alone has to grow to 4% by the end of the year. The
                // rounding to six places hides any remainder from compounding.
                Assert.Equal(0.04m, Math.Round(utility.ActualQuarterlyReturns.Last().CPI, 6));
            }
        }

        [Fact]
        public void TooShortAHistoryForThePeriodThrows()
        {
            using (var work = new Work())
            {
                var utility = Utility(work, 1, 2, 3, 4);
                utility.Period = AssetReturnPeriods.ThreeYear;

                // Four quarters cover one year but not three, so the property throws when read.
                Assert.Throws<ArgumentOutOfRangeException>(() => utility.ActualQuarterlyReturns);
            }
        }
    }
}
