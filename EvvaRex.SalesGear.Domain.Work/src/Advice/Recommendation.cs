using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;

namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    /// <summary>
    /// Holds some information about an agreement. There are various subclasses that point to different
    /// ways of describing this information. The subclasses are:
    /// <list type="bullet">
    /// <item>NoSaleRationale: Why agreements are not sold</item>
    /// <item>PrerequisiteRationale: Things that need to be in place before agreements will be sold</item>
    /// <item>AgreementRationale: A simple description of this agreement</item>
    /// <item>FeatureRationale: Connected to a feature of an agreement - this feature has very specific information for consumers, which
    ///       should be compared between agreements.</item>
    /// <item>ApplicableFeatureRationale: This links a feature from one agreement to an applicable feature in another agreement. This is useful for
    ///       agreements like combo protection agreements.</item>        
    /// </list>
    /// </summary>
    [AllowParent(typeof(Need))]
    public abstract class Recommendation : Entity<Guid>
    {
        public virtual void Defaults()
        {
        }

        private bool _requireSynchronization;

        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        /// <value>The info.</value>
        public virtual RecommendationInfo Info { get; set; }

        /// <summary>
        /// Agreements the assigned.
        /// </summary>
        protected virtual void AgreementAssigned()
        {
            // An agreement not yet placed under a product cannot be linked to a rationale or
            // watched for exclusion, so the work is deferred to OnParentInitialized.
            var product = Agreement.GetParent<Product>();

            if (product == null)
            {
                _requireSynchronization = true;

                return;
            }

            // Reached only when the Agreement setter found a parent Need, so need is not null
            // here.
            var need = GetParent<Need>();

            // The rationale may be null when no allowed rationale matches both this agreement's
            // info and the need's reason; it is passed on as found.
            var rationale =
                need.Info.AllowedRationales.FirstOrDefault(
                    ri =>
                    ri.AgreementInfo == Agreement.Info &&
                    ri.Reason == need.Info.RationaleReason);

            need.AddRationale(this, Agreement, rationale);

            // Subscribing here lets an excluded product drop its rationale; each assignment of a
            // product-backed agreement adds another handler.
            ((INotifyPropertyChanged)product).PropertyChanged += Product_PropertyChanged;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Product control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Product_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var need = GetParent<Need>();
            var product = sender as Product;

            switch (e.PropertyName)
            {
            // Only the Included flag matters; when it turns false, the rationale recorded for this
            // agreement is removed from the need.
            case "Included":
                if (!product.Included)
                {
                    need.RemoveRationales(Agreement);
                }

                break;
            }
        }

        /// <summary>
        /// Called when [parent initialized].
        /// </summary>
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            // Deferred work only subscribes to the product; it does not call AddRationale, unlike
            // AgreementAssigned.
            if (_requireSynchronization && Agreement != null)
            {
                var need = GetParent<Need>();
                var product = Agreement.GetParent<Product>();

                if (product != null)
                {
                    ((INotifyPropertyChanged)product).PropertyChanged += Product_PropertyChanged;
                }

                _requireSynchronization = false;
            }
        }

        private Agreement _agreement;

        /// <summary>
        /// Gets or sets the agreement.
        /// </summary>
        /// <value>The agreement.</value>    
        public virtual Agreement Agreement
        {
            get { return _agreement; }
            set
            {
                // The comparison is taken before SetValue, since afterwards the field already
                // equals value and every assignment would look unchanged.
                var agreementChanged = _agreement != value;

                SetValue(ref _agreement, value);

                // Clearing the agreement or assigning the same one again neither adds a rationale
                // nor subscribes.
                if (value == null || !agreementChanged)
                {
                    return;
                }

                var need = GetParent<Need>();

                // Without a parent Need the recommendation is not yet attached, so synchronization
                // waits for OnParentInitialized.
                if (need == null)
                {
                    _requireSynchronization = true;

                    return;
                }

                AgreementAssigned();
            }
        }

        /// <summary>
        /// Gets or sets the available products.
        /// </summary>
        /// <value>The available products.</value>
        // Saved, the list is the data layer's bag, which needs its session: a JSON copy names no type for the
        // list, so the copy reads it back as a plain list.
        [JsonProperty(TypeNameHandling = TypeNameHandling.Objects)]
        public virtual IList<RecommendationLinkInfo> ProductsAvailable
        {
            get
            {
                // Created lazily, so callers never see null unless null is set explicitly.
                if (_ProductsAvailable == null)
                {
                    _ProductsAvailable = new List<RecommendationLinkInfo>();
                }

                return _ProductsAvailable;
            }
            set { _ProductsAvailable = value; }
        }
        private IList<RecommendationLinkInfo> _ProductsAvailable;

        private string _description;

        /// <summary>
        /// Description for this recommendation
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set
            {
                SetValue(ref _description, value);
            }
        }

        private Agreement _proposedAgreement;

        /// <summary>
        /// Gets or sets the proposed agreement.
        /// </summary>
        /// <value>The proposed agreement.</value>
        public virtual Agreement ProposedAgreement
        {
            get { return _proposedAgreement; }
            set
            {
                SetValue(ref _proposedAgreement, value);
            }
        }

        /// <summary>
        /// Determines whether this instance [can have product] the specified for contract.
        /// </summary>
        /// <param name="forContract">For contract.</param>
        /// <param name="optionInfo">The option info.</param>
        /// <returns></returns>
        protected virtual bool CanHaveProduct(Contract forContract, RecommendationLinkInfo optionInfo)
        {
            return true;
        }

        private Action<object, PropertyState> _contractStateRule;

        /// <summary>
        /// Property names that the contract state rule applies to; ContractState makes them
        /// read-only.
        /// </summary>
        private readonly string[] ContractStates = new[] { "Description" };

        /// <summary>
        /// Contracts the state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyState"/> instance containing the event data.</param>
        private void ContractState(Contract sender, PropertyState e)
        {
            e.State = State.ReadOnly;
        }

        /// <summary>
        /// Finds the contract.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        /// <param name="contractingParties">The contracting parties.</param>
        /// <param name="optionInfo">The option info.</param>
        /// <param name="need"></param>
        /// <param name="adviceContractId"></param>
        /// <returns></returns>
        protected virtual Contract FindContract(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, RecommendationLinkInfo optionInfo, Need need, int adviceContractId)
        {
            var contracts = workItem.Contracts.Where(c => c.Info == optionInfo.ContractInfo);

            Contract addContract = null;

            // Alternative and standard needs match contracts by advice contract id; other needs
            // match by their set of contracting parties.
            if (need.Alternative() || need.Standard())
            {
                addContract = contracts.FirstOrDefault(c => c.AdviceContractId == adviceContractId);
            }
            else
            {
                foreach (var contract in contracts)
                {
                    // Only parties holding a CP role count when comparing a contract against the
                    // desired contracting parties.
                    var cpsOnContract = contract.Roles.Where(role => role.Info.Type == RoleType.CP)
                                                      .Select(role => role.Party);

                    var desiredCps = contractingParties.Select(cpItem => cpItem.Party);

                    //find the contract where all the required CPs are on the contract
                    if (cpsOnContract.Count() == desiredCps.Count() && cpsOnContract.Intersect(desiredCps).Count() == desiredCps.Count())
                    {
                        addContract = contract;
                    }
                }
            }

            if (addContract == null)
            {
                // A new contract is named and described from the advice, its Description is locked
                // read-only, the advice's AC role party becomes BE, and every contracting party is
                // added as CP.
                addContract = workItem.AddContract(optionInfo.ContractInfo, adviceContractId);

                addContract.Name = workItem.Advice.GetNextContractName(need);
                addContract.Description = workItem.Advice.Description;
                _contractStateRule = addContract.Rules.CreateStateRule<Contract>(ContractState);
                addContract.Rules.RegisterStateRule(_contractStateRule, ContractStates, true);

                // Assumes the advice has an AC role; if not, adviser is null and reading its Party
                // throws.
                var adviser = workItem.Advice.Roles.FirstOrDefault(r => r.Info.Type == RoleType.AC);

                addContract.AddRole(RoleType.BE, adviser.Party);

                foreach (var contractingParty in contractingParties)
                {
                    AddContractingParty(addContract, contractingParty);
                }
            }

            return addContract;
        }

        /// <summary>
        /// Adds the contracting party.
        /// </summary>
        /// <param name="contract">The contract.</param>
        /// <param name="contractingParty">The contracting party.</param>
        protected virtual void AddContractingParty(Contract contract, ContractingPartyItem contractingParty)
        {
            contract.AddRole(RoleType.CP, contractingParty.Party);
        }

        /// <summary>
        /// Finds the product.
        /// </summary>
        /// <param name="contract">The contract.</param>
        /// <param name="lifeCovered">The life covered.</param>
        /// <param name="optionInfo">The option info.</param>
        /// <returns></returns>
        protected virtual Product FindProduct(Contract contract, PartyCore lifeCovered, RecommendationLinkInfo optionInfo)
        {
            Product addProduct = null;

            if (optionInfo.ProductInfo != null)
            {
                addProduct = contract.AddProduct(optionInfo.ProductInfo, lifeCovered);
            }

            return addProduct;
        }

        /// <summary>
        /// Initializes the product.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="need">The need.</param>
        protected virtual void InitializeProduct(Product product, Need need)
        {
        }

        /// <summary>
        /// Instantiates the specified work item.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        /// <param name="contractingParties">The contracting parties.</param>
        /// <param name="lifeCovered">The life covered.</param>
        /// <param name="optionInfo">The option info.</param>
        /// <param name="need"></param>
        /// <param name="adviceContractId"></param>
        /// <returns></returns>
        protected virtual Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, RecommendationLinkInfo optionInfo, Need need, int adviceContractId)
        {
            // Inactive options yield no agreement and no contract is looked up or created.
            if (optionInfo.Active == false)
                return null;

            Agreement agreement = null;

            var contract = FindContract(workItem, contractingParties, optionInfo, need, adviceContractId);

            // The contract has already been found or created before this check, so a refusal can
            // still leave a new contract on the work item.
            if(!CanHaveProduct(contract, optionInfo))
            {
                return null;
            }

            // Need defaults run on the contract before the product is added to it.
            need.PreContractDefaults(contract);

            var product = FindProduct(contract, lifeCovered, optionInfo);

            if (product != null)
            {
                InitializeProduct(product, need);

                // Null when the product has no agreement with the option's agreement info.
                agreement = product.Agreements.FirstOrDefault(agr => agr.Info == optionInfo.AgreementInfo);
            }

            return agreement;
        }

        /// <summary>
        /// Changes the recommendation.
        /// </summary>
        /// <param name="fromAgreement">From agreement.</param>
        /// <param name="toLink">To link.</param>
        /// <returns></returns>
        public virtual Agreement ChangeRecommendation(Agreement fromAgreement, RecommendationLinkInfo toLink)
        {
            var need = GetParent<Need>();

            // Only removes the rationales of the old agreement; no new agreement is created and
            // null is always returned.
            need.RemoveRationales(fromAgreement);

            return null;
        }

        /// <summary>
        /// Instantiates the specified work item.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        /// <param name="contractingParties">The contracting parties.</param>
        /// <param name="lifeCovered">The life covered.</param>
        /// <param name="need"></param>
        /// <param name="adviceContractId"></param>
        /// <returns></returns>
        public virtual Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, Need need, int adviceContractId)
        {
            // Runs only when there is exactly one allowed option; an inactive option gives no
            // agreement, and assigning Agreement triggers the rationale and subscription logic.
            if (Info.AllowedOptions.Count == 1)
            {
                return Agreement = Instantiate(workItem, contractingParties, lifeCovered, Info.AllowedOptions.First(), need, adviceContractId);
            }

            return null;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow reset].
        /// </summary>
        /// <value><c>true</c> if [allow reset]; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public virtual bool AllowReset
        {
            get
            {
                return _AllowReset;
            }
            set
            {
                _AllowReset = value;
            }
        }
        bool _AllowReset;
    }
}
