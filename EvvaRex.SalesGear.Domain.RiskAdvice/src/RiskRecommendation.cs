/*
 * Manages a life-cover recommendation and the risk product it places on a contract. FindContract
 * and InitializeProduct prepare the contract and copy RequiredCover, Term, preferences and the
 * covered person into the product. AgreementAssigned subscribes ProductChanged to the agreement
 * and its product, then replays the rationale properties so the parent Need records reasons
 * matching current values. ChangeRecommendation copies the old contract's Life contracting
 * parties, removes the old product and instantiates a replacement. RequiredCover is clamped
 * between zero and a cap that depends on whether this is a buy-and-sell recommendation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.RiskAdvice {
    [AllowParent(typeof(Need))]
    public class RiskRecommendation : Recommendation {
        // ReSharper disable InconsistentNaming
        private int _Term;
        /// <summary>
        /// Written only through RequiredCoverSetValue, so it always stays between 0 and the
        /// applicable cap.
        /// </summary>
        private decimal _RequiredCover;
        /// <summary>
        /// Set by InitializeProduct after comparing the product's cover amount with RequiredCover.
        /// </summary>
        private Comparison _CoverComparedToNeed;
        /// <summary>
        /// The setter keeps a PropertyChanged subscription on whichever Person is stored here.
        /// </summary>
        private Person _LifeCovered;
        // ReSharper restore InconsistentNaming

        [JsonIgnore]
        public virtual new RiskRecommendationInfo Info { get { return (RiskRecommendationInfo) base.Info; } }

        /// <summary>
        /// The base contract is cast to GreenlightContract, so any other contract type throws. The
        /// contract is expected to have a PolicyOwner role.
        /// </summary>
        protected override Contract FindContract(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, RecommendationLinkInfo optionInfo, Need need, int adviceContractId) {
            var contract = (GreenlightContract) base.FindContract(workItem, contractingParties, optionInfo, need, adviceContractId);

            // LoadParty
            var role = contract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.PolicyOwner);
            (role).OnPropertyChanged("Party");

            // Copies the advice date of entry only when one is set; otherwise the contract keeps
            // its own value.
            if (workItem.Advice.DateOfEntry != null) {
                contract.DateOfEntry = workItem.Advice.DateOfEntry.Value;
            }

            return contract;
        }

        /// <summary>
        /// The base call must run first so Agreement is set. Handlers go on both the agreement and
        /// its parent product because PremiumIncrease is read from the agreement and cover fields
        /// from the product. Replaying each rationale property then records reasons for the current
        /// values without waiting for a change.
        /// </summary>
        protected override void AgreementAssigned() {
            base.AgreementAssigned();

            ((INotifyPropertyChanged)Agreement).PropertyChanged += ProductChanged;
            ((INotifyPropertyChanged)Agreement.GetParent<Product>()).PropertyChanged += ProductChanged;

            foreach (var rationalProperty in RationaleProperties) {
                ProductChanged(this, new PropertyChangedEventArgs(rationalProperty));
            }
        }

        protected virtual IEnumerable<string> RationaleProperties { get { return new[] {
            "CoverIncrease", "GuaranteedTerm", "CoverStyle", "PremiumIncrease",
        };}}

        /// <summary>
        /// Each case passes the chosen reason followed by the full group of alternatives it belongs
        /// to. Other property names fall through and are ignored. The cast to
        /// RiskRecurringAgreement happens before the switch, so every call requires the agreement
        /// to be of that type.
        /// </summary>
        protected virtual void ProductChanged(object sender, PropertyChangedEventArgs e) {
            var need = GetParent<Need>();
            var recurringAgreement = (RiskRecurringAgreement) Agreement;
            var riskProduct = Agreement.GetParent<RiskProduct>();

            switch (e.PropertyName) {
                case "CoverIncrease":
                    // A null CoverIncrease counts as increasing; only an explicit Level selects
                    // the level reason.
                    need.CheckRationale(this, riskProduct.CoverIncrease != null && riskProduct.CoverIncrease == CoverIncreases.Level
                        ? RationaleReasons.CoverPatternLevel : RationaleReasons.CoverPatternIncreasing,
                        Agreement, RationaleReasons.CoverPatternLevel, RationaleReasons.CoverPatternIncreasing);
                    break;
                case "GuaranteedTerm":
                    // The same reason is used whatever the guaranteed term's value is.
                    need.CheckRationale(this, RationaleReasons.GuaranteedTerm, Agreement,
                        RationaleReasons.GuaranteedTerm, RationaleReasons.GuaranteedTerm);
                    break;
                case "CoverStyle":
                    // A null CoverStyle selects the term reason.
                    need.CheckRationale(this, riskProduct.CoverStyle != null && riskProduct.CoverStyle == CoverStyles.WholeLife
                        ? RationaleReasons.CoverStyleProductWholeLife : RationaleReasons.CoverStyleProductTerm, Agreement,
                        RationaleReasons.CoverStyleProductWholeLife, RationaleReasons.CoverStyleProductTerm);
                    break;
                case "PremiumIncrease":
                    // Level maps to the level reason and _5Perc to the increasing reason. Any
                    // other value, including null, maps to progressive.
                    if (recurringAgreement.PremiumIncrease != null && recurringAgreement.PremiumIncrease == PremiumIncreases.Level) {
                        need.CheckRationale(this, RationaleReasons.PremiumPatternLevel, Agreement,
                            RationaleReasons.PremiumPatternLevel, RationaleReasons.PremiumPatternIncreasing,
                            RationaleReasons.PremiumPatternProgressive);
                    }
                    else if (recurringAgreement.PremiumIncrease != null && recurringAgreement.PremiumIncrease == PremiumIncreases._5Perc) {
                        need.CheckRationale(this, RationaleReasons.PremiumPatternIncreasing, Agreement,
                            RationaleReasons.PremiumPatternLevel, RationaleReasons.PremiumPatternIncreasing,
                            RationaleReasons.PremiumPatternProgressive);
                    }
                    else {
                        need.CheckRationale(this, RationaleReasons.PremiumPatternProgressive, Agreement,
                            RationaleReasons.PremiumPatternLevel, RationaleReasons.PremiumPatternIncreasing,
                            RationaleReasons.PremiumPatternProgressive);
                    }
                    break;
            }
        }

        public virtual int Term { get { return _Term; } set { SetValue(ref _Term, value); } }
        /// <summary>
        /// Routed through the virtual clamp so subclasses can change the cap.
        /// </summary>
        public virtual decimal RequiredCover { get { return _RequiredCover; } set {
            RequiredCoverSetValue(ref _RequiredCover, value);
        }}
        public virtual Comparison CoverComparedToNeed { get { return _CoverComparedToNeed; } set { SetValue(ref _CoverComparedToNeed, value); } }

        /// <summary>
        /// Products that are not RiskProduct receive only base initialization. For risk products, a
        /// LifeCovered role for LifeCovered is added with the "_Risk" key.
        /// </summary>
        protected override void InitializeProduct(Product product, Need need) {
            base.InitializeProduct(product, need);

            var riskProduct = product as RiskProduct;
            var risk = need as RiskNeed;
            if (riskProduct == null)
                return;

            var role = riskProduct.AddRole(RoleType.LifeCovered, "_Risk", LifeCovered) as LifeCoveredRole;
            // When the need already has a recommendation, the need is treated as a RiskNeed.
            // Estate duty is copied from the participant whose party Id matches the role's party.
            if (need.RecommendationCreated) {
                foreach (var participant in risk.Participants) {
                    if (participant.Party.Id == role.Party.Id) {
                        role.LCEstateDuty = participant.EstateDuty;
                    }
                }
            }

            // Preferences are applied first, so RequiredCover and a positive Term are written
            // afterwards and take precedence for those two fields.
            Info.AssignPreferencesToProduct(need, riskProduct);

            riskProduct.CoverAmount = RequiredCover;
            // A Term of 0 or less leaves the product's CoverInputTerm unchanged.
            if (Term > 0)
                riskProduct.CoverInputTerm = Term;

            // CoverAmount was just set to RequiredCover, so the result is Full unless the
            // product's setter changed the value. For example, RequiredCover 500000 stored as
            // 400000 gives Shortfall; a larger stored amount gives FundingGap.
            if (riskProduct.CoverAmount > RequiredCover) 
                CoverComparedToNeed = Comparison.FundingGap;
            else if (riskProduct.CoverAmount < RequiredCover) 
                CoverComparedToNeed = Comparison.Shortfall;
            else 
                CoverComparedToNeed = Comparison.Full;
        }
        /// <summary>
        /// When the option has link info, the linked product's info replaces the option's own
        /// ProductInfo. The result is true only for a RiskProductInfo, a set LifeCovered, and a
        /// life the contract accepts as valid for that product.
        /// </summary>
        protected override bool CanHaveProduct(Contract forContract, RecommendationLinkInfo optionInfo) {
            var riskProductInfo = optionInfo.ProductInfo as RiskProductInfo;
            var contract = forContract as GreenlightContract;

            //** overloaded ProductLink ProductInfo ...
            if (optionInfo.ProductLinkInfo != null) {
                riskProductInfo = optionInfo.ProductLinkInfo.ProductInfo as RiskProductInfo;
            }

            var lifeCovered = LifeCovered;

            return riskProductInfo != null && lifeCovered != null && contract.GetValidLifeCovered(riskProductInfo, LifeCovered);
        }

        public virtual Person LifeCovered {
            get { return _LifeCovered; }
            // Unsubscribing from the previous person before storing the new one means only the
            // current person's changes trigger LifeCovered_Changed.
            set {
                if (_LifeCovered != null)
                    ((INotifyPropertyChanged)_LifeCovered).PropertyChanged -= LifeCovered_Changed;
                SetValue(ref _LifeCovered, value);
                if (_LifeCovered != null)
                    ((INotifyPropertyChanged)_LifeCovered).PropertyChanged += LifeCovered_Changed;
            }
        }

        /// <summary>
        /// A change on the covered person asks the parent Need to check for a reset, but only while
        /// AllowReset is true.
        /// </summary>
        private void LifeCovered_Changed(object sender, PropertyChangedEventArgs e) {
            if (_LifeCovered != null && AllowReset) {
                var need = GetParent<Need>();
                need.CheckReset();
            }
        }

        /// <summary>
        /// The flow is: run the base change, copy the old contract's Life contracting parties,
        /// remove the old product, then build a new agreement for toLink with the same contract's
        /// AdviceContractId.
        /// </summary>
        public override Agreement ChangeRecommendation(Agreement fromAgreement, RecommendationLinkInfo toLink) {

            base.ChangeRecommendation(fromAgreement, toLink);

            var from = fromAgreement.GetParent<RiskProduct>();
            var contract = from.GetParent<Contract>();

            // Only roles of type Life that are ContractingPartyRole instances are copied, as new
            // ContractingPartyItem objects.
            IEnumerable<Role> cpParties = from role in contract.Roles where role.Info.Type == RoleType.Life select role;

            // pick off cps and append to contractingParties, must be a copy
            IList<ContractingPartyItem> cps = new List<ContractingPartyItem>();
            foreach (var role in cpParties) {
                ContractingPartyRole cp = role as ContractingPartyRole;
                if (cp != null) {
                    ContractingPartyItem cpItem = new ContractingPartyItem();
                    cpItem.Party = cp.Party;
                    cpItem.DeathCoverPercentage = cp.DeathCoverPercentage;
                    cpItem.OriginalCP = cp.OriginalCP;

                    cps.Add(cpItem);
                }
            }

            var workItem = contract.GetParent<WorkItem>();
            var link = from.GetParent<ProductLink>();
            // A linked add-on is removed from its parent product. A primary product is deselected
            // and removed from the contract, with ToggleAdviceProductRecommendation set true only
            // around the removal.
            if (link != null) {
                var product = link.GetParent<Product>();
                product.RemoveLinkedProduct(link);
            } else {
                from.Deselect();
                from.ToggleAdviceProductRecommendation = true;
                contract.Products.Remove(from);
                from.ToggleAdviceProductRecommendation = false;
            }

            // The covered party is read from the removed product's roles and passed to
            // Instantiate. It is null when no LifeCovered role exists.
            var lifeCoveredRole = from.Roles.Where(role => role.Info.Type == RoleType.LifeCovered).FirstOrDefault() as LifeCoveredRole;
            var lifeCovered = (lifeCoveredRole == null) ? (PartyCore) null : lifeCoveredRole.Party;

            // Agreement becomes whatever Instantiate returns, which can be null, for example for
            // an inactive option in AcceleratorRecommendation.
            return Agreement = Instantiate(workItem, cps, lifeCovered, toLink, GetParent<Need>(), contract.AdviceContractId);
        }

        /// <summary>
        /// The cap is BuySellDeathMaxValueAllowed when the parent is a BuySellNeed and the type is
        /// BuySell; otherwise it is EntityCore.MaxValueAllowed. Negative values are then raised to
        /// 0, so -100 becomes 0 and 1200000000 under BuySell becomes 999999999.99.
        /// </summary>
        protected virtual void RequiredCoverSetValue(ref decimal value, decimal newValue) {
            BuySellNeed buySellNeed = GetParent<Need>() as BuySellNeed;
            // set cap for BuySell cap only
            if (buySellNeed != null && this.Info.RecommendationType == RecommendationType.BuySell) 
                newValue = Math.Min(newValue, BuySellDeathMaxValueAllowed);
            else
            newValue = Math.Min(newValue, EntityCore.MaxValueAllowed);

            newValue = Math.Max(newValue, 0);
            SetValue(ref value, newValue);
        }

        /// <summary>
        /// Nullable variant with the same caps. A null value stays null because comparisons with
        /// null are false; zero and negative values become 0.
        /// </summary>
        protected virtual void RequiredCoverSetValue(ref decimal? value, decimal? newValue) {
            BuySellNeed buySellNeed = GetParent<Need>() as BuySellNeed;
            // set cap for BuySell cap only
            if (buySellNeed != null && this.Info.RecommendationType == RecommendationType.BuySell) {
                if (newValue > BuySellDeathMaxValueAllowed)
                    newValue = BuySellDeathMaxValueAllowed;
            } else {
                if (newValue > EntityCore.MaxValueAllowed) {   
                    newValue = EntityCore.MaxValueAllowed;
                }
            }

            if (newValue <= 0) {
                newValue = 0;
            }

            SetValue(ref value, newValue);
        }

        /// <summary>
        /// Only GreenlightContract contracts receive a Life contracting-party role; for other
        /// contracts nothing is added. The role keeps the item's death cover percentage and
        /// PartyReplaced as ReplacedCP.
        /// </summary>
        protected override void AddContractingParty(Contract contract, ContractingPartyItem contractingParty) {
            if (contract is GreenlightContract) {
                var gc = contract as GreenlightContract;
                var cp = (ContractingPartyRole)gc.AddContractingPartyRole(RoleType.Life, contractingParty.Party, contractingParty.OriginalCP);
                cp.DeathCoverPercentage = contractingParty.DeathCoverPercentage;
                cp.ReplacedCP = contractingParty.PartyReplaced;
            }
        }

        /// <summary>
        /// As a static field, its value is shared by every instance.
        /// </summary>
        public static decimal BuySellDeathMaxValueAllowed = 999999999.99m; //This is only used in BuySell recommendations 
    }
}
