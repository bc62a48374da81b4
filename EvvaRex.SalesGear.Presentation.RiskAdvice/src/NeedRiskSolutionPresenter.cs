/*
 * Turns a business risk need's recommendations into per-contract displays with premium totals. On
 * Activate, BuildContractData groups recommendations by their agreement's parent contract, giving
 * one NeedRiskContractData per distinct contract and one row per product with a life covered.
 * CreateContractControls then runs a NeedRiskContractPresenter for each contract, ordered by name.
 * Totals of standalone premiums are kept separately for yearly and monthly frequencies and are
 * recomputed whenever a subscribed product's premium changes, gated by AllowCalculateTotals.
 * Subclasses change which agreement is read and how contract views are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
    public partial class NeedRiskSolutionPresenter<TModel> : SubjectPresenter<INeedRiskSolutionView, TModel, BusinessRiskNeed>
        where TModel : BusinessRiskNeed
    {
        /// <summary>
        /// Filled by BuildContractData and later read by CalculateTotals and by subclasses, so
        /// BuildContractData must run before either of them.
        /// </summary>
        protected IList<NeedRiskContractData> contracts;

        public NeedRiskSolutionPresenter(INeedRiskSolutionView view)
            : base(view)
        {
            View.ShowSolutionMessages = new Action(ShowSolutionMessages);
            View.ReadOnly = true;
        }

        /// <summary>
        /// Returns true as soon as any recommendation's cover is not greater than the need, meaning
        /// equal or less; returns false when there is no subject or no recommendations. Every
        /// recommendation is cast to RiskRecommendation, so each must be one.
        /// </summary>
        public virtual bool ShowLimitationNote()
        {
            var value = false;
            if (Subject != null)
            {
                var subject = Subject;
                foreach (var rec in subject.Recommendations)
                {
                    if (((RiskRecommendation)rec).CoverComparedToNeed != Comparison.GreaterThan)
                    {
                        value = true;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Reads the proposed agreement by default; the what-if subclass reads the recommendation's
        /// current agreement instead.
        /// </summary>
        protected virtual Agreement GetAgreement(Recommendation recommendation)
        {
            return recommendation.ProposedAgreement;
        }

        protected decimal TotalAnnualPremium { get; set; }

        protected decimal TotalMonthlyPremium { get; set; }

        /// <summary>
        /// Defaults to false, so premium-change events are ignored until BuildContractData has
        /// finished its first pass.
        /// </summary>
        protected bool AllowCalculateTotals { get; set; }
        
       
        /// <summary>
        /// Clears the target list, then refills it with just those roles of type ContractingParty
        /// that are flagged OriginalCP.
        /// </summary>
        private void PopulateContractingParties(GreenlightContract contract, IList<ContractingPartyRole> contractingParties)
        {
            contractingParties.Clear();

            // fetch the ORIGINAL contracting parties from contract
            var cps = 
                from cpRole in contract.Roles 
                where cpRole.Info.Type == RoleType.ContractingParty 
                select cpRole as ContractingPartyRole;
        
            foreach(ContractingPartyRole cp in cps)
            {
                if(cp.OriginalCP)
                    contractingParties.Add(cp);
            }
        }

        /// <summary>
        /// Sorts recommendations by description, then by sequence. Each recommendation with a
        /// RiskRecurringAgreement joins the entry for its parent contract, and that entry is
        /// created the first time the contract appears. For example, recommendations on contracts
        /// A, A and B give two entries, with A holding up to two rows.
        /// </summary>
        protected IList<NeedRiskContractData> BuildContractData(BusinessRiskNeed need)
        {
            TotalAnnualPremium = 0;
            TotalMonthlyPremium = 0;
            View.ClearContractControls();
            contracts = new List<NeedRiskContractData>();
            // Gives each recommendation that reaches CreateProductItems the next display order (0,
            // 1, 2 …); recommendations skipped earlier do not use up a number.
            var count = 0;
            var recommendations = 
                from rec in need.Recommendations 
                orderby rec.Description, rec.Info.Sequence 
                select rec;

            foreach(var recommendation in recommendations)
            {
                RiskRecurringAgreement agreement = GetAgreement(recommendation) as RiskRecurringAgreement;
                if(agreement == null)
                    continue;
                var recommendedContract = agreement.GetParent<Contract>();
                var contract = contracts.FirstOrDefault(nct => nct.Contract == recommendedContract);
                if (contract == null)
                {
                    contract = new NeedRiskContractData();
                    contracts.Add(contract);
                    contract.Need = need;
                    contract.Contract = recommendedContract;
                    PopulateContractingParties(recommendedContract as GreenlightContract, contract.ContractingParties);
                }

                var product = agreement.GetParent<RiskProduct>();
                // The contract entry has already been created at this point, so a contract can
                // appear even when its agreement has no RiskProduct parent.
                if (product == null) 
                    continue;
                CreateProductItems(contract, agreement, product, recommendation, count ++);
                // Only standalone products add to the totals and subscribe to premium changes.
                if(product.Info.ProductCode.SellType == SellType.STANDALONE)
                {
                    AccumulateTotal(product);
                    product.PremiumChanged += product_PremiumChanged;
                }
            }

            View.TotalAnnualPremium = TotalAnnualPremium;
            View.TotalMonthlyPremium = TotalMonthlyPremium;
            // From here on, any premium change on a subscribed product triggers a full
            // recalculation.
            AllowCalculateTotals = true;

            return contracts;
        }

        /// <summary>
        /// Recomputes both totals from zero over all rows. Unlike BuildContractData, it counts only
        /// products that are both Included and standalone.
        /// </summary>
        protected void CalculateTotals()
        {
            TotalAnnualPremium = 0;
            TotalMonthlyPremium = 0;
            foreach (var contractData in contracts)
            {
                foreach(var item in contractData.ContractItems)
                {
                    var product = item.Product;
                    if (product.Included && product.Info.ProductCode.SellType == SellType.STANDALONE)
                    {
                        AccumulateTotal(product);
                    }
                }
            }
            View.TotalAnnualPremium = TotalAnnualPremium;
            View.TotalMonthlyPremium = TotalMonthlyPremium;
        }

        void product_PremiumChanged(object sender, DataChangeEventArgs<decimal> e)
        {
            // perform totals only when we're not modifying multiple product premiums
            // (i.e. when doing a calculate what-if)
            if(AllowCalculateTotals)
                CalculateTotals();
        }

        /// <summary>
        /// Adds the premium to the annual or monthly total according to the frequency of the
        /// product's first recurring agreement; any other frequency adds to neither. For example, a
        /// premium of 120 with Monthly frequency raises TotalMonthlyPremium by 120.
        /// </summary>
        private void AccumulateTotal(RiskProduct product)
        {
            // find the recurring agreement within the product
            var agreement = product.Agreements.FirstOrDefault(agr => agr is RiskRecurringAgreement) as RiskRecurringAgreement;

            // accumulate totals
            if (agreement.Frequency == Frequencies.Yearly) TotalAnnualPremium += product.Premium;
            if (agreement.Frequency == Frequencies.Monthly) TotalMonthlyPremium += product.Premium;
        }

        /// <summary>
        /// Adds a row only when the product has a LifeCovered role. The row's premium fills at most
        /// one of the annual and monthly columns, chosen by the agreement frequency, and the other
        /// column stays 0.
        /// </summary>
        private void CreateProductItems(NeedRiskContractData contractData, RiskRecurringAgreement agreement, RiskProduct product, Recommendation recommendation, int displayOrder)
        {
            var lifeCovered = product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.LifeCovered);
            if (lifeCovered != null)
            {
                var contractLifeCoveredData = new ContractLifeCoveredData();
                contractLifeCoveredData.WaitService = WaitingService;
                contractLifeCoveredData.Product = product;
                // Adds the available products in reverse order. The selected product is the last
                // one visited whose info, or whose link's info, matches the product, so a link
                // match visited later can replace an earlier direct match.
                foreach(var prd in recommendation.ProductsAvailable.Reverse())
                {
                    contractLifeCoveredData.ProductsAvailable.Add(prd);
                    if(prd.ProductInfo == product.Info)
                    {
                        contractLifeCoveredData.SelectedProduct = prd;
                        continue;
                    }
                    if(prd.ProductLinkInfo != null && prd.ProductLinkInfo.ProductInfo == product.Info)
                        contractLifeCoveredData.SelectedProduct = prd;
                }
                contractLifeCoveredData.LifeCovered = lifeCovered.Party;
                contractData.ContractItems.Add(contractLifeCoveredData);
                contractLifeCoveredData.Recommendation = recommendation;
                contractLifeCoveredData.AnnualPremium = 0;
                contractLifeCoveredData.MonthlyPremium = 0;
                if (agreement.Frequency == Frequencies.Monthly)
                {
                    contractLifeCoveredData.MonthlyPremium = product.Premium;
                }

                if (agreement.Frequency == Frequencies.Yearly)
                {
                    contractLifeCoveredData.AnnualPremium = product.Premium;
                }
                contractLifeCoveredData.DisplayOrder = displayOrder;
            }
        }

        /// <summary>
        /// Sizes each contract view as distinct lives covered plus item count; for example, two
        /// items for the same life give 1 + 2 = 3 rows.
        /// </summary>
        private void CreateContractControls(IList<NeedRiskContractData> contracts)
        {
            View.ClearContractControls();
            var orderedContracts = contracts.OrderBy(dataItem => dataItem.Contract.Name);
            foreach (var contract in orderedContracts)
            {
                var lifesCovered = from contractItm in contract.ContractItems select contractItm.LifeCovered;

                NeedRiskContractPresenter contractPresenter =  ApplicationController.Run<NeedRiskContractPresenter, NeedRiskContractData>(contract);
                AddContractView(contractPresenter, (lifesCovered.Distinct().Count()) + contract.ContractItems.Count);
            }
        }

        /// <summary>
        /// Passes true as the third argument here; the what-if subclass passes false.
        /// </summary>
        protected virtual void AddContractView(NeedRiskContractPresenter presenter, int numRows)
        {
            View.AddContractControl(presenter, numRows, true);
        }

        #region Overrides

        /// <summary>
        /// Data must be built before the controls are created. The final CalculateTotals call then
        /// replaces the build's totals with ones that honour Included.
        /// </summary>
        public override void Activate(TModel subject)
        {
            
            base.Activate(subject);

            var contracts = BuildContractData(subject);
            CreateContractControls(contracts);
            View.ShowLimitationNote = ShowLimitationNote();
            CalculateTotals();
        }
        #endregion
    }
}
