/*
 * Instantiates a future cover lump sum recommendation by trying each active allowed option from
 * last to first. It keeps only products whose code matches the expected standalone code. Matching
 * products are initialized and their agreement is kept, and the last match is returned and stored
 * as Agreement. Any other product created along the way is removed from its contract and
 * deselected.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	[AllowParent(typeof(Need))]
	public class FutureCoverRecommendation : LumpsumRecommendation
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
					SelectedRecommendation selRec = need.SelectedRecommendations.FirstOrDefault(sr => sr.Info.RecommendationType == RecommendationType.Income);

					// An Income selected recommendation on the same need switches the expected
					// code from FCD to FCC; without one, only the FCD standalone product is kept.
					ProductCode lumpSumCode = selRec == null ? ProductCodes.SA_LIFE_FCD_STANDALONE : ProductCodes.SA_LIFE_FCC_STANDALONE;

					RiskProduct newProduct = newAgree.GetParent<RiskProduct>();

					if (newProduct.Info.ProductCode == lumpSumCode)
					{
						InitializeProduct(newProduct, need);

						rtnAgreement = newAgree;
					}
					else
					{
						//Remove the lumpsum agreements that was not validated.
						Contract contract = newProduct.GetParent<Contract>();
						contract.Products.Remove(newProduct);
						newProduct.Deselect();
					}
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
