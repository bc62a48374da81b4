namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using System;
    using System.Linq;
    using EvvaRex.SalesGear.Domain.Party;

    /// <summary>
    /// Calculates the required cover for buy and sell needs
    /// </summary>
    public static class RequiredCoverBuySell
    {
        /// <summary>
        /// Future cover amount used when there are only two participants
        /// </summary>
        public static decimal FutureCoverAmountFor2 = 400000.00m;

        /// <summary>
        /// Calculates the BusinessValue * (PercentageShare of LifeCovered + LoanAmount) (-pre-existing) - ExistingCovered
        /// </summary>
        /// <param name="need">Contains the calculated data and participants</param>
        /// <param name="contractingParty">The contracting life</param>
        /// <param name="lifeCovered">Life covered for calculations</param>
        /// <param name="applyEstateDuty">Applies estate duty or not if contracting party is not personal estate</param>
        /// <returns>The Death cover</returns>
        public static decimal CalcDeathCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
        {
            decimal? requiredAmount = 0;
            // The business is taken to be the party of the first role on the advice item. Roles[0]
            // must exist and the need must sit under an AdviceItem.
            PartyCore business = need.GetParent<Work.Advice.AdviceItem>().Roles[0].Party;
            var buySellNeed = need as BuySellNeed;

            // only BuySell has these types
            if (buySellNeed != null && business != null)
            {
                // get the estate duty value
                decimal estateRate = 1;
                // An estateRate of 1 leaves the amount unchanged when estate duty is not applied.
                if (applyEstateDuty)
                {
                    estateRate = RequiredCover.CalcEstateDutyRate(lifeCovered.EstateDuty);
                }

                decimal existingCover = need.GetExistingCoverAmount(contractingParty, lifeCovered);
                switch (buySellNeed.SolutionStructure.Id)
                {
                    // Standard & Alternative Equal / Unequal Ratio is the same calcuation
                    case "Standard": // Estate Duty
                    case "Alternative": // Estate Duty
                        decimal ratio = 0;
                        if (buySellNeed.SplitOwnershipEqually == true)
                        {
                            // Determine Remaining Ownership - Life Passes
                            ratio = 1m / (buySellNeed.Participants.Count - 1);
                        }
                        else
                        {
                            decimal perLCovered = 0;
                            // The contracting party matches either a participant's own party or
                            // the replacement CP that participant nominated.
                            var participant = need.Participants.FirstOrDefault(itm => itm.Party == contractingParty || (itm.ReplaceCP && itm.ReplacementCP == contractingParty)); 
                            if (participant != null)
                            {
                                perLCovered = participant.PercentageShare;
                            }

                            // The survivor's share of the remaining ownership. For example,
                            // survivor 30% and deceased 40% gives 0.3 / 0.6 = 0.5. A deceased
                            // share of 100% divides by zero.
                            ratio = (perLCovered / 100) / (1 - (lifeCovered.PercentageShare / 100));
                        }

                        // requiredAmount = ratio * (Buysell Scenario: Business Value * (% Holding of Deceased))
                        requiredAmount = (ratio * ((business.Valuation.BusinessValue * (lifeCovered.PercentageShare / 100) * estateRate) + lifeCovered.LoanAmount)) - existingCover;

                        break;

                    // CompanyOwned does not take the contracting2LCoveredRatio but rather the company taxration rate.
                    case "CompanyOwned": // Estate Duty and Company Tax
                        // requiredAmount = Buysell Scenario: Business Value * (% Holding of Deceased (Life Covered * BusinessValue) * CompanyTaxRate + LoanAmount)
                        decimal taxRate = RequiredCover.CalcCompanyTaxRate(buySellNeed.Conforming, buySellNeed.CoverStyle);
                        // The company-owned structure buys the whole deceased share using the tax
                        // rate, with no survivor ratio. For example, a value of 1,000,000 at 25%
                        // with both rates at 1 and a loan of 50,000 gives 300,000 before existing
                        // cover.
                        requiredAmount = (business.Valuation.BusinessValue * (lifeCovered.PercentageShare / 100) * estateRate * taxRate) + lifeCovered.LoanAmount - existingCover; 
                        break;
                    default: 
                        requiredAmount = 0;
                        break;
                }
            }

            // The result is rounded to whole units and floored at 0, so existing cover above the
            // need yields 0 rather than a negative figure.
            return Math.Max(Math.Round(requiredAmount ?? 0, 0), 0);
        }

        /// <summary>
        /// Calculates the future cover requirement from the other participants
        /// </summary>
        /// <param name="need">Contains the calculated data and participants</param>
        /// <param name="contractingParty">The contracting life</param>
        /// <param name="lifeCovered">Life covered for calculations</param>
        /// <param name="applyEstateDuty">Applies estate duty or not if contracting party is not personal estate</param>
        /// <returns>The calculated future cover requirement</returns>
        public static decimal CalcFutureCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
        {
            decimal? requiredAmount = 0;
            var buySellNeed = need as BuySellNeed;
            if (buySellNeed != null)
            {
                var business = need.GetParent<Work.Advice.AdviceItem>().Roles[0].Party;

                // Each matching participant overwrites requiredAmount, so only the last
                // participant that matches determines the result.
                foreach (var itim in buySellNeed.Participants)
                {
                    // With exactly two participants, the survivor is assigned the fixed
                    // FutureCoverAmountFor2.
                    if (need.Participants.Count == 2 && itim.Party != lifeCovered.Party)
                    {
                        requiredAmount = FutureCoverAmountFor2;
                    }
                    else if (contractingParty != itim.Party && lifeCovered.Party != itim.Party)
                    {
                        decimal ratio = 0.1m;
                        if (buySellNeed.SplitOwnershipEqually == true)
                        {
                            ratio = (1m / (buySellNeed.Participants.Count - 1)) * itim.PercentageShare;
                        }
                        else
                        {
                            // With unequal ownership, the ratio is the largest share held by any
                            // participant, for example 60 for a 60/30/10 split.
                            ratio = need.Participants.Max(p => p.PercentageShare);
                        }

                        decimal estateDutyRate = business.Valuation.BusinessValue * RequiredCover.CalcEstateDutyRate(itim.EstateDuty);
                        // The ratio is a percentage, hence the division by 100. For example, a
                        // ratio of 60 on 1,000,000 at an estate rate of 1 gives 600,000 plus that
                        // participant's loan.
                        requiredAmount = (ratio * estateDutyRate) / 100 + itim.LoanAmount;
                    }
                }
            }

            return Math.Max(Math.Round(requiredAmount ?? 0, 0), 0);
        }
    }
}
