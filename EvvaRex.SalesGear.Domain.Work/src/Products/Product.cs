using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Domain.Work.Products
{
    [AllowParent]
    public abstract class Product : Entity<Guid>, IRolesParent
    {
        /// <summary>
        /// Refresh any dependencies when the parent is initialized, eg Intermediary.
        /// </summary>
        public virtual void RefreshParent()
        {
            //default
            OnParentInitialized();
        }


        //
        // IncludeOperations
        //

        private bool _Included = false;
        public virtual bool Included
        {
            get { return _Included; }
            set
            {
                bool oldValue = _Included;
                _Included = value;
                // Store the new value for a moment so Select and Deselect see it, then restore the
                // old one so SetValue sees a real change and raises its notification. The stored
                // result is whatever Select or Deselect returns: true for Select and false for
                // Deselect here, unless an override returns something else.
                bool processInfo = value ? Select(true) : Deselect();
                _Included = oldValue;
                SetValue(ref _Included, processInfo);
            }
        }

        /// <summary>
        /// Select the product from default actions.
        /// </summary>
        /// <param name="forceSelect">Select the product</param>
        public virtual bool Select(bool forceSelect)
        {
            //Info no longer used for processing anything so forceSelect is not used

            return true; //value was handled
        }

        /// <summary>
        /// Remove the product from default actions.
        /// </summary>
        /// <returns></returns>
        public virtual bool Deselect()
        {
            //Info no longer used for processing anything


            return false; //value was handled
        }


        //
        // Roles
        //

        private IEntityCollection<Role> _Roles;
        public virtual IEntityCollection<Role> Roles
        {
            get { return GetValue(ref _Roles); }
            set { SetValue(ref _Roles, value); }
        }

        private bool _ApplyAdminFeeDiscounts = false;
        public virtual bool ApplyAdminFeeDiscounts
        {
            get { return _ApplyAdminFeeDiscounts; }
            set
            {
                SetValue(ref _ApplyAdminFeeDiscounts, value);
            }
        }

        private string _ReasonForProduct;

        /// <summary>
        /// Property used to record what the reason for selecting an additional product on a policy
        /// (e.g. related to the client's reasons for requiring the product).
        /// </summary>
        public virtual string ReasonForProduct
        {
            get { return _ReasonForProduct; }
            set { SetValue(ref _ReasonForProduct, value); }
        }
        

        //
        // Agreements
        //

        private IEntityCollection<Agreement> _Agreements;
        public virtual IEntityCollection<Agreement> Agreements
        {
            get { return GetValue(ref _Agreements); }
            set { SetValue(ref _Agreements, value); }
        }


        //
        // Linked Products
        //

        private IEntityCollection<ProductLink> _linkedProducts;
        public virtual IEntityCollection<ProductLink> LinkedProducts
        {
            get { return GetValue(ref _linkedProducts); }
            set { SetValue(ref _linkedProducts, value); }
        }


        /// <summary>
        /// Gets/sets the product's information.
        /// </summary>
        public virtual ProductInfo Info { get; set; }


        /// <summary>
        /// Returns the minimum DateOfEntry under all agreements'
        /// </summary>
        /// <returns></returns>
        public virtual DateTime? MinimumAgreementDateOfEntry()
        {
            DateTime? minDateOfEntry = null;
            foreach (Agreement agreement in Agreements)
            {
                if (agreement.DateOfEntry.HasValue)
                {
                    if (minDateOfEntry == null)
                    {
                        minDateOfEntry = agreement.DateOfEntry.Value;
                    }
                    else if (agreement.DateOfEntry < minDateOfEntry)
                    {
                        minDateOfEntry = agreement.DateOfEntry.Value;
                    }
                }
            }

            // Returns null when no agreement has a DateOfEntry. For example, entries of 2 March,
            // none and 1 February give 1 February.
            return minDateOfEntry;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Info, Instance);
        }

        #region AddAgreement/Linked Product methods

        /// <summary>
        /// Add an agreement to the product.
        /// </summary>
        /// <param name="info"></param>
        public virtual Agreement	AddAgreement(AgreementInfo info)
        {
			// The container is resolved by the agreement type's name. The agreement is added only
			// when the resolve returns an instance.
			Agreement agreement = IocContainer.Resolve<Agreement>(info.Type.ToString());
			if (agreement != null)
			{
                // Info is set before Add and Defaults, so the defaulting logic can read it and the
                // agreement is already in the product's hierarchy.
                agreement.Info = info;
                Agreements.Add(agreement);
                agreement.Defaults();
            }
            return agreement;
        }

        public virtual ProductLink AddLinkedProduct(ProductLinkInfo info)
        {
            var link = new ProductLink();
            link.Info = info;
            link.Type = info.Type;                                            
            // The link is added to LinkedProducts before its product is created, so the link is
            // already in the hierarchy while the Contract builds and initializes that product.
            // This needs a parent Contract; without one, contract is null and the CreateProduct
            // call throws.
            Contract contract = GetParent<Contract>();            
            LinkedProducts.Add(link);           
            link.Product = contract.CreateProduct(info.ProductInfo);
            contract.InitializeProduct(link.Product);
            return link;
        }

        public virtual void RemoveLinkedProduct(ProductLink linked)
        {
            var contract = GetParent<Contract>();
            LinkedProducts.Remove(linked);
        }

        #endregion
        #region AddRole methods

        public virtual void AddAgreements()
        {
            IDictionary<int, AgreementInfo> orderedAgreements = new Dictionary<int, AgreementInfo>();

            foreach (AgreementInfo agreeInfo in Info.AllowedAgreements.Where(agreeInfo => agreeInfo.Active))
            {
                // DisplayOrder is the dictionary key, so two active agreements with the same
                // DisplayOrder throw ArgumentException before any agreement is added.
                orderedAgreements.Add(agreeInfo.DisplayOrder, agreeInfo);
            }

            // Rules are suspended on the product while its agreements are added, so its rules, which
            // read several agreements at once, do not fire against a half-built list; the agreements
            // then take the product's messaging service, as an add with rules on hands it on.
            SkipRules = true;
            foreach (var agreement in orderedAgreements)
            {
                AddAgreement(agreement.Value);
            }
            SkipRules = false;
            Rules.SetCollection("Agreements", Agreements);
        }

        /// <summary>
        /// Create a new Role on the product for the specified role type and party. The new Role will be created with the any specified subtype in the Info.AllowedRoleTypes collection.
        /// </summary>
        /// <param name="roleType"></param>
        /// <param name="subType"></param>
        /// <param name="party"></param>
        /// <returns></returns>
        public virtual Role AddRole(RoleType roleType, string subType, PartyCore party)
        {
            Contract parent = GetParent<Contract>();
            // Existing roles are cleared only when the product belongs to a Contract and Info does
            // not allow multiple roles.
            if (parent != null)
            {
                // Remove any roles if multiple are not allowed
                if (!Info.AllowMultipleRoles)
                    Roles.Clear();
            }

            // Create the role
            return Role.CreateRole(Info.AllowedRoles, roleType, subType, Roles, party, IocContainer);
        }

        /// <summary>
        /// Create a new Role on the product for the specified role type and party. The new Role will be created with the first allowed subtype in the Info.AllowedRoleTypes collection.
        /// </summary>
        /// <param name="roleType"></param>
        /// <param name="party"></param>
        /// <returns></returns>
        public virtual Role AddRole(RoleType roleType, PartyCore party)
        {
            // An empty subType leaves the choice of subtype to Role.CreateRole.
            return AddRole(roleType, string.Empty, party);
        }

        /// <summary>
        /// Remove a Role from the product.
        /// </summary>
        /// <param name="role"></param>
        public virtual void RemoveRole(Role role)
        {
            Roles.Remove(role);
        }

        #endregion
        #region EntityCore
        public virtual void Defaults()
        {
			// Assigning Included goes through its setter, so Select or Deselect runs as part of
			// defaulting.
			this.Included = Info.DefaultIncluded;

            WorkItem parent = GetParent<WorkItem>();

            // Needs a WorkItem parent with PrimaryIntermediary. Discounts are applied only when
            // the info reports State.Enabled.
            this.ApplyAdminFeeDiscounts = Info.GetAdminFeeDiscounts(parent.PrimaryIntermediary, Info) == State.Enabled;
        }

        /// <summary>
        /// Called when the item is initialized into a parent hierarchy, allows for parent dependent processing.
        /// </summary>
        /// <remarks>
        /// Contract.OnNew typically fires before the item is part of the Hierarchy. In that event merely Set properties (don't clear or remove)</remarks>.
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            //handle new party being added or removed,
            if (Parent != null)
            {
                BaseWorkItem workItem = GetParent<BaseWorkItem>();
                if (workItem != null)
                {
                    // This subscribes on every parent initialization. RefreshParent calls
                    // OnParentInitialized again, so each call adds another handler.
                    workItem.Parties.CollectionChanged += Parties_CollectionChanged;
                }
            }
        }

        private void Parties_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            // Only removals matter here. Roles belonging to a party that left the work item are
            // dropped so no role points at a missing party.
            if (e.ChangeType == EntityCollectionChangeType.ItemRemoved)
            {
                var party = e.ChangedItem as PartyCore;
                if (party == null) return;

                // Iterate backwards because RemoveRole shrinks Roles, and a forward index would
                // skip the item that moves into the removed slot.
                for (int i = Roles.Count - 1; i >= 0; i--)
                {
                    Role role = Roles[i];
                    if (role.Party == party)
                    {
                        RemoveRole(role);
                    }
                }
            }
        }
        #endregion
        #region Instance

        private int _instance = 0;

        /// <summary>
        /// indicates the Contract's instance in it's collection
        /// </summary>
        public virtual int Instance
        {
            get { return _instance; }
            set
            {
                SetValue(ref _instance, value);
            }
        }

        #endregion
        #region CloneProduct

        public virtual Product CloneLinkedProduct(Product parentProduct, Action<Product, Product> OnProductCloned, bool cloneLinks)
        {
            ProductLink thisPL = GetParent<ProductLink>();
            // Requires this product to sit under a ProductLink. The clone gets a new link under
            // parentProduct.
            ProductLink clonedLinkedProductLink = thisPL.CloneProductLink(parentProduct);

            CloneProductValues(clonedLinkedProductLink.Product, OnProductCloned, cloneLinks);
            if (OnProductCloned != null) OnProductCloned(this, clonedLinkedProductLink.Product);
            return clonedLinkedProductLink.Product;
        }

        protected virtual void CloneProductValues(Product newProduct, Action<Product, Product> OnProductCloned, bool cloneLinks)
        {
            // Agreements are cloned first, then the scalar values. Assigning Included on the clone
            // runs its Select or Deselect against the agreements already copied.
            foreach (Agreement parentProductAgreement in Agreements)
            {
                parentProductAgreement.CloneAgreement(newProduct);
            }

            newProduct.ApplyAdminFeeDiscounts = ApplyAdminFeeDiscounts;
            newProduct.Included = Included;
            newProduct.Instance = Instance;

            // Linked products are copied recursively with the same cloneLinks flag. The callback
            // fires for each pair after that pair's values are copied.
            if (cloneLinks)
            {
                foreach (ProductLink parentProductLink in LinkedProducts)
                {
                    ProductLink newLink = parentProductLink.CloneProductLink(newProduct);
                    parentProductLink.Product.CloneProductValues(newLink.Product, OnProductCloned, cloneLinks);
                    if (OnProductCloned != null) OnProductCloned(parentProductLink.Product, newLink.Product);
                }
            }            

            // Roles are copied last into the new product's own collection, using this product's
            // container.
            foreach (Role parentProductRole in Roles)
            {
                parentProductRole.CloneRole(newProduct.Roles, this.IocContainer);
            }
        }

        public virtual Product CloneProduct(Contract parentContract, Action<Product, Product> OnProductCloned, bool cloneLinks)
        {
            // The new product is created through the Contract from the same Info before its values
            // are copied.
            Product newProduct = parentContract.AddProduct(Info);

            CloneProductValues(newProduct, OnProductCloned, cloneLinks);
            if (OnProductCloned != null) OnProductCloned(this, newProduct);
            return newProduct;
        }

        #endregion

        private bool _ToggleAdviceProductRecommendation;
        public virtual bool ToggleAdviceProductRecommendation
        {
            get { return _ToggleAdviceProductRecommendation; }
            set { SetValue(ref _ToggleAdviceProductRecommendation, value); }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // using toggle (as with deposit) re sticky behaviour...
                if (!_ToggleAdviceProductRecommendation)
                {
                    Roles.Clear();
                }
                
            }
            base.Dispose(disposing);
        }

        #region Add Risk

        private decimal? _PaymentValue;

        public virtual decimal? PaymentValue
        {
            get { return _PaymentValue; }
            set
            {
                SetValue(ref _PaymentValue, value);
            }
        }

        private PaymentMethodType _PaymentMethod;

        public virtual PaymentMethodType PaymentMethod
        {
            get { return _PaymentMethod; }
            set
            {
                SetValue(ref _PaymentMethod, value);
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Requires at least 1 agreement to be included.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CollectionRule("Agreements", "Included")]
        public virtual void RuleAtLeastOneAgreement(Agreement sender, Rule e)
        {
            bool includeFound = false;
            // Any included agreement satisfies the rule. An empty Agreements collection counts as
            // none included.
            foreach (var agreement in Agreements)
            {
                if (agreement.Included)
                {
                    includeFound = true;
                }
            }
            if (!includeFound)
            {
                e.Message = string.Format(Properties.Resources.prod_OneAgreementIncluded, Info.OneAgreementIncludedText);
                e.GroupTitle = ToString();
                e.Title = Properties.Resources.agree_OneAgreementTitle;
                e.Status = Status.Critical;
            }
            else
            {
                e.Status = Status.Ok;
            }

            // An excluded product never fails this rule, whatever its agreements say.
            if (!Included)
            {
				e.Status = Status.Ok;
			}
        }

        /// <summary>
        /// Raises an error if the investment is saved as a once-off debit order and is above 2 million.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [CollectionRule("Agreements", "Included")]
        public virtual void RuleAboveOneMillion(Agreement sender, Rule e)
        {
            Product p = this.GetParent<Product>();
            // Scale 2 makes this 200000000 / 10^2 = 2,000,000.00.
            decimal check = new decimal(200000000, 0, 0, false, 2);

            if (Included)
            {
                // find the investment agrement value...
                foreach (Agreement ag in _Agreements)
                {
                    // A null Payment makes the lifted comparison false, so it falls through to the
                    // Ok branch. The agreements are examined in turn until one fails the rule.
                    if (ag.Payment > check && ag.Payment != null)
                    {
                        // PaymentValue is written as a side effect of rule evaluation whenever an
                        // agreement's payment exceeds the limit, even if no error is raised.
                        PaymentValue = ag.Payment;

                        // get the contract
                        Contract parent = GetParent<Contract>();
                        // With no owning Contract the rule returns and leaves e.Status as it was.
                        if (parent == null) return;

                        if (ag.PaymentMethod == PaymentMethodTypes.OnceOffDebitOrder && parent.Info.Brand.Type == "TELRIVIO_SA")
                        {
                            e.Message = string.Format(Properties.Resources.prod_EldaLix_AboveOneMillion, check, check, check);
                            e.GroupTitle = Parent.ToString();                            
                            e.Status = Status.Critical;
                            break;
                        }
                        else
                        {
                            e.Status = Status.Ok;
                        }
                    }
                    else
                    {
                        e.Status = Status.Ok;
                    }
                }
            }
        }

        [Rule("Included")]
        public virtual void RuleTriggerOnInclude(Product sender, Rule e)
        {

            // For these two product codes, a change to Included raises Funds change notifications
            // on every agreement so that dependent state refreshes.
            if (Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO)
            {
                foreach (Agreement ag in Agreements)
                {

                    ag.OnPropertyChanged("Funds");
                }
            }
        }

        [Rule("Included")]
        public virtual void RuleDeselectAgreement(Product sender, Rule e)
        {
            if (Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO || Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO)
            {
                // Excluding one of these products also excludes all its agreements. Including it
                // again does not re-include them.
                if (!Included)
                {
                    foreach (Agreement ag in Agreements)
                    {
                        ag.Included = false;
                    }
                }
            }
        }

        #endregion

        #region State Methods

        /// <summary>
        /// Sets the state of ApplyAdminFeeDiscounts from the product info.
        /// </summary>
        [State("ApplyAdminFeeDiscounts")]
        public virtual void StateApplyAdminFeeDiscounts(Product sender, PropertyState e)
        {
            WorkItem parent = GetParent<WorkItem>();    
            // With no WorkItem parent, the state is left as the caller set it.
            if (parent == null) return;
            e.State = Info.GetAdminFeeDiscounts(parent.PrimaryIntermediary, Info);
        }

        [State("ReasonForProduct")]
        public virtual void StateReasonForProduct(Product sender, PropertyState e)
        {
            e.State = Info.StateReasonForProduct;
        }

        [State("Included")]
        public virtual void StateIncluded(Product sender, PropertyState e)
        {
            e.State = Info.StateIncluded;
        }
        #endregion		
    }
}
