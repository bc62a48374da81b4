/*
 * Keeps a risk product's cover settings in step with an IRiskProduct wrapper object, which holds
 * the live values and does the calculating. Each property setter stores its value in a private
 * field and also writes it to the wrapper when one can be obtained; most getters read the wrapper.
 * The wrapper is created lazily and only once the parent contract is known. Values set before that
 * are pushed across in OnParentInitialized, guarded by the synchronization flag. Rule and State
 * methods set pass/fail and input visibility, and premium changes are reported through
 * PremiumChanged.
 */
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Risk.Properties;
using EvvaRex.SalesGear.Reference.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.SalesGear.Interop.Risk
{
    using Role = EvvaRex.SalesGear.Domain.Work.Roles.Role;

    /// <summary>
    /// The private fields below repeat the wrapper's values so they persist while no wrapper
    /// exists; OnParentInitialized copies them into a newly created wrapper.
    /// </summary>
    [Serializable, AllowParent]
    public class RiskProduct : Product
    {
        /// <summary>
        /// Per-instance cache of accelerator wrappers keyed by product code: a hit reselects the
        /// stored wrapper instead of asking the contract's wrapper for a new accelerator.
        /// </summary>
        private IDictionary<ProductCode, IRiskProduct> _accelerators = new Dictionary<ProductCode, IRiskProduct>();

        private IRiskProduct _wrapper;
        /// <summary>
        /// Null until OnParentInitialized runs, and the Wrapper getter creates nothing without it,
        /// so every property access before then works on the stored fields only.
        /// </summary>
        private GreenlightContract _parentContract;
        /// <summary>
        /// Set whenever a setter, Select or Deselect runs while no wrapper exists;
        /// OnParentInitialized clears it once it has pushed the stored fields into the wrapper.
        /// </summary>
        private bool _requireSynchronization;

        private string _adviceID;
        private decimal _CoverAmount;
        private CoverIncrease _CoverIncrease;
        private CoverStyle _CoverStyle;
        private int _GuaranteedTerm;
        private int _CoverInputTerm;
        private WaitingPeriod _WaitingPeriod;
        private ClaimPayment _ClaimPayment;
        private decimal _Premium;
        private Boolean _Tapered;
        private Reason _ReasonForCover;
        private Boolean _ConformingPolicy;
        private decimal _HealthLoading;
        private decimal _CoverLoading;
        private int _CeaseAgeInput;

        #region Products

        [Rule(new string[] { "CoverIncrease" })]
        public virtual void RuleSACICAPICombination(object sender, Rule e)
        {
            // Pass is the default, so the returns below leave the rule passing.
            e.Status = EvvaRex.SalesGear.Core.Status.Pass;

            if (this.Info.ProductCode.SellType == SellType.ACCELERATOR) { return; }

            // Example: with CoverIncrease of Level, Perc5 or CPI the rule passes whatever the
            // premium increase is. Any other value, including null, fails unless the recurring
            // agreement's PremiumIncrease is Level.
            var coverlist = new List<CoverIncrease>(new CoverIncrease[] { CoverIncreases.Level, CoverIncreases.Perc5, CoverIncreases.CPI });

            // Only the first agreement is looked at, and only when it is a RiskRecurringAgreement;
            // any other agreement type passes.
            var recAgreement = this.Agreements[0] as RiskRecurringAgreement;
            if (recAgreement != null && !coverlist.Contains(this.CoverIncrease)) {
                if (recAgreement.PremiumIncrease != PremiumIncreases.Level) {
                    e.Message = Resources.RuleSACICAPICombination;
                    e.Status = EvvaRex.SalesGear.Core.Status.Fail;
                }
            }
        }
        #endregion
            #region Products

        [CollectionRule("Roles", typeof(LifeCoveredRole), new string[] { "IndividualRating" })]
        public virtual void RuleValidIRPRating(object sender, Rule e)
        {
            // Both early returns leave e.Status untouched, so the rule only sets a result for a
            // product under a contract that is not one of the work item's proposed contracts.
            var contract = this.GetParent<Contract>();

            if (contract == null) { return; }

            var wi = this.GetParent<WorkItem>();

            var parentContract = wi.ProposedContracts.Where(ct => ct == contract).FirstOrDefault();

            if (parentContract != null) { return; }

            e.Status = EvvaRex.SalesGear.Core.Status.Pass;

            // From here the check applies to one specific non-accelerator product code; all other
            // products pass.
            if (this.Info.ProductCode.SellType == SellType.ACCELERATOR || this.Info.ProductCode.Id != "SA_LIFE_BIODB_STANDALONE") { return; }

            var ratings = new List<IndividualRating>(new IndividualRating[] {
                IndividualRatings.Rating3,
                IndividualRatings.Rating4
            });
            
            // Only the first life-covered role is checked. No such role, or one without a party,
            // passes; a rating other than Rating3 or Rating4 fails with the party's name in the
            // message.
            var lifeCoveredRole = Roles.FirstOrDefault(itm => itm.Info.Type == RoleType.LifeCovered) as LifeCoveredRole;
            if (lifeCoveredRole != null && lifeCoveredRole.Party != null && !ratings.Contains(lifeCoveredRole.IndividualRating)) {
                e.Message = string.Format(Properties.Resources.risk_RuleValidIRPRating, new object[] { lifeCoveredRole.Party.FullNameByFirstName });
                e.Status = EvvaRex.SalesGear.Core.Status.Fail; ;
            }
        }

        #endregion
        #region Products

        [State(new string[] { "CoverInputTerm" })]
        public virtual void StateCoverInputTerm(RiskProduct sender, PropertyState e)
        {
            // CoverStyle reads the wrapper when one exists. Example: a null style or one with Id
            // WholeLife hides the term input; any other style shows it as Normal.
            if (this.CoverStyle == null || this.CoverStyle.Id == "WholeLife") {
                e.State = State.Hidden;
                return;
            }
            else {
                e.State = State.Normal;
            }
        }
        #endregion
        #region Products

        [State(new string[] { "ClaimPayment" })]
        public virtual void StateClaimPayment(RiskProduct sender, PropertyState e)
        {
            e.State = this.Info.StateClaimPayment;
        }
        #endregion
        #region Products

        [State(new string[] { "WaitingPeriod" })]
        public virtual void StateWaitingPeriod(RiskProduct sender, PropertyState e)
        {
            e.State = this.Info.StateWaitingPeriod;
        }
        #endregion
        #region Products

        [State(new string[] { "ReasonForCover" })]
        public virtual void StateReasonForCover(RiskProduct sender, PropertyState e)
        {
            // A Normal state from the product info is turned into Hidden, while any other info
            // state is passed through. Example: Disabled stays Disabled, Normal becomes Hidden.
            e.State = this.Info.StateReasonForCover != State.Normal ? this.Info.StateReasonForCover : State.Hidden;
        }
        #endregion
        #region Products

        [State(new string[] { "ConformingPolicy" })]
        public virtual void StateConformingPolicy(RiskProduct sender, PropertyState e)
        {
            // Only a Keyperson reason uses the info state, again mapping Normal to Hidden; every
            // other reason, including null, disables the input.
            if (this.ReasonForCover == ReasonsForCover.Keyperson) {
                if (this.Info.StateConformingPolicy == State.Normal) {
                    e.State = State.Hidden;
                }
                else {
                    e.State = this.Info.StateConformingPolicy;
                }
            }
            else {
                e.State = State.Disabled;
            }
        }
        #endregion
        #region Products

        [State(new string[] { "CoverStyle" })]
        public virtual void StateCoverStyle(RiskProduct sender, PropertyState e)
        {
            e.State = this.Info.StateCoverStyle;
        }
        #endregion
        #region Products

        [State(new string[] { "Roles" })]
        public virtual void StateRoles(RiskProduct sender, PropertyState e)
        {
            // The roles input is hidden as soon as the product has at least one role.
            e.State = this.Roles.Count > 0 ? State.Hidden : State.Normal;
        }
        #endregion
        #region Products

        [State(new string[] { "GuaranteedTerm" })]
        public virtual void StateGuaranteedTerm(RiskProduct sender, PropertyState e)
        {
            e.State = this.Info.StateGuaranteedTerm;
        }
        #endregion

        public void EvaluatePremiumChange()
        {
            // The stored _Premium is not updated here, so each call raises the event again for as
            // long as the stored and wrapper premiums differ. The stored value is reported as the
            // previous premium.
            if (_Premium != (Decimal)Wrapper.Premium) {
                RaisePremiumChanged(_Premium);
            }
        }

        private bool TrySetLifeCovered(PartyCore party)
        {
            // The contract's message flag is switched off around the wrapper call and restored in
            // finally, so it is put back even when the call throws.
            bool initial = _parentContract.ShowInteropMessages;
            try
            {
                _parentContract.ShowInteropMessages = false;

                // The party's id is passed in the same "B" string form used for AdviceID.
                bool result = this.Wrapper.TrySetLifeCovered(party.Id.ToString("B"));

                return result;
            }
            finally
            {
                _parentContract.ShowInteropMessages = initial;
            }
        }

        #region Product Changed event

        public event EventHandler<DataChangeEventArgs<decimal>> PremiumChanged;

        private void RaisePremiumChanged(decimal prevPremium)
        {
            // Copying the delegate to a local first keeps the null check and the invocation on the
            // same handler list, even if a handler is removed in between.
            EventHandler<DataChangeEventArgs<decimal>> premiumChanged = PremiumChanged;
            // The new premium is read through the Premium getter, so it comes from the wrapper
            // when one exists.
            if (premiumChanged != null) { premiumChanged(this, new DataChangeEventArgs<decimal>(prevPremium, this.Premium)); }
        }
        #endregion

        [JsonIgnore]
        public virtual RiskProductInfo Info
        {
            get { return (RiskProductInfo)base.Info; }
        }

        public virtual string Calculate()
        {
            // Calculate reports success through its bool result; the event fires only then, with
            // the premium read before the call. The method always returns an empty string.
            decimal prevPremium = this.Premium;
            if (this.Wrapper.Calculate())
                RaisePremiumChanged(prevPremium);

            return string.Empty;
        }

        private bool _showInteropMessages;
        public virtual bool ShowInteropMessages
        {
            get { return _showInteropMessages; }
            set
            {
                // Reading Wrapper here may create the wrapper as a side effect, so the value
                // reaches a new wrapper at once.
                if (this.Wrapper != null)
                    this.Wrapper.ShowInteropMessages = value;

                _showInteropMessages = value;
                OnPropertyChanged("ShowInteropMessages");
            }
        }

        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            // The parent contract is stored before anything touches Wrapper, because the wrapper
            // can only be created once this field is set.
            _parentContract = GetParent<GreenlightContract>();

            if (_parentContract != null) { 
                ShowInteropMessages = _parentContract.ShowInteropMessages;
            }

            // Runs only if some setter, Select or Deselect found no wrapper earlier and one can
            // now be created. Clearing the flag first stops the setters' bookkeeping from being
            // treated as pending again.
            if (_requireSynchronization && this.Wrapper != null)
            {
                _requireSynchronization = false;

                Wrapper.Id = this._adviceID;

                // Numeric values change type on the way in: the cover amount becomes a double, and
                // the loadings and premium become floats.
                Wrapper.CoverAmount = (double)this._CoverAmount;
                Wrapper.SACIType = this._CoverIncrease == null ? null : this._CoverIncrease.Id;
                Wrapper.CoverTermType = this._CoverStyle == null ? null : this._CoverStyle.Id;
                Wrapper.GuaranteedTerm = this._GuaranteedTerm;
                Wrapper.CeaseAgeInput = this._CeaseAgeInput;
                Wrapper.CoverInputTerm = this._CoverInputTerm;
                Wrapper.WaitingPeriodType = this._WaitingPeriod == null ? null : this._WaitingPeriod.Id;
                Wrapper.BenefitClaimPaymentType = this._ClaimPayment == null ? null : this._ClaimPayment.Id;
                Wrapper.Tapered = this._Tapered;
                Wrapper.ReasonForCover = this._ReasonForCover == null ? null : this._ReasonForCover.Id;
                Wrapper.ConformingPolicy = this._ConformingPolicy;
                Wrapper.HealthLoading = (float)this._HealthLoading;
                Wrapper.CoverLoading = (float)this._CoverLoading;

                // The premium read here becomes the previous value in the event. The stored
                // premium is written last, after any deselect of an excluded product.
                decimal initial = this.Premium;
                if (!Included) {
                    this.Deselect();
                }

                Wrapper.Premium = (float)this._Premium;
                RaisePremiumChanged(initial);
            }
        }

        public override bool Select(bool forceSelect)
        {
            // With no wrapper, selection is deferred: the flag is set and true is returned without
            // changing Included.
            _requireSynchronization = Wrapper == null;

            if (!_requireSynchronization)
            {
                var lifeCoveredRole = Roles.Where(role => role.Info.Type == RoleType.LifeCovered).FirstOrDefault();

                if (lifeCoveredRole != null)
                {
                    // forceSelect asks the wrapper to take the life-covered party; otherwise the
                    // wrapper's current active state is used. Either way, Included is flipped to
                    // match the result. With no life-covered role, the method returns true and
                    // leaves Included as it is.
                    var result = forceSelect ? TrySetLifeCovered(lifeCoveredRole.Party) : Wrapper.IsActive();

                    if (Included != result) { Included = !Included; }

                    return result;
                }
            }

            return true;
        }

        public override bool Deselect()
        {
            // The result is the wrapper's active state after deselecting, not whether the call
            // succeeded; with no wrapper the call is deferred and false is returned.
            _requireSynchronization = Wrapper == null;

            if (!_requireSynchronization)
            {
                Wrapper.DeselectProduct();

                return Wrapper.IsActive();
            }

            return false;
        }

        /// <summary>
        /// The linked product is deselected in its wrapper before the base class removes the link.
        /// The cast assumes every linked product is a RiskProduct.
        /// </summary>
        public override void RemoveLinkedProduct(ProductLink linked)
        {
            ((RiskProduct)linked.Product).Deselect();
            base.RemoveLinkedProduct(linked);
        }

        public virtual string AdviceID
        {
            get { return _adviceID; }
            set { SetValue<string>(ref _adviceID, value); }
        }

        public virtual IRiskProduct Wrapper
        {
            get
            {
                // An AdviceID is always assigned before creation. It uses the braces-and-hyphens
                // "B" GUID form, and the wrapper's Id is set to it afterwards.
                if (_wrapper == null)
                {
                    if (String.IsNullOrEmpty(this.AdviceID))
                    {
                        this.AdviceID = System.Guid.NewGuid().ToString("B");
                    }

                    // Without a parent contract the wrapper stays null, and the next access tries
                    // again.
                    if (_parentContract != null)
                    {
                        if (Info.ProductCode.SellType == SellType.ACCELERATOR)
                        {
                            var parent = this.GetParent<RiskProduct>();
                            // This reads the parent's field, not its Wrapper property. An
                            // accelerator therefore gets a wrapper only after its parent product's
                            // wrapper has been created; until then it stays null.
                            if (parent._wrapper != null)
                            {
                                IRiskProduct result = null;

                                if (_accelerators.TryGetValue(Info.ProductCode, out result))
                                {
                                    _wrapper = result;
                                    _wrapper.SelectProduct();
                                }
                                else
                                {
                                    // New accelerators are created by the contract's wrapper from
                                    // this product code's back-end code, sell type and licence,
                                    // attached to the parent's wrapper, and cached.
                                    _wrapper = _parentContract.Wrapper.CreateAccelerator(
                                        Info.ProductCode.BackEndCode, Info.ProductCode.SellType.ToString(), Info.ProductCode.License.ToString(), 
                                        parent._wrapper);
                                    _accelerators.Add(Info.ProductCode, _wrapper);
                                }
                            }
                        }
                        else
                        {
                            // Non-accelerator products are requested from the contract with the
                            // first life-covered party if it is a Person, otherwise with null.
                            var lifeCovered = Roles.Where(role => role.Info.Type == RoleType.LifeCovered).FirstOrDefault();
                            var lifeCoveredPerson = lifeCovered == null ? null : lifeCovered.Party as Person;
                            _wrapper = _parentContract.GetProduct(this.AdviceID, Info, lifeCoveredPerson);
                        }
                    }

                    if (_wrapper != null) {
                        _wrapper.Id = this.AdviceID;
                    }
                }

                return _wrapper;
            }
        }

        /// <summary>
        /// Adviser Front Office Amount covered if the product value rule has been specified to depend 
        /// on the contributions, and not on the selected premium. 
        /// Amount refers to Benefit Amount
        /// Missing from the specification (Calculation.3.23)
        /// </summary>
        public virtual decimal CoverAmount
        {
            // Most getters read straight from the wrapper and do not check it for null. They
            // therefore need a wrapper, while the setters work without one; the getters of the
            // reference lists' values, which a JSON copy reads while it is being built, read the
            // stored field while there is none.
            get { return (decimal)this.Wrapper.CoverAmount; }
            // Every setter follows this pattern: store the field, try to get a wrapper (which may
            // create one), then write to the wrapper or mark the value for the later
            // synchronization.
            set {
                _CoverAmount = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.CoverAmount = (double)value;
                }

                OnPropertyChanged("CoverAmount");
            }
        }

        /// <summary>
        /// Adviser Front Office How much premium increases each year?
        /// 
        ///The Sum assured can increase annually as per the chosen option selected on Risk Basic, 
        ///The Option's being Level, CPI increase,5% increase.
        ///Missing from the specification (Calculation.3.24)
        /// </summary>
        public virtual CoverIncrease CoverIncrease
        {
            // An empty SACIType id maps to null; any other id is looked up in the CoverIncreases
            // list.
            get { return this.Wrapper == null ? _CoverIncrease : this.Wrapper.SACIType == null ? null : CoverIncreases.Items[this.Wrapper.SACIType]; }
            set {
                _CoverIncrease = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.SACIType = (value == null ? null : value.Id);
                }

                OnPropertyChanged("CoverIncrease");
            }
        }

        public override bool IsValid(bool includeLogged)
        {
            // The base check runs first, and the wrapper is only asked when it passes.
            return base.IsValid(includeLogged) && Wrapper.IsValid();
        }

        /// <summary>
        /// Adviser Front Office Which term of Cover does the client require, WL or Term
        /// </summary>
        public virtual CoverStyle CoverStyle
        {
            // Same mapping as CoverIncrease, using the wrapper's CoverTermType id.
            get { return this.Wrapper == null ? _CoverStyle : this.Wrapper.CoverTermType == null ? null : CoverStyles.Items[this.Wrapper.CoverTermType]; }
            set
            {
                _CoverStyle = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    if (value == null) {
                        _wrapper.CoverTermType = null;
                    }
                    else {
                        _wrapper.CoverTermType = value.Id;
                    }
                }

                OnPropertyChanged("CoverStyle");
            }
        }


        /// <summary>
        /// Adviser Front Office Term option for if the cover style is set to >>Term>>Rate>>Reviewable
        /// Missing from the specification (Calculation.3.22)
        /// </summary>
        public virtual int GuaranteedTerm
        {
            get { return this.Wrapper.GuaranteedTerm; }
            set {
                _GuaranteedTerm = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.GuaranteedTerm = value;
                }

                OnPropertyChanged("GuaranteedTerm");
            }
        }

        /// <summary>
        /// Adviser Front Office Input value for Term of Cover is only relevant in conjuction
        /// with the CoverStyle input not equal to Whole Life.
        /// </summary>
        public virtual int CoverInputTerm
        {
            get { return this.Wrapper.CoverInputTerm; }
            set {
                _CoverInputTerm = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.CoverInputTerm = value;
                }

                // The change is announced under the name CoverTerm, not CoverInputTerm.
                OnPropertyChanged("CoverTerm");
            }
        }

        /// <summary>
        /// Waiting period used in certain products that are dependent on the Sales disability method
        /// (From the Disability Liquidation Module)
        /// </summary>
        public virtual WaitingPeriod WaitingPeriod
        {
            get
            {
                var npd = WaitingPeriods.Na;

                // With a wrapper, its WaitingPeriodType id is used directly as the key into
                // WaitingPeriods.Items, without a null check.
                return this.Wrapper == null ? _WaitingPeriod : WaitingPeriods.Items[this.Wrapper.WaitingPeriodType];
            }
            set
            {
                _WaitingPeriod = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    // A null value is stored in the wrapper as an empty string rather than null.
                    _wrapper.WaitingPeriodType = value == null ? String.Empty : value.Id;
                }

                // The change is announced as WaitingPeriodType.
                OnPropertyChanged("WaitingPeriodType");
            }
        }

        /// <summary>
        /// Claim payment method used in certain products that are dependent on the Sales disability method
        /// (From the Disability Liquidation Module)
        /// </summary>
        public virtual ClaimPayment ClaimPayment
        {
            get
            {
                var npd = ClaimPayments.Na;

                // Same lookup as WaitingPeriod, keyed by the wrapper's BenefitClaimPaymentType.
                return this.Wrapper == null ? _ClaimPayment : ClaimPayments.Items[this.Wrapper.BenefitClaimPaymentType];
            }
            set
            {
                _ClaimPayment = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.BenefitClaimPaymentType = value == null ? String.Empty : value.Id;
                }

                // The change is announced as BenefitClaimPaymentType.
                OnPropertyChanged("BenefitClaimPaymentType");
            }
        }

        public virtual decimal Premium
        {
            get
            {
                // The premium getter falls back to the stored field when there is no wrapper, as the
                // reference values' getters do.
                if (this.Wrapper == null)
                    return this._Premium;

                // The wrapper keeps the premium as a float, with about seven significant digits.
                // Example: 123456.789 reads back as about 123456.8.
                return (decimal)Wrapper.Premium;
            }
            set
            {
                _Premium = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    // The previous premium is read from the wrapper before it is overwritten. The
                    // event is raised even when the new value equals the old one.
                    decimal prev = (decimal)Wrapper.Premium;
                    Wrapper.Premium = (float)value;
                    RaisePremiumChanged(prev);
                }

                OnPropertyChanged("Premium");
            }
        }

        public virtual Boolean Tapered
        {
            get { return this.Wrapper.Tapered; }
            set
            {
                _Tapered = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.Tapered = value;
                }

                OnPropertyChanged("Tapered");
            }
        }

        public virtual Reason ReasonForCover
        {
            get
            {
                var npd = ReasonsForCover.Na;

                // The wrapper's ReasonForCover id is the lookup key; setting null writes an empty
                // string.
                return this.Wrapper == null ? _ReasonForCover : ReasonsForCover.Items[this.Wrapper.ReasonForCover];
            }
            set
            {
                _ReasonForCover = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.ReasonForCover = value == null ? String.Empty : value.Id;
                }

                OnPropertyChanged("ReasonForCover");
            }
        }

        public virtual Boolean ConformingPolicy
        {
            get { return this.Wrapper.ConformingPolicy; }
            set
            {
                _ConformingPolicy = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.ConformingPolicy = value;
                }

                OnPropertyChanged("ConformingPolicy");
            }
        }

        public virtual decimal HealthLoading
        {
            // The loading passes through a float both ways, so the decimal read back can differ
            // slightly from the one set.
            get { return (decimal)Wrapper.HealthLoading; }
            set
            {
                _HealthLoading = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.HealthLoading = (float)value;
                }

                OnPropertyChanged("HealthLoading");
            }
        }

        public virtual decimal CoverLoading
        {
            get
            {
                // Same float round trip as HealthLoading.
                return (decimal)Wrapper.CoverLoading;
            }
            set
            {
                _CoverLoading = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.CoverLoading = (float)value;
                }

                OnPropertyChanged("CoverLoading");
            }
        }

        public virtual int CeaseAgeInput
        {
            // Getters such as this one read the wrapper directly.
            get { return this.Wrapper.CeaseAgeInput; }
            set
            {
                _CeaseAgeInput = value;
                _requireSynchronization = (Wrapper == null);
                if (!_requireSynchronization) {
                    _wrapper.CeaseAgeInput = value;
                }

                OnPropertyChanged("CeaseAgeInput");
            }
        }

        protected override void CloneProductValues(Product newProduct, 
            Action<Product, Product> OnProductCloned, bool cloneLinks)
        {
            // If the target is not a RiskProduct, nothing is copied, not even the base values.
            var product = newProduct as RiskProduct;

            if (product == null) { return; }

            base.CloneProductValues(product, OnProductCloned, cloneLinks);

            product.ApplyAdminFeeDiscounts = this.ApplyAdminFeeDiscounts;

            // Values are read through this product's getters, so they come from its wrapper when
            // one exists. They are written through the target's setters, which either reach its
            // wrapper or wait for its OnParentInitialized.
            product.ClaimPayment = this.ClaimPayment;
            product.ReasonForCover = this.ReasonForCover;
            product.CoverAmount = this.CoverAmount;
            product.CoverIncrease = this.CoverIncrease;
            product.CoverInputTerm = this.CoverInputTerm;
            product.CoverStyle = this.CoverStyle;
            product.GuaranteedTerm = this.GuaranteedTerm;
            product.ConformingPolicy = this.ConformingPolicy;
            product.Tapered = this.Tapered;
            product.WaitingPeriod = this.WaitingPeriod;
            product.CeaseAgeInput = this.CeaseAgeInput;
            product.HealthLoading = this.HealthLoading;
            product.CoverLoading = this.CoverLoading;
        }
    }
}
