using System.Linq;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    /// <summary>
    /// Base of the contract screens: fills the view's contracting parties from the parties of the
    /// work item and lets the view open a party for editing.
    /// </summary>
    public abstract class ContractPresenter<TView, TSubject> : SubjectPresenter<TView, TSubject>
        where TView : IContractView<TSubject>
        where TSubject : Contract
    {
        protected ContractPresenter(TView view) : base(view)
        {
            view.EditParty = EditParty;
        }

        public override void Activate(TSubject subject)
        {
            base.Activate(subject);
            View.ContractingParties = ContractingParties();
        }

        private void EditParty(PartyCore party)
        {
            ApplicationController.RunModal(party);
        }

        /// <summary>
        /// Candidates are the work item's parties of a kind the contract allows; the selected ones
        /// are the contract's contracting party roles.
        /// </summary>
        private SparseList<Role, PartyCore> ContractingParties()
        {
            var workItem = Subject.GetParent<WorkItem>();
            return new SparseList<Role, PartyCore>(Subject.Roles, workItem.Parties, "FullName", IsContractingParty, SelectContractingParty, UnSelectContractingParty, AllowedContractingParty);
        }

        private Role IsContractingParty(PartyCore party)
        {
            return Subject.Roles.FirstOrDefault(role => role.Info.Type == RoleType.ContractingParty && role.Party == party);
        }

        private Role SelectContractingParty(PartyCore party)
        {
            return Subject.AddRole(RoleType.ContractingParty, party);
        }

        private void UnSelectContractingParty(PartyCore party, Role role)
        {
            Subject.RemoveRole(role);
        }

        private bool AllowedContractingParty(PartyCore party)
        {
            return (Subject.Info.AllowPerson && party is Person) || (Subject.Info.AllowInstitution && party is Institution);
        }
    }
}
