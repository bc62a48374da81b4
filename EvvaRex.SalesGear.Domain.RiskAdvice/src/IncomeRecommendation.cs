/*
 * Restricts and prepares the products offered for an income recommendation, which may only sit
 * under a Need. CanHaveProduct filters candidate products by whether the recommendation's life
 * covered qualifies under the contract. After the base class builds an agreement, Instantiate
 * raises an IndividualRating change on the product's first role once per product option.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Advice;
    using EvvaRex.SalesGear.Domain.Work.Advice.Info;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Interop.Risk;
    using System;
    using System.Collections.Generic;

    [AllowParent(typeof(Need))]
    public class IncomeRecommendation : RiskRecommendation
    {
        protected override bool CanHaveProduct(Contract forContract, RecommendationLinkInfo optionInfo)
        {
            RiskProductInfo productInfo = optionInfo.ProductInfo as RiskProductInfo;
            GreenlightContract contract = forContract as GreenlightContract;
            // A product link's product info takes precedence over the option's own when present.
            // Either one must be a RiskProductInfo, or the product is refused.
            if (optionInfo.ProductLinkInfo != null)
            {
                productInfo = optionInfo.ProductLinkInfo.ProductInfo as RiskProductInfo;
            }

            Person lifeCovered = LifeCovered;
            if (productInfo != null && lifeCovered != null)
            {
                // check if the life covered meets product requirements
                bool valid = contract.GetValidLifeCovered(productInfo, LifeCovered);
                return valid;
            }
            return false;
        }

        protected override Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, RecommendationLinkInfo optionInfo, Need need, int adviceContractId)
        {
            // The first time we need to re-evaluate individual ratings
            Agreement option = base.Instantiate(workItem, contractingParties, lifeCovered, optionInfo, need, adviceContractId);
            // ProductsAvailable records the option infos already handled, so the IndividualRating
            // change is raised only for the first agreement made from a given option. A null
            // agreement records nothing.
            if (option != null && !ProductsAvailable.Contains(optionInfo))
            {
                RiskProduct riskProduct = option.GetParent<RiskProduct>();
                riskProduct.Roles[0].OnPropertyChanged("IndividualRating");
                ProductsAvailable.Add(optionInfo);
            }
            return option;
        }
    }
}
