/*
 * Lets the user choose a scenario for each selected party while a work item is being built.
 * Activate fills the view with the parties from the WorkItemBuilder and loads each party's
 * scenarios from IPluginService, choosing the source by the first selected item's description. The
 * view then calls back SelectScenario or UpdateSelectedScenarioDetails, and both store the chosen
 * scenario on the builder. The plugin session is opened with the connection fields of the
 * Intermediary held in IUIContext.
 */
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using System;
    using Core;
    using EvvaRex.SalesGear.Core;
    using Domain.Intermediary;
    using Domain.Work.WorkItems;
    using Process.Work;
    using Unity;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Carries what the presenter needs as its subject: the builder that receives the chosen
    /// scenario, and the category passed to the view for each party.
    /// </summary>
    public class SelectScenarioParameters
    {
        public IWorkItemBuilder WorkItemBuilder
        {
            get;
            set;
        }
        public Domain.Work.WorkItems.Info.CategoryInfo SelectedCategory
        {
            get;
            set;
        }
    }

    public class ScenarioSelectPresenter : BaseSubjectPresenter<IScenarioSelectView, SelectScenarioParameters>
    {
        private readonly IUnityContainer _iocContainer;
        private readonly IUIContext _uiContext;
        private readonly IPartyService _partyService;
        private readonly IMessagingService _messagingService;

        public ScenarioSelectPresenter(IScenarioSelectView view, IUnityContainer iocContainer)
            : base(view)
        {
            _iocContainer = iocContainer;
            _uiContext = iocContainer.Resolve<IUIContext>();
            _partyService = iocContainer.Resolve<IPartyService>();
            _messagingService = _iocContainer.Resolve<IMessagingService>();

            // Both view callbacks return bool, and SelectScenario always reports true.
            view.SelectScenario = SelectScenario;
            view.UpdateSelectedScenarioDetails = UpdateSelectedScenarioDetails;
        }

        private bool SelectScenario(Domain.Party.Scenario s)
        {
            base.Subject.WorkItemBuilder.SelectedScenario = s;
            return true;
        }

        /// <summary>
        /// Returns false when IUIContext holds no Intermediary. Otherwise it opens a plugin
        /// session, fills in the details for the scenario's type, selects the scenario and returns
        /// true. The three type checks are independent, so a scenario whose type matches none of
        /// them is still selected, just without details.
        /// </summary>
        private bool UpdateSelectedScenarioDetails(Domain.Party.Scenario scenario)
        {
            var intermediary = _uiContext.GetContext<Intermediary>();
            if (intermediary != null)
            {
                //Fetch scenario details from Scenario Integrator

                var pluginService = base.IocContainer.Resolve<IPluginService>();
                pluginService.CreateSession(intermediary.XPlanURL, intermediary.XPlanUserName, intermediary.XPlanPwd);

                if (pluginService != null)
                {
                    if (scenario.ScenarioType == ScenarioTypes.Savings)
                    {
                        pluginService.UpdateSavingsScenarioDetails(scenario);
                    }
                    if (scenario.ScenarioType == ScenarioTypes.Retirement)
                    {
                        pluginService.UpdateRetirementScenarioDetails(scenario);
                    }
                    if (scenario.ScenarioType == ScenarioTypes.Risk)
                    {
                        pluginService.UpdateRiskScenarioDetails(scenario);
                    }

                    SelectScenario(scenario);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public override void Activate(SelectScenarioParameters subject)
        {
            base.Activate(subject);
            try
            {
                var intermediary = _uiContext.GetContext<Intermediary>();
                var pluginService = base.IocContainer.Resolve<IPluginService>();
                pluginService.CreateSession(intermediary.XPlanURL, intermediary.XPlanUserName, intermediary.XPlanPwd);

                // The parties are cleared first so that a repeated activation does not list them
                // twice.
                base.View.ClearParties();

                foreach (Person party in subject.WorkItemBuilder.SelectedParties)
                {
                    // Only the first selected item's description picks the scenario source,
                    // compared case-insensitively. A description that matches none of the three
                    // leaves the party with an empty scenario list, which still replaces any
                    // earlier list.
                    List<Scenario> scenarios = new List<Scenario>();

                    if (subject.WorkItemBuilder.SelectedItems[0].Description.Equals("Savings - Other Goal", StringComparison.OrdinalIgnoreCase))
                    {
                        scenarios.AddRange(pluginService.GetSavingsScenarios(party));
                    }
                    if (subject.WorkItemBuilder.SelectedItems[0].Description.Equals("Pre-Retirement Savings", StringComparison.OrdinalIgnoreCase))
                    {
                        scenarios.AddRange(pluginService.GetRetirementScenarios(party));
                    }
                    if (subject.WorkItemBuilder.SelectedItems[0].Description.Equals("E.R.N.I.", StringComparison.OrdinalIgnoreCase))
                    {
                        scenarios.AddRange(pluginService.GetRiskScenarios(party));
                    }

                    party.Scenarios = scenarios;

                    base.View.AddParty(subject.SelectedCategory, subject.WorkItemBuilder.SelectedItems[0],
                                       party);
                }
            }
            catch (Exception e)
            {
                // Any exception during loading is shown through IMessagingService instead of being
                // thrown, and parties added before it stay in the view.
                _messagingService.Show(e.Message);
            }
        }
    }
}
