/*
 * Builds the disposition for a buy-and-sell need whose cover is company owned. Each required-cover
 * row with at least one included solution product gives one item per contracting party. Each item
 * lists an entry for every life covered whose included product sits under a contract, with that
 * product's cover, premium and frequency. The life's holding is used whole as both its interest
 * and the share bought, and the contracting party's own holding is added to give the resulting
 * holding. Participants are found by matching parties in need.Participants, and existing cover
 * comes from the need. The totals are not adjusted afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Interop.Risk;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    /// <summary>
    /// Builds the disposition for company-owned cover, where shares bought are the plain holdings
    /// of each life covered.
    /// </summary>
    public static class ShareDispositionCompanyOwned
    {
        /// <summary>
        /// Items come out in row order, then contracting-party order; a buy-and-sell need with no
        /// qualifying row gives an empty list, not null.
        /// </summary>
        public static IList<ShareDispositionItem> CreateShareDisposition(RiskNeed need, IUnityContainer iocContainer)
        {
            List<ShareDispositionItem> shareDisposition = new List<ShareDispositionItem>();
            BuySellNeed buySellNeed = need as BuySellNeed;

            // Only buy-and-sell needs are handled; others return null.
            if (buySellNeed == null) return null;
            
            foreach (RequiredCoverItem requiredCover in need.RequiredCoverMatrix)
            {
                // Only whether this count is above zero matters, so the first included product
                // qualifies the row; no contract check is made here, so a row can qualify yet
                // produce items with no entries.
                int includedProfuctsPerLifeCover = 0;
                foreach (LifeCoveredRecommendation lifeCoveredRec in requiredCover.LifeCoveredRecommendations)
                {
                    // Only the first solution recommendation for each life is used; any later
                    // solution recommendations for the same life are ignored.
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
                
                // Rows without an included solution product contribute no item.
                if (includedProfuctsPerLifeCover > 0)
                {
                    // Every contracting party repeats the same lives, but its entries differ in
                    // existing cover and resulting holding, since both depend on that party.
                    foreach (var contractingParty in requiredCover.ContractingPartyItems)
                    {
                        var item = new ShareDispositionItem();
                        item.MainParty = contractingParty.Party;
                        // ReplacedParty is not set here, unlike the cross-owned builder.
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
                                    // An included product with no contract parent counted toward
                                    // qualifying the row above but gets no entry here.
                                    var contract = agreementProduct.GetParent<GreenlightContract>();
                                    if (contract != null)
                                    {
                                        var item1= new ShareDispositionPartyItem();
                                        item1.Party = lifeCoveredRec.LifeCovered;
                                        item1.NewCoverAmount = agreementProduct.CoverAmount;
                                        item1.Premium = agreementProduct.Premium;
                                        item1.PremiumFrequency = (decimal) agreementProduct.Wrapper.PremiumFrequency;
                                        // Here partyPart is the life covered's participant and
                                        // lifeCoveredPart is the contracting party's, the reverse
                                        // of their names.
                                        var partyPart = need.Participants.FirstOrDefault(
                                                itm =>
                                                itm.Party == lifeCoveredRec.LifeCovered);
                                        var lifeCoveredPart = need.Participants.FirstOrDefault(
                                                itm =>
                                                (itm.Party == contractingParty.Party));
                                        // Stays 0 when the contracting party has no participant,
                                        // so the resulting holding is then just the life's
                                        // holding.
                                        decimal assocShare = 0.00M;
                                        // A contracting party with no participant adds a zero
                                        // associate holding but still gets an entry.
                                        if (lifeCoveredPart != null)
                                        {
                                            assocShare = lifeCoveredPart.PercentageShare;
                                        }
                                        item1.AssociatesShare = null;
                                        // E.g. a life holding 40 and a contracting party holding
                                        // 25 give Interest 40, SharePurchased 40 and
                                        // ShareDisposition 65.
                                        if (partyPart != null)
                                        {
                                            item1.Interest = partyPart.PercentageShare;
                                            // Existing cover is looked up for the contracting
                                            // party itself; no replaced party is considered here.
                                            decimal existingCoverAmount = buySellNeed.GetExistingCoverAmount(contractingParty.Party, partyPart);
                                            item1.ExistingCover = existingCoverAmount;
                                            // The share bought is the life's whole holding, with
                                            // no split or rounding, and no adjustment to 100
                                            // follows.
                                            item1.SharePurchased = partyPart.PercentageShare;
                                            // Resulting holding adds the contracting party's own
                                            // holding to the life's holding.
                                            item1.ShareDisposition = item1.SharePurchased + assocShare;
                                        }
                                        else
                                        {
                                            // Without a participant for the life covered the entry
                                            // is zeroed but still listed.
                                            item1.Interest = 0;
                                            item1.ExistingCover = 0;
                                            item1.SharePurchased = 0;
                                            item1.ShareDisposition = 0;
                                        }
                                        // Entries follow the order of the row's life
                                        // recommendations.
                                        item.Parties.Add(item1);
                                    }
                                }
                            }

                        }
                        // The item is added even when no life produced an entry, leaving its
                        // Parties empty.
                        shareDisposition.Add(item);
                    }
                }
            }
            
            // Unlike the cross-owned result, shares bought here are not forced to total 100, so
            // they sum to whatever the holdings add up to.
            return shareDisposition;
        }

    }
}
