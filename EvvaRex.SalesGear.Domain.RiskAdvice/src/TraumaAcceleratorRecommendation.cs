/*
 * Builds the agreement for a trauma accelerator recommendation by creating one agreement for each
 * active allowed option through the per-option Instantiate. Only a product whose code matches the
 * accelerator product code is kept and initialised from the need. Every other product created on
 * the way is removed from its contract and deselected. The last matching agreement becomes this
 * recommendation's Agreement and is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;

using EvvaRex.SalesGear.Core;

using EvvaRex.SalesGear.Domain.Party;

using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent(typeof(Need))]
    public class TraumaAcceleratorRecommendation : AcceleratorRecommendation
    {
        #region Methods 

        public override Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, Need need, int adviceContractId)
        {
            Agreement result = null;

            // Cleared first so entries from earlier calls do not carry over into this run.
            ProductsAvailable.Clear();

            // Options are tried from last listed to first. When several match, result is
            // overwritten each time, so the agreement from the option listed earliest is the one
            // kept.
            foreach (RecommendationLinkInfo optionInfo in this.Info.AllowedOptions.Reverse().Where(rec => rec.Active))
            {
                var agreement = Instantiate(workItem, contractingParties, lifeCovered, optionInfo, need, adviceContractId);
                
                if (agreement != null)
                {
                    SelectedRecommendation selected = need.SelectedRecommendations.FirstOrDefault(sr => sr.Info.RecommendationType == RecommendationType.Accelerator);

                    ProductCode productCode = selected == null ? 
                        ProductCodes.SA_LIFE_BLSESI1_ACCELERATOR : ProductCodes.SA_LIFE_BLSESI1_ACCELERATOR;

                    var product = agreement.GetParent<RiskProduct>();

                    if (product.Info.ProductCode == productCode)
                    {
                        this.InitializeProduct(product, need);
                        result = agreement;
                    }
                    else
                    {
                        // A non-matching product is taken out of its contract and deselected so it
                        // does not stay in the contract alongside the chosen one.
                        var contract = product.GetParent<Contract>();
                        contract.Products.Remove(product);
                        product.Deselect();
                    }
                }
            }

            // If no option matched, the existing Agreement stays as it was and null is returned.
            if (result != null)
                this.Agreement = result;

            return result;
        }

        #endregion
    }
}
