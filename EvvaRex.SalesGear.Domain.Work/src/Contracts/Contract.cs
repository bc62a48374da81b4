/*
 * Models one contract inside a work item: whether it is included, an existing contract number or a
 * proposal number, the existing fund value, flexible and regular AUM answers, and the roles and
 * products that hang off it. Products are built by CreateProduct and numbered by
 * InitializeProduct, and UpdateInstanceNumbers keeps a per-ProductInfo high-water mark in
 * _instanceNumbers. Methods tagged with Rule or CollectionRule attributes validate the values and,
 * in some cases, change them: they keep the two number choices exclusive, raise payments to their
 * minimum and find annuity partners. Methods tagged with State decide, from ContractInfo and the
 * current values, whether each property is hidden, read-only, optional or mandatory. Once the
 * parent is set, the contract also drops roles whose party leaves the parent work item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;

namespace EvvaRex.SalesGear.Domain.Work.Contracts
{
    /// <summary>
    /// Abstract base for contracts. Subclasses can override CanAddProduct, Defaults and the rule
    /// and state methods, since all of them are virtual.
    /// </summary>
    [AllowParent]
    public abstract class Contract : Entity<Guid>, IRolesParent
    {
        private bool _Included;
        private string _ExistingContractNumber;
        private bool _ExistingContractNumberSelected;
        private string _ProposalNumber;
        private string _ProposalNumberCheckDigit;
        private bool _ProposalNumberSelected;
        private decimal? _ExistingFundValue;
        private IEntityCollection<Role> _Roles;
        private IEntityCollection<Product> _Products;
        private string _Name;

        /// <summary>
        ///   This method is automatically called after the object is created and before any other method.
        ///   Services contains all types of services that are available in the current installation. 
        /// </summary>
        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);
            // The resolved ICodeHelper is not kept in any field.
            iocContainer.Resolve<ICodeHelper>();
        }

        /// <summary>
        /// Every product is accepted here. A subclass can override this to restrict the ProductInfo
        /// types offered.
        /// </summary>
        public virtual bool CanAddProduct(ProductInfo productInfo)
        {
            return true;
        }

        public virtual bool Included
        {
            get { return _Included; }
            set
            {
                // The messaging service changes before the value is stored. An excluded contract
                // gets no messaging service, and an included one shares its parent's, so messages
                // raised for this contract go through the parent. With no parent, the service is
                // left as it was.
                if (!value)
                    Rules.MessagingService = null;
                else if (Parent != null)
                    Rules.MessagingService = Parent.Rules.MessagingService;
                SetValue(ref _Included, value);
            }
        }

        /// <summary>
        ///   The users entered existing product number.
        /// </summary>
        public virtual string ExistingContractNumber
        {
            get { return _ExistingContractNumber; }
            set { SetValue(ref _ExistingContractNumber, value); }
        }

        /// <summary>
        ///   This field is used together with the <see cref = "ProposalNumber" />
        ///   to determine which field must be filled in.  At least one of the two is required.
        /// </summary>
        public virtual bool ExistingContractNumberSelected
        {
            get { return _ExistingContractNumberSelected; }
            set { SetValue(ref _ExistingContractNumberSelected, value); }
        }

        /// <summary>
        ///   The users entered proposal number.
        /// </summary>
        public virtual string ProposalNumber
        {
            get { return _ProposalNumber; }
            set { SetValue(ref _ProposalNumber, value); }
        }

        public virtual string ProposalNumberCheckDigit
        {
            get { return _ProposalNumberCheckDigit; }
            set { SetValue(ref _ProposalNumberCheckDigit, value); }
        }

        /// <summary>
        ///   This field is used together with the <see cref = "ExistingContractNumber" />
        ///   to determine which field must be filled in.  At least one of the two is required.
        /// </summary>
        public virtual bool ProposalNumberSelected
        {
            get { return _ProposalNumberSelected; }
            set { SetValue(ref _ProposalNumberSelected, value); }
        }

        /// <summary>
        ///   The fund value of the existing product.
        /// </summary>
        public virtual decimal? ExistingFundValue
        {
            get { return _ExistingFundValue; }
            set { SetValue(ref _ExistingFundValue, value); }
        }

        /// <summary>
        ///   List of roles on the contract
        /// </summary>
        public virtual IEntityCollection<Role> Roles
        {
            get { return GetValue(ref _Roles); }
            set { SetValue(ref _Roles, value); }
        }

        /// <summary>
        ///   List of products available on this contract.
        /// </summary>
        public virtual IEntityCollection<Product> Products
        {
            get { return GetValue(ref _Products); }
            set { SetValue(ref _Products, value); }
        }

        public virtual ContractInfo Info { get; set; }

        /// <summary>
        /// Counts roles whose party is an Institution of any kind, corporate included, so its
        /// result is always at least NumberOfCompanyCPs().
        /// </summary>
        public virtual int NumberOfInstitutionCPs()
        {
            int institutionCPs = 0;
            foreach (Role role in Roles)
            {
                if (role.Party is Institution)
                    institutionCPs++;
            }
            return institutionCPs;
        }

        /// <summary>
        /// Counts only institutions whose InstitutionType is Corporate. ExcludeForCompanyFundList
        /// uses this count to decide whether fund exclusions apply.
        /// </summary>
        public virtual int NumberOfCompanyCPs()
        {
            int companyCPs = 0;
            foreach (Role role in Roles)
            {
                var institution = role.Party as Institution;
                if (institution != null && institution.InstitutionType == InstitutionTypes.Corporate)
                    companyCPs++;
            }
            return companyCPs;
        }

        /// <summary>
        /// Counts Person parties. RuleValidRoleNumber adds this to the institution count, so a role
        /// whose party is neither type is not counted.
        /// </summary>
        public virtual int NumberOfPersonCPs()
        {
            int personCPs = 0;
            foreach (Role role in Roles)
            {
                if (role.Party is Person)
                    personCPs++;
            }
            return personCPs;
        }

        /// <summary>
        /// Returns the earliest date among the products' MinimumAgreementDateOfEntry results,
        /// skipping products that return null, and returns null when none has a date. Example:
        /// dates null, 2, 1 (as day numbers) give 2 after the second product and 1 after the third.
        /// </summary>
        public virtual DateTime? MinimumProductDateOfEntry()
        {
            DateTime? minDateofEntry = null;
            // Iterates the backing field directly, not the Products property.
            foreach (Product product in _Products)
            {
                DateTime? productDateOfEntry = product.MinimumAgreementDateOfEntry();
                if (productDateOfEntry != null)
                {
                    // if minDateofEntry is uninitialised then set it to the productDateOfEntry
                    if (minDateofEntry == null)
                    {
                        minDateofEntry = productDateOfEntry.Value;
                    }
                    else
                    {
                        // change the date if product date of entry earlier than minimum date of entry
                        if (productDateOfEntry < minDateofEntry)
                        {
                            minDateofEntry = productDateOfEntry.Value;
                        }
                    }
                }
            }
            return minDateofEntry;
        }

        /// <summary>
        ///   The users entered name for this Contract as part of a WorkItem.  This allows the
        ///   agent to group certain contracts together by name.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set { SetValue(ref _Name, value); }
        }

        /// <summary>
        ///   The desription from the parent WorkItem
        /// </summary>
        [JsonIgnore]
        public virtual string Description
        {
            get 
            { 
                // The description is held by the parent BaseWorkItem, not by the contract. Without
                // such a parent, the getter gives an empty string.
                var item = GetParent<BaseWorkItem>();
                return item != null ? item.Description : String.Empty;
            }
            set
            {
                // The setter writes straight to the parent work item, so it needs a BaseWorkItem
                // parent to exist. It then raises Description on this contract, because the change
                // happened on the other object.
                GetParent<BaseWorkItem>().Description = value;
                OnPropertyChanged("Description");
            }
        }

        public override string ToString()
        {
            // Builds the display text from DomainName, adding " - " and DomainSubName when a sub
            // name exists. Example: "Life" and "Plan A" give "Life - Plan A".
            CultureString text = Info.DomainName;
            if (Info.DomainSubName != null) text += " - " + Info.DomainSubName;
            return text;
        }

        /// <summary>
        ///   Adds a <see cref = "Party.Party" /> into the Roles as the specified <see cref = "RoleType" />
        /// </summary>
        /// <param name = "roleType">See <see cref = "RoleType" /> </param>
        /// <param name = "party">See <see cref = "Party" /> </param>
        public virtual Role AddRole(RoleType roleType, PartyCore party)
        {
            // When the contract info allows only one contracting party, the old roles are cleared
            // first, so the new role replaces them rather than adding a second.
            if (!Info.AllowMultipleContractingParties)
            {
                Roles.Clear();
            }
            // Role.CreateRole gets the allowed role list from the info and the Roles collection to
            // add into, and returns the role it created.
            return Role.CreateRole(Info.AllowedRoles, roleType, Roles, party, IocContainer);
        }

        /// <summary>
        ///   Creates a new instance of a particular type of product.  This does not add the
        ///   product to the contract, but is used by the <see cref = "AddProduct(EvvaRex.SalesGear.Domain.Work.Products.Info.ProductInfo,EvvaRex.SalesGear.Domain.Party.PartyCore)" />
        /// </summary>
        /// <param name = "prodInfo">see <see cref = "ProductInfo" /></param>
        /// <returns>the new product, with defaults set.</returns>
        public virtual Product CreateProduct(ProductInfo prodInfo)
        {
            // The concrete Product subtype comes from the container by the info's Type. The
            // product is not added to Products here; both AddProduct overloads do that.
            var newProd = IocContainer.Resolve<Product>(prodInfo.Type);
            newProd.Info = prodInfo;
            return newProd;
        }

        /// <summary>
        ///   Initializes the product created during the Create Product
        /// </summary>
        public virtual void InitializeProduct(Product newProd)
        {
            // The next instance number is one more than the highest recorded for this ProductInfo.
            // A missing key gives 0, so the first product of a kind gets 1. Example: recorded
            // instances 1 and 3 leave 3 in the dictionary, so the new product becomes 4.
            _instanceNumbers.TryGetValue(newProd.Info, out int instNbr);
            instNbr++;
            newProd.Instance = instNbr;
            // Agreements are added before Defaults runs, so product defaults can act on the
            // agreements.
            newProd.AddAgreements();
            newProd.Defaults();
        }

        /// <summary>
        ///   Adds a new <see cref = "Product" />, describes by _Info, initialised with fees and life covered.
        /// </summary>
        /// <param name = "prodInfo"><see cref = "ProductInfo" /></param>
        public virtual Product AddProduct(ProductInfo prodInfo, PartyCore lifeCovered)
        {
            // The life-covered role is attached before the product enters Products. The product is
            // numbered, given agreements and defaulted only after it is in the collection.
            Product newProd = CreateProduct(prodInfo);
            newProd.AddRole(RoleType.LC, lifeCovered);
            Products.Add(newProd);
            InitializeProduct(newProd);
            return newProd;
        }

        public virtual Product AddProduct(ProductInfo prodInfo)
        {
            // Same sequence as the other overload, without a life-covered role.
            Product newProd = CreateProduct(prodInfo);
            Products.Add(newProd);
            InitializeProduct(newProd);
            return newProd;
        }

        /// <summary>
        ///   Removes the party for the particular currentRoleType
        /// </summary>
        public virtual void RemoveRole(Role role)
        {
            // Removes only this role object. Matching roles are removed automatically only when
            // their party leaves the parent work item (see Parties_CollectionChanged).
            Roles.Remove(role);
        }

        public virtual void Defaults(WorkItem workItem)
        {
            // The proposal number wins when both number states are mandatory, because of the
            // else-if. Only one Selected flag is set, which keeps the exclusivity that
            // SetContractNumbers enforces.
            if (Info.StateProposalNumber == State.Mandatory)
            {
                ProposalNumberSelected = true;
            }
            else if (Info.StateExistingContractNumber == State.Mandatory)
            {
                ExistingContractNumberSelected = true;
            }
            // Mandatory amounts start at 0 rather than null. RegularAUM is always reset to 0,
            // whatever its state.
            if (Info.StateExistingFundValue == State.Mandatory)
            {
                ExistingFundValue = 0;
            }
            if (Info.StateFlexibleAUM == State.Mandatory)
            {
                FlexibleAUM = 0;
            }
            RegularAUM = 0;
            // Included is set last, so the Included setter links the messaging service only after
            // the other defaults are in place.
            Included = Info.DefaultInclude;
        }

        /// <summary>
        ///   Used for matching between "related to" contracts.
        /// </summary>
        public virtual string UniqueId {get; set;}

        /// <summary>
        /// Plain property without SetValue, so changing it raises no change notification. The
        /// backing field starts at -1.
        /// </summary>
        public virtual int AdviceContractId
        {
            get { return _AdviceContractId; }
            set { _AdviceContractId = value; }
        }

        #region Pass through

        /// <summary>
        /// Once the parent is known, the contract subscribes to the work item's party collection.
        /// Nothing in this class unsubscribes.
        /// </summary>
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();
            if (Parent != null)
                GetParent<BaseWorkItem>().Parties.CollectionChanged += Parties_CollectionChanged;
        }

        private void Parties_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            // Reacts only to removals of PartyCore items. Added or changed parties leave the roles
            // alone.
            if (e.ChangeType != EntityCollectionChangeType.Removed) return;
            PartyCore party = e.ChangedItem as PartyCore;
            if (party == null) return;
            // The matching roles are copied to a list first, because Roles is modified inside the
            // loop and cannot be changed while it is being enumerated.
            var rolesToRemove = Roles.Where(role => role.Party == party).ToList();
            foreach (Role role in rolesToRemove)
            {
                Roles.Remove(role);
            }
        }

        #endregion

        /// <summary>
        /// An excluded contract always counts as valid. Its own rule results are checked only when
        /// Included is true.
        /// </summary>
        public override bool IsValid(bool includeLogged)
        {
            return !Included || base.IsValid(includeLogged);
        }

        #region Rules
        #region Properties

        public virtual decimal? FlexibleAUM
        {
            get { return _FlexibleAUM; }
            set { SetValue(ref _FlexibleAUM, value); }
        }

        public virtual bool? FlexibleAUMApplicable
        {
            get { return _FlexibleAUMApplicable; }
            set { SetValue(ref _FlexibleAUMApplicable, value); }
        }

        private decimal? _FlexibleAUM;
        private bool? _FlexibleAUMApplicable;

        public virtual decimal? RegularAUM
        {
            get { return _RegularAUM; }
            set { SetValue(ref _RegularAUM, value); }
        }

        public virtual bool? RegularAUMApplicable
        {
            get { return _RegularAUMApplicable; }
            set { SetValue(ref _RegularAUMApplicable, value); }
        }

        private decimal? _RegularAUM;
        private bool? _RegularAUMApplicable;
        #endregion

        /// <summary>
        ///   A new method to help in the 'clone' of the contracts.
        /// </summary>
        public virtual Contract CloneContract(IEntityCollection<Contract> targetCollection,
                                              Action<Product, Product> OnProductCloned,
                                              bool cloneProducts)
        {
            // The clone is created through the parent WorkItem from the same ContractInfo. It is
            // added to targetCollection before any value is copied.
            WorkItem parentWorkItem = GetParent<WorkItem>();
            Contract newContract = parentWorkItem.CreateContract(Info);
            targetCollection.Add(newContract);

            // Each role clones itself into the new contract's Roles, carrying its party over.
            foreach (Role role in Roles)
            {
                role.CloneRole(newContract.Roles, IocContainer);
            }

            // Only the listed fields are copied. The Selected flags, ProposalNumberCheckDigit,
            // Included, the Applicable flags and RegularAUM take whatever CreateContract gives
            // them.
            newContract.Name = Name;
            newContract.ExistingContractNumber = ExistingContractNumber;
            newContract.ProposalNumber = ProposalNumber;
            // Description is written through the new contract's parent work item.
            newContract.Description = Description;
            newContract.ExistingFundValue = ExistingFundValue;
            newContract.FlexibleAUM = FlexibleAUM;
            newContract.AdviceContractId = AdviceContractId;

            // The product callback runs once per product with the source and the clone. The same
            // callback and flag are also passed into CloneProduct.
            if (cloneProducts)
            {
                foreach (Product prod in Products)
                {
                    Product clonedProd = prod.CloneProduct(newContract, OnProductCloned, cloneProducts);
                    OnProductCloned?.Invoke(prod, clonedProd);
                }
            }
            return newContract;
        }

        #region Calculations

        /// <summary>
        /// Returns an empty string unless at least one role is a corporate institution. Otherwise
        /// it walks every fund of every agreement of every product and collects the core fund names
        /// flagged ExcludeForCompany into a comma-separated list. A name already present in the
        /// string is skipped, so repeated funds appear once.
        /// </summary>
        protected virtual string ExcludeForCompanyFundList()
        {
            string listFundName = "";
            // check the company role exist in the contract
            if (NumberOfCompanyCPs() > 0)
            {
                // find all the funds
                foreach (Product product in Products)
                {
                    foreach (Agreement agreement in product.Agreements)
                    {
                        foreach (Fund fund in agreement.Funds)
                        {
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ExcludeForCompany &&
                                listFundName.IndexOf(fund.Info.ContractGroupFundInfo.CoreFund.Name) < 0 )
                            {
                                // The first name starts the list without a leading comma, and
                                // later names are appended after one.
                                if (listFundName == "")
                                {
                                    listFundName = fund.Info.ContractGroupFundInfo.CoreFund.Name;
                                }
                                else
                                {
                                    listFundName = listFundName + "," + fund.Info.ContractGroupFundInfo.CoreFund.Name;
                                }
                            }
                        }
                    }
                }
                if(listFundName.Length > 0 && listFundName.IndexOf(",") > 0)
                {
                    listFundName = listFundName.Remove(listFundName.Length-2);
                }
            }
            return listFundName;
        }

        /// <summary>
        /// True when at least one included product has either of the two TELRIVIO product codes.
        /// Products with a null code are skipped. RuleInstitutionNotAllowed uses this to refuse
        /// institutions.
        /// </summary>
        public virtual bool IsTaxFreeSelected()
        {
            bool isSelected = false;
            foreach (Product prod in Products)
            {
                if (prod.Info.ProductCode != null)
                {
                    isSelected = isSelected ||
                                  ((prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF) && prod.Included);
                }
            }
            return isSelected;
        }

        /// <summary>
        /// True when any product's code, as text, equals the given annuity code, whether or not
        /// that product is included. RuleGetPartner runs only when this is true.
        /// </summary>
        public virtual bool IsRISP()
        {

            bool isSelected = false;
            foreach (Product prod in Products)
            {
                if (prod.Info.ProductCode != null)
                {
                    isSelected = isSelected ||
                                    (prod.Info.ProductCode.ToString() == "SA_LISP_ISP01_ANNUITY");
                }
            }
            return isSelected;
        }

        [JsonIgnore]
        public virtual IList<IntermediaryCommPaymentInfo> CommissionPaymentInfos
        {
            // Each read resolves the repository and loads every IntermediaryCommPaymentInfo again;
            // nothing is cached. JsonIgnore keeps this query out of serialization.
            get
            {
                Repository<IntermediaryCommPaymentInfo, int> repo = IocContainer.Resolve<Repository<IntermediaryCommPaymentInfo, int>>();
                IList<IntermediaryCommPaymentInfo> commissionPaymentInfos = repo.GetAll();
                return commissionPaymentInfos;
            }
        }
        #endregion

        #region Rules
        /// <summary>
        /// Highest Instance seen for each ProductInfo. InitializeProduct reads it and
        /// UpdateInstanceNumbers writes it.
        /// </summary>
        private readonly Dictionary<ProductInfo, int> _instanceNumbers = new Dictionary<ProductInfo, int>();
        private int _AdviceContractId = -1;

        /// <summary>
        /// Keeps the two number choices exclusive. Selecting the proposal number clears the
        /// existing-contract flag and number, and selecting the existing contract clears the
        /// proposal flag, number and check digit. It acts only when the rule was fired by that
        /// flag's own property and the flag became true, so clearing a flag changes nothing else.
        /// </summary>
        private void SetContractNumbers(Contract sender, Rule e)
        {
            if (e.PropertyName == "ProposalNumberSelected" && ProposalNumberSelected)
            {
                ExistingContractNumberSelected = false;
                ExistingContractNumber = null;
            }
            if (e.PropertyName == "ExistingContractNumberSelected" && ExistingContractNumberSelected)
            {
                ProposalNumberSelected = false;
                ProposalNumber = null;
                ProposalNumberCheckDigit = null;
            }
        }

        [EvvaRex.SalesGear.Core.Rule("FlexibleAUMApplicable")]
        [Extra("FlexibleAUM")]
        public virtual void RuleFlexibleAssetsUnderManagementApplicable(Contract sender, Rule e)
        {
            // Starts valid and can fail on two checks. First: AUM is mandatory but the yes/no
            // answer is still null. Second: the answer is yes but FlexibleAUM is null or not above
            // zero (null is treated as 0). The two TELRIVIO brand types get their own message and
            // title text.
            e.Status = Status.Valid;
            if (Info.StateFlexibleAUM == State.Mandatory && FlexibleAUMApplicable == null)
            {
                if (Info.Brand.Type == "TELRIVIO_SA" ||
                    Info.Brand.Type == "TELRIVIO_SA_TRF")
                {
                    e.Message = Resources.cntr_EldaLixSpecifyAUM;
                    e.Title = Resources.cntr_EldaLixAUMTitle;
                }
                else
                {
                    e.Message = Resources.cntr_SpecifyAUM;
                    e.Title = Resources.cntr_FlexibleAUMTitle;
                }
                e.GroupTitle = Resources.cntr_Heading;
                e.Status = Status.Invalid;
            }
            if (FlexibleAUMApplicable == true)
            {
                if ((FlexibleAUM ?? 0) <= 0)
                {
                    if (Info.Brand.Type == "TELRIVIO_SA" ||
                        Info.Brand.Type == "TELRIVIO_SA_TRF")
                    {
                        e.Message = Resources.cntr_EldaLixAUMGTZero;
                        e.Title = Resources.cntr_EldaLixAUMTitle;
                    }
                    else
                    {
                        e.Message = Resources.cntr_FlexibleAUMGTZero;
                        e.Title = Resources.cntr_FlexibleAUMTitle;
                    }
                    e.GroupTitle = Resources.cntr_Heading;
                    e.Status = Status.Invalid;
                }
            }
        }

        [Extra("FlexibleAUMApplicable", "RegularAUM")]
        [EvvaRex.SalesGear.Core.Rule("RegularAUMApplicable")]
        public virtual void RuleEldaLixRegAUMApplicable(Contract sender, Rule e)
        {
            // Applies only when regular AUM is mandatory. When flexible AUM is not answered yes,
            // the regular answer is reset to null, so a stale answer does not remain after the
            // flexible one is withdrawn.
            e.Status = Status.Valid;
            if (Info.StateRegularAUM != State.Mandatory)
                return;

            if (FlexibleAUMApplicable == true)
            {
                if (RegularAUMApplicable == null)
                {
                    e.Message = Resources.cntr_EldaLixRegularSpecifyAUM;
                    e.Title = Resources.cntr_EldaLixRegularAUMTitle;
                    e.GroupTitle = Resources.cntr_Heading;
                    e.Status = Status.Invalid;
                }
            }
            else
            {
                RegularAUMApplicable = null;
            }
            if (FlexibleAUMApplicable == true)
            {
                // If FlexibleAUMApplicable and RegularAUMApplicable is 'Yes', ensure that 'Regular AUM' is greater than 0
                if (RegularAUMApplicable == true && (RegularAUM ?? 0) <= 0 && Info.Brand.Type == "TELRIVIO_SA")
                {
                    e.Message = Resources.cntr_EldaLixRegularAUMGTZero;
                    e.Title = Resources.cntr_EldaLixRegularAUMTitle;
                    e.GroupTitle = Resources.cntr_Heading;
                    e.Status = Status.Invalid;
                }
            }
        }

        [EvvaRex.SalesGear.Core.Rule("ExistingContractNumber")]
        [Extra("ExistingFundValue", "ExistingContractNumberSelected", "ProposalNumberSelected", "ProposalNumber")]
        public virtual void RuleExistingContractNumberRequired(Contract sender, Rule e)
        {
            // The exclusivity update runs first, so the checks below see the flags after one
            // choice has cleared the other.
            SetContractNumbers(sender, e);

            e.Status = Status.Valid;
            // A missing existing number is an error only when both number states are mandatory and
            // the existing contract is the chosen option.
            if (Info.StateExistingContractNumber == State.Mandatory && Info.StateProposalNumber == State.Mandatory &&
                ExistingContractNumberSelected && String.IsNullOrEmpty(ExistingContractNumber))
            {
                e.Message = Resources.cntr_ValidExistingContractNumber;
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                e.Status = Status.Invalid;
            }

            // The TELRIVIO brands stop here. For other brands, a change in the number choice
            // raises Split on the first fund of each product's first single or single-prescribed
            // agreement, and Payment when a proposal is chosen, so the rules bound to those
            // properties run again.
            if (Info.Brand.Type == "TELRIVIO_SA" || Info.Brand.Type == "TELRIVIO_SA_TRF")
                return;

            foreach (Product product in Products)
            {
                Agreement agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single || agr.Info.Type == AgreementType.SinglePrescribedInvestment);
                if (agreement != null)
                {
                    Fund fund = agreement.Funds.FirstOrDefault();
                    if (fund != null) fund.OnPropertyChanged("Split");
                    if (ProposalNumberSelected)
                        agreement.OnPropertyChanged("Payment");
                }
            }
        }

        [Extra("ExistingFundValue", "ExistingContractNumberSelected", "ProposalNumberSelected")]
        [EvvaRex.SalesGear.Core.Rule("ExistingContractNumber")]
        public virtual void RuleExistingFundValueRequired(Contract sender, Rule e)
        {
            // Same exclusivity update as above, since this rule can fire on the selection flags
            // too.
            SetContractNumbers(sender, e);
            e.Status = Status.Valid;
            if ((Info.StateExistingFundValue == State.Mandatory && ExistingContractNumberSelected) )
            {   
                // Null and 0 both fail when the existing contract is chosen and the fund value is
                // mandatory. A negative value passes this check.
                if ((ExistingFundValue ?? 0) == 0)
                {
                    e.Message = String.Format(EvvaRex.SalesGear.Domain.Work.Properties.Resources.cntr_ValidExistingFundValue, Info.ExistingFundValueText);
                    e.GroupTitle = ErrorMsgGroupTitle();
                    e.Title = ErrorMsgTitle();
                    e.Status = Status.Invalid;
                }
            }
        }

        [Extra("ExistingContractNumberSelected", "ProposalNumberSelected")]
        [EvvaRex.SalesGear.Core.Rule("ProposalNumber", "ExistingFundValue")]
        public virtual void RuleValidContractNumbers(Contract sender, Rule e)
        {
            // A proposal cannot carry a positive existing fund value when that value is mandatory.
            // A null value compares false with > 0, so it passes.
            if (Info.StateExistingFundValue == State.Mandatory && ExistingFundValue > 0 && ProposalNumberSelected)
            {
                e.Message = String.Format(Resources.cntr_ValidNumbers, Info.ExistingFundValueText);
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                e.Status = Status.Invalid;
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleValidRoleNumber(Role sender, Rule e)
        {
            // Institutions and persons are added together. Example: one person and one institution
            // make 2, which is invalid unless multiple contracting parties are allowed.
            int totalRoles = NumberOfInstitutionCPs() + NumberOfPersonCPs();
            if (totalRoles > 1 && !Info.AllowMultipleContractingParties)
            {
                e.Message = String.Format(Resources.cntr_RoleValidNumber, Info.RoleText);
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                e.Status = Status.Invalid;
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleValidInstitution(Role sender, Rule e)
        {
            // Any institution role, corporate or not, fails when the contract info disallows
            // institutions.
            if (NumberOfInstitutionCPs() > 0 && !Info.AllowInstitution)
            {
                e.Message = String.Format(Resources.cntr_RoleInstitutionAllowed, Info.RoleText);
                e.Status = Status.Invalid;
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleInstitutionNotAllowed(Role sender, Rule e)
        {
            // Institutions are refused whenever an included tax-free product is on the contract,
            // whatever the contract info allows.
            if (NumberOfInstitutionCPs() > 0 && IsTaxFreeSelected())
            {
                e.Message = Resources.cntr_InstitutionNotAllowed;
                e.Status = Status.Invalid;
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleValidPerson(Role sender, Rule e)
        {
            if (NumberOfPersonCPs() > 0 && !Info.AllowPerson)
            {
                e.Message = String.Format(Resources.cntr_RolePersonAllowed, Info.RoleText);
                e.Status = Status.Invalid;
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
            }
            else
            {
                e.Status = Status.Valid;
            }
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleInstitutionExcludeFunds(Role sender, Rule e)
        {
            e.Status = Status.Valid;
            // A non-empty list means a corporate party is present together with funds flagged
            // ExcludeForCompany. The names are put into the message.
            string listName = ExcludeForCompanyFundList();
            if (listName.Length > 0)
            {
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                e.Message = (String.Format(Resources.cntr_InstitutionExcludeFunds, Info.RoleText, listName));
                e.Status = Status.Invalid;
            }
        }

        /// <summary>
        /// Added validation rule to check whether the monthly premium payment is less than the monthly premium minimum value
        /// Applied to single and recurring products
        /// </summary>
        [EvvaRex.SalesGear.Core.Rule("ExistingFundValue")]
        public virtual void RuleValidMinMaxPayment(Contract sender, Rule e)
        {
            // OMI SA products - not to be validated.
            if (Info.Brand.Type == "TELRIVIO_SA" || Info.Brand.Type == "TELRIVIO_SA_TRF")
                return;

            // The skip above happens before any status is set. In this method, the status is
            // changed only when a payment is raised.
            foreach (Product product in Products)
            {
                // Single Agreements will always be Included otherwise they won't make sense, however Recurring Agreements must be checked
                bool isIncluded = false;
                // The first single agreement's Included flag is passed to every recurring minimum
                // of the same product. Without a single agreement it is false.
                Agreement singleAgr = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single);
                if (singleAgr != null)
                    isIncluded = singleAgr.Included;

                foreach (Agreement agreement in product.Agreements)
                {
                    if (agreement is RecurringAgreement)
                    {
                        var recAgreement = (RecurringAgreement)agreement;
                        // The minimum depends on whether an existing contract with a positive fund
                        // value is chosen, on the payment frequency and on the single agreement's
                        // inclusion. A lower payment is raised to the minimum with a warning.
                        // Example: payment 300, minimum 500 gives a warning and a payment of 500.
                        decimal minPayment = recAgreement.Info.GetMinPayment(recAgreement.Info, ExistingContractNumberSelected && ExistingFundValue > 0, recAgreement.Frequency, isIncluded);
                        if (recAgreement.Payment < minPayment)
                        {
                            e.Status = Status.Warning;
                            e.Title = recAgreement.Info.PaymentName;
                            if (recAgreement.Included)
                            {
                                // The message is filled in only for included agreements. An
                                // excluded agreement is still raised, but gets only the warning
                                // status and title.
                                e.Message = String.Format(Resources.agree_ValidMinRecurringPayment, recAgreement.Info.PaymentText, minPayment, recAgreement.Frequency.Name_Singular);
                            }
                            recAgreement.Payment = minPayment;
                        }
                    }

                    // Transfer agreements are skipped before the single check. An agreement that
                    // is also a RecurringAgreement has already been checked above.
                    if (agreement is TransferAgreement)
                        continue;

                    if (agreement is SingleAgreement)
                    {
                        var singleAgreement = (SingleAgreement)agreement;
                        // Single minimums take no frequency. Otherwise this follows the recurring
                        // case: raise the payment and warn, with a message only when the agreement
                        // is included.
                        decimal minPayment = ((SingleAgreement) agreement).Info.GetMinPayment(singleAgreement.Info, ExistingContractNumberSelected && ExistingFundValue > 0,null, singleAgreement.Included);
                        if (singleAgreement.Payment < minPayment)
                        {
                            e.Status = Status.Warning;
                            e.Title = singleAgreement.Info.PaymentName;
                            if (singleAgreement.Included)
                            {
                                e.Message = String.Format(EvvaRex.SalesGear.Domain.Work.Properties.Resources.agree_ValidMinSinglePayment, singleAgreement.Info.PaymentText, minPayment);
                            }
                            singleAgreement.Payment = minPayment;
                        }
                    }
                } 
            }
        }

        [EvvaRex.SalesGear.Core.Rule("Included")]
        public virtual void RuleIncluded(Contract sender, Rule e)
        {
            // Holds the messaging service of the last other contract whose payment was raised. It
            // stays null when nothing was raised or when this contract has no parent.
            IMessagingService messagingService = null;
            if (Parent == null)
                return;
            bool raiseResetMsg = false;
            IEntityCollection<Contract> otherContracts = GetParent<WorkItem>().Contracts;
            foreach (Contract otherContract in otherContracts)
            {
                if (otherContract != this)
                {
                    foreach (Product otherProduct in otherContract.Products)
                    {
                        Agreement otherSingleAgr = otherProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single);
                        if (otherSingleAgr != null)
                        {
                            // This contract's Included flag is passed into the other contracts'
                            // single minimums, so including or excluding one contract can raise
                            // the minimum single payment on the others.
                            decimal minPayment = otherSingleAgr.Info.GetMinPayment(otherSingleAgr.Info, Included, null, otherSingleAgr.Included);
                            if (otherSingleAgr.Payment < minPayment)
                            {
                                // The payment is raised even for excluded agreements or contracts,
                                // but only a reset on an included agreement in an included
                                // contract asks for the notice.
                                if (otherSingleAgr.Included && otherContract.Included)
                                {
                                    raiseResetMsg = true;
                                }
                                messagingService = otherContract.Rules.MessagingService;
                                otherSingleAgr.Payment = minPayment;
                            }
                        }
                    }
                }
            }
            // At most one notice is shown, however many payments were reset.
            if (raiseResetMsg && messagingService != null) 
            {
                messagingService.Show(Resources.cntr_MinPayReset);
            }
        }

        [CollectionRule("Products", "Instance")]
        public virtual void UpdateInstanceNumbers(Product sender, Rule e)
        {
            // Keeps the larger of the stored and the current instance. Example: stored 2, product
            // instance 5 stores 5. Stored 5, product instance 3 keeps 5.
            _instanceNumbers.TryGetValue(sender.Info, out int nbr);
            _instanceNumbers[sender.Info] = Math.Max(nbr, sender.Instance);
        }

        [CollectionRule("Roles", "Party")]
        public virtual void RuleGetPartner(Role sender, Rule e)
        {
            // Applies only when IsRISP finds the annuity product code.
            if (!IsRISP())
                return;

            // When the last role is gone, the guaranteed withdrawals on investment products are
            // reset and lose their previous guarantee type.
            if (Roles.Count == 0)
            {
                foreach (Product prod in Products)
                {
                    InvestmentProduct investProd = prod as InvestmentProduct;
                    if (investProd != null)
                    {
                        GuaranteedWithdrawal guarWith = investProd.Withdrawals.FirstOrDefault(
                            with => with.Info.Type == WithdrawalType.Guaranteed) as GuaranteedWithdrawal;
                        if (guarWith != null)
                        {
                            // Clear existing selection
                            guarWith.ResetWithdrawal();
                            guarWith.PrevGuarType = null;
                        }

                    }
                }
            }

            foreach (Role role in Roles)
            {
                // For each contracting-party role, a person's gender and date of birth are
                // recorded on the role before the withdrawals are recalculated.
                if (role.Info.Type == RoleType.CP)
                {
                    if (role.Party is Person)
                    {
                        Person person = role.Party as Person;
                        role.PrevGender = person.Gender;
                        role.PrevDateOfBirth = person.DateOfBirth;
                    }

                    foreach (Product prod in Products)
                    {
                        AnnuityProduct annuityProd = prod as AnnuityProduct;
                        if (annuityProd == null)
                            continue;
                        foreach (Withdrawal with in annuityProd.Withdrawals)
                        {
                            InvestmentWithdrawal invWith = with as InvestmentWithdrawal;
                            if (invWith != null)
                            {
                                // Investment withdrawal amounts on annuity products are cleared
                                // whenever the contracting parties change.
                                invWith.Amount = null;
                            }

                            GuaranteedWithdrawal guarWith = with as GuaranteedWithdrawal;
                            if (guarWith != null)
                            {
                                // The joint life party is cleared first, then set from the party's
                                // Partner relationships. With more than one partner, the last one
                                // wins. A partner that is not a Person leaves it null.
                                guarWith.JointLifeParty = null;
                                PartyCore party = role.Party;
                                if (party != null && party.Relationships.Count > 0)
                                {
                                    foreach (var relationship in party.Relationships)
                                    {
                                        if (relationship.Type == EvvaRex.SalesGear.Domain.Party.Info.RelationshipTypes.Partner)
                                        {
                                            guarWith.JointLifeParty = relationship.RelatedParty as EvvaRex.SalesGear.Domain.Party.Person;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        [CollectionRule("Products", "Included")]
        public virtual void AtLeastOneActiveProductInContract(Product sender, Rule e)
        {
            e.Status = Status.Valid;
            WorkItem item = GetParent<WorkItem>();
            // Checked only for work items whose category id is TELRIVIO_SA. Other categories
            // always pass.
            if (item.Category.Id != "TELRIVIO_SA")
                return;
            bool validAggregateProdCount = false;
            // The flag stays false when the contract is excluded or when no product is included;
            // either case gives Invalid.
            if (Included)
            {
                foreach (Product product in Products)
                {
                    validAggregateProdCount = validAggregateProdCount || product.Included;
                }
            }

            if (!validAggregateProdCount)
            {
                e.Title = Info.Description;
                e.Message = Resources.cntr_AtLeastOneProduct;
                e.Status = Status.Invalid;
            }
        }

        private string ErrorMsgGroupTitle()
        {
            return Info.DomainName;
        }
        
        private string ErrorMsgTitle()
        {
            return Info.DomainSubName;
        }
        #endregion

        #region States
        [EvvaRex.SalesGear.Core.State("Included")]
        public virtual void StateInclude(Contract sender, PropertyState e)
        {
            // A Hidden info state is kept as is. Otherwise, with a parent work item holding a
            // contract list, Include becomes Mandatory when there are several contracts and Read
            // when there is only one. With no parent, the info state stands.
            e.State = Info.StateInclude;
            if (Info.StateInclude == State.Hidden)
                return;

            // Tricky logic to make the 'Include' checkbox disable if it is Main contract.
            // In Investment super grid, where all the contracts will be there to select,
            // call for the WorkItem and the contracts. If there is only one contract,
            // disable the Include checkbox.
            WorkItem workItem = GetParent<WorkItem>();
            if (workItem == null)
                return;
            if (workItem.Contracts != null)
            {
                if (workItem.Contracts.Count > 1)
                {
                    e.State = State.Mandatory;
                }
                else
                {
                    e.State = State.Read;
                }
            }
        }

        [EvvaRex.SalesGear.Core.State("ProposalNumberSelected")]
        public virtual void StateProposalNumberSelected(Contract sender, PropertyState e)
        {
            // The proposal flag is hidden whenever the existing-number state is hidden, because
            // the choice needs both options. Example: included, proposal Mandatory, existing
            // Optional gives Mandatory. The same case while excluded gives Read.
            if (Info.StateExistingContractNumber == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }

            // This check comes before the proposal Hidden check, so an included contract with a
            // mandatory proposal number is Mandatory.
            if (Included && Info.StateProposalNumber == State.Mandatory)
            {
                e.State = State.Mandatory;
                return;
            }

            if (Info.StateProposalNumber == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }
            if (!Included)
            {
                e.State = State.Read;
                return;
            }
            // An included contract uses the info state as it is, such as Optional.
            e.State = Info.StateProposalNumber;
        }

        [EvvaRex.SalesGear.Core.State("ExistingContractNumberSelected")]
        public virtual void StateExistingContractNumberSelected(Contract sender, PropertyState e)
        {
            // Hidden when either number is hidden. Otherwise the flag is Mandatory only for an
            // included contract whose existing number is mandatory, and Read in every other case,
            // Optional included.
            if (Info.StateProposalNumber == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }
            if (Info.StateExistingContractNumber == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }
            if (Included && Info.StateExistingContractNumber == State.Mandatory)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Read;
        }

        [EvvaRex.SalesGear.Core.State("ProposalNumber")]
        public virtual void StateProposalNumber(Contract sender, PropertyState e)
        {
            // The number is editable only when the contract is included, the proposal is chosen
            // and its state is mandatory. A mandatory proposal number is shown Read in the other
            // cases, and any other info state hides it.
            if (Included && ProposalNumberSelected && Info.StateProposalNumber == State.Mandatory)
            {
                e.State = State.Mandatory;
                return;
            }

            if (Info.StateProposalNumber == State.Mandatory)
            {
                e.State = State.Read;
                return;
            }
            e.State = State.Hidden;
        }

        [EvvaRex.SalesGear.Core.State("ProposalNumberCheckDigit")]
        public virtual void StateProposalNumberCheckDigit(Contract sender, PropertyState e)
        {
            // Follows the same pattern as StateProposalNumber, but uses the check digit's own info
            // state.
            if (Included && ProposalNumberSelected && Info.StateProposalNumberCheckDigit == State.Mandatory)
            {
                e.State = State.Mandatory;
                return;
            }

            if (Info.StateProposalNumberCheckDigit == State.Mandatory)
            {
                e.State = State.Read;
                return;
            }
            e.State = State.Hidden;
        }

        [EvvaRex.SalesGear.Core.State("ExistingContractNumber")]
        public virtual void StateExistingContractNumber(Contract sender, PropertyState e)
        {
            // When the proposal number is hidden there is no choice to make, so an included
            // contract with a mandatory existing number requires it without the Selected flag.
            if (Included && Info.StateProposalNumber == State.Hidden && Info.StateExistingContractNumber == State.Mandatory)
            {
                e.State = State.Mandatory;
                return;
            }

            if (Info.StateExistingContractNumber == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }
            // Otherwise the existing number is Mandatory only when included and chosen, and Read
            // in the other cases.
            if (Included && ExistingContractNumberSelected)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Read;
        }

        [EvvaRex.SalesGear.Core.State("ExistingFundValue")]
        public virtual void StateExistingFundValue(Contract sender, PropertyState e)
        {
            if (Info.StateExistingFundValue == State.Hidden)
            {
                e.State = State.Hidden;
                return;
            }
            // The fund value is Mandatory for an included contract when the existing contract is
            // chosen, or when a proposal is chosen and a positive value was already entered. That
            // second case is the one RuleValidContractNumbers reports as invalid.
            if (Included && (ExistingContractNumberSelected || (ProposalNumberSelected && ExistingFundValue > 0)))
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Read;
        }

        [EvvaRex.SalesGear.Core.State("Description")]
        public virtual void WorkItemDescription(Contract sender, PropertyState e)
        {
            // The work item's description is shown with this contract's titles and the quote
            // description label, and is optional while the contract is included.
            if (Included)
            {
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                e.DisplayName = Resources.QuoteDescription;
                e.State = State.Optional;
            }
            else
            {
                e.State = State.Read;
            }
        }

        [EvvaRex.SalesGear.Core.State("Roles")]
        public virtual void StateRoles(Contract sender, PropertyState e)
        {
            e.DisplayName = Info.RoleText;
            if (Included)
            {
                e.GroupTitle = ErrorMsgGroupTitle();
                e.Title = ErrorMsgTitle();
                // The contract info says whether a contracting party is required.
                e.State = Info.AtLeastOneContractingPartyRequired ? State.Required : State.Optional;
            }
            else
            {
                e.State = State.Read;
            }
        }

        [EvvaRex.SalesGear.Core.State("FlexibleAUM")]
        public virtual void StateFlexibleAUM(Contract sender, PropertyState e)
        {
            // The flexible amount is shown, as Mandatory, only after the flexible AUM question is
            // answered yes.
            if (FlexibleAUMApplicable == true)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Hidden;
        }

        [EvvaRex.SalesGear.Core.State("RegularAUMApplicable")]
        public virtual void StateRegularAUMApplicable(Contract sender, PropertyState e)
        {
            // The regular AUM question appears only after a yes to flexible AUM, which matches
            // RuleEldaLixRegAUMApplicable clearing it otherwise.
            if (FlexibleAUMApplicable == true)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Hidden;
        }

        [EvvaRex.SalesGear.Core.State("RegularAUM")]
        public virtual void StateRegularAUM(Contract sender, PropertyState e)
        {
            // The regular amount appears only when both AUM questions are answered yes.
            if (FlexibleAUMApplicable == true && RegularAUMApplicable == true)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.Hidden;
        }

        #endregion
        #endregion
    }
}
