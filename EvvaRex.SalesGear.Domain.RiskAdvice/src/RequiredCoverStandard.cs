/*
 * Builds a risk need's required-cover matrix. For each person participant it adds a row listing
 * the other participants as contracting parties, plus any replacements they have. It also adds
 * recommendations, made from the need's selected recommendations, that cover that person's life.
 * Each recommendation's required cover is the sum, over every other participant, of the amount
 * given by the need's risk strategy for that recommendation type. The death recommendation is made
 * first: disability and trauma accelerators take it as parent, and no other type is made without
 * it. Last, each original contracting party's share of death cover is set as a percentage, and
 * rounding is corrected so each row totals 100.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using Unity;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
using EvvaRex.SalesGear.Process.Work;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    public static class RequiredCoverStandard
    {
        /// <summary>
        /// Creates the recommendation on the need and picks its required cover by recommendation
        /// type. It keeps the recommendation only when that cover is above zero; otherwise it takes
        /// it back off the need and returns null, which CreateMatrix reads as "no death
        /// recommendation".
        /// </summary>
        private static Recommendation AddRecommendation(Need need, Participant lifeCovered, SelectedRecommendation selectedRec, Recommendation parentRecommendation, LifeCoveredRecommendation lifeCoveredRec)
        {
            var riskNeed = need as RiskNeed;
            var rec = need.AddRecommendation(selectedRec.Info) as RiskRecommendation;                                                                               

            // Only accelerator recommendations carry a parent; for other types the
            // parentRecommendation argument is ignored.
            var accRec = rec as AcceleratorRecommendation;
            if (accRec != null)
            {
                accRec.ParentRecommendation = parentRecommendation;
            }
            // The cast gives null for a non-person party, but CreateMatrix calls this only for
            // participants whose party is a Person.
            rec.LifeCovered = lifeCovered.Party as Person;                                               
            rec.AllowReset = true;                                                                                        

            switch (selectedRec.Info.RecommendationType)
            {
                case RecommendationType.DeathPrimary:                                                   
                case RecommendationType.DeathAccelerator:
                    rec.RequiredCover = CalcStandardDeathCover(riskNeed, lifeCovered);          
                    break;
                case RecommendationType.DisabilityAccelerator:                                        
                    rec.RequiredCover = CalcStandardDisabilityAcceleratorCover(riskNeed, lifeCovered);
                    break;
                case RecommendationType.FutureIncome:                                                         
                    rec.RequiredCover = CalcStandardFutureCover(riskNeed, lifeCovered);                   
                    break;
                case RecommendationType.TraumaAccelerator:                                                      
                    rec.RequiredCover = CalcStandardTraumaAcceleratorCover(riskNeed, lifeCovered);          
                    break;
                // Any other type gets zero cover and so is removed again just below.
                default:
                    rec.RequiredCover = 0;                                                                         
                    break;
            } 
            
            // With a single participant there is no other party to sum over, so the cover stays 0
            // and the recommendation is dropped.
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
                
        /// <summary>
        /// Items are resolved from the Unity container. Once every row is built, death cover
        /// percentages are recalculated for the whole matrix.
        /// </summary>
        public static void CreateMatrix(RiskNeed need, IUnityContainer iocContainer)                       
        {
            foreach (var p in need.Participants)
            {
                if (p.Party is Person)
                {
                    var item = iocContainer.Resolve<RequiredCoverItem>();

                    foreach (var contractingParty in need.Participants)                  // add the other participants as contracting parties
                    {
                        if (contractingParty.Party != p.Party)                           // the participant won't be a contracting party if it is the same as the lifecovered party                     
                        {
                            PartyCore cpToAdd = null;

                            if (contractingParty.ReplaceCP && contractingParty.ReplacementCP != null)  // only add the replacement contracting party if it has no item yet
                            {
                                // The duplicate check means a replacement shared by several
                                // participants is listed once per row. For example, with B and C
                                // both replaced by R, A's row gets one R item.
                                var cpItm = item.ContractingPartyItems.FirstOrDefault(c => c.Party == contractingParty.ReplacementCP);

                                if (cpItm == null)
                                {
                                    cpToAdd = contractingParty.ReplacementCP;
                                }
                            }
                            else
                            {
                                // Reached both when no replacement is asked for and when ReplaceCP
                                // is set but no replacement party exists, so the participant
                                // itself is listed.
                                cpToAdd = contractingParty.Party;
                            }

                            if (cpToAdd != null)
                            {
                                var cpItm = iocContainer.Resolve<ContractingPartyItem>();           // add the contracting party (or replacement contracting party), the lifecovered party will never be a contracting party
                                
                                cpItm.Party = cpToAdd;
                                cpItm.DeathCoverPercentage = 0;
                                item.ContractingPartyItems.Add(cpItm);                              
                            }

                            // Every other participant also gets an OriginalCP record, so a
                            // participant with no replacement appears twice in the row: once plain
                            // and once as original. Only the original records take part in the
                            // percentage split.
                            var orgCpItm = iocContainer.Resolve<ContractingPartyItem>();           // add the original contracting party record

                            orgCpItm.Party = contractingParty.Party;

                            if (contractingParty.ReplaceCP && contractingParty.ReplacementCP != null)
                            {
                                orgCpItm.PartyReplaced = contractingParty.ReplacementCP;
                            }

                            orgCpItm.DeathCoverPercentage = 0;
                            orgCpItm.OriginalCP = true;
                            item.ContractingPartyItems.Add(orgCpItm);
                        }
                    }

                    var lifeCovered = iocContainer.Resolve<LifeCoveredRecommendation>();      // add the life covered & recommendation
                    lifeCovered.LifeCovered = p.Party;

                    // Only the first death primary or death accelerator selection is used, and if
                    // there is none no death recommendation is added.
                    var standardRecommendation = need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DeathPrimary || selectedRec.Info.RecommendationType == RecommendationType.DeathAccelerator).FirstOrDefault();

                    // AddRecommendation may still return null here if the summed death cover is
                    // zero.
                    var deathCoverRecommendation = standardRecommendation != null ? AddRecommendation(need, p, standardRecommendation, null, lifeCovered) : null;

                    // Disability and trauma accelerators hang off the death recommendation as
                    // parent, while future income gets no parent. A selection whose cover sums to
                    // zero is dropped without affecting the others.
                    if (deathCoverRecommendation != null)
                    {
                        foreach (var disabilityRecommendation in need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DisabilityAccelerator))
                        {
                            AddRecommendation(need, p, disabilityRecommendation, deathCoverRecommendation, lifeCovered);
                        }

                        foreach (var futureRecommendation in need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.FutureIncome))
                        {
                            AddRecommendation(need, p, futureRecommendation, null, lifeCovered);
                        }

                        foreach (var traumaRecommendation in need.SelectedRecommendations.Where(selectedRec => selectedRec.Info.RecommendationType == RecommendationType.TraumaAccelerator))
                        {
                            AddRecommendation(need, p, traumaRecommendation, deathCoverRecommendation, lifeCovered);
                        }

                        item.LifeCoveredRecommendations.Add(lifeCovered);                                                                             // add the life covered
                    }                          

                    if (item.LifeCoveredRecommendations.Count > 0)                                          // only add item records if life covered record was added - which is added only if it has a child recommendation record
                    {
                        need.RequiredCoverMatrix.Add(item);
                    }
                }
            }                        

            // Runs after every row exists, and works only over rows that made it into the matrix.
            CalcDeathCoverPercentagesPerCP(need); 
        }
                
        /// <summary>
        /// Sums the death strategy's amount for each participant other than the life covered. The
        /// DeathPrimary strategy is used for DeathAccelerator recommendations too, and true is
        /// passed as the last argument, as in the future income calculation.
        /// </summary>
        public static decimal CalcStandardDeathCover(RiskNeed need, Participant lifeCovered)
        {
            var requiredCover = (decimal?)0;

            foreach (var p in need.Participants)
            {
                if (p.Party != lifeCovered.Party)
                {
                    var riskStrategy = need.Info.RiskStrategies.Where(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DeathPrimary).FirstOrDefault();

                    requiredCover += riskStrategy.GetRequiredCoverAmount(need, p.Party, lifeCovered, true);
                }
            }

            return requiredCover.HasValue ? requiredCover.Value : 0;
        }        
                
        /// <summary>
        /// Same summing as the death calculation, but using the FutureIncome strategy.
        /// </summary>
        public static decimal CalcStandardFutureCover(RiskNeed need, Participant lifeCovered)
        {
            var requiredCover = (decimal?)0;

            foreach (var p in need.Participants)
            {
                if (p.Party != lifeCovered.Party)
                {
                    var riskStrategy = need.Info.RiskStrategies.Where(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.FutureIncome).FirstOrDefault();

                    requiredCover += riskStrategy.GetRequiredCoverAmount(need, p.Party, lifeCovered, true);
                }
            }

            return requiredCover.HasValue ? requiredCover.Value : 0;
        }              
                
        /// <summary>
        /// Same summing using the DisabilityAccelerator strategy, passing false as the last
        /// argument like the trauma calculation.
        /// </summary>
        public static decimal CalcStandardDisabilityAcceleratorCover(RiskNeed need, Participant lifeCovered)
        {
            var requiredCover = (decimal?)0;

            foreach (var p in need.Participants)
            {
                if (p.Party != lifeCovered.Party)
                {
                    var riskStrategy = need.Info.RiskStrategies.Where(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DisabilityAccelerator).FirstOrDefault();

                    requiredCover += riskStrategy.GetRequiredCoverAmount(need, p.Party, lifeCovered, false);
                }
            }

            return requiredCover.HasValue ? requiredCover.Value : 0;
        }      
                
        /// <summary>
        /// Same summing using the TraumaAccelerator strategy, with false as the last argument.
        /// </summary>
        public static decimal CalcStandardTraumaAcceleratorCover(RiskNeed need, Participant lifeCovered)
        {
            var requiredCover = (decimal?)0;

            foreach (var p in need.Participants)
            {
                if (p.Party != lifeCovered.Party)
                {
                    var riskStrategy = need.Info.RiskStrategies.Where(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.TraumaAccelerator).FirstOrDefault();

                    requiredCover += riskStrategy.GetRequiredCoverAmount(need, p.Party, lifeCovered, false);
                }
            }

            return requiredCover.HasValue ? requiredCover.Value : 0;
        }              
                
        public static void CalcDeathCoverPercentagesPerCP(RiskNeed need)           // calc the death cover percentages per cp (all items in matrix relevant to that particular cp)
        {
            // First pass: each original contracting party's percentage is its own death-strategy
            // amount divided by the death recommendation's total cover. For example, amounts of
            // 100000 and 200000 against a 300000 total give 33.33 and 66.67.
            foreach (var item in need.RequiredCoverMatrix)                                                  
            {                
                var contractingParties = item.ContractingPartyItems.Where(c => c.OriginalCP == true);    // split only on original cps (replacement cps won't have the entire complement of rec cover items)

                foreach (var contractingParty in contractingParties)
                {
                    // Each percentage is overwritten per life covered record. Rows built by
                    // CreateMatrix hold exactly one, so the value kept is for that row's life
                    // covered.
                    foreach (var lifeCoveredRec in item.LifeCoveredRecommendations)
                    {
                        var lifeCovered = need.Participants.FirstOrDefault(itm => itm.Party == lifeCoveredRec.LifeCovered);

                        var riskStrategy = need.Info.RiskStrategies.Where(strat => strat.RecommendationInfo.RecommendationType == RecommendationType.DeathPrimary).FirstOrDefault();

                        var reqCover = riskStrategy.GetRequiredCoverAmount(need, contractingParty.Party, lifeCovered, true);

                        // A row only holds a life covered record when a death recommendation with
                        // positive cover was kept for it, so this finds that recommendation.
                        var rec = lifeCoveredRec.Recommendations.FirstOrDefault(itm => itm.Info.RecommendationType == RecommendationType.DeathPrimary || itm.Info.RecommendationType == RecommendationType.DeathAccelerator);

                        // Guards the division. A zero total leaves every share at 0, which the
                        // second pass then pushes entirely onto one party.
                        if (rec.RequiredCover > 0)
                        {
                            contractingParty.DeathCoverPercentage = Math.Round((reqCover / rec.RequiredCover) * (decimal)100.0, 2);
                        }
                        else
                        {
                            contractingParty.DeathCoverPercentage = 0;
                        }
                    }
                }
            }

            // Second pass: rounding to two places can leave a row's total off 100. For example,
            // three equal parties give 33.33 each, totalling 99.99.
            foreach (var requiredCover in need.RequiredCoverMatrix)                                                  // loops for life covered - the columns of the matrix
            {
                var contractingPartiesCnt = (decimal)0;

                foreach (var cp in requiredCover.ContractingPartyItems.Where(c => c.OriginalCP == true))          // split only on original cps (replacement cps won't have the entire complement of rec cover items)
                {
                    contractingPartiesCnt += cp.DeathCoverPercentage;
                }

                if (contractingPartiesCnt != (decimal)100.0)            // must be 100
                {
                    Func<ContractingPartyItem, bool> cpDelegate = null;

                    var higherCoverCurrentPerCp = (decimal)0;
                    PartyCore higherCoverContractingParty = null;
                    
                    foreach (var cp in requiredCover.ContractingPartyItems.Where(c => c.OriginalCP == true))         // find the party with the highest percentage
                    {                        
                        // Using >= starting from 0 means a party at 0% can still be picked, and on
                        // a tie the last matching party wins. In the three-way example, the third
                        // party is chosen.
                        if (cp.DeathCoverPercentage >= higherCoverCurrentPerCp)
                        {
                            higherCoverCurrentPerCp = cp.DeathCoverPercentage;
                            higherCoverContractingParty = cp.Party;
                        }
                    }

                    // Null only when the row has no original contracting parties, in which case
                    // nothing is adjusted.
                    if (higherCoverContractingParty != null)
                    {
                        // Matches on OriginalCP as well, so the plain record of the same party is
                        // left unchanged.
                        cpDelegate = itm => itm.Party == higherCoverContractingParty && itm.OriginalCP == true;

                        var higherCoverItem = requiredCover.ContractingPartyItems.FirstOrDefault(cpDelegate);

                        // The whole gap goes to the one chosen party. A total of 100.01 takes 0.01
                        // off it; in the three-way example, 99.99 turns its 33.33 into 33.34.
                        if (contractingPartiesCnt > (decimal)100.0)
                        {
                            var outstandingCover = contractingPartiesCnt - (decimal)100.0;

                            higherCoverItem.DeathCoverPercentage = higherCoverItem.DeathCoverPercentage - outstandingCover;                         // decrease the highest party %
                        }
                        else
                        {
                            var outstandingCover = (decimal)100.0 - contractingPartiesCnt;

                            higherCoverItem.DeathCoverPercentage = higherCoverItem.DeathCoverPercentage + outstandingCover;         // increase the highest party %                            
                        }
                    }
                }
            }
        }   
    }
}
