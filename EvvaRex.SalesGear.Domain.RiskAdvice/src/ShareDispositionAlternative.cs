/*
 * Builds, for a buy-and-sell risk need, a table showing who buys what share of each covered life's
 * interest. CreateShareDisposition walks each required-cover row and keeps rows with at least one
 * included solution product. For each kept row it emits one ShareDispositionItem per contracting
 * party, each holding one ShareDispositionPartyItem per covered life. Each party item's purchased
 * share comes from CalcSharePurchased, which either splits the covered life's share equally or
 * weighs it by cover amounts across the whole matrix. A final pass shifts the largest purchased
 * share through ShareDispositionItem.AdjustToTotal so that all purchases total 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Interop.Risk;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public static class ShareDispositionAlternative
    {
        /// <summary>
        /// Returns null when the need is not a BuySellNeed, and otherwise a list that may be empty.
        /// </summary>
        public static IList<ShareDispositionItem> CreateShareDisposition(RiskNeed need, IUnityContainer iocContainer)
        {
            List<ShareDispositionItem> shareDisposition = new List<ShareDispositionItem>();
            BuySellNeed buySellNeed = need as BuySellNeed;

            if (buySellNeed == null) return null;
            
            foreach (RequiredCoverItem requiredCover in need.RequiredCoverMatrix)
            {
                // Counts the covered lives in this row whose first Solution recommendation has an
                // agreement under an included RiskProduct, and serves only as the gate for
                // emitting items.
                int includedProfuctsPerLifeCover = 0;
                foreach (LifeCoveredRecommendation lifeCoveredRec in requiredCover.LifeCoveredRecommendations)
                {
                    // Only the first recommendation of type Solution is considered, so other types
                    // and later solutions are ignored.
                    var recommendation = lifeCoveredRec.Recommendations.FirstOrDefault(rec => rec.Info.RecommendationType == RecommendationType.Solution);
                    if (recommendation != null && recommendation.Agreement != null)
                    {
                        var agreementProduct = recommendation.Agreement.GetParent<RiskProduct>();
                        if (agreementProduct != null && agreementProduct.Included)
                        {
                            includedProfuctsPerLifeCover++;
                        }
                    }
                }
                
                // The gate does not check for a GreenlightContract parent, so an emitted item can
                // have an empty Parties list when no included product sits under one.
                if (includedProfuctsPerLifeCover > 0)
                {
                    foreach (var contractingParty in requiredCover.ContractingPartyItems)
                    {
                        // One item is created per contracting party in the row, even for a party
                        // with no matching participant.
                        var item = new ShareDispositionItem();
                        item.MainParty = contractingParty.Party;
                        item.ReplacedParty = contractingParty.PartyReplaced;
                        item.MainPartyPremium = null;
                        item.MainPartyCoverAmount = null;
                        foreach (var lifeCoveredRec in requiredCover.LifeCoveredRecommendations)
                        {
                            var recommendation = lifeCoveredRec.Recommendations.FirstOrDefault(rec => rec.Info.RecommendationType == RecommendationType.Solution);
                            if (recommendation != null && recommendation.Agreement != null)
                            {
                                var agreementProduct = recommendation.Agreement.GetParent<RiskProduct>();
                                if (agreementProduct != null && agreementProduct.Included)
                                {
                                    var contract = agreementProduct.GetParent<GreenlightContract>();
                                    if (contract != null)
                                    {
                                        var item1= new ShareDispositionPartyItem();
                                        item1.Party = lifeCoveredRec.LifeCovered;
                                        item1.NewCoverAmount = agreementProduct.CoverAmount;
                                        item1.Premium = agreementProduct.Premium;
                                        item1.PremiumFrequency = (decimal) agreementProduct.Wrapper.PremiumFrequency;
                                        // Finds the contracting party's participant: either the
                                        // participant it replaced, when ReplaceCP is set and
                                        // ReplacementCP points back to it, or the party itself.
                                        // The first match in Participants order wins.
                                        var partyPart = need.Participants.FirstOrDefault(
                                                itm =>
                                                (itm.Party == contractingParty.PartyReplaced && itm.ReplaceCP &&
                                                 itm.ReplacementCP == contractingParty.Party) ||
                                                (itm.Party == contractingParty.Party));
                                        var lifeCoveredPart = need.Participants.FirstOrDefault(
                                                itm =>
                                                itm.Party == lifeCoveredRec.LifeCovered);

                                        item1.AssociatesShare = null;
                                        // Without both participants the entry is still added, with
                                        // zero interest, cover and shares, so it adds nothing to
                                        // the 100 total checked below.
                                        if (lifeCoveredPart != null && partyPart != null)
                                        {
                                            item1.Interest = lifeCoveredPart.PercentageShare;
                                            decimal existingCoverAmount = buySellNeed.GetExistingCoverAmount(partyPart.Party, lifeCoveredPart);
                                            item1.ExistingCover = existingCoverAmount;
                                            item1.SharePurchased = CalcSharePurchased(buySellNeed, lifeCoveredRec.LifeCovered, agreementProduct.CoverAmount, existingCoverAmount);
                                            // This is the contracting party's final holding; for
                                            // example, holding 40 and buying 10 of the covered
                                            // life's share gives 50.
                                            item1.ShareDisposition = item1.SharePurchased + partyPart.PercentageShare;
                                        }
                                        else
                                        {
                                            item1.Interest = 0;
                                            item1.ExistingCover = 0;
                                            item1.SharePurchased = 0;
                                            item1.ShareDisposition = 0;
                                        }
                                        item.Parties.Add(item1);
                                    }
                                }
                            }

                        }
                        shareDisposition.Add(item);
                    }
                }
            }

            //Here we must adjust for the so called rounding issues.
            //All shares add up to 100%, even if we need to ajust the highest cover.
            ShareDispositionPartyItem highestShare = null;
            decimal totalRequired = (decimal)100.00;//Total required
            decimal actualTotal = (decimal)0.00;
            decimal highestPrem = (decimal)0.00;
            // Sums every purchased share and remembers the largest. The strict comparison keeps
            // the first of equal values, and because the search starts from 0, no entry is chosen
            // when all shares are zero or below.
            foreach (var shareDispositionItem in shareDisposition)
            {
                foreach (var shareDispositionPartyItem in shareDispositionItem.Parties)
                {
                    decimal currentPrem = shareDispositionPartyItem.SharePurchased;
                    if (currentPrem > highestPrem)
                    {
                        highestPrem = currentPrem;
                        highestShare = shareDispositionPartyItem;
                    }
                    actualTotal += shareDispositionPartyItem.SharePurchased; 
                }
            }
            // Example: three purchases of 33.33 total 99.99, so the first of them becomes 33.34.
            if (highestShare != null && actualTotal != totalRequired)
            {
                highestShare.SharePurchased = ShareDispositionItem.AdjustToTotal(totalRequired, actualTotal, highestShare.SharePurchased);
            }

            return shareDisposition;
        }

        /// <summary>
        /// Returns the share of the covered life's interest bought through one contracting party's
        /// product, rounded to two decimals. When no participant matches lifeCovered the result is
        /// 0.
        /// </summary>
        public static decimal CalcSharePurchased(BuySellNeed need, PartyCore lifeCovered, decimal lifeCoveredProductCoverAmount, decimal lifeCoveredExistingCoverAmount)
        {
            decimal value = 0.00M;
            var part = need.Participants.FirstOrDefault(itm => itm.Party == lifeCovered);
            // A null SplitOwnershipEqually counts as false. An equal split divides the covered
            // life's share among every other participant, so a share of 30 with 4 participants
            // gives 10.00.
            if (need.SplitOwnershipEqually ?? false)
            {
                if (part != null)
                {
                    value = Math.Round(part.PercentageShare / (need.Participants.Count - 1), 2);
                }
            }
            else
            {
                // Totals the new and existing cover on lifeCovered across all rows and contracting
                // parties, using the same included-product, Solution and GreenlightContract
                // filters as CreateShareDisposition.
                decimal TotalProdsCoverAmount = 0.00M;
                decimal TotalExistingCoverAmount = 0.00M;
                decimal lifeCoveredPercShare = 0.00M;

                foreach (RequiredCoverItem requiredCover in need.RequiredCoverMatrix)
                {
                    foreach (var contractingParty in requiredCover.ContractingPartyItems)
                    {
                        foreach (var lifeCoveredRec in requiredCover.LifeCoveredRecommendations)
                        {
                            var recommendation = lifeCoveredRec.Recommendations.FirstOrDefault(rec => rec.Info.RecommendationType == RecommendationType.Solution);
                            if (recommendation != null && recommendation.Agreement != null)
                            {
                                var agreementProduct = recommendation.Agreement.GetParent<RiskProduct>();
                                if (agreementProduct != null && agreementProduct.Included)
                                {
                                    var contract = agreementProduct.GetParent<GreenlightContract>();
                                    if (contract != null)
                                    {
                                        if (part != null)
                                        {
                                            lifeCoveredPercShare = part.PercentageShare;
                                        }

                                        if (lifeCoveredRec.LifeCovered == lifeCovered)
                                        {
                                            var partyPart = need.Participants.FirstOrDefault(
                                                itm =>
                                                ((itm.Party == contractingParty.PartyReplaced) && itm.ReplaceCP && (itm.ReplacementCP == contractingParty.Party)) ||
                                                (itm.Party == contractingParty.Party));
                                            // New cover is added once per contracting party in the
                                            // row, so a product shared by several parties counts
                                            // several times, matching the per-party entries built
                                            // in CreateShareDisposition.
                                            TotalProdsCoverAmount += agreementProduct.CoverAmount;
                                            // A contracting party with no matching participant
                                            // adds no existing cover.
                                            if (partyPart != null)
                                            {
                                                TotalExistingCoverAmount += need.GetExistingCoverAmount(partyPart.Party, part);
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }

                }

                // Guards the division, so the result stays 0 when both totals are zero. Example: a
                // share of 30, with this party's cover of 100 plus existing cover of 0 and totals
                // of 300 and 0, gives 100/300*30 = 10.00.
                if (TotalProdsCoverAmount + TotalExistingCoverAmount > 0.00M)
                {
                    value = Math.Round(((lifeCoveredProductCoverAmount + lifeCoveredExistingCoverAmount) / (TotalProdsCoverAmount + TotalExistingCoverAmount)) * lifeCoveredPercShare, 2);
                }
            }
            return value;
        }

    }
}
