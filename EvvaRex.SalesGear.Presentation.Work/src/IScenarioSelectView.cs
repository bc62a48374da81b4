/*
 * Scenario picker over a list of PartyCore. Parties are added one at a time with their category
 * and selection item and removed with ClearParties. Both scenario delegates return a bool.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface IScenarioSelectView : ISubjectView<IList<PartyCore>>
    {
        void AddParty(CategoryInfo category, ISelectionItem selectionItem, PartyCore party);
        void ClearParties();
        Func<Scenario, bool> SelectScenario { get; set; }
        Func<Scenario, bool> UpdateSelectedScenarioDetails { get; set; }
    }
}
