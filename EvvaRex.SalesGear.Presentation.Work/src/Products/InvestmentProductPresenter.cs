/*
 * Drives the investment product screen. The constructor hands the view callbacks for editing a
 * party and for reading the main life's name. Activate then pushes into the view the product's
 * allowed options, a selectable list of life-covered parties and several visibility flags, and
 * subscribes to the product's property changes so the existing-plan warning follows
 * HasExistingEldaLixPlan. Ticking or clearing a party in the life-covered list adds or removes a
 * LifeCovered role on the product.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;

namespace EvvaRex.SalesGear.Presentation.Work.Products
{
    public class InvestmentProductPresenter : ProductPresenter<IInvestmentProductView, InvestmentProduct>
    {
        public InvestmentProductPresenter(IInvestmentProductView view) : base(view)
        {
            view.EditParty = EditParty;
            view.GetPartyName = GetPartyName;
        }

        /// <summary>
        /// Returns the full name of the parent contract's MainLife party, or an empty string when
        /// there is no subject, no parent contract or no MainLife role.
        /// </summary>
        private string GetPartyName()
        {
            string returnvalue = "";

            if (Subject != null)
            {
                var contract = Subject.GetParent<Domain.Work.Contracts.Contract>();

                if (contract != null)
                {
                    var mainlifeTemp = contract.Roles.FirstOrDefault(rle => rle.Info.Type == RoleType.MainLife);
                    if (mainlifeTemp != null)
                    {
                        returnvalue = mainlifeTemp.Party.FullName;
                    }
                }

            }

            return returnvalue;
        }

        public override void Activate(InvestmentProduct subject)
        {
            base.Activate(subject);

            View.SourcesOfMoney = subject.Info.AllowedSourcesOfMoney;
            View.CMATopUpMonths = subject.Info.AllowedCMATopUpMonths;
            View.FundRedistributions = subject.Info.AllowedFundRedistributions;
			View.LifeCovereds = LifeCovereds();
            View.LifeCoveredText = subject.Info.RoleText;

            var contract = subject.GetParent<Domain.Work.Contracts.Contract>();
            if (contract != null)
            {
                // Left unchanged when the product has no parent contract.
                View.ShowContractRoleBox = contract.Info.ProductRoleEqualsContractRole && subject.Info.ProductCode.ToString() != "SA_LISP_TELRIVIO";
            }

            View.ShowHasExistingEldaLixPlan = subject.Info.ProductCode.ToString() == "SA_LIFE_TELRIVIO" || subject.Info.ProductCode.ToString() == "SA_LIFE_TELRIVIO_TRF";
            // A null answer counts as no existing plan and hides the warning.
            View.ShowHasExistingEldaLixPlanWarningMess = subject.HasExistingEldaLixPlan ?? false;

            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += PropertyChanged;
        }

        void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasExistingEldaLixPlan")
            {
                View.ShowHasExistingEldaLixPlanWarningMess = ShowHasExistingEldaLixPlanWarningMess();
            }
        }

        /// <summary>
        /// True only for an explicit true; both null and false hide the warning.
        /// </summary>
        private bool ShowHasExistingEldaLixPlanWarningMess()
        {
            if (Subject.HasExistingEldaLixPlan == true) return true;
            return false;
        }

        private void EditParty(PartyCore party)
        {
            ApplicationController.RunModal(party);
        }
	
		/// <summary>
		/// Candidates are the parent work item's parties, shown by FullName; the callbacks below
		/// decide which are ticked, what ticking and clearing do, and which parties are allowed.
		/// </summary>
		private SparseList<Role, PartyCore> LifeCovereds()
        {
            var workItem = Subject.GetParent<Domain.Work.WorkItems.WorkItem>();
		    return new SparseList<Role, PartyCore>(Subject.Roles, workItem.Parties, "FullName", IsLifeCovered, SelectLifeCovered, UnSelectLifeCovered, AllowedLifeCovereds);
        }

        /// <summary>
        /// Returns the party's LifeCovered role, or null when the party is not covered.
        /// </summary>
        public Role IsLifeCovered(PartyCore party)
        {
            return Subject.Roles.FirstOrDefault(role => role.Info.Type == RoleType.LifeCovered && role.Party == party);
        }

        public Role SelectLifeCovered(PartyCore party)
        {
            return Subject.AddRole(RoleType.LifeCovered, party);
        }

        public void UnSelectLifeCovered(PartyCore party, Role role)
        {
            Subject.RemoveRole(role);
        }

        private bool AllowedLifeCovereds(PartyCore party)
        {
            return party is Domain.Party.Person;
        }
    }
}
