/*
 * Builds the share disposition for a buy-and-sell need. For each life covered with an included
 * lump sum product in a Greenlight contract, it splits that product's cover and premium among the
 * original contracting parties by their death cover percentage. A second pass reconciles each
 * item's per-party totals against the main party's figures by calling AdjustToTotal on the party
 * with the largest purchased share. A final pass adds each party's own share to its purchased
 * share.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core.Data;
using System;
using Unity;
using EvvaRex.SalesGear.Interop.Risk;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	public static class ShareDispositionStandard
	{
		public static IList<ShareDispositionItem> CreateShareDisposition(RiskNeed need, IUnityContainer iocContainer)
		{
			var items = new List<ShareDispositionItem>();

			//Make sure we have a buysell need only.
			BuySellNeed bsn = need as BuySellNeed;
			// Any other need type yields null rather than an empty list.
			if (bsn == null)
				return null;

			//Required cover per life covered and contracting party.
			foreach (RequiredCoverItem requiredCov in need.RequiredCoverMatrix)
			{
				foreach (LifeCoveredRecommendation lifeCoveredRec in requiredCov.LifeCoveredRecommendations)
				{
					RiskRecommendation rec = lifeCoveredRec.Recommendations.FirstOrDefault(rec1 => rec1.Info.RecommendationType == RecommendationType.Lumpsum);
					if (rec == null || rec.Agreement == null)
						continue;

					RiskProduct riskProd = rec.Agreement.GetParent<RiskProduct>();
					// Excluded or unparented products contribute no item.
					if (riskProd == null || !riskProd.Included)
						continue;

					GreenlightContract grcontract = riskProd.GetParent<GreenlightContract>();
					if (grcontract == null)
						continue;
					
					ShareDispositionItem shareDisposition = new ShareDispositionItem();
					shareDisposition.MainParty = lifeCoveredRec.LifeCovered;
					shareDisposition.MainPartyPremium = riskProd.Premium;
					shareDisposition.MainPartyCoverAmount = riskProd.CoverAmount;

					foreach (ContractingPartyItem contractingParty in requiredCov.ContractingPartyItems.Where(c => c.OriginalCP))
					{
						ShareDispositionPartyItem partyItem = new ShareDispositionPartyItem();
						partyItem.Party = contractingParty.Party;

						Participant part = need.Participants.FirstOrDefault(itm => itm.Party == contractingParty.Party);

						if (part != null && part.ReplaceCP && part.ReplacementCP != null)
						{
							partyItem.ReplacedParty = part.ReplacementCP;
						}

						partyItem.Interest = contractingParty.DeathCoverPercentage;
						// Example: cover of 1,000,000 at 33.33% gives 333,300.00. The premium
						// below is rounded to whole units instead, so a premium of 450 at 33.33%
						// gives 149.985, which rounds to 150.
						partyItem.NewCoverAmount = Math.Round((riskProd.CoverAmount * contractingParty.DeathCoverPercentage) / 100, 2);
						partyItem.Premium = Math.Round((contractingParty.DeathCoverPercentage / 100) * riskProd.Premium, 0);
						partyItem.PremiumFrequency = (decimal)riskProd.Wrapper.PremiumFrequency;

						Participant lifeCoveredPart = need.Participants.FirstOrDefault(itm => itm.Party == lifeCoveredRec.LifeCovered);
						// Without both participants, existing cover and shares cannot be looked
						// up, so these figures stay zero.
						if (lifeCoveredPart == null || part == null)
						{
							partyItem.ExistingCover = 0.0M;
							partyItem.SharePurchased = 0.0M;
							partyItem.AssociatesShare = 0.0M;
						}
						else
						{
							partyItem.ExistingCover = bsn.GetExistingCoverAmount(contractingParty.Party, lifeCoveredPart);
							// Example: a 50% death cover percentage on a life covered holding 40%
							// gives a purchased share of 20.00.
							partyItem.SharePurchased = Math.Round((contractingParty.DeathCoverPercentage * lifeCoveredPart.PercentageShare) / 100.0M, 2);
							partyItem.AssociatesShare = part.PercentageShare;
						}

						shareDisposition.Parties.Add(partyItem);
					}

					items.Add(shareDisposition);
				}
			}

			//If the shares of one item doesn't equal the pie of the coverage of insured party then determine.
			//which one has highest share proportion and adjust the share accodingly.
			foreach (ShareDispositionItem shareDisposition in items)
			{
				decimal totalShareP = 0;
				decimal totalPrem = 0;
				decimal totalCover = 0;

				decimal maxShare = 0;
				ShareDispositionPartyItem higestSharePartyPurchased = null;

				Participant mainP = need.Participants.FirstOrDefault(itm => itm.Party == shareDisposition.MainParty);
				// Items whose main party is no longer a participant keep their rounded figures
				// unadjusted.
				if (mainP == null)
					continue;

				decimal totalShareMainP = mainP.PercentageShare;

				foreach (ShareDispositionPartyItem partyItem in shareDisposition.Parties)
				{
					decimal tempShareP = partyItem.SharePurchased;
					// Strictly greater, so the first party wins a tie and an item whose shares are
					// all zero is skipped.
					if (tempShareP > maxShare)
					{
						maxShare = tempShareP;
						higestSharePartyPurchased = partyItem;
					}

					totalShareP += tempShareP;
					totalPrem += partyItem.Premium;
					totalCover += partyItem.NewCoverAmount;
				}

				if (higestSharePartyPurchased == null)
					continue;

				// Only this one party receives the correction; a null main premium or cover counts
				// as an expected total of zero.
				higestSharePartyPurchased.SharePurchased = ShareDispositionItem.AdjustToTotal(totalShareMainP, totalShareP, higestSharePartyPurchased.SharePurchased);
				higestSharePartyPurchased.Premium = ShareDispositionItem.AdjustToTotal(shareDisposition.MainPartyPremium ?? 0, totalPrem, higestSharePartyPurchased.Premium);
				higestSharePartyPurchased.NewCoverAmount = ShareDispositionItem.AdjustToTotal(shareDisposition.MainPartyCoverAmount ?? 0, totalCover, higestSharePartyPurchased.NewCoverAmount);
			}

			foreach (ShareDispositionItem shareDisposition in items)
			{
				foreach (ShareDispositionPartyItem partyItem in shareDisposition.Parties)
				{
					// Runs after adjustment so the sum uses the corrected SharePurchased. Example:
					// 20 purchased plus a 30 associate share gives 50, and a missing associate
					// share counts as zero.
					partyItem.ShareDisposition = partyItem.SharePurchased + (partyItem.AssociatesShare ?? 0.0M);
				}
			}

			return items;
		}
	}
}
