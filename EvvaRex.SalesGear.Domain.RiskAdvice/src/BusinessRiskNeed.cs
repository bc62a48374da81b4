/*
 * Turns a business risk need into recommended products and contracts. CreateRecommendedSolution
 * walks the required cover matrix and instantiates the standard and alternative recommendations
 * first. For each one that succeeds it then instantiates the accelerators tied to it, the waivers,
 * and the waiver accelerators tied to it. Recommendations that cannot be instantiated are removed
 * and explained in a shared message, whose need header is written at most once per object.
 * Cloning, removal and calculation overrides treat accelerator products as links on a parent
 * product rather than as contract members. Two rules check conforming against term cover style and
 * check the cover and premium increase combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Core;
using RiskInterop = EvvaRex.SalesGear.Interop.Risk;
using Unity;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public class BusinessRiskNeed : RiskNeed
    {
        #region Fields

        /// <summary>
        /// Starts false and becomes true once the need header has been written, so the header
        /// appears at most once for this object. A null value suppresses the header entirely,
        /// because both header checks require a non-null value.
        /// </summary>
        private bool? _MessageHeader = false;
        private bool? _Conforming;

        #endregion

        #region Event Handlers

        #region State

        /// <summary>
        /// The reported conforming state always comes from the need's info, not from the current
        /// Conforming value.
        /// </summary>
        [State("Conforming")]
        public virtual void StateConforming(RiskNeed sender, PropertyState e)
        {
            e.State = Info.StateConforming;
        }

        #endregion
        #endregion

        #region Properties					

        public virtual bool? Conforming
        {
            get { return _Conforming; }
            set { SetValue(ref _Conforming, value); }
        }

        #endregion

        #region Methods

        #region Defaults

        public override void Defaults()
        {
            base.Defaults();
            // Conforming is seeded from the info's default only after the base defaults have run.
            this.Conforming = this.Info.DefaultConforming;
        }

        #endregion

        #region GetNotValidParticipantMessage

        protected virtual string GetNotValidParticipantMessage(LifeCoveredRecommendation lcItem)
        {
            // The base version names the participant type and the person. The loan-based need
            // overrides it to add the loan description.
            return string.Format(Properties.Resources.advice_NotValidParticipant, this.Info.ParticipantDescriptionSingular, lcItem.LifeCovered.FullNameByFirstName);
        }

        #endregion

        #region GetNotEligibleforMessage

        protected virtual string GetNotEligibleforMessage(LifeCoveredRecommendation lcItem, RiskRecommendation item)
        {
            return string.Format(Properties.Resources.advice_Eligible, lcItem.LifeCovered.FullName, item.Info.ShortDescription);
        }

        #endregion

        #region CloneProducts

        /// <summary>
        /// Accelerator recommendations are cloned as products linked to the product of their parent
        /// recommendation. Every other recommendation is cloned into targetContract. When reverse
        /// is set, each side swaps between the current and the proposed agreement.
        /// </summary>
        protected override void CloneProducts(Recommendation recommendation, Contract sourceContract, Contract targetContract, Action<Product, Product> OnProductCloned, bool reverse)
        {
            AcceleratorRecommendation rec = recommendation as AcceleratorRecommendation;
            // pSource comes from the current agreement when reversing and from the proposed one
            // otherwise. It is selected and calculated below even in the accelerator branch, where
            // the clone is made through pTarget instead.
            Product pSource = reverse ? recommendation.Agreement.GetParent<Product>() : recommendation.ProposedAgreement.GetParent<Product>();
            if (rec != null)
            {
                RiskInterop.RiskProduct pTarget = reverse ? rec.Agreement.GetParent<RiskInterop.RiskProduct>() : rec.ProposedAgreement.GetParent<RiskInterop.RiskProduct>();
                // The linked-to product is always read from the opposite side of the parent
                // recommendation to pTarget: the proposed agreement when reversing, the current
                // one otherwise.
                RiskInterop.RiskProduct pLinkedTo = reverse ? rec.ParentRecommendation.ProposedAgreement.GetParent<RiskInterop.RiskProduct>() : rec.ParentRecommendation.Agreement.GetParent<RiskInterop.RiskProduct>();
                pTarget.CloneLinkedProduct(pLinkedTo, OnProductCloned, false);
            }
            else
            {
                pSource.CloneProduct(targetContract, OnProductCloned, false);
            }
            // Selection and calculation run for both branches, and any calculation failure text is
            // added to Messages by CalcProduct.
            pSource.Select(true);

            CalcProduct(pSource);
        }

        #endregion

        #region RemoveRecommendedProduct

        /// <summary>
        /// Risk products are deselected before being detached. An accelerator's product is unlinked
        /// from the product that owns its ProductLink. Any other product is removed from
        /// fromContract only if it is actually in that contract's Products, so an absent product is
        /// a no-op.
        /// </summary>
        protected override void RemoveRecommendedProduct(Recommendation recommendation, Contract fromContract)
        {
            Product product = recommendation.Agreement.GetParent<Product>();
            AcceleratorRecommendation rec = recommendation as AcceleratorRecommendation;

            RiskInterop.RiskProduct riskProduct = product as RiskInterop.RiskProduct;
            if (riskProduct != null)
            {
                riskProduct.Deselect();
            }

            if (rec != null)
            {
                ProductLink link = product.GetParent<ProductLink>();
                Product productToRemoveFromTo = link.GetParent<Product>();
                productToRemoveFromTo.RemoveLinkedProduct(link);
            }
            else
            {
                if (fromContract.Products.IndexOf(product) >= 0)
                {
                    fromContract.Products.Remove(product);
                }
            }
        }

        #endregion

        #region RemoveProduct

        protected override void RemoveProduct(Product product, bool proposed)
        {
            base.RemoveProduct(product, proposed);

            // After the base removal, a Greenlight contract left with no products is disposed. The
            // product is then deselected and disposed if it is a risk product.
            var ctFrom = product.GetParent<RiskInterop.GreenlightContract>();
            if (ctFrom != null && ctFrom.Products.Count == 0)
                ((IDisposable)ctFrom).Dispose();

            RiskInterop.RiskProduct riskProduct = product as RiskInterop.RiskProduct;
            if (riskProduct != null)
            {
                riskProduct.Deselect();
                ((IDisposable)riskProduct).Dispose();
            }

        }

        #endregion

        #region CreateRecommendedSolution

        /// <summary>
        /// Returns true only when at least one standard or alternative recommendation was
        /// instantiated. In that case the contracts are cloned into the parent work item; otherwise
        /// the recommendations are reset.
        /// </summary>
        public override bool CreateRecommendedSolution()
        {
            base.CreateRecommendedSolution();

            CreateRequiredCoverMatrix();

            var parentWorkItem = this.GetParent<WorkItem>();
            StringBuilder message = new StringBuilder();
            int baseRecCount = 0;
            int adviceContractId = 0;

            foreach (var requiredCoverItem in this.RequiredCoverMatrix)
            {
                // adviceContractId is incremented once per required cover item, and only while
                // Standard() or Alternative() holds. With both true for three items, the items
                // receive ids 1, 2 and 3; if neither holds for the first item, it uses 0.
                if (Standard() || Alternative())
                {
                    adviceContractId = adviceContractId +  1;
                }
                foreach (var lcItem in requiredCoverItem.LifeCoveredRecommendations)
                {
                    // ToList takes a copy, so failed items can be removed from
                    // lcItem.Recommendations inside the loop. The items are instantiated from the
                    // last to the first.
                    var baseRecommendations = lcItem.Recommendations.Where(detail => detail.Info.RecommendationType == RecommendationType.Standard || detail.Info.RecommendationType == RecommendationType.Alternative).ToList();
                    for (int i = baseRecommendations.Count - 1; i >= 0; i--)
                    {
                        var primaryItem = baseRecommendations[i];
                        var agreement = primaryItem.Instantiate(parentWorkItem, requiredCoverItem.ContractingPartyItems, lcItem.LifeCovered, this, adviceContractId);
                        if (agreement == null)
                        {
                            if (!_MessageHeader.GetValueOrDefault() && _MessageHeader != null)
                            {
                                message.AppendLine(string.Format(Properties.Resources.advice_NeedHeader, this.Info.Description));
                                _MessageHeader = true;
                            }
                            message.AppendLine(GetNotValidParticipantMessage(lcItem));
                            // A base recommendation that cannot be instantiated is dropped from
                            // both the life-covered entry and the need. Its accelerators and
                            // waivers are not attempted for that item.
                            lcItem.Recommendations.Remove(primaryItem);
                            Recommendations.Remove(primaryItem);
                            continue;
                        }
                        ++baseRecCount;

                        //Create all the Accelerators linked to the selected baseRecomendation
                        var accelerators = lcItem.Recommendations.Where(detail => detail.Info.RecommendationType == RecommendationType.Accelerator && ((AcceleratorRecommendation)detail).ParentRecommendation != null && ((AcceleratorRecommendation)detail).ParentRecommendation == primaryItem).ToList();
                        // Only accelerators whose ParentRecommendation is this base item are
                        // instantiated. The cast in the filter runs only after the type check,
                        // because && short-circuits. Failures are removed and reported inside
                        // CreateAgreement, so the returned agreement is not inspected here.
                        for (int j = accelerators.Count - 1; j >= 0; j--)
                        {
                            var acceleratorItem = accelerators[j];
                            agreement = CreateAgreement(acceleratorItem, lcItem, parentWorkItem, requiredCoverItem.ContractingPartyItems, message, adviceContractId);
                        }

                        //Create the waiver recommendation
                        var waivers = lcItem.Recommendations.Where(detail => detail.Info.RecommendationType == RecommendationType.Waiver).ToList();
                        // Waivers are chosen without reference to primaryItem. Each successful
                        // base recommendation therefore triggers an attempt for every waiver still
                        // on the entry.
                        for (int j = waivers.Count - 1; j >= 0; j--)
                        {
                            var waiverItem = waivers[j];
                            agreement = CreateAgreement(waiverItem, lcItem, parentWorkItem, requiredCoverItem.ContractingPartyItems, message, adviceContractId);
                        }

                        //Create all the Waiver Accelerators linked to the selected baseRecomendation
                        var waiverAccelerators = lcItem.Recommendations.Where(detail => detail.Info.RecommendationType == RecommendationType.WaiverAccelerator && ((AcceleratorRecommendation)detail).ParentRecommendation != null && ((AcceleratorRecommendation)detail).ParentRecommendation == primaryItem).ToList();
                        // As with the accelerators, an item is instantiated only if it is a
                        // WaiverAccelerator whose parent is the current base recommendation.
                        for (int j = waiverAccelerators.Count - 1; j >= 0; j--)
                        {
                            var waiverAcceleratorItem = waiverAccelerators[j];
                            agreement = CreateAgreement(waiverAcceleratorItem, lcItem, parentWorkItem, requiredCoverItem.ContractingPartyItems, message, adviceContractId);
                        }
                    }
                }
            }

            // The text gathered in this pass replaces any earlier value of Messages.
            Messages = message.ToString();

            RecommendationCreated = baseRecCount > 0;
            if (RecommendationCreated)
            {
                CloneContracts(parentWorkItem);
            }
            else
                ResetRecommendations();

            return RecommendationCreated;
        }

        #endregion

        #region CreateAgreement for Accelerators and Waivers
        /// <summary>
        /// Instantiates an accelerator or waiver and returns its agreement, or null. On null, the
        /// item is removed from both the entry and the need, and a not-eligible line is added after
        /// the need header if the header has not yet been written.
        /// </summary>
        private Agreement CreateAgreement(RiskRecommendation item, LifeCoveredRecommendation lcItem, WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, StringBuilder message, int adviceContractId)
        {
            var agreement = item.Instantiate(workItem, contractingParties, lcItem.LifeCovered, this, adviceContractId);
            if (agreement == null)
            {
                lcItem.Recommendations.Remove(item);
                Recommendations.Remove(item);

                if (!_MessageHeader.GetValueOrDefault() && _MessageHeader != null)
                {
                    message.AppendLine(string.Format(Properties.Resources.advice_NeedHeader, this.Info.Description));
                    _MessageHeader = true;
                }

                message.AppendLine(GetNotEligibleforMessage(lcItem, item));
            }
            return agreement;
        }
        #endregion

        #region PreContractDefaults

        public override void PreContractDefaults(Contract contract)
        {
            base.PreContractDefaults(contract);
            var gcContract = contract as RiskInterop.GreenlightContract;

            // Interop messages stay off while the contract is defaulted and are switched back on
            // in PostContractDefaults. The contract must be a GreenlightContract, since the
            // as-cast result is used without a check.
            gcContract.ShowInteropMessages = false;
        }

        #endregion

        #region PostContractDefaults

        protected override void PostContractDefaults(Contract contract)
        {
            base.PostContractDefaults(contract);
            var gcContract = contract as RiskInterop.GreenlightContract;

            //Force the policy owner role to re-evaluate as it could have been updated
            var role = gcContract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.PolicyOwner);
            // Raising a Party change on the policy owner role makes anything bound to it re-read
            // the party after defaulting. The contract needs a PolicyOwner role, because the
            // FirstOrDefault result is used directly.
            role.OnPropertyChanged("Party");
            gcContract.ShowInteropMessages = true;
        }

        #endregion

        #region CalcProduct

        protected override void CalcProduct(Product product)
        {
            RiskInterop.RiskProduct riskProduct = product as RiskInterop.RiskProduct;
            if (riskProduct != null)
            {
                // An empty string from Calculate counts as success. Any other text is appended to
                // Messages under a line naming the product. Products that are not risk products
                // are not calculated at all.
                string calcMessage = riskProduct.Calculate();
                if (calcMessage != string.Empty)
                {
                    StringBuilder message = new StringBuilder(Messages);
                    message.AppendLine(string.Format("Could not calculate premiums for product: {0}", product.ToString()));
                    message.AppendLine(calcMessage);
                    Messages = message.ToString();
                }
            }
        }

        #endregion

        #region PerformCalcs

        protected override void PerformCalcs(Contract contract)
        {
            RiskInterop.GreenlightContract gcContract = contract as RiskInterop.GreenlightContract;
            if (gcContract != null)
            {
                // A false result from Calculate appends a line naming the contract to Messages.
                // Contracts that are not Greenlight contracts are skipped.
                bool success = gcContract.Calculate();
                if (!success)
                {
                    StringBuilder message = new StringBuilder(Messages);
                    message.AppendLine(string.Format("Could not calculate premiums for contract: {0}", contract.Description));
                    Messages = message.ToString();
                }
            }
        }
        #endregion

        #region Conforming Term
        /// <summary>
        /// Fails with the conforming-versus-term message only when the cover style is Term and
        /// Conforming is true. A null Conforming counts as false.
        /// </summary>
        public virtual void RuleConformingTerm(BusinessRiskNeed sender, Rule e)
        {
            e.Status = Status.Success;
            if (this.CoverStyle == RiskAdvice.Info.CoverStylePreferences.Term)
            {
                if (this.Conforming.GetValueOrDefault())
                {
                    e.Message = Properties.Resources.advice_ConformingVsTerm;
                    e.Status = Status.Failure;
                }
            }
        }
        #endregion

        #region Cover Increase and Premium Increase
        /// <summary>
        /// Fails only when the cover increase is outside Level, 5 percent and CPI while the premium
        /// increase is not Level. For example, a cover increase outside those three paired with a
        /// Level premium increase passes, and any of the three passes with any premium increase.
        /// </summary>
        [Rule("CoverIncrease", "PremiumIncrease")]
        public virtual void RuleNeedSaciCapiCombo(BusinessRiskNeed sender, Rule e)
        {
            e.Status = Status.Success;

            //Cover Increase options as per the preferences
            var coverIncreaseOpts = new List<Info.CoverIncreasePreference>(new Info.CoverIncreasePreference[] { RiskAdvice.Info.CoverIncreasePreferences.Level, RiskAdvice.Info.CoverIncreasePreferences.Percent5, RiskAdvice.Info.CoverIncreasePreferences.CPI });

            if (!coverIncreaseOpts.Contains(this.CoverIncrease) && this.PremiumIncrease != RiskAdvice.Info.PremiumIncreasePreferences.Level)
            {
                e.Message = Properties.Resources.advice_SACICAPICombination;
                e.Status = Status.Failure;
            }
        }
        #endregion

        #endregion
    }
}
