/*
 * Drives the landing view of an AdviceItem. On activation it hands the view two SparseList
 * objects: one matches the item's roles against the parent WorkItem's parties, the other matches
 * the item's needs against the needs its info allows. Each list gets callbacks that test whether a
 * candidate is selected and that add or remove the matching Role or Need on the subject, so a
 * toggle in the view edits the AdviceItem directly. Requests from the view to edit a role or party
 * open that party modally.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public class LandingPresenter : SubjectPresenter<ILandingView, AdviceItem>
    {
        public LandingPresenter(ILandingView view) : base(view)
        {
            view.EditAdviceRole = EditAdviceRole;
            view.EditAdviceParty = EditAdviceParty;
        }

        public void EditAdviceRole(AdviceRole role)
        {
            // A role is edited through its party, so this and EditAdviceParty open the same kind
            // of modal editor.
            ApplicationController.RunModal(role.Party);
        }

        public void EditAdviceParty(PartyCore party)
        {
            ApplicationController.RunModal(party);
        }

        public override void Activate(AdviceItem subject)
        {
            base.Activate(subject);
            // Both lists read Subject, so they are built only after base.Activate has run.
            View.Needs = Needs();
            View.AdviceClients = AdviceClients();
        }

        /// <summary>
        /// Returns the party's AdviceClient role, or null when it has none; other role types held
        /// by the same party don't count as selected.
        /// </summary>
        private Role IsAdviceClient(PartyCore party)
        {
            return Subject.Roles.FirstOrDefault(role => role.Info.Type == RoleType.AdviceClient && role.Party == party);
        }

        private void UnSelectAdviceClient(PartyCore party, Role role)
        {
            Subject.RemoveRole(role);
        }

        private Role SelectAdviceClient(PartyCore party)
        {
            var role = Subject.AddRole(RoleType.AdviceClient, party);
            return role;
        }

        private Need IsNeedSelected(NeedInfo need)
        {
            return Subject.Needs.FirstOrDefault(nd => nd.Info == need);
        }

        /// <summary>
        /// Removal goes by NeedInfo, not by the Need instance found by IsNeedSelected.
        /// </summary>
        private void UnSelectNeed(NeedInfo needInfo, Need need)
        {
            Subject.RemoveNeed(needInfo);
        }

        private Need SelectNeed(NeedInfo need)
        {
            return Subject.AddNeed(need);
        }

        private SparseList<Role, PartyCore> AdviceClients()
        {
            var workItem = Subject.GetParent<WorkItem>();
            // The candidate parties come from the parent WorkItem, so a subject with no WorkItem
            // parent throws a null reference here.
            return new SparseList<Role, PartyCore>(Subject.Roles, workItem.Parties, "FullName", IsAdviceClient, SelectAdviceClient, UnSelectAdviceClient, null);
        }

        private SparseList<Need, NeedInfo> Needs()
        {
            // The candidate needs are limited to the AllowedNeeds of the item's own info.
            return new SparseList<Need, NeedInfo>(Subject.Needs, Subject.Info.AllowedNeeds, string.Empty, IsNeedSelected, SelectNeed, UnSelectNeed, null);
        }
    }
}
