/*
 * Builds one key-person need on a risk advice item with two business owners and checks the death
 * cover it recommends on each owner's life. The constructor wires the container, fills the need
 * info by reflection and adds both owners as participants. Each test then changes the cover style
 * or the existing cover and calls CreateRequiredCoverMatrix, which rebuilds the matrix that
 * DeathCoverOn reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Process.Work;
using Unity;
using Xunit;

namespace RiskTests
{
    /// <summary>
    /// A key-person need (a business risk need) of a risk advice item with two business owners, wired as the program
    /// (026 Configuration and StrategyConfiguration) wires it. The advice reference data (need, recommendation and
    /// strategy infos) has no mapping in the build yet, so it is filled here as its loader would fill it.
    /// </summary>
    public sealed class RiskNeedTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test gets a fresh
        /// domain, which Dispose releases.
        /// </summary>
        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        private readonly KeyPersonNeed _need;
        private readonly Person _anna;
        private readonly Person _ben;
        /// <summary>
        /// One occupation instance is shared by both owners.
        /// </summary>
        private readonly OccupationInfo _director = new OccupationInfo { Id = "DIRECTOR" };

        public RiskNeedTests()
        {
            var container = _domain.Container;
            // RiskNeed.Initialise only makes the container build the "Interop" provider, which needs the native engine.
            container.RegisterFactory<IWorkProvider>("Interop", c => null)
                .RegisterType<Recommendation, LumpsumRecommendation>("LumpSum");

            // The infos are chained: the need info lists the strategy, and the strategy points to
            // the death recommendation and to the key-person death cover calculation.
            var death = Set(new RiskRecommendationInfo(), "Type", "LumpSum");
            death.RecommendationType = RecommendationType.DeathPrimary;
            var strategy = Set(new RiskNeedStrategy(), "RecommendationInfo", death);
            Set(strategy, "GetRequiredCoverAmount", new RequiredCoverAmountStrategy(RequiredCoverKeyPerson.CalcDeathCover));
            var info = Set(new RiskNeedInfo(), "RiskStrategies", new List<RiskNeedStrategy> { strategy });
            // Participants must be aged 18 to 65.
            Set(info, "ParticipantMinAge", 18);
            Set(info, "ParticipantMaxAge", 65);
            info.InfoType = "KeyPerson";

            var advice = container.Resolve<RiskAdviceItem>();
            advice.DateOfEntry = new DateTime(2026, 1, 1);
            _need = container.Resolve<KeyPersonNeed>();
            ((Need)_need).Info = info;
            advice.Needs.Add(_need);
            _need.SolutionStructure = SolutionStructurePreferences.Standard;
            _need.CoverStyle = CoverStylePreferences.WholeLife;
            // Non-conforming whole-life cover is the case the first test expects to be ungrossed.
            _need.Conforming = false;
            _need.AddSelectedRecommendation(death);

            // The monthly incomes of 10 000 and 20 000 give the 840 000 and 1 680 000 asserted
            // below, at 12 months times 7 years.
            _anna = Owner("Anna", 10000);
            _ben = Owner("Ben", 20000);
            _need.AddParticipant(_anna);
            _need.AddParticipant(_ben);
        }

        /// <summary>
        /// Sets a property by name through reflection on the static type T and returns the target,
        /// so calls can be chained. GetProperty finds only public properties, so a misspelt name
        /// returns null and SetValue then throws NullReferenceException.
        /// </summary>
        private static T Set<T>(T target, string property, object value)
        {
            typeof(T).GetProperty(property).SetValue(target, value, null);
            return target;
        }

        private Person Owner(string name, decimal monthlyIncome)
        {
            var person = _domain.Parties.New<Person>();
            person.FirstNames = name;
            person.Surname = "Venter";
            person.DateOfBirth = new DateTime(1980, 3, 1);
            person.MonthlyIncome = monthlyIncome;
            person.Occupation = _director;
            return person;
        }

        private RiskRecommendation DeathCoverOn(Person life)
        {
            // Flattens the matrix to the recommendations on the given life. SingleOrDefault gives
            // null when there is none and throws when there are several.
            return _need.RequiredCoverMatrix.SelectMany(item => item.LifeCoveredRecommendations)
                .Where(lc => lc.LifeCovered == life).SelectMany(lc => lc.Recommendations).SingleOrDefault();
        }

        [Fact]
        public void KeyPersonNeedRecommendsSevenYearsIncomeOnEachOwnerForTheOther()
        {
            _need.CreateRequiredCoverMatrix();

            // 12 months x 7 years of the life's income, ungrossed for non-conforming whole-life cover.
            Assert.Equal(840000m, DeathCoverOn(_anna).RequiredCover);
            // The second owner: 20 000 x 12 x 7.
            Assert.Equal(1680000m, DeathCoverOn(_ben).RequiredCover);
            // Each matrix item covers one life. On the first owner's life, the original
            // contracting party is the other owner, paying for all of the death cover.
            var annasItem = _need.RequiredCoverMatrix.Single(item => item.LifeCoveredRecommendations.Single().LifeCovered == _anna);
            var payer = annasItem.ContractingPartyItems.Single(cp => cp.OriginalCP);
            Assert.Same(_ben, payer.Party);
            Assert.Equal(100m, payer.DeathCoverPercentage);
        }

        [Fact]
        public void ExistingCoverIsDeductedAndTermCoverIsGrossedUpForCompanyTax()
        {
            // 900 000 of existing cover on the first owner's life, held by the second owner.
            // Switching to Term is what brings in the company-tax gross-up.
            _need.ExistingCoverMatrix.Single(ec => ec.ContractingParty == _ben && ec.LifeCovered == _anna).Amount = 900000;
            _need.CoverStyle = CoverStylePreferences.Term;

            _need.CreateRequiredCoverMatrix();

            // Anna: 840,000 / 0.72 = 1,166,667 less 900,000 existing cover; Ben: 1,680,000 / 0.72.
            Assert.Equal(266667m, DeathCoverOn(_anna).RequiredCover);
            Assert.Equal(2333333m, DeathCoverOn(_ben).RequiredCover);

            // Existing cover above the grossed-up 1 166 667 leaves nothing to recommend on that
            // life.
            _need.ExistingCoverMatrix.Single(ec => ec.LifeCovered == _anna).Amount = 2000000;
            _need.CreateRequiredCoverMatrix();

            // No recommendation remains on the first owner's life, and the matrix keeps only the
            // other owner's item.
            Assert.Null(DeathCoverOn(_anna));
            Assert.Single(_need.RequiredCoverMatrix);
        }

        public void Dispose()
        {
            // Runs after each test and releases that test's domain and container.
            _domain.Dispose();
        }
    }
}
