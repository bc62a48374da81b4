/*
 * Turns a disability accelerator need into an agreement by trying each active allowed option from
 * last to first. For every option that yields an agreement, the new product becomes the only
 * linked product of its parent risk product and is then initialized. The last agreement found
 * becomes the recommendation's Agreement and is returned, or null is returned if no option
 * succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Risk;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	[AllowParent(typeof(Need))]
	public class DisabilityAcceleratorRecommendation : AcceleratorRecommendation
	{
		public override Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties, PartyCore lifeCovered, Need need, int adviceContractId)
		{

			Agreement rtnAgreement = null;

			ProductsAvailable.Clear();
			//we need to search in reverse order to make sure productlinks are checked
			foreach (RecommendationLinkInfo option in Info.AllowedOptions.Reverse().Where(rec => rec.Active))
			{
				Agreement newAgree = Instantiate(workItem, contractingParties, lifeCovered, option, need, adviceContractId);

				if (newAgree != null)
				{
					// Overwritten on each success, so the option nearest the front of
					// AllowedOptions wins.
					rtnAgreement = newAgree;
					RiskProduct newProduct = rtnAgreement.GetParent<RiskProduct>();
					
					RiskProduct parentProduct = newProduct.GetParent<RiskProduct>();
					// Counting down keeps the remaining indices valid if RemoveLinkedProduct
					// shrinks LinkedProducts.
					for (int i = parentProduct.LinkedProducts.Count - 1; i >= 0; i--)
					{
						ProductLink productLink = parentProduct.LinkedProducts[i];
						if (productLink.Product != newProduct)
						{
							parentProduct.RemoveLinkedProduct(productLink);
						}
					}

					InitializeProduct(newProduct, need);
				}
			}

			if (rtnAgreement != null)
			{
				Agreement = rtnAgreement;
			}

			return rtnAgreement;
		}
	}
}
