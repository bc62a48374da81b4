/*
 * Builds the required-cover matrix for a risk need in which one contracting party, taken from the
 * parent advice item, owns cover on every person participant. CreateMatrix walks the participants.
 * For each person it asks AddRecommendation for a base death or income recommendation, then for
 * disability, future and trauma recommendations. Each recommendation is sized by the Calc method
 * for its type, which looks up the matching risk strategy on the need and asks it for an amount.
 * Recommendations whose amount is not positive are taken off the need again, so only sized ones
 * reach the matrix.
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
    public static class RequiredCoverAdviceClientOwned
    {
        #region Helper
        /// <summary>
        /// Creates a recommendation on the need from the selection, links an accelerator to its
        /// parent, and sizes it through the Calc method for its type. A positive amount adds it to
        /// lifeCoveredRec and returns it. Otherwise it is removed from need.Recommendations and
        /// null is returned, which CreateMatrix reads as no base cover.
        /// </summary>
        private static Recommendation AddRecommendation(Need need, Participant lifeCovered, PartyCore businessEntity, SelectedRecommendation selectedRec, Recommendation parentRecommendation, LifeCoveredRecommendation lifeCoveredRec)
        {
            var riskNeed = need as RiskNeed;
            var rec = need.AddRecommendation(selectedRec.Info) as RiskRecommendation;
            // Only accelerator recommendations carry a parent; for other types the cast gives null
            // and parentRecommendation is ignored.
            var accRec = rec as AcceleratorRecommendation;
            if (accRec != null)
                accRec.ParentRecommendation = parentRecommendation;
            rec.LifeCovered = lifeCovered.Party as Person;
            rec.AllowReset = true;

            switch (selectedRec.Info.RecommendationType)
            {
                case RecommendationType.DeathRecommendation:
                    rec.RequiredCover = CalcAdviceClientOwnedDeathCover(riskNeed, businessEntity, lifeCovered);
                    break;
                case RecommendationType.DisabilityAccRecommendation:
                    rec.RequiredCover = CalcAdviceClientOwnedDisabilityAcceleratorCover(riskNeed, businessEntity, lifeCovered);
                    break;
                case RecommendationType.FutureRecommendation:
                    rec.RequiredCover = CalcAdviceClientOwnedFutureCover(riskNeed, businessEntity, lifeCovered);
                    break;
                case RecommendationType.IncomeRecommendation:
                    rec.RequiredCover = CalcAdviceClientOwnedIncomeCover(riskNeed, businessEntity, lifeCovered);
                    break;
                case RecommendationType.TraumaAccRecommendation:
                    rec.RequiredCover = CalcAdviceClientOwnedTraumaAcceleratorCover(riskNeed, businessEntity, lifeCovered);
                    break;
                // A type without a case here gets 0, so the step below always discards it.
                default:
                    rec.RequiredCover = 0;
                    break;
            }
            // Zero counts as nothing to recommend: a strategy returning 0 for this life removes
            // the recommendation that need.AddRecommendation just created.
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
        /// Builds one RequiredCoverItem holding the single contracting party, plus one
        /// LifeCoveredRecommendation per person participant that gets a positive base cover, and
        /// appends the item to need.RequiredCoverMatrix only if at least one such life exists.
        /// </summary>
        public static void CreateMatrix(RiskNeed need, IUnityContainer iocContainer)
        {
            
            // The contracting party is the party of the first role on the enclosing AdviceItem;
            // when it is null, nothing is added to the matrix.
            var contractingParty = need.GetParent<AdviceItem>().Roles[0].Party;
            if (contractingParty != null)
            {
                var reqCover = iocContainer.Resolve<RequiredCoverItem>();
                var cp = iocContainer.Resolve<ContractingPartyItem>();
                cp.Party = contractingParty;
                cp.DeathCoverPercentage = 0;
                reqCover.ContractingPartyItems.Add(cp);
            
                // Every participant whose party is a Person is treated as a life covered, which
                // includes the contracting party itself if it is also a person participant.
                foreach (var lifeCovered in need.Participants)
                {
                    if (lifeCovered.Party is Person)
                    {
                        var lifeCoveredRec = iocContainer.Resolve<LifeCoveredRecommendation>();
                        lifeCoveredRec.LifeCovered = lifeCovered.Party;
                        // Only the first death or income selection, in SelectedRecommendations
                        // order, becomes the base; later death or income selections are not used
                        // for this life.
                        var srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DeathRecommendation
                            || selectedRec.Info.RecommendationType == RecommendationType.IncomeRecommendation);
                        var sr = srs.FirstOrDefault();
                        var death = sr == null ? null : AddRecommendation(need, lifeCovered, contractingParty, sr, null, lifeCoveredRec);
                        // Without a positive base cover, the accelerators and future cover are
                        // skipped and the life is left out of the item.
                        if (death != null)
                        {
                            // Disability accelerators get the base recommendation as their parent.
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DisabilityAccRecommendation);
                            foreach (var st in srs)
                            {
                                AddRecommendation(need, lifeCovered, contractingParty, st, death, lifeCoveredRec);
                            }
                            // Future recommendations are passed a null parent, since they are not
                            // accelerators.
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.FutureRecommendation);
                            foreach (var fu in srs)
                            {
                                AddRecommendation(need, lifeCovered, contractingParty, fu, null, lifeCoveredRec);
                            }
                            // Trauma accelerators, like disability ones, hang off the base
                            // recommendation.
                            srs = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.TraumaAccRecommendation);
                            foreach (var tr in srs)
                            {
                                AddRecommendation(need, lifeCovered, contractingParty, tr, death, lifeCoveredRec);
                            }
                            reqCover.LifeCoveredRecommendations.Add(lifeCoveredRec);
                        }
                    }
                }
                // For example, two person participants for whom the strategy gives 0 death cover
                // leave LifeCoveredRecommendations empty, so no item is added.
                if (reqCover.LifeCoveredRecommendations.Count > 0)
                    need.RequiredCoverMatrix.Add(reqCover);
            }
        }

        /// <summary>
        /// Each Calc method takes the first risk strategy whose recommendation type matches and
        /// returns its GetRequiredCoverAmount for this contracting party and life; death, future
        /// and income pass true as the last argument.
        /// </summary>
        public static decimal CalcAdviceClientOwnedDeathCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DeathRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty, lifeCovered, true);

            return requiredCover;
        }

        /// <summary>
        /// The disability accelerator passes false as the last argument, as the trauma accelerator
        /// does.
        /// </summary>
        public static decimal CalcAdviceClientOwnedDisabilityAcceleratorCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DisabilityAccRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty, lifeCovered, false);

            return requiredCover;
        }

        public static decimal CalcAdviceClientOwnedFutureCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.FutureRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty, lifeCovered, true);

            return requiredCover;
        }

        public static decimal CalcAdviceClientOwnedIncomeCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.IncomeRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty, lifeCovered, true);

            return requiredCover;
        }

        public static decimal CalcAdviceClientOwnedTraumaAcceleratorCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered)
        {
            var stratExt = need.Info.RiskStrategies.FirstOrDefault(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.TraumaAccRecommendation);

            var requiredCover = stratExt.GetRequiredCoverAmount(need, contractingParty, lifeCovered, false);

            return requiredCover;
        }
        #endregion
    }
}
