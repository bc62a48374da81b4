/*
 * Runs the editor for one Need as a set of tabs. The view asks for the fixed step tabs first, then
 * for the solution tabs, which come from steps marked ManualAdd and are numbered on from the last
 * fixed tab. TryCreateSolution validates the need and its business entity, builds the recommended
 * solution and adds the solution tabs. Reset undoes that, either for contracts or for
 * recommendations only. After each of these changes, ToggleRibbonState switches the Proceed and
 * Reset commands. Activation turns on AllowReset for the parent item and the current
 * recommendations and subscribes to recommendation changes; Dispose undoes the subscription and
 * the recommendation flags.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Presentation.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using System.Linq;
using EvvaRex.SalesGear.Presentation.Work.Advice;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public class NeedPresenter<TSubject> : SubjectPresenter<INeedView, TSubject, Need> where TSubject : Need
    {
        /// <summary>
        /// Holds the (tab index, presenter) pairs for the ManualAdd steps. The list is rebuilt
        /// every time solution tabs are created.
        /// </summary>
        private List<Tuple<int, IPresenter>> _solutionTabs;
        /// <summary>
        /// Holds the first index free after the fixed tabs. It is set by CreateChildViews, so the
        /// view must request child views before solution tabs are built.
        /// </summary>
        private int _solutionTabStart;

        public NeedPresenter(INeedView view) : base(view)
        {
            view.GetChildViews = CreateChildViews;
            view.AddExistingSolutionViews = AddExistingSolutionTabs;
        }

        public override void Activate(TSubject subject)
        {
            base.Activate(subject);
            var adviceItem = subject.GetParent<AdviceItem>();
            adviceItem.AllowReset = true;
            foreach (var rec in subject.Recommendations)
            {
                rec.AllowReset = true;
            }
            subject.Recommendations.CollectionChanged += Recommendations_CollectionChanged;
            subject.CheckReset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var rec in Subject.Recommendations)
                {
                    rec.AllowReset = false;
                }
                Subject.Recommendations.CollectionChanged -= Recommendations_CollectionChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only ClearItems is handled, which resets the views; single adds and removes are ignored
        /// here.
        /// </summary>
        void Recommendations_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.ClearItems:
                    View.ResetViews();
                    break;
            }
        }

        public override void Activate()
        {
            base.Activate();
            if (Subject != null)
            {
                // Reopening a need whose recommendation already exists puts the editor straight
                // into its disabled state.
                if (Subject.RecommendationCreated)
                {
                    DisableAll(true);
                }
            }
        }

        /// <summary>
        /// Calculate is always off. Proceed is enabled only while there are no recommendations and
        /// the presenter is active. Reset is enabled only when the presenter is active and
        /// recommendations exist. The ribbon is refreshed once at the end so all changes show
        /// together.
        /// </summary>
        private void ToggleRibbonState()
        {
            State.Disable("Commands.Editor.Calculate");

            if (Subject.Recommendations.Count == 0 && IsActive)
            {
                State.Enable("Commands.Editor.Proceed", TryCreateSolution);
                State.Disable("Commands.Editor.Reset");
            }
            else
            {
                State.Disable("Commands.Editor.Proceed");
                if (!IsActive)
                {
                    State.Disable("Commands.Editor.Reset");
                }
                else
                {
                    State.Enable("Commands.Editor.Reset", Reset);
                }
            }
            State.RefreshRibbon();
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            ToggleRibbonState();
        }

        /// <summary>
        /// Only steps without ManualAdd become tabs here, numbered 0, 1, 2 with no gaps; skipped
        /// steps use no index. For example, with steps A (auto), B (manual), C (auto), D (manual),
        /// A gets 0, C gets 1 and _solutionTabStart becomes 2.
        /// </summary>
        private List<Tuple<int, IPresenter>> CreateChildViews()
        {
            var childViews = new List<Tuple<int, IPresenter>>();
            var index = 0;
            foreach (var info in Subject.Info.AllowedSteps)
            {
                if (!info.ManualAdd)
                {
                    var presenter = ApplicationController.Run(Subject, info.PresenterType, false, RibbonMode.Allow);
                    presenter.Text = info.Description;
                    childViews.Add(new Tuple<int, IPresenter>(index++, presenter));
                    AddChild(presenter);
                }
            }
            _solutionTabStart = index;
            return childViews;
        }

        /// <summary>
        /// Continuing that example, B gets 2 and D gets 3. Unlike the fixed tabs, these presenters
        /// are not passed to AddChild; they reach the view only through SolutionViews.
        /// </summary>
        private void CreateSolutionTabs(int startAt)
        {
            var startIndex = startAt;
            _solutionTabs = new List<Tuple<int, IPresenter>>();
            foreach (var info in Subject.Info.AllowedSteps)
            {
                if (info.ManualAdd)
                {
                    var presenter = ApplicationController.Run(Subject, info.PresenterType, false, RibbonMode.Allow);
                    presenter.Text = info.Description;
                    _solutionTabs.Add(new Tuple<int, IPresenter>(startIndex++, presenter));
                }
            }
            View.SolutionViews = _solutionTabs;
        }

        private void AddExistingSolutionTabs(int startAt)
        {
            // Solution tabs are rebuilt only when recommendations already exist, for example for a
            // need reopened after a solution was created.
            if (Subject.Recommendations.Count > 0)
            {
                CreateSolutionTabs(startAt);
            }
        }

        protected virtual void Reset()
        {
            // Nothing is reset unless a recommendation was created.
            if (!Subject.RecommendationCreated)
            {
                return;
            }
            var resetAll = false;
            var choices = new[]
                {
                    Resources.AdviceErrorMessage_Reset1,
                    Resources.AdviceErrorMessage_Reset2
                };
            // Choose returns the index of the chosen entry: 0 is the first choice, 1 the second,
            // and any higher value returns without changing anything.
            var btnClick = Subject.Rules.MessagingService.Choose("Would you like to: ", choices);
            if (btnClick > 1)
            {
                return;
            }
            if (btnClick == 0)
            {
                resetAll = true;
                // The contract reset reports progress through busy.Step on a 100-step indicator.
                // resetAll is true only on this path, so DisableAll receives false after a
                // recommendations-only reset.
                using (var busy = WaitingService.Start(100))
                {
                    Subject.ResetContracts(busy.Step);
                }
            }
            else if (btnClick == 1)
            {
                Subject.ResetRecommendations();
            }

            // A negative choice passes every check above and still reaches these three calls with
            // resetAll false.
            View.ResetViews();
            DisableAll(resetAll);
            ToggleRibbonState();
        }

        protected virtual void TryCreateSolution()
        {
            // The indicator is sized for the three busy.Step calls at the end. Every early return
            // leaves the using block, so the indicator is still closed.
            using (var busy = WaitingService.Start(3))
            {
                if (Subject == null) return;
                // Posts any pending edit in the view, so that IsValid below checks what the user
                // typed.
                View.PostCurrentEditor();
                var adviceItem = Subject.GetParent<AdviceItem>();
                // The name defaults to a single space, so the emptiness check below fails only
                // when the parent item's Description itself is null or empty.
                var adviceItemName = " ";
                var adviceBusinessName = "Business Entity";
                AdviceRole businessEntity = null;
                if (adviceItem != null)
                {
                    adviceItemName = adviceItem.Description;
                    // The first role of the item is taken as the business entity. If it is not an
                    // AdviceRole, messages keep the default "Business Entity" name.
                    businessEntity = adviceItem.Roles[0] as AdviceRole;
                    if (businessEntity != null)
                    {
                        adviceBusinessName = businessEntity.Party.FullNameByFirstName;
                    }
                }

                if (!Subject.IsValid() || string.IsNullOrEmpty(adviceItemName))
                {
                    // The message names the business entity only when this need type requires
                    // overheads or a valuation.
                    if (Subject.Info.RequireBusinessOverheads || Subject.Info.RequireBusinessValuation)
                    {
                        Subject.Rules.MessagingService.Show(
                            string.Format(Resources.Advice_NotValidWithBusinessEntity, Subject.Info.Description, adviceBusinessName));
                    }
                    else
                    {
                        Subject.Rules.MessagingService.Show(
                            string.Format(Resources.Advice_NotValid, Subject.Info.Description));
                    }
                    return;
                }

                if (adviceItem != null)
                {
                    var parties = Subject.GetParent<WorkItem>().Parties;
                    if (parties != null)
                    {
                        // Both flags start false, so when no party is matched, any overhead or
                        // valuation requirement fails below.
                        bool includeValuation = false, includeOverHeads = false;
                        // When the first role was not an AdviceRole no party is matched here.
                        var party = businessEntity == null ? null : parties.FirstOrDefault(prt => prt == businessEntity.Party);
                        if (party != null)
                        {
                            includeValuation = party.Valuation.IncludeValuation;
                            includeOverHeads = party.Overhead.IncludeOverheads;
                        }
                        // Overheads are checked before valuation, so only one message is shown.
                        // For example, a need that requires both, with a party that includes
                        // neither, reports only the missing overheads.
                        if (Subject.Info.RequireBusinessOverheads && includeOverHeads == false)
                        {
                            Subject.Rules.MessagingService.Show(
                                string.Format(Resources.BusinessOverheadsRequired, Subject.Info.Description, adviceBusinessName));
                            return;
                        }else if (Subject.Info.RequireBusinessValuation && includeValuation == false)
                        {
                            Subject.Rules.MessagingService.Show(
                                string.Format(Resources.BusinessValuationRequired, Subject.Info.Description, adviceBusinessName));
                            return;
                        }
                    }
                }

                busy.Step();
                if (Subject.CreateRecommendedSolution())
                {
                    busy.Step();
                    // Solution tabs start at _solutionTabStart, so they follow the fixed step
                    // tabs.
                    CreateSolutionTabs(_solutionTabStart);
                    Subject.SaveAdviceRoleDetails();
                    DisableAll(true);
                }
                else
                {
                    // On failure the method returns before the ribbon is toggled, so Proceed stays
                    // enabled.
                    Subject.Rules.MessagingService.Show(Subject.NoRecommendationsCreatedText());
                    return;
                }

                if (!string.IsNullOrEmpty(Subject.Messages))
                {
                    Subject.Rules.MessagingService.Show(Subject.Messages);
                }

                ToggleRibbonState();

                busy.Step();
            }
        }
    }
}
