/*
 * Pins the start-date windows and remuneration rules of the product strategies against fixed dates
 * and reference rows built by hand. Plan and Fee take the place of the rows the data layer would
 * load, setting only the fields the strategies read. Each test calls a strategy's static rule
 * directly, passing a fixed today and a fixed single-premium date.
 */
using System;
using EvvaRex.SalesGear.Domain.EldaLix.Strategies;
using EvvaRex.SalesGear.Domain.Galaxy.Strategies;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Reference.Shared;
using Xunit;

namespace Small.Tests
{
    // Reference rows as the data layer fills them.
    public class Plan : AgreementInfo
    {
        /// <summary>
        /// A null min leaves GetMinStartDate unset, as in the investment case; the other cases pass
        /// a strategy's own rule.
        /// </summary>
        public Plan(AgreementType type, MinStartDateStrategy min = null) { Type = type; GetMinStartDate = min; }
    }

    public class Fee : RemunerationAgreementInfo
    {
        /// <summary>
        /// Info is a private Row that holds only the remuneration code and its criteria.
        /// </summary>
        public Fee(string code, RemunerationCriteriaType criteria) { Info = new Row(code, criteria); }

        class Row : RemunerationInfo
        {
            public Row(string code, RemunerationCriteriaType criteria) { Code = new RemunerationCode(code); Criteria = criteria; }
        }
    }

    public class StrategyTests
    {
        static readonly DateTime Today = new DateTime(2026, 1, 10);
        static readonly DateTime Single = new DateTime(2026, 2, 1);

        [Fact]
        public void GalaxyInvestmentStartsAfterItsSingleWithinThreeMonthsOfToday()
        {
            var info = new Plan(AgreementType.Investment);

            // With a single, the earliest start is the day after the single, and the latest falls
            // one day past three months from today.
            Assert.Equal(new DateTime(2026, 2, 2), GalaxyAgreement.GetMinStartDate(info, true, Single, null, null, Today));
            Assert.Equal(new DateTime(2026, 4, 11), GalaxyAgreement.GetMaxStartDate(info, true, Single, null, null, Today));
        }

        [Fact]
        public void GalaxyWithoutSingleAllowsThreeMonthsFromTheEarliestStart()
        {
            // Without a single, the passed min rule supplies the earliest start, and the latest
            // comes out exactly three months after today.
            var info = new Plan(AgreementType.Recurring, GalaxyAgreement.GetMinStartDate);

            Assert.Equal(new DateTime(2026, 4, 10), GalaxyAgreement.GetMaxStartDate(info, false, Single, null, null, Today));
        }

        [Theory]
        [InlineData(AgreementType.Transfer, "2026-03-15", "2026-04-10")]
        [InlineData(AgreementType.DiscretionaryTrust, "2026-01-10", "2026-02-28")]
        public void EldaLixTransferInStartsOnTheTransferUnlessATrust(AgreementType type, string min, string max)
        {
            var info = new Plan(type, EldaLixTransferInAgreement.GetMinStartDate);
            var transfer = new DateTime(2026, 3, 15);

            // For a transfer, the earliest start is the transfer day itself; a discretionary trust
            // keeps today as its earliest start, and its latest start falls before the transfer.
            Assert.Equal(DateTime.Parse(min), EldaLixTransferInAgreement.GetMinStartDate(info, false, Single, true, transfer, Today));
            Assert.Equal(DateTime.Parse(max), EldaLixTransferInAgreement.GetMaxStartDate(info, false, Single, true, transfer, Today));
        }

        [Theory]
        [InlineData("TrailRemunerationFee_STANDARD", RemunerationCriteriaType.Channel_AFD, Channels.id_AFD, true)]
        [InlineData("TrailRemunerationFee_STANDARD", RemunerationCriteriaType.Channel_OTHER, Channels.id_BD, false)]
        [InlineData("TrailRemunerationFee_STANDARD", RemunerationCriteriaType.Channel_OTHER, Channels.id_PFA, true)]
        [InlineData("TrailRemunerationFee_ELITE_Additional", RemunerationCriteriaType.Channel_AFD, Channels.id_AFD, false)]
        [InlineData("TrailRemunerationFee_ELITE_MATADOR_Discount", RemunerationCriteriaType.Channel_BD, Channels.id_BD, false)]
        [InlineData("DistributionFee", RemunerationCriteriaType.None, Channels.id_PFA, true)]
        [InlineData("UpfrontFee", RemunerationCriteriaType.None, Channels.id_BD, true)]
        public void GalaxyRemunerationFollowsTheAdvisersChannel(string code, RemunerationCriteriaType criteria, int channel, bool allowed)
        {
            // The cases show that a standard trail fee follows its channel criteria: AFD on AFD is
            // allowed, and OTHER is refused for BD but allowed for PFA. Both ELITE fees are
            // refused even on their own channel. Fees with no criteria are allowed whatever the
            // channel.
            Assert.Equal(allowed, GalaxyRemuneration.GetRemunerationsAllowed(new Fee(code, criteria), new IntermediaryProfile(), Channels.Items[channel]));
        }
    }
}
