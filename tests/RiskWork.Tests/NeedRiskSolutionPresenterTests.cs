/*
 * Checks that the solution presenter of a key-person need shows the limitation note and premium
 * totals on a view that only keeps the values set on it. Each recommendation is a lump-sum one
 * with an empty info and a chosen comparison of cover to need. It is added to the need, and the
 * presenter is activated again after each addition so it reads the current list.
 */
using System;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using Xunit;

namespace RiskWork.Tests
{
    /// <summary>
    /// 008: the proposed solution of a business risk need, shown on a view that only records what it is given.
    /// </summary>
    public sealed class NeedRiskSolutionPresenterTests : IDisposable
    {
        /// <summary>
        /// Implements the view interface with auto-properties for the values the presenter sets and
        /// empty members for everything else. The test reads ShowLimitationNote and the premiums
        /// straight off it.
        /// </summary>
        private sealed class SolutionView : INeedRiskSolutionView
        {
            public bool ShowLimitationNote { get; set; }
            public decimal TotalAnnualPremium { get; set; }
            public decimal TotalMonthlyPremium { get; set; }
            public Action ShowSolutionMessages { get; set; }
            public bool ReadOnly { get; set; }
            public string Text { get; set; }
            /// <summary>
            /// Always reports a live, non-navigable view with no navigator.
            /// </summary>
            public bool IsDisposed { get { return false; } }
            public bool NavigationEnabled { get { return false; } }
            public INavigator LayoutNavigator { get { return null; } }
            public void ClearContractControls() { }
            public void AddContractControl(NeedRiskContractPresenter presenter, int numRows, bool readOnly) { }
            public void Activate(BusinessRiskNeed subject) { }
            public void AssignSubject(object subject) { }
            public void Activate() { }
            public void Deactivate() { }
            public void AfterInitialise() { }
            public void DisableAll(bool disabled) { }
            public void PostCurrentEditor() { }
            public void Dispose() { }
        }

        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();

        /// <summary>
        /// Builds a lump-sum recommendation, gives it an empty info through its Recommendation
        /// base, and sets only its comparison of cover to need.
        /// </summary>
        private RiskRecommendation Recommendation(Comparison coverComparedToNeed)
        {
            var recommendation = _domain.Container.Resolve<LumpsumRecommendation>();
            ((Recommendation)recommendation).Info = new RiskRecommendationInfo();
            recommendation.CoverComparedToNeed = coverComparedToNeed;
            return recommendation;
        }

        [Fact]
        public void LimitationNoteShowsOnceAnyRecommendationCoversNoMoreThanTheNeed()
        {
            // RiskNeed.Initialise only makes the container build the "Interop" provider, which needs the native engine.
            _domain.Container.RegisterFactory<IWorkProvider>("Interop", c => null);
            var need = _domain.Container.Resolve<KeyPersonNeed>();
            ((Need)need).Info = new RiskNeedInfo();
            var view = new SolutionView();
            // The presenter writes to this view; the test never reads values from the presenter
            // itself.
            var presenter = new NeedRiskSolutionPresenter<KeyPersonNeed>(view);

            // With only a funding-gap recommendation on the need, the note stays hidden.
            need.Recommendations.Add(Recommendation(Comparison.FundingGap));
            presenter.Activate(need);
            Assert.False(view.ShowLimitationNote);

            // Adding a full-cover recommendation shows the note, even though the funding-gap one
            // stays in the list, so one matching recommendation is enough.
            need.Recommendations.Add(Recommendation(Comparison.Full));
            // Activating again makes the presenter read the grown list; the view keeps only what
            // was last set on it.
            presenter.Activate(need);
            Assert.True(view.ShowLimitationNote);
            // Without a proposed agreement a recommendation adds no contract and no premium.
            Assert.Equal(0m, view.TotalMonthlyPremium);
        }

        public void Dispose()
        {
            _domain.Dispose();
        }
    }
}
