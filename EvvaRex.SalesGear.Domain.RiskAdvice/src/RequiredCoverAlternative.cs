/*
 * Builds the alternative required-cover matrix for a risk need, in which each participant in turn
 * is the contracting party for cover on the other person participants. CreateMatrix produces one
 * RequiredCoverItem per participant, putting in a replacement party when one is flagged. For each
 * other person, it asks AddRecommendation for a base recommendation, followed by disability,
 * future and trauma recommendations. Amounts come from the Calc methods, which find the matching
 * risk strategy on the need; recommendations sized at zero or below are removed from the need
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using Unity;
using EvvaRex.SalesGear.Domain;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public static class RequiredCoverAlternative
    {
        #region Helper
        /// <summary>
        /// Takes the contracting party as a Participant and has no income case. An
        /// IncomeRecommendation therefore falls to the default, gets 0, is removed from the need
        /// and yields null.
        /// </summary>
        private static Recommendation AddRecommendation(Need need, Participant lifeCovered, Participant contractingParty, SelectedRecommendation selectedRec, Recommendation parentRecommendation, LifeCoveredRecommendation lifeCoveredRec)
        {
            var riskNeed = need as RiskNeed;
            var rec = need.AddRecommendation(selectedRec.Info) as RiskRecommendation;
            var accRec = rec as AcceleratorRecommendation;
            if (accRec != null)
                accRec.ParentRecommendation = parentRecommendation;
            rec.LifeCovered = lifeCovered.Party as Person;
            rec.AllowReset = true;

            switch (selectedRec.Info.RecommendationType)
            {
                case RecommendationType.DeathRecommendation:
                    rec.RequiredCover = CalcAlternativeDeathCover(riskNeed, contractingParty, lifeCovered);
                    break;
                case RecommendationType.DisabilityAccRecommendation:
                    rec.RequiredCover = CalcAlternativeDisabilityAcceleratorCover(riskNeed, contractingParty, lifeCovered);
                    break;
                case RecommendationType.FutureRecommendation:
                    rec.RequiredCover = CalcAlternativeFutureCover(riskNeed, contractingParty, lifeCovered);
                    break;
                case RecommendationType.TraumaAccRecommendation:
                    rec.RequiredCover = CalcAlternativeTraumaAcceleratorCover(riskNeed, contractingParty, lifeCovered);
                    break;
                default:
                    rec.RequiredCover = 0;
                    break;
            }
            // A non-positive amount removes the recommendation just added to the need, so the need
            // keeps only sized recommendations.
            if (rec.RequiredCover > 0)
            {
                lifeCoveredRec.Recommendations.Add(rec);
                return rec;
            }
            else
            {
                need.Recommendations.Remove(rec);
                return null;
            }
        }
        #endregion

        #region CalcCover
        
        /// <summary>
        /// For example, persons A and B plus a company C give three candidate items: A covering B,
        /// B covering A, and C covering A and B. Each item is added only if at least one of its
        /// lives got a positive base cover.
        /// </summary>
        public static void CreateMatrix(RiskNeed need, IUnityContainer iocContainer)
        {
            foreach (var cp in need.Participants)
            {
                var reqCover = iocContainer.Resolve<RequiredCoverItem>();
                var cover = iocContainer.Resolve<ContractingPartyItem>();
                // A replacement is used only when ReplaceCP is set and ReplacementCP is present;
                // the original party is then kept in PartyReplaced.
                if (cp.ReplaceCP && cp.ReplacementCP != null)
                {
                    cover.Party = cp.ReplacementCP;
                    cover.PartyReplaced = cp.Party;
                }
                else
                {
                    cover.Party = cp.Party;
                    cover.PartyReplaced = null;
                }
                cover.DeathCoverPercentage = 0;
                reqCover.ContractingPartyItems.Add(cover);


                foreach (var lifeCovered in need.Participants)
                {
                    // The exclusion compares against cp.Party, the participant's own party rather
                    // than its replacement, so a participant is never a life covered in its own
                    // item.
                    if (lifeCovered.Party is Person && lifeCovered.Party != cp.Party)
                    {
                        var lifeCoveredRec = iocContainer.Resolve<LifeCoveredRecommendation>();
                        lifeCoveredRec.LifeCovered = lifeCovered.Party;
                        var srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DeathRecommendation
                            || selectedRec.Info.RecommendationType == RecommendationType.IncomeRecommendation);
                        // If the first death or income selection is an income one, the helper
                        // returns null, so this life gets no recommendations in this item.
                        var sr = srs.FirstOrDefault();
                        var death = sr != null ? AddRecommendation(need, lifeCovered, cp, sr, null, lifeCoveredRec) : null;
                        if (death != null)
                        {
                            // Disability and trauma accelerators take the base recommendation as
                            // parent; future cover is created with no parent.
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DisabilityAccRecommendation);
                            foreach (var st in srs)
                            {
                                AddRecommendation(need, lifeCovered, cp, st, death, lifeCoveredRec);
                            }
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.FutureRecommendation);
                            foreach (var fu in srs)
                            {
                                AddRecommendation(need, lifeCovered, cp, fu, null, lifeCoveredRec);
                            }
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.TraumaAccRecommendation);
                            foreach (var tr in srs)
                            {
                                AddRecommendation(need, lifeCovered, cp, tr, death, lifeCoveredRec);
                            }
                            reqCover.LifeCoveredRecommendations.Add(lifeCoveredRec);
                        }
                    }
                }
                // Items are built per contracting participant, so the matrix gains one item for
                // each participant that ends up with at least one life.
                if (reqCover.LifeCoveredRecommendations.Count > 0)
                    need.RequiredCoverMatrix.Add(reqCover);
            }
        }

        /// <summary>
        /// Strategies receive contractingParty.Party, the participant's own party, even when
        /// CreateMatrix put a replacement into the ContractingPartyItem.
        /// </summary>
        public static decimal CalcAlternativeDeathCover(RiskNeed need, Participant contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DeathRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty.Party, lifeCovered, true);
            return requiredCover;
        }

        public static decimal CalcAlternativeFutureCover(RiskNeed need, Participant contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.FutureRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty.Party, lifeCovered, true);
            return requiredCover;
        }

        /// <summary>
        /// The accelerator lookups pass false as the last argument, where death and future pass
        /// true.
        /// </summary>
        public static decimal CalcAlternativeDisabilityAcceleratorCover(RiskNeed need, Participant contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DisabilityAccRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty.Party, lifeCovered, false);
            return requiredCover;
        }

        /// <summary>
        /// The first strategy of the trauma accelerator type sizes cover for this contracting party
        /// and life.
        /// </summary>
        public static decimal CalcAlternativeTraumaAcceleratorCover(RiskNeed need, Participant contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.TraumaAccRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty.Party, lifeCovered, false);
            return requiredCover;
        }
        #endregion
    }
}
