/*
 * Models one advice need: it holds the recommendations made for it, the ones the user selected,
 * and the rationales attached to recommended agreements. It also moves recommended products
 * between a work item's existing Contracts and its ProposedContracts. CloneContracts copies each
 * recommendation's Agreement product into the proposed side, and ProductCloned links the copy back
 * as ProposedAgreement. ResetContracts runs the opposite way through ProposedProductCloned, and
 * ResetRecommendations deletes both copies. The two rules read the RecommendationCreated and
 * RationalesAccepted flags. Rationale changes clear RationalesAccepted, and Resetting is raised
 * for the duration of each reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using Unity;

namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    [AllowParent(Type = typeof (AdviceItem))]
    public class Need : Entity<Guid>
    {
        public enum NeedTypeNames
        {
            BuySellNeed,
            BusinessContingencyNeed, 
            KeyPersonNeed,
            BusinessOverheadsReplacerNeed
        }

        /// <summary>
        /// Set by CreateRecommendedSolution and cleared by Defaults and ResetRecommendations; both
        /// rules read it.
        /// </summary>
        private bool _recommendationCreated;
        private IEntityCollection<Recommendation> _recommendations;
        private IEntityCollection<SelectedRecommendation> _selectedRecommendations;
        private String _messages;
        private IEntityCollection<Rationale> _rationales;
        /// <summary>
        /// Cleared by each rationale add or removal in this class, so RuleRationalesAccepted
        /// reports an error again until the flag is set back to true.
        /// </summary>
        private bool _rationalesAccepted;

        #region Rules

        /// <summary>
        /// Succeeds as soon as a recommendation exists. Otherwise it warns, and the message format
        /// depends on whether the parent AdviceItem has a description.
        /// </summary>
        [Rule("RecommendationCreated")]
        public virtual void RuleRecommendationCreated(object sender, Rule e)
        {
            e.Status = Status.Success;
            if (RecommendationCreated)
            {
                return;
            }

            e.Title = Info.Description;
            e.Status = Status.Warning;

            AdviceItem sectionInfo = GetParent<AdviceItem>();

            if (string.IsNullOrEmpty(sectionInfo.Description))
            {
                // The empty-description format receives the need's description twice, once for
                // each placeholder it may use.
                e.Message = string.Format(Domain.Work.Properties.Resources.Advice_AllowRecommendWithDescription, 
                    Info.Description, Info.Description);
            }
            else
            {
                e.Message = string.Format(Domain.Work.Properties.Resources.Advice_AllowRecommend,
                    Info.Description);
            }
        }

        [Rule("RationalesAccepted"), Extra("RecommendationCreated")]
        public virtual void RuleRationalesAccepted(Need sender, Rule e)
        {
            // An error is raised only in the single state where a recommendation exists but its
            // rationales are not accepted; every other combination succeeds.
            if (RecommendationCreated && !RationalesAccepted)
            {
                e.Status = Status.Error;
                e.Title = Info.Description;
                e.Message = Domain.Work.Properties.Resources.Advice_CompleteRationales;
            }
            else
            {
                e.Status = Status.Success;
            }
        }
        #endregion

        #region Properties
        public virtual bool RecommendationCreated
        {
            get { return _recommendationCreated; }
            set { SetValue(ref _recommendationCreated, value); }
        }

        public virtual bool RationalesAccepted
        {
            get { return _rationalesAccepted; }
            set { SetValue(ref _rationalesAccepted, value); }
        }

        public virtual IEntityCollection<Recommendation> Recommendations
        {
            get { return GetValue(ref _recommendations); }
            set { SetValue(ref _recommendations, value); }
        }

        public virtual IEntityCollection<SelectedRecommendation> SelectedRecommendations
        {
            get { return GetValue(ref _selectedRecommendations); }
            set { SetValue(ref _selectedRecommendations, value); }
        }

        public virtual NeedInfo Info { get; set; }

        public virtual String Messages
        {
            get { return _messages; }
            set { SetValue(ref _messages, value); }
        }

        public virtual IEntityCollection<Rationale> Rationales
        {
            get { return GetValue(ref _rationales); }
            set { SetValue(ref _rationales, value); }
        }
        #endregion

        #region Rationales
        /// <summary>
        /// Builds an AgreementRationale for one recommended agreement and adds it to Rationales.
        /// </summary>
        public virtual Rationale AddRationale(Recommendation recommendation, Agreement agreement, RationaleInfo info)
        {
            var rationale = IocContainer.Resolve<AgreementRationale>();

            rationale.Info = info;
            // Defaults runs after Info is set and before Agreement and Party are filled in, so it
            // sees the info but not the agreement.
            rationale.Defaults();
            rationale.Agreement = agreement;
            // The party comes from the first role of the product that owns the agreement, so that
            // product needs at least one role.
            rationale.Party = agreement.GetParent<Product>().Roles[0].Party;
            Rationales.Add(rationale);

            // Grouping joins the contract name and the recommendation description; contract "C1"
            // and description "Cover" give "C1 - Cover", and an empty description leaves just
            // "C1".
            rationale.Grouping = agreement.GetParent<Contract>().Name;
            if (!string.IsNullOrEmpty(recommendation.Description))
                rationale.Grouping += " - " + recommendation.Description;

            RationalesAccepted = false;

            return rationale;
        }

        public virtual void RemoveRationales(Agreement agreement)
        {
            // Materialised with ToList so that removing from Rationales does not change the
            // sequence being looped over.
            var remove = Rationales.Where(rat => (rat is AgreementRationale) && (((AgreementRationale)rat).Agreement == agreement)).ToList();
            foreach (var rationale in remove)
            {
                Rationales.Remove(rationale);
            }

            RationalesAccepted = false;
        }
        #endregion

        #region Recommendations
        /// <summary>
        /// Pre-selects every allowed recommendation that is required or included by default. It
        /// then clears RecommendationCreated and also raises its change notification directly.
        /// </summary>
        public virtual void Defaults()
        {
            foreach (var recommendation in Info.AllowedRecommendations.Where(rec => ((rec.Required) || (rec.DefaultIncluded))))
            {
                AddSelectedRecommendation(recommendation);
            }

            RecommendationCreated = false;
            OnPropertyChanged("RecommendationCreated");
        }

        public virtual SelectedRecommendation AddSelectedRecommendation(RecommendationInfo info)
        {
            var recommendation = IocContainer.Resolve<SelectedRecommendation>();
            recommendation.Info = info;
            SelectedRecommendations.Add(recommendation);
            return recommendation;
        }

        public virtual void RemoveSelectedRecommendation(RecommendationInfo info)
        {
            // Removes every selection that shares this info, not just the first, working from the
            // end of the materialised list.
            var selected = SelectedRecommendations.Where(rec => rec.Info == info).ToList();
            for (int i = selected.Count - 1; i >= 0; i--)
            {
                var remove = selected[i];
                SelectedRecommendations.Remove(remove);
            }
        }

        public virtual Recommendation AddRecommendation(RecommendationInfo info)
        {
            // Resolved from the container under the name held in info.Type, so the concrete
            // Recommendation type depends on how that name is registered.
            var recommendation = IocContainer.Resolve<Recommendation>(info.Type);
            recommendation.Info = info;
            recommendation.Defaults();
            Recommendations.Add(recommendation);
            return recommendation;
        }

        public virtual void RemoveRecommendation(RecommendationInfo info)
        {
            var selected = Recommendations.Where(rec => rec.Info == info).ToList();
            foreach (var recommendation in selected)
            {
                Recommendations.Remove(recommendation);
            }
        }

        /// <summary>
        /// Base answer for needs that define no standard or alternative solution.
        /// </summary>
        public virtual bool Standard()
        {
            return false;
        }

        public virtual bool Alternative()
        {
            return false;
        }

        public virtual bool CreateRecommendedSolution()
        {
            // Assigns the flag and returns the assigned value, so the result is always true.
            return RecommendationCreated = true;
        }
        #endregion

        #region Reset
        // Need to override on sub classes
        public virtual void ResetRecommendation()
        {
        }

        protected virtual void PerformCalcs(Contract contract)
        {
        }

        protected virtual void CalcProduct(Product product)
        {
        }

        public virtual void PreContractDefaults(Contract contract)
        {            
        }
        
        // Need to override on sub classes
        protected virtual void PostContractDefaults(Contract contract)
        {
        }

        /// <summary>
        /// Two contracts count as the same when they hold the same set of (role type, party) pairs
        /// and the same number of roles. Roles {(Owner,P1),(Insured,P2)} match the same pairs in
        /// any order. A contract with (Owner,P1) twice does not match {(Owner,P1),(Insured,P2)},
        /// because Intersect yields distinct pairs: 1 against a count of 2. Two contracts without
        /// roles match, and the first match wins.
        /// </summary>
        protected virtual Contract FindContract(IEnumerable<Contract> contracts, Contract contractToFind)
        {
            foreach (var contract in contracts)
            {
                // if roles match (same role type and party), then assume same contract
                var rolesFromSourceContract = contract.Roles.Select(role => new { role.Info.Type, role.Party });

                var rolesFromContractToFind = contractToFind.Roles.Select(role => new { role.Info.Type, role.Party });

                if (rolesFromSourceContract.Count() == rolesFromContractToFind.Count() && rolesFromSourceContract.Intersect(rolesFromContractToFind).Count() == rolesFromContractToFind.Count())
                {
                    return contract;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies each recommendation's existing-side product into the work item's proposed
        /// contracts, reusing a matching proposed contract or cloning a new one.
        /// </summary>
        public virtual void CloneContracts(Domain.Work.WorkItems.WorkItem workItem)
        {
            IList<Contract> contractsCloned = new List<Contract>();

            foreach (var recommendation in Recommendations)
            {
                // Recommendations with no existing agreement have nothing to copy.
                if (recommendation.Agreement == null)
                    continue;
                Contract sourceContract = recommendation.Agreement.GetParent<Contract>();
                Contract targetContract = null;

                // Check if there is already a target contract that can be used for this product
                targetContract = FindContract(workItem.ProposedContracts, sourceContract);

                // If we didn't locate an existing contract, create a new one and add it to the
                // targetContracts list
                targetContract = targetContract ?? sourceContract.CloneContract(workItem.ProposedContracts, ProductCloned, false);

                // This collects target contracts, as in ResetContracts, so PostContractDefaults
                // below runs on the proposed contracts.
                if (!contractsCloned.Contains(targetContract))
                    contractsCloned.Add(targetContract);

                // reverse is true here, so the product copied is the one owning
                // recommendation.Agreement, and ProductCloned records the copy as
                // ProposedAgreement.
                CloneProducts(recommendation, sourceContract, targetContract, ProductCloned, true);
            }
            // Runs once per distinct target contract, after all of its products have been copied
            // in.
            foreach (var targetContract in contractsCloned)
                PostContractDefaults(targetContract);
        }

        /// <summary>
        /// reverse selects the source side: the Agreement product when true, the ProposedAgreement
        /// product when false. The callback is handed on to CloneProduct. CalcProduct then runs on
        /// the source product.
        /// </summary>
        protected virtual void CloneProducts(Recommendation recommendation, Contract sourceContract, Contract targetContract,
            Action<Product, Product> OnProductCloned, bool reverse)
        {
            Product product = reverse ? recommendation.Agreement.GetParent<Product>() : recommendation.ProposedAgreement.GetParent<Product>();
            product.CloneProduct(targetContract, OnProductCloned, false);
            CalcProduct(product);
        }

        private Recommendation GetProposedRecommendation(Product sourceProduct)
        {
            // The first recurring agreement on the product identifies the recommendation. If there
            // is none, the lookup compares against null.
            Agreement sourceAgreement = sourceProduct.Agreements.Where(agr => (agr is RecurringAgreement)).FirstOrDefault();
            IEnumerable<Recommendation> recommendations =
                Recommendations.Where(rec => rec.ProposedAgreement == sourceAgreement);
            Recommendation recommendation = recommendations.FirstOrDefault();
            return recommendation;
        }

        private Recommendation GetRecommendation(Product sourceProduct)
        {
            Agreement sourceAgreement = sourceProduct.Agreements.Where(agr => (agr is RecurringAgreement)).FirstOrDefault();
            IEnumerable<Recommendation> recommendations =
                Recommendations.Where(rec => rec.Agreement == sourceAgreement);
            Recommendation recommendation = recommendations.FirstOrDefault();
            return recommendation;
        }

        /// <summary>
        /// Links the copy made on the proposed side to the recommendation that owns the source
        /// product's recurring agreement, then recalculates the copy.
        /// </summary>
        private void ProductCloned(Product sourceProduct, Product targetProduct)
        {
            Agreement agreement = targetProduct.Agreements.Where(agr => (agr is RecurringAgreement)).FirstOrDefault();
            Recommendation recommendation = GetRecommendation(sourceProduct);
            recommendation.ProposedAgreement = agreement;
            CalcProduct(targetProduct);
        }

        /// <summary>
        /// Mirror of ProductCloned for ResetContracts: the recommendation found through its
        /// ProposedAgreement gets the copy's recurring agreement as its Agreement.
        /// </summary>
        private void ProposedProductCloned(Product sourceProduct, Product targetProduct)
        {
            Agreement agreement = targetProduct.Agreements.Where(agr => (agr is RecurringAgreement)).FirstOrDefault();
            Recommendation recommendation = GetProposedRecommendation(sourceProduct);
            recommendation.Agreement = agreement;
            CalcProduct(targetProduct);
        }

        private bool _Resetting;
       
        /// <summary>
        /// Stays true while ResetContracts or ResetRecommendations runs. Unlike the other setters,
        /// this one assigns the field directly and always raises the notification.
        /// </summary>
        public virtual bool Resetting
        {
            get { return _Resetting; }
            set
            {
                _Resetting = value;
                OnPropertyChanged("Resetting");
            }
        }

        /// <summary>
        /// Copies each proposed product back into the work item's existing contracts and calls
        /// stepAction once per progress percentage point.
        /// </summary>
        public virtual void ResetContracts(Action stepAction)
        {
            // The extra three steps are shares left for the work after the loop. With 2
            // recommendations, totalSteps is 5, and the loop reaches 20% and then 40%, giving 19 +
            // 20 calls. Two single calls follow the loop, for 41 in total. With no
            // recommendations, only those two calls happen.
            var totalSteps = Recommendations.Count + 3;
            var currentStep = 1;
            var progress = 1;

            Resetting = true;

            var workItem = GetParent<Work.WorkItems.WorkItem>();

            IList<Contract> contractsCloned = new List<Contract>();

            foreach (var recommendation in Recommendations)
            {
                var percentage = currentStep++ * 100 / totalSteps;
                while (progress < percentage)
                {
                    progress++;
                    stepAction.Invoke();
                }

                Contract sourceContract = recommendation.ProposedAgreement.GetParent<Contract>();
                Contract targetContract = null;

                // Check if there is already a target contract that can be used for this product
                targetContract = FindContract(workItem.Contracts, sourceContract);

                // If we didn't locate an existing contract, create a new one and add it to the
                // ExistingContracts list
                targetContract = targetContract ?? sourceContract.CloneContract(workItem.Contracts, ProposedProductCloned, false);

                if (!contractsCloned.Contains(targetContract))
                    contractsCloned.Add(targetContract);

                // The existing agreement's rationales and product are removed before the proposed
                // product is copied in, so the contract does not keep the old product alongside
                // the new one.
                RemoveRationales(recommendation.Agreement);
                RemoveRecommendedProduct(recommendation, targetContract);

                CloneProducts(recommendation, sourceContract, targetContract, ProposedProductCloned, false);
            }
            stepAction.Invoke();

            foreach (var targetContract in contractsCloned)
                PostContractDefaults(targetContract);

            stepAction.Invoke();

            Resetting = false;
        }

        /// <summary>
        /// Detaches a product either from the product linking it or from its contract. A contract
        /// left with no products is then dropped from the proposed or existing list, chosen by the
        /// proposed flag.
        /// </summary>
        protected virtual void RemoveProduct(Product product, bool proposed)
        {
            var contract = product.GetParent<Contract>();
            var workItem = contract.GetParent<Domain.Work.WorkItems.WorkItem>();
            var link = product.GetParent<ProductLink>();
            if (link != null) // Remove link from product
            {
                var parentProduct = link.GetParent<Product>();
                parentProduct.RemoveLinkedProduct(link);
            }
            else // remove product from contract
                contract.Products.Remove(product);
            // The empty check runs after either kind of removal, including an unlink.
            if (contract.Products.Count == 0)
                if (proposed)
                    workItem.ProposedContracts.Remove(contract);
                else 
                    workItem.Contracts.Remove(contract);
        }

        /// <summary>
        /// Deletes both copies of every recommended product, then clears recommendations,
        /// rationales and the created flag.
        /// </summary>
        public virtual void ResetRecommendations()
        {
            Resetting = true;

            var contracts = new List<Contract>();

            //Remove reccomended agreements
            foreach (var recommendation in Recommendations)
            {
                if (recommendation.Agreement == null)
                    continue;

                Product product = recommendation.Agreement.GetParent<Product>();
                Contract contract = product.GetParent<Contract>();
                if (!contracts.Contains(contract))
                    contracts.Add(contract);

                RemoveProduct(product, false);

                // Removes the proposed-side copy through ProposedAgreement, dropping its contract
                // from ProposedContracts if it becomes empty.
                product = recommendation.ProposedAgreement.GetParent<Product>();
                RemoveProduct(product, true);
            }
            
            Recommendations.Clear();
            Rationales.Clear();

            RecommendationCreated = false;

            Resetting = false;
        }

        public virtual bool CheckReset()
        {
            return false;
        }

        public virtual void UpdateProperitesAfterReset()
        {
        }

        /// <summary>
        /// Removes the recommendation's existing product from the given contract, but only when the
        /// contract actually holds it.
        /// </summary>
        protected virtual void RemoveRecommendedProduct(Recommendation recommendation, Contract fromContract)
        {
            Product product = recommendation.Agreement.GetParent<Product>();
            if (!Equals(fromContract.Products.IndexOf(product), -1))
                fromContract.Products.Remove(product);
        }


        #endregion

        #region Standard helpers
        /// <summary>
        /// Keeps exactly the rationale for one reason on an agreement. If the agreement's product
        /// is excluded, all of that agreement's rationales are removed and null is returned.
        /// Otherwise the rationales whose reasons appear in remove are dropped, the requested
        /// reason is kept, and its rationale is returned or created. Example: with reason A, remove
        /// [A,B] and existing A and B rationales, B is dropped and A is returned.
        /// </summary>
        public virtual Rationale CheckRationale(Recommendation recommendation, RationaleReason reason, Agreement agreement, params RationaleReason[] remove)
        {
            var product = agreement.GetParent<Product>();
            var agreements = Rationales.OfType<AgreementRationale>().Where(rat => rat.Agreement == agreement);
            if ((product != null) && (!product.Included))
            {
                // agreements is a lazy query that shrinks as items are removed. Walking from the
                // last index down keeps each ElementAt(i) in range.
                for (int i = agreements.Count() - 1; i >= 0; i--)
                {
                    var remove2 = agreements.ElementAt(i);
                    Rationales.Remove(remove2);
                }
                return null;
            }

            var rationale = agreements.FirstOrDefault(rat => rat.Info.Reason == reason);
            var list = agreements.Where(rat => (remove.Contains(rat.Info.Reason)) && (rat.Info.Reason != reason)).ToList();
            foreach (var removal in list)
            {
                Rationales.Remove(removal);
            }
            // If no allowed rationale carries the reason, AddRationale receives null info.
            return rationale ?? AddRationale(recommendation, agreement, Info.AllowedRationales.FirstOrDefault(ri => ri.Reason == reason));
        }

        public virtual void SaveAdviceRoleDetails()
        {
            // Hands this need to every advice role on the parent work item, so each role can save
            // the properties that affect its quote.
            var workItem = GetParent<Domain.Work.WorkItems.WorkItem>();
            foreach (var role in workItem.Advice.Roles)
            {
                role.SavePropertiesAffectingQuote(this);
            }
        }
        #endregion

        public virtual string NoRecommendationsCreatedText()
        {
            return Domain.Work.Properties.Resources.advice_NoRecommendationsCreated;
        }

        /// <summary>
        /// Shows the need's description once Info is set, and otherwise falls back to the base
        /// text.
        /// </summary>
        public override string ToString()
        {
            if (Info == null)
                return base.ToString();

            return Info.Description;
        }
    }
}
