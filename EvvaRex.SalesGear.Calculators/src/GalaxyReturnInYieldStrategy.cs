/*
 * Works out the return-in-yield reduction caused by each expense for a product whose funds split
 * into an elite or all-in-fee group and a standard group. CalculateReturnInYield first builds the
 * target amounts, then runs the per-group calculation for elite funds and afterwards for standard
 * funds, each time swapping the _growthInvestmentAmount field to the matching projection. The
 * elite projection's output list is kept in a field before the standard pass because the standard
 * search needs it. The two per-group results are then summed per expense, clamped at zero, rounded
 * up and used to derive the return after expenses.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class GalaxyReturnInYieldStrategy : BaseReturnInYieldStrategy
    {
        /// <summary>
        /// Set at the start of each CalculateReturnInYield call and read by the per-group and
        /// per-expense methods, so those fail or use stale targets if called before it.
        /// </summary>
        private ReturnInYieldTargetAmount _riyTargetAmount;
        /// <summary>
        /// Captured from the elite projection before the standard pass replaces
        /// _growthInvestmentAmount; it is handed only to standard-fund searches.
        /// </summary>
        private List<EliteRIYCalculationOutput> _eliteRIYCalculationOutputList;

        public GalaxyReturnInYieldStrategy(ExpenseTypes[] expensesToIncludeInCalculation, IProductCode productCode,
            string brandCode, Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements)
            : base(expensesToIncludeInCalculation, productCode, brandCode, channel, listOfAgreements)
        {
        }

        public override ReturnInYieldResult CalculateReturnInYield(decimal existingFundValue,
            bool adminFeeDiscountRequired, decimal adminFeeDiscount, bool isConsolidation,
            Frequency withdrawalFrequency, decimal? withdrawalPercentage, decimal startGrossAnnualGrowthRatePerc,
            Bond bondCode, BondExtra bondCodeExtraRate, bool adjustGrossRate, bool isInstitution,
            InstitutionType institutionType, GuaranteedAnnuityType guarType, int guarEscRate)
        {
            // A null withdrawal percentage is treated as 0 here and in both per-group projections.
            _riyTargetAmount = new ReturnInYieldTargetAmount(_productCode, _brandCode, _channel, _listOfAgreements, withdrawalFrequency, withdrawalPercentage.HasValue ? withdrawalPercentage.GetValueOrDefault() : 0, existingFundValue, adminFeeDiscountRequired, adminFeeDiscount, isConsolidation, startGrossAnnualGrowthRatePerc, guarType, guarEscRate);
            _riyTargetAmount.CalculateRIYTargetAmountsForStandardAndEliteFunds(bondCode, bondCodeExtraRate, adjustGrossRate, isInstitution, institutionType);
            
            // The elite pass must run before the standard pass: the next line reads its projection
            // outputs, and the standard search depends on them.
            var eliteRIYCalculationResult = CalculateRIYForEliteOrAllInFeeFunds(existingFundValue, adminFeeDiscountRequired,
                adminFeeDiscount, isConsolidation, withdrawalFrequency, withdrawalPercentage, startGrossAnnualGrowthRatePerc, guarType, guarEscRate);
            _eliteRIYCalculationOutputList = _growthInvestmentAmount.RIYCalculationOutputList.Cast<EliteRIYCalculationOutput>().ToList();
            var standardRIYCalculationResult =
                CalculateRIYForStandardFunds(existingFundValue, adminFeeDiscountRequired, adminFeeDiscount,
                    isConsolidation, withdrawalFrequency, withdrawalPercentage, startGrossAnnualGrowthRatePerc,
                    guarType, guarEscRate);

            //for all required expenses
            foreach (var item in ExpensesToIncludeInCalculation)
            {
                // Starting value for an expense the standard pass did not produce, for example
                // when the standard fund percentage is zero and its result list is empty.
                decimal expenseAmount = 0;

                // Ensures every requested expense appears in the result even when the standard
                // group produced no value for it.
                if (!standardRIYCalculationResult.ReturnInYieldList.ContainsKey(item))
                    standardRIYCalculationResult.ReturnInYieldList.Add(item, expenseAmount);

                // Elite values are added onto the standard entry, e.g. standard AMF 0.9 plus elite
                // AMF 0.3 gives 1.2; a negative sum is raised to 0 only on this branch.
                if (eliteRIYCalculationResult.ReturnInYieldList.ContainsKey(item))
                {
                    standardRIYCalculationResult.ReturnInYieldList[item] = standardRIYCalculationResult.ReturnInYieldList[item] + eliteRIYCalculationResult.ReturnInYieldList[item];

                    //should not be allowed to received less that 0
                    if (standardRIYCalculationResult.ReturnInYieldList[item] < 0)
                        standardRIYCalculationResult.ReturnInYieldList[item] = 0;
                }
                // Rounding happens after the merge, so each requested expense is rounded once on
                // the combined figure.
                standardRIYCalculationResult.ReturnInYieldList[item] = CalcRounding.DefaultAmountRoundUp(standardRIYCalculationResult.ReturnInYieldList[item]);
            }

            // Safety fee is left out of the deduction, e.g. gross 8.0 minus 2.1 of other expenses
            // gives 5.9.
            standardRIYCalculationResult.ReturnAfterExpenses = startGrossAnnualGrowthRatePerc - standardRIYCalculationResult.TotalReturnInYieldExcludingSafetyFee;

            return standardRIYCalculationResult;
        }

        /// <summary>
        /// Replaces _growthInvestmentAmount with the elite and all-in-fee projection before running
        /// the group calculation, which reads that field through the search.
        /// </summary>
        private ReturnInYieldResult CalculateRIYForEliteOrAllInFeeFunds(decimal existingFundValue, bool adminFeeDiscountRequired, decimal adminFeeDiscount, bool isConsolidation, Frequency withdrawalFrequency, decimal? withdrawalPercentage, decimal startGrossAnnualGrowthRatePerc, GuaranteedAnnuityType guarType, int guarEscRate)
        {
            this._growthInvestmentAmount = new GrowthInvestmentAmountForEliteAndAllInFeeFunds(_productCode, _brandCode, _channel, _listOfAgreements, withdrawalFrequency, withdrawalPercentage.HasValue ? withdrawalPercentage.GetValueOrDefault() : 0, existingFundValue, adminFeeDiscountRequired, adminFeeDiscount, isConsolidation, guarType, guarEscRate);
            return CalculateReturnInYieldPerFundGroup(FundGroups.EliteOrAllInFee, existingFundValue, adminFeeDiscountRequired, adminFeeDiscount, isConsolidation, startGrossAnnualGrowthRatePerc);
        }

        /// <summary>
        /// Replaces _growthInvestmentAmount with the standard projection; after this call the elite
        /// projection is reachable only through _eliteRIYCalculationOutputList.
        /// </summary>
        private ReturnInYieldResult CalculateRIYForStandardFunds(decimal existingFundValue, bool adminFeeDiscountRequired, decimal adminFeeDiscount, bool isConsolidation, Frequency withdrawalFrequency, decimal? withdrawalPercentage, decimal startGrossAnnualGrowthRatePerc, GuaranteedAnnuityType guarType, int guarEscRate)
        {
            this._growthInvestmentAmount = new GrowthInvestmentAmount(_productCode, _brandCode, _channel, _listOfAgreements, withdrawalFrequency, withdrawalPercentage.HasValue ? withdrawalPercentage.GetValueOrDefault() : 0, existingFundValue, adminFeeDiscountRequired, adminFeeDiscount, isConsolidation, guarType, guarEscRate);
            return CalculateReturnInYieldPerFundGroup(FundGroups.Standard, existingFundValue, adminFeeDiscountRequired, adminFeeDiscount, isConsolidation, startGrossAnnualGrowthRatePerc);
        }

        /// <summary>
        /// Returns an empty result unless the group and all non-bond funds both have a positive
        /// share and the group's target amount is positive, and a group that is neither elite nor
        /// standard keeps a zero target.
        /// </summary>
        private ReturnInYieldResult CalculateReturnInYieldPerFundGroup(FundGroups fundGroup, decimal existingFundValue,
            bool adminFeeDiscountRequired, decimal adminFeeDiscount, bool isConsolidation,
            decimal startGrossAnnualGrowthRatePerc)
        {
            var returnInYieldResult = new ReturnInYieldResult();

            var applicableFunds = new ApplicableFunds(_listOfAgreements);

            decimal fundPercentage = applicableFunds.GetApplicablePercentage(fundGroup);
            decimal allFundsPercentage = applicableFunds.GetApplicablePercentage(FundGroups.AllExclBonds);

            if (fundPercentage > 0 && allFundsPercentage > 0)
            {
                decimal? fundRIYTargetAmount = 0;

                if (FundClassification.IsEliteFund(fundGroup))
                {
                    fundRIYTargetAmount = _riyTargetAmount.EliteFundsRIYTargetAmount;
                }
                else if (FundClassification.IsStandardFund(fundGroup))
                {
                    fundRIYTargetAmount = _riyTargetAmount.StandardFundsRIYTargetAmount;
                }

                if (fundRIYTargetAmount.HasValue)
                {
                    if (fundRIYTargetAmount > 0 && fundRIYTargetAmount != null)
                    {
                        // The four expenses are peeled off in order, asset management,
                        // remuneration, administration and then safety, each search excluding all
                        // expenses handled so far and starting from the rate left after the
                        // previous deductions.
                        var targetGrowthPercentPerAssetType = startGrossAnnualGrowthRatePerc;

                        //Calculate ReturnInYield due to AMF
                        var expensesToExclude = new List<ExpenseTypes>();
                        expensesToExclude.Add(ExpenseTypes.AssetManagementFee);
                        decimal? returnInYieldAMF = CalculateReturnInYieldDueToExpenses(fundGroup, fundRIYTargetAmount.HasValue ? fundRIYTargetAmount.GetValueOrDefault() : 0, startGrossAnnualGrowthRatePerc, expensesToExclude);
                        // The remaining rate feeds the next search, so later expenses are measured
                        // against growth already reduced by earlier ones.
                        targetGrowthPercentPerAssetType = targetGrowthPercentPerAssetType - (returnInYieldAMF.HasValue ? returnInYieldAMF.GetValueOrDefault() : 0);

                        //Calculate ReturnInYield due to RF
                        expensesToExclude.Add(ExpenseTypes.RemunerationFee);
                        decimal? returnInYieldRF = CalculateReturnInYieldDueToExpenses(fundGroup, fundRIYTargetAmount.HasValue ? fundRIYTargetAmount.GetValueOrDefault() : 0, targetGrowthPercentPerAssetType, expensesToExclude);
                        targetGrowthPercentPerAssetType = targetGrowthPercentPerAssetType - (returnInYieldRF.HasValue ? returnInYieldRF.GetValueOrDefault() : 0);

                        //Calculate ReturnInYield due to AF
                        expensesToExclude.Add(ExpenseTypes.AdministrationFee);
                        var returnInYieldAF = CalculateReturnInYieldDueToExpenses(fundGroup, fundRIYTargetAmount.HasValue ? fundRIYTargetAmount.GetValueOrDefault() : 0, targetGrowthPercentPerAssetType, expensesToExclude);
                        targetGrowthPercentPerAssetType = targetGrowthPercentPerAssetType - returnInYieldAF;

                        //Calculate ReturnInYield due to SF
                        expensesToExclude.Add(ExpenseTypes.SafetyFee);
                        // The safety fee result is not deducted from the running rate because no
                        // expense follows it.
                        decimal? returnInYieldSF = CalculateReturnInYieldDueToExpenses(fundGroup, fundRIYTargetAmount.HasValue ? fundRIYTargetAmount.GetValueOrDefault() : 0, targetGrowthPercentPerAssetType, expensesToExclude);

                        // Each figure is weighted by the group's share of non-bond funds, e.g. 60
                        // percent out of 80 percent gives 0.75, so an AMF reduction of 1.2 becomes
                        // 0.9.
                        returnInYieldResult.ReturnInYieldList.Add(ExpenseTypes.AssetManagementFee, (returnInYieldAMF.HasValue ? returnInYieldAMF.GetValueOrDefault() : 0) * (fundPercentage / allFundsPercentage));
                        returnInYieldResult.ReturnInYieldList.Add(ExpenseTypes.RemunerationFee, (returnInYieldRF.HasValue ? returnInYieldRF.GetValueOrDefault() : 0) * (fundPercentage / allFundsPercentage));
                        returnInYieldResult.ReturnInYieldList.Add(ExpenseTypes.AdministrationFee, returnInYieldAF * (fundPercentage / allFundsPercentage));
                        returnInYieldResult.ReturnInYieldList.Add(ExpenseTypes.SafetyFee, (returnInYieldSF.HasValue ? returnInYieldSF.GetValueOrDefault() : 0) * (fundPercentage / allFundsPercentage));
                    }
                }
            }
            return returnInYieldResult;
        }

        /// <summary>
        /// Uses a search over gross growth rates for the group and returns how far the given rate
        /// must drop, e.g. 8.0 minus a found rate of 7.2 gives 0.8. _riyTargetAmount and
        /// _growthInvestmentAmount must already be set for the group.
        /// </summary>
        public decimal CalculateReturnInYieldDueToExpenses(FundGroups fundGroup, decimal targetGrowthAmount, decimal targetGrowthPercent, IList<ExpenseTypes> excludeExpenses)
        {
            if (FundClassification.IsEliteFund(fundGroup))
            {
                // Elite searches get only the elite upfront outputs, with no elite projection list
                // or bond outputs.
                this._searchForTargetAmount = new SearchForTargetAmount(fundGroup, this._growthInvestmentAmount, targetGrowthAmount, targetGrowthPercent, excludeExpenses, _riyTargetAmount.EliteFundsUpfrontRIYCalculationOutputList, null, null);
            }
            else if (FundClassification.IsStandardFund(fundGroup))
            {
                // Standard searches also receive the elite projection outputs and the fixed bond
                // projection outputs from the target amount.
                this._searchForTargetAmount = new SearchForTargetAmount(fundGroup, this._growthInvestmentAmount, targetGrowthAmount, targetGrowthPercent, excludeExpenses, _riyTargetAmount.StandardFundsUpfrontRIYCalculationOutputList, _eliteRIYCalculationOutputList, _riyTargetAmount.FixedBondProjectionOutputs);
            }

            // If the group is neither elite nor standard, no new search is built and whatever
            // search the field already holds is used.
            var startRate = this._searchForTargetAmount.DetermineGrossAnnualGrowthRatePercent();

            return targetGrowthPercent - startRate;
        }

        /// <summary>
        /// Looks up one expense's amount, giving 0 when the dictionary has no entry for it.
        /// </summary>
        private decimal GetValueFromExpensesList(IDictionary<ExpenseTypes, decimal> expensesList, ExpenseTypes selectedExpenseType)
        {
            if (expensesList.ContainsKey(selectedExpenseType))
            {
                return expensesList[selectedExpenseType];
            }
            return 0;
        }
    }
}
