/*
 * Declares a selection controller that gathers parties and a scenario, then produces a work item
 * from them through Create.
 */
namespace EvvaRex.SalesGear.Process.Work
{
    using System;
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Presentation.Shared;

        public interface IWorkItemBuilder : IItemSelectionController<ISelectionItem>
        {
            IList<PartyCore> SelectedParties { get; }

            bool AddParty(PartyCore item); 

            bool AllowPerson { get; }

            bool AllowInstitution { get; }

            bool RemoveParty(PartyCore item);

            /// <summary>
            /// The start date is optional; the builder in WorkItemBuilder.cs sets it as the entry
            /// date of every agreement on each chosen product.
            /// </summary>
            BaseWorkItem Create(DateTime? startDate);

            Scenario SelectedScenario { get; set; }

            void Cancel();
        }
}
