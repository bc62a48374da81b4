/*
 * Connects a sales work item's contract to an external risk-contract object obtained from the
 * interop host, keeping contract values such as entry date, risk scaling, payment method,
 * stop-order company and commission choices in that object rather than in fields. The host creates
 * that object lazily, and role and party changes are pushed to it through property and collection
 * change events that are hooked once the Roles collection first reports a change. Products are
 * created through it and cached by an instance or default key, and most per-product queries first
 * set the life covered and then read the product's allowed codes or values. Rule and State
 * handlers recalculate products and decide which commission and stop-order fields are required,
 * visible, read-only or hidden. Interop messages are switched off during loading and product
 * lookup and restored afterwards.
 */
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Reference.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvvaRex.SalesGear.Interop.Risk
{
    /// <summary>
    /// Contract whose persisted values live mostly in an IRiskContract wrapper; several property
    /// setters forward to the wrapper and also mirror commission values into
    /// _commissionPaymentOption so both stay in step.
    /// </summary>
    [AllowParent]
    public class GreenlightContract : Domain.Work.Contracts.Contract
    {
        /// <summary>
        /// Host used only to create the wrapper on first access.
        /// </summary>
        private IInteropHost _host;
        /// <summary>
        /// Lazily created wrapper; read through the Wrapper property everywhere except Export and
        /// Dispose.
        /// </summary>
        private IRiskContract _wrapper;
        /// <summary>
        /// Cache of wrapper products keyed by instance code, or by a default key built from the
        /// product code when no instance code is given.
        /// </summary>
        private readonly Dictionary<string, IRiskProduct> _products = new Dictionary<string, IRiskProduct>();

        /// <summary>
        /// Local copy of the commission choice; the ChosenCommissionPaymentOption,
        /// AsAndWhenCommissionPaidOver and AsAndWhenPercentage setters write into it, so it must be
        /// assigned (by Defaults or the CommissionPaymentOption setter) before they run.
        /// </summary>
        private CommissionPaymentOption _commissionPaymentOption;

        /// <summary>
        /// Set once the role event handlers have been hooked, so a later "Roles" change does not
        /// subscribe them again.
        /// </summary>
        private bool _CollectionEventSet = false;
        private StopOrderInfo _stopOrderCompany;

        public GreenlightContract(IInteropHost hostInterop, IUnityContainer container)
            : base()
        {
            _host = hostInterop;
        }

        /// <summary>
        /// Runs under the rule named for RiskScaling: recalculates each product that is a
        /// RiskProduct; other Product types in the list are skipped.
        /// </summary>
        [Rule("RiskScaling")]
        public virtual void RuleRecalcContract(GreenlightContract sender, Rule e)
        {
            if (this.Products == null) return;

            foreach (Product product in this.Products)
            {
                RiskProduct riskProduct = product as RiskProduct;
                if (riskProduct != null)
                {
                    riskProduct.Calculate();
                }
            }
        }

        /// <summary>
        /// Stop-order company must be filled in when the payment method read from the wrapper is
        /// stop order, and is hidden for any other method.
        /// </summary>
        [State("StopOrderCompany")]
        public virtual void StateStopOrderCompany(GreenlightContract sender, PropertyState e)
        {
            if (this.PaymentMethod == PaymentMethodTypes.StopOrder)
            {
                e.State = State.Required;
            }
            else
            {
                e.State = State.Hidden;
            }
        }

        [State("Description")]
        public virtual void StateDescription(GreenlightContract sender, PropertyState e)
        {
            e.State = State.ReadOnly;
        }

        [State("DateOfEntry")]
        public virtual void StateDateOfEntry(GreenlightContract sender, PropertyState e)
        {
            e.State = State.ReadOnly;
        }

        /// <summary>
        /// Visible only when the primary intermediary's sales office has a channel outside the
        /// three listed ones and a territory other than Namibia. A null channel or a listed channel
        /// clears any chosen option and makes the field read-only. With no work item or no sales
        /// office, the state is left unchanged.
        /// </summary>
        [State("ChosenCommissionPaymentOption")]
        public virtual void ChosenCommissionPaymentOptionState(object sender, PropertyState e)
        {
            // GetParent may return null, in which case office is null and the method leaves e
            // untouched.
            var workItem = GetParent<WorkItem>();
            SalesOffice office = workItem != null ? workItem.PrimaryIntermediary.SalesOffice : null;

            if (office != null)
            {
                if (office.Channel != null)
                    if (office.Channel != Channels.OMGSADV
                        && office.Channel != Channels.OMGSBD
                        && office.Channel != Channels.OMGSBR
                        && office.Territory != Territories.Namibia)
                    {
                        e.Title = Properties.Resources.RiskRemunerationPaymentOptions;
                        e.DisplayName = Properties.Resources.RiskRemunerationPaymentOption;
                        e.State = State.Visible;
                        return;
                    }

                // Clearing the choice here also writes through the ChosenCommissionPaymentOption
                // setter into the wrapper and the local option.
                if (this.ChosenCommissionPaymentOption != null)
                    this.ChosenCommissionPaymentOption = null;

                e.State = State.ReadOnly;
            }
        }

        /// <summary>
        /// Paid-over choice applies only to as-and-when commission; for any other choice an
        /// existing value is cleared so a stale value does not stay in the wrapper.
        /// </summary>
        [State("AsAndWhenCommissionPaidOver")]
        public virtual void AsAndWhenCommissionPaidOverState(object sender, PropertyState e)
        {
            if (this.ChosenCommissionPaymentOption == CommissionPaymentOptionType.asAndWhenCommission)
            {
                e.Title = Properties.Resources.RiskRemunerationPaymentOptions;
                e.DisplayName = Properties.Resources.PaidOver;
                e.State = State.Visible;
            }
            else
            {
                if (this.AsAndWhenCommissionPaidOver != null)
                    this.AsAndWhenCommissionPaidOver = null;

                e.State = State.ReadOnly;
            }
        }

        /// <summary>
        /// The as-and-when share is entered only for the combination option; the upfront share
        /// below is then shown read-only, as it has only a getter from the wrapper.
        /// </summary>
        [State("AsAndWhenPercentage")]
        public virtual void CombinationAsAndWhenState(object sender, PropertyState e)
        {
            e.State = this.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination
                ? State.Required
                : State.Hidden;
        }

        [State("UpfrontPercentage")]
        public virtual void CombinationAsAndWhenUpfrontState(object sender, PropertyState e)
        {
            e.State = this.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination
                ? State.ReadOnly
                : State.Hidden;
        }

        /// <summary>
        /// After deserialisation the wrapper is told about every contracting party that is not an
        /// original contracting party, and about the business-entity party if one exists. Interop
        /// messages, switched off in Loading, are switched back on at the end.
        /// </summary>
        public override void Loaded(System.Runtime.Serialization.StreamingContext context)
        {
            base.Loaded(context);

            // Only parties that are not original contracting parties are sent to the wrapper. The
            // business manager's party, if any, is sent as the business entity.
            foreach (var role in this.Roles.OfType<ContractingPartyRole>().Where(role => ((Role)role).Party != null))
            {
                if (!role.OriginalCP)
                    Wrapper.TrySetContractingParty(((Role)role).Party.Id.ToString("B"));
            }

            // Only the first role of type BE is sent.
            Role businessRole = Roles.FirstOrDefault(role => role.Info.Type == RoleType.BE);
            if (businessRole != null && businessRole.Party != null)
            {
                Wrapper.TrySetBusinessEntity(businessRole.Party.Id.ToString("B"));
            }

            this.ShowInteropMessages = true;
        }

        /// <summary>
        /// Interop messages stay off while the object graph is loading, so setters that touch the
        /// wrapper during load show none.
        /// </summary>
        public override void Loading(System.Runtime.Serialization.StreamingContext context)
        {
            base.Loading(context);
            this.ShowInteropMessages = false;
        }

        /// <summary>
        /// Looks up or creates the product through the product-code overload; CreateProduct is the
        /// fallback only when that overload yields no product.
        /// </summary>
        public virtual IRiskProduct GetProduct(string instanceCode, ProductInfo prodInfo, Person person)
        {
            IRiskProduct riskProduct = GetProduct(instanceCode, prodInfo.ProductCode, person);
            if (riskProduct == null)
            {
                riskProduct = this.CreateProduct(prodInfo) as IRiskProduct;
            }

            return riskProduct;
        }

        /// <summary>
        /// Defaults come from a fixed entry of the stop-order list and a clone of the primary
        /// intermediary's commission option; the clone keeps later edits on this contract from
        /// changing the intermediary's object.
        /// </summary>
        public override void Defaults(WorkItem workItem)
        {
            base.Defaults(workItem);
            StopOrderCompany = StopOrderInfos.Items["ESK"];
            // Assigning through the property, not the field, also pushes the choice, paid-over
            // value and percentage to the wrapper.
            CommissionPaymentOption = workItem.PrimaryIntermediary.CommissionPaymentOption.Clone();
        }

        /// <summary>
        /// Reads the field rather than Wrapper, so it relies on the wrapper having been created by
        /// an earlier access.
        /// </summary>
        public virtual bool Export(IFinalisorHelper helper)
        {
            return _wrapper.ExportToFinalisor(helper);
        }

        /// <summary>
        /// Kept out of JSON; it is only a typed view of the base Info.
        /// </summary>
        [JsonIgnore]
        public virtual GreenlightContractInfo Info
        {
            get { return (GreenlightContractInfo)base.Info; }
        }

        /// <summary>
        /// Party ids are always sent to the wrapper in the braced GUID format ("B").
        /// </summary>
        public virtual bool TrySetContractingParty(PartyCore party)
        {
            return Wrapper.TrySetContractingParty(party.Id.ToString("B"));
        }

        /// <summary>
        /// Hooks property-change handling; role hooks are set up later, the first time "Roles"
        /// changes.
        /// </summary>
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);
            ((INotifyPropertyChanged)this).PropertyChanged += new PropertyChangedEventHandler(GreenlightContract_PropertyChanged);
        }

        /// <summary>
        /// On the first "Roles" change, pushes each role that already has a party, subscribes to
        /// each role's Party changes, and subscribes to later additions and removals. The flag
        /// keeps this from running twice.
        /// </summary>
        private void GreenlightContract_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_CollectionEventSet == false && e.PropertyName == "Roles")
            {
                this._CollectionEventSet = true;

                foreach (Role role in this.Roles)
                {
                    if (role.Party != null)
                        OnPartyAssigned(role);

                    ((INotifyPropertyChanged)role).PropertyChanged += RolePartyAssigned;
                }

                this.Roles.CollectionChanged += this.Roles_CollectionChanged;
            }
        }

        /// <summary>
        /// Setter requires a non-null value because its Id is written to the wrapper; SetValue
        /// stores it locally first.
        /// </summary>
        public virtual StopOrderInfo StopOrderCompany
        {
            get { return _stopOrderCompany; }
            set
            {
                SetValue(ref _stopOrderCompany, value);
                Wrapper.StopOrderCompany = value.Id;
                OnPropertyChanged("StopOrderCompany");
            }
        }

        /// <summary>
        /// Handles role additions and removals after the initial hook-up in
        /// GreenlightContract_PropertyChanged.
        /// </summary>
        private void Roles_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            // Added roles are pushed to the wrapper now if they already have a party, and later
            // through RolePartyAssigned. On removal only final-cedent roles with a party are
            // deselected. Both branches do nothing while no wrapper exists.
            if (e.ChangeType == EntityCollectionChangeType.Add)
            {
                // The Wrapper getter creates the wrapper on first read, so this is null only when
                // the host returned none.
                if (Wrapper == null)
                { return; }

                Role role = e.ChangedItem as Role;

                if (role != null)
                {
                    if (role.Party != null)
                        OnPartyAssigned(role);

                    ((INotifyPropertyChanged)role).PropertyChanged += RolePartyAssigned;
                }
            }
            else if (e.ChangeType == EntityCollectionChangeType.Remove)
            {
                if (Wrapper == null)
                { return; }

                Role role = e.ChangedItem as Role;
                // Only roles of type CP that have a party are deselected in the wrapper; other
                // removed roles are ignored.
                if (role != null && role.Info.Type == RoleType.CP && role.Party != null)
                {
                    Wrapper.DeselectContractingParty(role.Party.Id.ToString("B"));
                }
            }
        }

        /// <summary>
        /// Sends a role's party to the wrapper: as contracting party when it is a non-original
        /// ContractingPartyRole of type CP, and as business entity when its type is BE. A role with
        /// no party is ignored.
        /// </summary>
        private void OnPartyAssigned(Role role)
        {
            if (role.Party == null)
                return;

            ContractingPartyRole contractingPartyRole = null;

            if (role is ContractingPartyRole)
                contractingPartyRole = role as ContractingPartyRole;

            if (contractingPartyRole != null && contractingPartyRole.OriginalCP == false && contractingPartyRole.Info.Type == RoleType.CP)
            {
                Wrapper.TrySetContractingParty(contractingPartyRole.Party.Id.ToString("B"));
            }

            if (role.Info.Type == RoleType.BE)
            {
                Wrapper.TrySetBusinessEntity(role.Party.Id.ToString("B"));
            }
        }

        /// <summary>
        /// Reacts only to changes of the Party property; any other property change on a role is
        /// ignored.
        /// </summary>
        private void RolePartyAssigned(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Party")
                return;

            Domain.Work.Roles.Role role = sender as Domain.Work.Roles.Role;

            OnPartyAssigned(role);
        }

        /// <summary>
        /// Created on first read for the South Africa territory and then reused until Dispose
        /// clears the field.
        /// </summary>
        public virtual IRiskContract Wrapper
        {
            get { return _wrapper ?? (_wrapper = _host.CreateRiskContract(Territories.SouthAfrica)); }
        }
        /// <summary>
        /// The wrapper is consulted only when the base validation passes, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        public override bool IsValid(bool includeLogged)
        {
            bool valid = base.IsValid(includeLogged);
            valid = valid && Wrapper.IsValid();
            return valid;
        }

        public virtual bool Calculate()
        {
            return Wrapper.Calculate();
        }

        /// <summary>
        /// Stored only in the wrapper; there is no local field.
        /// </summary>
        public virtual System.DateTime DateOfEntry
        {
            get
            {
                return Wrapper.DateOfEntry;
            }
            set
            {
                Wrapper.DateOfEntry = value;
                OnPropertyChanged("DateOfEntry");
            }
        }

        /// <summary>
        /// The setter writes and notifies only when the float value differs exactly from the
        /// wrapper's current value.
        /// </summary>
        public virtual float RiskScaling
        {
            get
            {
                return Wrapper.RiskScaling;
            }
            set
            {
                if (Wrapper.RiskScaling != value)
                {
                    Wrapper.RiskScaling = value;
                    OnPropertyChanged("RiskScaling");
                }
            }
        }

        /// <summary>
        /// Assigning an option replays its choice into the wrapper through the individual setters,
        /// so the wrapper and the local copy match afterwards.
        /// </summary>
        public virtual CommissionPaymentOption CommissionPaymentOption
        {
            get
            {
                return GetValue(ref _commissionPaymentOption);
            }
            set
            {
                SetValue(ref _commissionPaymentOption, value);
                // Kept aside: a change of choice copies the wrapper's old percentage into the option.
                var asAndWhenPercentage = _commissionPaymentOption.AsAndWhenPercentage;

                // When the choice changes, this setter overwrites the option's percentage with the
                // wrapper's current one, which is why the new option's percentage was saved first.
                // If the choice is unchanged nothing is written.
                ChosenCommissionPaymentOption = _commissionPaymentOption.ChosenCommissionPaymentOption;

                // Only the field that belongs to the chosen option is pushed: the paid-over value
                // for as-and-when, the saved percentage for combination; upfront-only choices push
                // neither.
                if (ChosenCommissionPaymentOption == CommissionPaymentOptionType.asAndWhenCommission)
                    AsAndWhenCommissionPaidOver = _commissionPaymentOption.AsAndWhenCommissionPaidOver;
                else if (ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
                    AsAndWhenPercentage = Convert.ToSingle(asAndWhenPercentage);
            }
        }

        /// <summary>
        /// The setter writes the wrapper before the base value, so both hold the same description.
        /// </summary>
        public override string Description
        {
            get
            {
                return base.Description;
            }
            set
            {
                Wrapper.Description = value;
                base.Description = value;
            }
        }

        /// <summary>
        /// Wrapper-held values are not copied by the base clone, so they are set on the new
        /// contract here. The commission option is cloned so the two contracts do not share one
        /// mutable option. The stop-order company must be non-null, as its setter reads its Id.
        /// </summary>
        public override Domain.Work.Contracts.Contract CloneContract(IEntityCollection<Domain.Work.Contracts.Contract> targetCollection, Action<Product, Product> OnProductCloned, bool cloneProducts)
        {
            GreenlightContract contract = base.CloneContract(targetCollection, OnProductCloned, cloneProducts) as GreenlightContract;
            contract.DateOfEntry = this.DateOfEntry;
            contract.RiskScaling = this.RiskScaling;
            contract.CommissionPaymentOption = this.CommissionPaymentOption.Clone();
            contract.PaymentMethod = this.PaymentMethod;
            contract.StopOrderCompany = this.StopOrderCompany;

            return contract;

        }

        /// <summary>
        /// Creates the role through the shared factory, restricted to the roles allowed by this
        /// contract's Info.
        /// </summary>
        public virtual Domain.Work.Roles.Role AddContractingPartyRole(RoleType roleType, Domain.Party.PartyCore party, bool originalCP)
        {
            return ContractingPartyRole.CreateContractingPartyRole(Info.AllowedRoles, roleType, Roles, party, IocContainer, originalCP);
        }

        /// <summary>
        /// The getter looks the wrapper's id up in the payment-method list; the setter writes null
        /// to the wrapper for a null method.
        /// </summary>
        public virtual PaymentMethodType PaymentMethod
        {
            get
            {
                return PaymentMethodTypes.Items[Wrapper.PaymentMethod];
            }
            set
            {
                Wrapper.PaymentMethod = value == null ? null : value.Id;
                OnPropertyChanged("PaymentMethod");
            }
        }

        public virtual CommissionPaymentOptionType? ChosenCommissionPaymentOption
        {
            get
            {
                // A null or empty wrapper value (the setter writes null as "") maps to null. Any other
                // value is parsed case-insensitively.
                return !string.IsNullOrEmpty(Wrapper.ChosenCommissionPaymentOption)
                    ? (CommissionPaymentOptionType?)Enum.Parse(typeof(CommissionPaymentOptionType), Wrapper.ChosenCommissionPaymentOption, true)
                    : null;
            }
            // Writes only when the string form differs; a null value becomes "", which the getter
            // reads back as null. On a change it also copies the choice and the wrapper's current
            // as-and-when percentage into the local option.
            set
            {
                if (Wrapper.ChosenCommissionPaymentOption != value.ToString())
                {
                    Wrapper.ChosenCommissionPaymentOption = value.ToString();

                    _commissionPaymentOption.ChosenCommissionPaymentOption = value;
                    _commissionPaymentOption.AsAndWhenPercentage = Convert.ToDecimal(this.AsAndWhenPercentage);

                    OnPropertyChanged("ChosenCommissionPaymentOption");
                }
            }
        }

        public virtual AsAndWhenCommissionPaidOverType? AsAndWhenCommissionPaidOver
        {
            get
            {
                // A null or empty wrapper value (the setter writes null as "") maps to null. Any other
                // value is parsed case-insensitively.
                return !string.IsNullOrEmpty(Wrapper.AsAndWhenCommissionPaidOver)
                    ? (AsAndWhenCommissionPaidOverType?)Enum.Parse(typeof(AsAndWhenCommissionPaidOverType), Wrapper.AsAndWhenCommissionPaidOver, true)
                    : null;
            }
            set
            {
                // Same pattern as the chosen option: compares string forms, writes null as "", and
                // mirrors the value into the local option only on a change.
                if (Wrapper.AsAndWhenCommissionPaidOver != value.ToString())
                {
                    Wrapper.AsAndWhenCommissionPaidOver = value.ToString();

                    _commissionPaymentOption.AsAndWhenCommissionPaidOver = value;

                    OnPropertyChanged("AsAndWhenCommissionPaidOver");
                }
            }
        }

        public virtual float UpfrontPercentage
        {
            get { return Wrapper.UpfrontPercentage; }
        }

        /// <summary>
        /// The setter mirrors the float into the local option as a decimal, and only when it
        /// differs exactly from the wrapper's value.
        /// </summary>
        public virtual float AsAndWhenPercentage
        {
            get
            {
                return Wrapper.AsAndWhenPercentage;
            }
            set
            {
                if (Wrapper.AsAndWhenPercentage != value)
                {
                    Wrapper.AsAndWhenPercentage = value;

                    _commissionPaymentOption.AsAndWhenPercentage = Convert.ToDecimal(value);

                    OnPropertyChanged("AsAndWhenPercentage");
                }
            }
        }

        /// <summary>
        /// Local copy of the flag; the setter always forwards it to the wrapper as well, which
        /// creates the wrapper if needed.
        /// </summary>
        private bool _showInteropMessages = false;
        public virtual bool ShowInteropMessages
        {
            get
            {
                return _showInteropMessages;
            }
            set
            {
                Wrapper.ShowInteropMessages = value;
                _showInteropMessages = value;
                OnPropertyChanged("ShowInteropMessages");
            }
        }

        /// <summary>
        /// Only when disposing is false is the wrapper reference dropped; a later Wrapper read
        /// would then ask the host for a new one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == false)
                _wrapper = null;
        }

        /// <summary>
        /// Copies this contract's risk scaling and a clone of its commission option to every other
        /// GreenlightContract in the same work item. With one contract or no parent work item
        /// nothing happens.
        /// </summary>
        public virtual void UpdateCommissionOptions()
        {
            WorkItem workItem = GetParent<WorkItem>();
            if (workItem == null)
                return;

            if (workItem.Contracts.Count() > 1)
            {
                GreenlightContract GreenlightContract;
                foreach (var contract in workItem.Contracts)
                {
                    GreenlightContract = contract as GreenlightContract;
                    if (GreenlightContract != null && GreenlightContract != this)
                    {
                        // SkipRules is turned on around the copy so the receiving contract does
                        // not run its rules for each assignment, then turned off again.
                        GreenlightContract.SkipRules = true;
                        GreenlightContract.RiskScaling = this.RiskScaling;
                        GreenlightContract.CommissionPaymentOption = this.CommissionPaymentOption.Clone();
                        GreenlightContract.SkipRules = false;
                    }
                }
            }
        }

        /// <summary>
        /// Info is not used; only the party id is sent to the wrapper.
        /// </summary>
        public virtual bool SetContractingParty(RiskProductInfo info, Domain.Party.PartyCore party)
        {
            return Wrapper.TrySetContractingParty(party.Id.ToString("B"));
        }

        /// <summary>
        /// After clearing, GetProduct creates a new wrapper product for any key asked for again.
        /// </summary>
        public virtual void ClearProducts()
        {
            _products.Clear();
        }

        /// <summary>
        /// Returns the cached product for the key or creates one through the wrapper and caches it.
        /// A cached product that is inactive is reselected when the person can be set as its life
        /// covered; an active cached product is returned without changing its life covered. Interop
        /// messages are off for the whole lookup and restored in finally, even when an exception is
        /// thrown.
        /// </summary>
        public virtual IRiskProduct GetProduct(string instanceCode, ProductCode productCode, Person person)
        {
            bool orgVal = ShowInteropMessages;
            this.ShowInteropMessages = false;

            try
            {
                IRiskProduct riskProduct = null;
                // Example: instanceCode null with back-end code "ABC", sell type 1 and license 2
                // gives "default_ABC_1_2", so callers without an instance code share one product
                // per code. The key is never null.
                var key = instanceCode ??
                          string.Format("default_{0}_{1}_{2}", productCode.BackEndCode, productCode.SellType, productCode.License);

                if (key != null && (_products.TryGetValue(key, out riskProduct) && riskProduct.IsActive() == false))
                {
                    // The cached path passes an upper-cased braced id, while the new-product path
                    // passes it as ToString("B") gives it.
                    if (person != null && riskProduct.TrySetLifeCovered(person.Id.ToString("B").ToUpper()))
                    {
                        riskProduct.SelectProduct();
                    }
                }

                if (riskProduct == null)
                {
                    riskProduct = Wrapper.CreateProduct(productCode.BackEndCode, productCode.SellType.ToString(), productCode.License.ToString());

                    if (person != null)
                        riskProduct.TrySetLifeCovered(person.Id.ToString("B"));

                    // Add cannot meet a duplicate key here, because a cached entry would have left
                    // riskProduct non-null.
                    _products.Add(key, riskProduct);
                }
                
                return riskProduct;
            }
            finally
            {
                this.ShowInteropMessages = orgVal;
            }
        }

        /// <summary>
        /// False when there is no parent work item.
        /// </summary>
        public virtual bool HasMultipleContracts()
        {
            WorkItem workItem = GetParent<WorkItem>();
            if (workItem == null)
                return false;

            return workItem.Contracts.Count() > 1;
        }

        /// <summary>
        /// Uses the shared default product for the code, reports whether it is active with a valid
        /// IRP rating, then deselects it. The product stays cached, so the next GetProduct for that
        /// code reselects it when the person is set as life covered.
        /// </summary>
        public virtual bool GetValidLifeCovered(RiskProductInfo info, Person party)
        {
            bool valid = false;

            var prod = GetProduct(null, info.ProductCode, party);

            valid = prod.IsActive() && prod.GetIsValidIRPRating();

            prod.DeselectProduct();

            return valid;
        }

        public virtual bool SetBusinessEntity(RiskProductInfo info, Domain.Party.PartyCore party)
        {
            return Wrapper.TrySetBusinessEntity(party.Id.ToString("B"));
        }

        /// <summary>
        /// Maps each code the wrapper allows to its payment-method entry, keeping the wrapper's
        /// order. Info is not used.
        /// </summary>
        public virtual IList<PaymentMethodType> GetAllowedPaymentMethods(GreenlightContractInfo info)
        {
            string[] types = Wrapper.AllowedPaymentMethodTypes;

            List<PaymentMethodType> paymentMethods = new List<PaymentMethodType>();

            foreach (var type in types)
            {
                paymentMethods.Add(PaymentMethodTypes.Items[type]);
            }

            return paymentMethods;
        }

        /// <summary>
        /// Each of these per-product getters first sets the person as life covered and returns 0
        /// when the product refuses that person.
        /// </summary>
        public virtual int GetMinCeaseAge(IRiskProduct product, Person party)
        {
            if (product.TrySetLifeCovered(party.Id.ToString("B")))
            {
                return product.GetMinCeaseAge();
            }

            return 0;
        }

        /// <summary>
        /// Side effect: the product's cover term type is left set to the given style before the
        /// input term is read.
        /// </summary>
        public virtual int GetCoverTerm(IRiskProduct product, Person party, CoverStyle coverStyle)
        {
            if (product.TrySetLifeCovered(party.Id.ToString("B")))
            {
                product.CoverTermType = coverStyle.Id;
                return product.CoverInputTerm;
            }

            return 0;
        }

        public virtual int GetGuaranteedTerm(IRiskProduct product, Person party)
        {
            if (product.TrySetLifeCovered(party.Id.ToString("B")))
            {
                return product.GuaranteedTerm;
            }

            return 0;
        }

        /// <summary>
        /// A person one year below the minimum counts as reaching it when the entry date falls on
        /// their birthday. Example: minimum 18, age 17, entry date on the day and month of birth,
        /// so age becomes 18 and the result is true. DateOfBirth is read only in that case and must
        /// then have a value.
        /// </summary>
        public virtual bool AgressiveAndAgeProfiledAllowed(Person party, int personAge, int Min_AgeProfiled_Age)
        {
            int age = personAge;

            if (age == Min_AgeProfiled_Age - 1)
            {
                if (DateOfEntry.Day == party.DateOfBirth.Value.Day &&
                  DateOfEntry.Month == party.DateOfBirth.Value.Month)
                {
                    age++;
                }
            }
            return age >= Min_AgeProfiled_Age;
        }

        /// <summary>
        /// Both this and the aggressive variant pass the same age and minimum to the shared check.
        /// </summary>
        public virtual bool GetAgeProfiledAllowed(IRiskProduct product, Person party)
        {
            return AgressiveAndAgeProfiledAllowed(party, product.DelphiAgeNext, product.Min_AgeProfiled_Age);
        }

        public virtual bool GetAggressiveAgeProfiledAllowed(IRiskProduct product, Person party)
        {
            return AgressiveAndAgeProfiledAllowed(party, product.DelphiAgeNext, product.Min_AgeProfiled_Age);
        }

        /// <summary>
        /// Each of the GetAllowed... methods maps the product's allowed codes through a reference
        /// list, in the product's order; the record info and the person are not used.
        /// </summary>
        public virtual IList<PremiumIncrease> GetAllowedPremiumIncreases(IRiskProduct product, RecurringAgreementInfo info, Person party)
        {
            string[] types = product.AllowedAPITypes;

            List<PremiumIncrease> premiumIncreases = new List<PremiumIncrease>();

            foreach (var type in types)
            {
                premiumIncreases.Add(PremiumIncreases.Items[type]);
            }

            return premiumIncreases;
        }

        public virtual IList<WaitingPeriod> GetAllowedWaitingPeriods(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedWaitingPeriodTypes;

            List<WaitingPeriod> waitingPeriods = new List<WaitingPeriod>();

            foreach (var type in types)
            {
                waitingPeriods.Add(WaitingPeriods.Items[type]);
            }

            return waitingPeriods;
        }

        public virtual IList<CoverIncrease> GetAllowedCoverIncreases(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedSACITypes;

            List<CoverIncrease> coverIncreases = new List<CoverIncrease>();

            foreach (var type in types)
            {
                coverIncreases.Add(CoverIncreases.Items[type]);
            }

            return coverIncreases;
        }

        public virtual IList<CoverStyle> GetAllowedCoverStyles(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedCoverTermTypes;

            List<CoverStyle> coverStyles = new List<CoverStyle>();

            foreach (var type in types)
            {
                coverStyles.Add(CoverStyles.Items[type]);
            }

            return coverStyles;
        }

        /// <summary>
        /// Person is not used; the rating comes from the product as currently set up.
        /// </summary>
        public virtual bool GetValidIRPRating(IRiskProduct product, Person party)
        {
            return product.GetIsValidIRPRating();
        }

        /// <summary>
        /// The loading is cast from the product's value to decimal; 0 is returned when the person
        /// cannot be set as life covered.
        /// </summary>
        public virtual decimal GetHealthLoading(IRiskProduct product, Person party)
        {
            if (product.TrySetLifeCovered(party.Id.ToString("B")))
            {
                return (decimal)product.HealthLoading;
            }

            return 0;
        }

        public virtual decimal GetCoverLoading(IRiskProduct product, Person party)
        {
            if (product.TrySetLifeCovered(party.Id.ToString("B")))
            {
                return (decimal)product.CoverLoading;
            }

            return 0;
        }

        public virtual IList<ClaimPayment> GetAllowedClaimPayments(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedClaimPaymentTypes;

            List<ClaimPayment> paymentTypes = new List<ClaimPayment>();

            foreach (var type in types)
            {
                paymentTypes.Add(ClaimPayments.Items[type]);
            }

            return paymentTypes;
        }

        public virtual IList<Reason> GetAllowedReasonsForCover(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedReasonForCoverTypes;

            List<Reason> coverReasons = new List<Reason>();

            foreach (var type in types)
            {
                coverReasons.Add(ReasonsForCover.Items[type]);
            }

            return coverReasons;
        }

        /// <summary>
        /// Frequency codes are parsed as integers before lookup, so a non-numeric code throws
        /// FormatException.
        /// </summary>
        public virtual IList<Frequency> GetAllowedFrequencies(IRiskProduct product, Person party)
        {
            string[] types = product.AllowedFrequencyTypes;

            List<Frequency> frequencies = new List<Frequency>();

            foreach (var type in types)
            {
                frequencies.Add(Reference.Shared.Frequencies.GetItem(int.Parse(type)));
            }

            return frequencies;
        }

        /// <summary>
        /// Finds the link whose product Info matches the link info, adding a new link to the
        /// primary product when none exists.
        /// </summary>
        protected static ProductLink GetLinkedProduct(RiskProduct primaryProduct, ProductLinkInfo info)
        {
            ProductLink linkedProduct = primaryProduct.LinkedProducts.FirstOrDefault(linkedProd => linkedProd.Product.Info == info.ProductInfo);

            if (linkedProduct == null)
            {
                linkedProduct = primaryProduct.AddLinkedProduct(info);
            }

            return linkedProduct;
        }

        /// <summary>
        /// Finds or adds the linked product and makes the person its life covered. If the link has
        /// no RiskProduct, no wrapper, or the wrapper refuses the person, the link is removed again
        /// and null is returned, so a failed call leaves no new link behind. The primary product
        /// must be a RiskProduct inside a GreenlightContract.
        /// </summary>
        public static ProductLink TryGetLinkedProductLifeCovered(Product primaryProduct, ProductLinkInfo info, Person person)
        {
            var contract = primaryProduct.GetParent<GreenlightContract>();
            var primaryRiskProduct = primaryProduct as RiskProduct;

            bool orgValPrimary = contract.ShowInteropMessages;

            // The primary product takes on the contract's current message setting before the
            // linked product is fetched.
            primaryRiskProduct.ShowInteropMessages = orgValPrimary;

            var linkedProductLink = GetLinkedProduct(primaryRiskProduct, info);

            var linkedProduct = linkedProductLink.Product as RiskProduct;

            if (linkedProduct == null ||
                linkedProduct.Wrapper == null ||
                linkedProduct.Wrapper.TrySetLifeCovered(person.Id.ToString("B")) == false)
            {
                if (linkedProductLink != null)
                {
                    primaryProduct.LinkedProducts.Remove(linkedProductLink);
                }

                return null;
            }

            // The LifeCovered role is added only after the wrapper has accepted the person.
            linkedProduct.AddRole(RoleType.LifeCovered, "_Risk", person);

            return linkedProductLink;
        }

        /// <summary>
        /// Sets the cover amount to 0 and returns whatever amount the product then reports, leaving
        /// that amount on the product; 0 when the person cannot be set as life covered.
        /// </summary>
        public virtual decimal GetMinCoverAmount(IRiskProduct product, Person person)
        {
            if (product.TrySetLifeCovered(person.Id.ToString("B")))
            {
                product.CoverAmount = 0d;

                return (decimal)product.CoverAmount;
            }

            return 0;
        }
    }
}
