/*
 * Manages the advice held in a work item (AdviceItem) and the rationales attached to needs
 * (Rationale). AdviceItem keeps one advice client role and a list of needs. Choosing a client
 * pushes that client's party into the BE role of every contract and proposed contract on the
 * parent WorkItem. Adding and removing needs sets or clears the overhead and valuation flags on
 * the first role when that role is an AdviceRole. Once any need has a recommendation, the State
 * methods make the date, description and client read-only. Rationale raises a validation error
 * when a party is set but no option and no Other entry is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using System.Text;
using Unity;

namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    [AllowParent]
    public class AdviceItem : Entity<Guid>, IRolesParent
    {
        private Nullable<DateTime> _DateOfEntry;
        /// <summary>
        /// AddRole reads AllowMultipleAdviceClients and AllowedRoles from Info, and ToString falls
        /// back to the base text when Info is null.
        /// </summary>
        public virtual AdviceItemInfo Info { get; set; }

        private IEntityCollection<Need> _Needs;

        private IEntityCollection<Role> _Roles;

        /// <summary>
        /// Raised only while Needs is being cleared by AddRole, RemoveRole or Dispose. RemoveNeed
        /// skips its confirmation prompt while it is set, and Dispose leaves it set.
        /// </summary>
        private bool _removing = false;

        private bool _AllowReset = false;
        private bool _includeAllCAPI;

        public virtual new Nullable<DateTime> DateOfEntry
        {
            get { return _DateOfEntry; }
            set { SetValue(ref _DateOfEntry, value); }
        }

        public virtual IEntityCollection<Need> Needs
        {
            get { return this.GetValue(ref _Needs); }
            set { SetValue(ref _Needs, value); }
        }

        public virtual IEntityCollection<Role> Roles
        {
            get { return this.GetValue(ref _Roles); }
            set { SetValue(ref _Roles, value); }
        }

        /// <summary>
        /// Kept out of JSON, and its setter writes the field directly instead of going through
        /// SetValue.
        /// </summary>
        [JsonIgnore]
        public virtual bool AllowReset
        {
            get { return _AllowReset; }
            set { _AllowReset = value; }
        }

        public virtual bool IncludeAllCAPI
        {
            get
            {
                return _includeAllCAPI;
            }
            set
            {
                this.SetValue(ref _includeAllCAPI, value);
            }
        }

        /// <summary>
        /// In single-client mode, an existing role of the same type makes CanRemoveRole ask for
        /// confirmation, but only when needs exist. If the user refuses, null is returned and
        /// nothing changes. If the user accepts, or no such role exists, every need and every role
        /// is cleared, including roles of other types.
        /// </summary>
        public virtual Role AddRole(RoleType roleType, PartyCore party)
        {
            if (!Info.AllowMultipleAdviceClients)
            {
                var existingRoles = Roles.Where(role => role.Info.Type == roleType).ToList();
                if (existingRoles.Count > 0)
                {
                    if (!CanRemoveRole())
                        return null;
                }
                _removing = true;
                Needs.Clear();
                _removing = false;
                Roles.Clear();
            }

            // AddRole needs a WorkItem parent, because that parent's contracts are walked below.
            WorkItem parentWorkItem = GetParent<WorkItem>();

            var role = Role.CreateRole(Info.AllowedRoles, roleType, Roles, party, IocContainer);

            //include new advice client (Role.BE) in any business contract at the time of selection of advice client
            #region Loop Contracts
            foreach (Contract contract in parentWorkItem.Contracts)
            {
                // Only the first BE role of each contract takes the new party, and contracts
                // without a BE role are left unchanged.
                var contractRoleBe = contract.Roles.Where(r => r.Info.Type == RoleType.BE).FirstOrDefault();
                if (contractRoleBe != null)
                {
                    contractRoleBe.Party = role.Party;
                }
            }
            #endregion
            #region Loop ProposedContracts
            foreach (Contract contract in parentWorkItem.ProposedContracts)
            {
                var contractRoleBe = contract.Roles.Where(r => r.Info.Type == RoleType.BE).FirstOrDefault();
                if (contractRoleBe != null)
                {
                    contractRoleBe.Party = role.Party;
                }
            }
            #endregion

            return role;
        }

        public virtual Need AddNeed(NeedInfo info)
        {
            // The count of 2 matches the two Step calls below: one after the need is added and one
            // after Defaults.
            using (var busyToken = this.IocContainer.Resolve<Core.IWaitingService>().Start(2))
            {
                // Only the first role is checked, which is why StateNeed keeps Needs read-only
                // until a role exists.
                var existingRole = Roles[0] as AdviceRole;

                if (existingRole != null)
                {
                    // A Person client cannot take a need that disallows a natural business entity.
                    // In that case a message is shown and null is returned before anything is
                    // added.
                    if (existingRole.Party is EvvaRex.SalesGear.Domain.Party.Person && !info.AllowNaturalBusinessEntity)
                    {
                        Rules.MessagingService.Show(string.Format(EvvaRex.SalesGear.Domain.Work.Properties.Resources.advice_SoleProprietor, info.Description));
                        return null;
                    }

                    // Set overheads or valuations, if required
                    CheckBusinessEntityOnNeed(existingRole, info, true);
                }


                // The need's concrete type is resolved from the container by the name in
                // info.InfoType. Info is assigned before the need joins Needs, and Defaults runs
                // afterwards.
                var need = this.IocContainer.Resolve<Need>(info.InfoType);
                need.Info = info;
                this.Needs.Add(need);
                busyToken.Step();

                need.Defaults();
                busyToken.Step();

                return need;
            }
        }

        /// <summary>
        /// Touches only the flags that the need actually requires, setting each one to include. For
        /// example, a need that requires overheads but not valuation, passed with include false,
        /// clears RequireOverheads and leaves RequireValuation as it was.
        /// </summary>
        private void CheckBusinessEntityOnNeed(AdviceRole role, NeedInfo info, Boolean include)
        {
            if (info.RequireBusinessOverheads)
            {
                role.RequireOverheads = info.RequireBusinessOverheads ? include : false;
            }

            if (info.RequireBusinessValuation)
            {
                role.RequireValuation = info.RequireBusinessValuation ? include : false;
            }
        }

        /// <summary>
        /// Re-applies include=true for every remaining need, so a flag stays set as long as any
        /// remaining need requires it. Returns early when the first role is not an AdviceRole.
        /// </summary>
        private void RefreshNeeds()
        {
            var existingRole = Roles[0] as AdviceRole;
            if (existingRole == null)
                return;

            foreach (Need need in this.Needs)
            {
                CheckBusinessEntityOnNeed(existingRole, need.Info, true);
            }
        }

        /// <summary>
        /// Returns true without asking when there are no needs. Otherwise the user's answer
        /// decides.
        /// </summary>
        private bool CanRemoveRole()
        {
            var service = this.IocContainer.Resolve<IMessagingService>();
            return Needs.Count <= 0 || service.Ask(Properties.Resources.advice_ChangeAdviceClient);
        }

        /// <summary>
        /// Clears all needs without prompting before removing the role, because needs depend on the
        /// client.
        /// </summary>
        public virtual void RemoveRole(Role role)
        {
            _removing = true;
            Needs.Clear();
            _removing = false;
            Roles.Remove(role);
        }

        /// <summary>
        /// Finds the needs whose Info equals the given info. The user is asked only when matches
        /// exist and no bulk clear is running, and declining returns with nothing changed. When
        /// nothing matches, the flags are still cleared and refreshed.
        /// </summary>
        public virtual void RemoveNeed(NeedInfo info)
        {
            var needs = Needs.Where(nd => nd.Info == info).ToList();

            if (needs.Count > 0 && !_removing)
            {
                var messagingService = IocContainer.Resolve<IMessagingService>();

                if (!messagingService.Ask(String.Format(Properties.Resources.advice_RemoveNeed, info.Description)))
                    return;
            }

            // Clearing flags here also clears them when other needs still need them; RefreshNeeds
            // below sets them again from the remaining needs.
            var existingRole = Roles[0] as AdviceRole;
            if (existingRole != null)
                CheckBusinessEntityOnNeed(existingRole, info, false);

            foreach (Need need in needs)
            {
                // A need's recommendations are reset before the need leaves the collection.
                if (need.RecommendationCreated)
                {
                    need.ResetRecommendations();
                }
                Needs.Remove(need);
            }

            if (existingRole != null)
                RefreshNeeds();
        }

        /// <summary>
        /// Delegates to the parent BaseWorkItem and is kept out of JSON. The getter returns an
        /// empty string when there is no parent. The setter needs a parent and raises Description
        /// on this item.
        /// </summary>
        [JsonIgnore]
        public virtual new String Description
        {
            get
            {
                var workItem = GetParent<BaseWorkItem>();
                if (workItem != null)
                {
                    return workItem.Description;
                }

                return String.Empty;
            }
            set
            {
                GetParent<BaseWorkItem>().Description = value;
                base.OnPropertyChanged("Description");
            }                        
            }


        public virtual new void Defaults()
        {
            // The entry date starts from the current date of DateTimeService, moved on by
            // DateRoutines.FirstOfFollowingMonth.
            DateOfEntry = EvvaRex.SalesGear.Reference.Work.Common.DateRoutines.FirstOfFollowingMonth(DateTimeService.CurrentDate);
            //set to false by default
            IncludeAllCAPI = false;
        }

        /// <summary>
        /// Matches the need's runtime class name against the NeedTypeNames enum names, so a
        /// subclass with a different name falls through to the unknown name. For a buy-and-sell
        /// need, the sequence number is the count of distinct contracts that own the
        /// recommendations' agreements, plus one. For example, agreements in two distinct contracts
        /// plus one recommendation with no agreement give a count of 2, so the name ends in 3. The
        /// three business need types share one fixed name with no number.
        /// </summary>
        public virtual string GetNextContractName(Need currentNeed)
        {
            StringBuilder contractName = new StringBuilder();
            string GreenLightContract = "GREENLIGHT for Business Contract";
            string BuySellContract = "GREENLIGHT Buy and Sell Contract";

            string needType = currentNeed.GetType().Name;               
            if (needType == Enum.GetName(typeof(Need.NeedTypeNames), Need.NeedTypeNames.BuySellNeed))
            {
                //count the number of unique contracts
                var contractCount = (from r in currentNeed.Recommendations where (r.Agreement != null) select r.Agreement.GetParent<EvvaRex.SalesGear.Domain.Work.Contracts.Contract>()).Distinct().Count();
                
                //create the new buy and sell contract name with its sequence number
                contractName.AppendFormat("{0} {1}", BuySellContract, contractCount + 1);
            }            
            else if ((needType == Enum.GetName(typeof(Need.NeedTypeNames), Need.NeedTypeNames.BusinessContingencyNeed)) || (needType == Enum.GetName(typeof(Need.NeedTypeNames), Need.NeedTypeNames.BusinessOverheadsReplacerNeed)) || (needType == Enum.GetName(typeof(Need.NeedTypeNames), Need.NeedTypeNames.KeyPersonNeed)))
            {
                contractName.AppendFormat("{0}", GreenLightContract);
            }
            else
            {
                contractName.AppendFormat("{0}", "UNKNOWN CONTRACT");
            }

            return contractName.ToString();
        }
      
        protected override void Dispose(bool disposing)
        {
            // Set before anything else, so that clearing Needs during disposal runs without the
            // RemoveNeed prompt.
            _removing = true;
            if (disposing)
            {
                Needs.Clear();
                Roles.Clear();
            }
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            if (Info != null)
                return (string)Info.ScreenName;
            return base.ToString();
        }

        /// <summary>
        /// Returns true as soon as the count is above zero, which means at least one need has
        /// RecommendationCreated set.
        /// </summary>
        public virtual new bool AtLeastOneRecommendationCreated()
        {
            int i = 0;

            foreach (Need need in this.Needs)
            {
                if (need.RecommendationCreated)
                {
                    i++;
                }
            }

            return i > 0;
        }

        #region States
        /// <summary>
        /// Locks DateOfEntry and Description once any need holds a recommendation.
        /// </summary>
        [State("DateOfEntry","Description")]
        public virtual void StateLockDown(AdviceItem sender, PropertyState e)
        {
            if (AtLeastOneRecommendationCreated())
                e.State = State.ReadOnly;
            else
                e.State = State.Enabled;
        }

        /// <summary>
        /// Returns early when locked, so the business-entity display name is set only while the
        /// client can still be changed.
        /// </summary>
        [State("Roles")]
        public virtual void StateAdviceClient(AdviceItem sender, PropertyState e)
        {
            if (AtLeastOneRecommendationCreated())
            {
                e.State = State.ReadOnly;
                return;
            }

            e.State = State.Enabled;

            e.DisplayName = Properties.Resources.advice_BusinessEntity;
        }

        [State("Needs")]
        public virtual void StateNeed(AdviceItem sender, PropertyState e)
        {
            e.State = (Roles.Count > 0) ? State.Enabled : State.ReadOnly;
        }

        #endregion

        #region Rules

        /// <summary>
        /// The status is always Ok. This rule matters only because it re-raises
        /// RecommendationCreated on each need.
        /// </summary>
        [Rule("Description")]
        public virtual void RuleDescription(object sender, Rule e)
        {
            e.Status = Status.Ok;


            // Ensure that all necessary validation messages are updated.
            foreach (Need need in Needs)
            {
                need.OnPropertyChanged("RecommendationCreated");
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the reasons chosen for one option. It offers a list of selectable options plus a
    /// free-text Other entry, and is validated against its Party.
    /// </summary>
    [AllowParent]
    public class Rationale : Entity<Guid>
    {
        private string
            _other;

        private IEntityCollection<RationaleOption>
            _options;

        public virtual RationaleInfo Info
        {
            get; set;
        }

        /// <summary>
        /// Re-runs whenever any option's Selected flag or OtherSelected changes. A rationale with
        /// no Party never fails. Otherwise, one selected option or Other is enough to pass.
        /// </summary>
        [CollectionRule("Options", "Selected")]
        [Rule("OtherSelected")]
        public virtual void Rule(object sender, Rule e)
        {
            e.Status = Status.Ok;
            if (OtherSelected || Options.Any(o => o.Selected))
                return;
            if (Party == null)
                return;
            // The error title comes from the parent need's description, or is "Rationales" when
            // there is no parent need.
            Need parentNeed = GetParent<Need>();
            if (parentNeed == null)
                e.Title = "Rationales";
            else
                e.Title = parentNeed.Info.Description;
            e.Status = Status.Error;
            e.Message = String.Format(Properties.Resources.advice_RationaleRequired, Name, ProductName, Party.FullNameByFirstName, Grouping);
        }

        /// <summary>
        /// Creates one RationaleOption per allowed option and preselects the first one added, so a
        /// new rationale passes its rule. Which option comes first follows the enumeration order of
        /// the AllowedOptions set.
        /// </summary>
        public virtual void Defaults()
        {
            foreach (var info in Info.AllowedOptions)
            {
                var rationaleOption = IocContainer.Resolve<RationaleOption>();
                rationaleOption.Info = info;
                Options.Add(rationaleOption);
            }
            if (Options.Count > 0)
                Options[0].Selected = true;
        }

        public virtual IEntityCollection<RationaleOption> Options
        {
            get { return this.GetValue(ref _options); }
            set { SetValue(ref _options, value); }
        }

        public virtual String Name
        {
            get
            {
                // Needs both Info and Info.Reason to be set.
                return Info.Reason.CARReason;
            }
        }

        private bool _otherSelected;

        public virtual bool OtherSelected
        {
            get { return _otherSelected; }
            set { SetValue(ref _otherSelected, value); }
        }

        public virtual String Other
        {
            get { return _other; }
            set { SetValue(ref _other, value); }
        }
        private Party.PartyCore _party;

        public virtual Party.PartyCore Party
        {
            get { return _party; }
            set { SetValue(ref _party, value); }
        }

        public virtual EvvaRex.SalesGear.Domain.Work.Products.Product ProductName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// A plain auto-property outside SetValue, used only in the rationale messages.
        /// </summary>
        public virtual string Grouping { get; set; }


        #region State

        /// <summary>
        /// Leaves the state untouched when there is no Party. Otherwise the Other text is editable
        /// only while OtherSelected is true.
        /// </summary>
        [State("Other")]
        public virtual void StateOther(Rationale sender, PropertyState e)
        {
            if (Party == null)
                return;
            Need parentNeed = GetParent<Need>();

            if (parentNeed == null)
                e.Title = "Rationales";
            else
                e.Title = parentNeed.Info.Description;

            e.Description = String.Format(Properties.Resources.advice_RationaleOtherTextRequired, Name, ProductName, Party.FullNameByFirstName, Grouping);
            e.State = OtherSelected ? State.Enabled : State.ReadOnly;
        }
        #endregion
    }
}
