/*
 * Modal wizard view for creating new work that moves through SelectedPage steps. The view calls
 * NextPage with the current page and a bool to get the following page. It pulls the party, item
 * and XPlan scenario sub-views through factory delegates, and BuildTree receives the Intermediary
 * used to build the tree.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{                              
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    public interface ICreateNewWorkView : IModalView
    {
        void BuildTree(Intermediary intermediary);
        Action<WorkMenuItem> Select { set; }
        SelectedPage FirstPage { set; }
        bool ShowQuoteOrTemplate { set; }
        Func<IView> GetPartySelectView { set; }
        Func<IView> GetItemSelectView { set; }
        Func<IView> GetXPlanScenarioSelectView { set; }
        Func<IEnumerable<PartyCore>> SelectedParties { set; }
        Func<IEnumerable<ISelectionItem>> SelectedItems { set; }
        /// <summary>
        /// Readable as well as writable, so other code can call the scenario getter handed to the
        /// view.
        /// </summary>
        Func<Scenario> GetSelectedScenario { get; set; }
        string CategoryDescription { set; }
        Func<SelectedPage, bool, SelectedPage> NextPage { set; }
        bool RequireStartDate { set; }
        DateTime? DefaultStartDate { get; set; }
        Func<bool> CanCreateWork { set; }
        string MenuNoteText { set; }
        Func<bool> PricingCodesInvalid { set; }
        Func<string> PricingErrorMessage { set; }

        /// <summary>
        /// Get-only, so the caller reads it back; GetSelectedScenario and DefaultStartDate are the
        /// other readable members.
        /// </summary>
        bool Template { get; }
    }
}
