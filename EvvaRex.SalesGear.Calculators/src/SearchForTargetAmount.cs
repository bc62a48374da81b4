/*
 * Finds, by search, the gross annual growth percent at which a growth investment calculation gives
 * the target growth amount. DetermineGrossAnnualGrowthRatePercent first brackets the answer. It
 * steps down from the start percent in whole search factors and, if needed, up in half factors. It
 * then narrows that bracket until the rounded calculated amount equals the rounded target or the
 * step rounds to zero. Every probe passes through
 * CalculateGrowthInvestmentAmountBasedOnGrowthPercent, which calls the stored
 * GrowthInvestmentAmount with the same target amount, excluded expenses and output lists. The
 * limit and step fields are working state of that one method and are reset when it starts.
 */
namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;

    using EvvaRex.SalesGear.Calculators;
    using EvvaRex.SalesGear.Core;

    public class SearchForTargetAmount
    {
        #region Members

        private GrowthInvestmentAmount _growthInvestmentAmount;
        private decimal _targetGrowthAmount;
        /// <summary>
        /// Start percent given to the constructor; the search reads it but never overwrites it, so
        /// TargetGrowthPercent does not report the found rate.
        /// </summary>
        private decimal _targetGrowthPercent;
        private IList<ExpenseTypes> _excludeExpenses;
        private FundGroups _fundGroup;
        /// <summary>
        /// Lower and upper ends of the percent bracket; a value of exactly 0 is treated as "not yet
        /// set" when the bracket is set up.
        /// </summary>
        private decimal _targetGrowthPercentLowerLimit;
        private decimal _targetGrowthPercentUpperLimit;
        /// <summary>
        /// Current step of the narrowing phase; the loop ends when it rounds to 0 at
        /// CalculatorConstants.CALC_ROUND_TO decimals.
        /// </summary>
        private decimal _riySearchFactor;
        private IList<BaseRIYCalculationUpfrontOutput> _upfrontRIYCalculationOutputList;
        private IList<EliteRIYCalculationOutput> _eliteRIYCalculationOutputList;
        private IList<FixedBondProjectionOutput> _fixedBondProjectionOutputs;

        #endregion Members

        #region Properties

        public decimal TargetGrowthAmount
        {
            get
            {
                return this._targetGrowthAmount;
            }
        }

        /// <summary>
        /// Comparisons in the search use this rounded value, and each calculated amount is rounded
        /// by the same function, so an exact equality match can end the search.
        /// </summary>
        public decimal RoundedTargetGrowthAmount
        {
            get
            {
                return CalcRounding.DefaultAmountRoundUp(this._targetGrowthAmount);
            }
        }      

        public decimal TargetGrowthPercent
        {
            get
            {
                return this._targetGrowthPercent;
            }
        }
               
        #endregion Properties

        #region Constructors

        public SearchForTargetAmount(FundGroups fundGroup, GrowthInvestmentAmount growthInvestmentAmount, decimal startTargetGrowthAmount, decimal startTargetGrowthPercent, IList<ExpenseTypes> excludeExpenses, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList, IList<EliteRIYCalculationOutput> eliteRIYCalculationOutputList, IList<FixedBondProjectionOutput> fixedBondProjectionOutputs)
        {
            this._fundGroup = fundGroup;
            this._growthInvestmentAmount = growthInvestmentAmount;
            this._excludeExpenses = excludeExpenses;
            this._targetGrowthAmount = startTargetGrowthAmount;
            this._targetGrowthPercent = startTargetGrowthPercent;
            this._upfrontRIYCalculationOutputList = upfrontRIYCalculationOutputList;
            this._eliteRIYCalculationOutputList = eliteRIYCalculationOutputList;
            this._fixedBondProjectionOutputs = fixedBondProjectionOutputs;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Determines the gross annual growth percent at which the calculated growth investment amount matches the target growth amount.
        /// </summary>
        /// <returns>Gross annual growth rate percent.</returns>
        public decimal DetermineGrossAnnualGrowthRatePercent()
        {
            decimal testGrowthPercent;

            // Reset so that a repeated call starts a fresh search instead of reusing the previous
            // bracket.
            this._targetGrowthPercentLowerLimit = (decimal)0.00;
            this._targetGrowthPercentUpperLimit = (decimal)0.00;


            // Start one search factor smaller than the TargetGrowthPercent.
            testGrowthPercent = this._targetGrowthPercent - CalculatorConstants.RIY_SEARCH_FACTOR;

            // Determine a growth percent that is lesser than the target amount. Decrement by the search factor on each iteration.
            while (TestIfGrowthPercentGreaterThanTargetGrowthAmount(testGrowthPercent))
            {
                // The loop ends only once some lower percent gives an amount at or below the
                // target; the bracketing relies on the amount rising with the percent.
                testGrowthPercent = testGrowthPercent - CalculatorConstants.RIY_SEARCH_FACTOR;
            }            

            // True only when the downward loop never ran. Example with step s and start percent
            // 10: the first probe at 10 - s already gave an amount at or below the target, so 10 -
            // s becomes the lower limit and the upward search starts at 10 + s/2.
            if (this._targetGrowthPercent == (testGrowthPercent + CalculatorConstants.RIY_SEARCH_FACTOR)) // Determine upper limit.
            {
                // Lower limit has be determined.
                this._targetGrowthPercentLowerLimit = testGrowthPercent;

                // Determine the upper limit - Start half a search factor greater than the TargetGrowthPercent.
                testGrowthPercent = this._targetGrowthPercent + (CalculatorConstants.RIY_SEARCH_FACTOR / 2);

                // Determine a growth percent that is greater than the target amount. Increment by half the search factor on each iteration.
                while (TestIfGrowthPercentLessThanTargetGrowthAmount(testGrowthPercent))
                {
                    // Ends at the first percent whose amount is at or above the target, so the
                    // upper end may lie several half steps above the start percent.
                    testGrowthPercent = testGrowthPercent + (CalculatorConstants.RIY_SEARCH_FACTOR / 2);
                }               
            }
            
            // Setup the upper and lower limits.
            if (testGrowthPercent < this._targetGrowthPercent)
            {
                // Reached only when the downward loop ran at least once; the lower limit is still
                // 0 then, so the last probe becomes the lower limit and the bracket is one search
                // factor wide.
                if (this._targetGrowthPercentLowerLimit == (decimal)0.00)
                {
                    this._targetGrowthPercentLowerLimit = testGrowthPercent;
                }
                       
                this._targetGrowthPercentUpperLimit = this._targetGrowthPercentLowerLimit + CalculatorConstants.RIY_SEARCH_FACTOR;
            }
            else
            {
                this._targetGrowthPercentUpperLimit = testGrowthPercent;
                
                // In this branch the lower limit is already the start percent minus one factor; it
                // is rebuilt from the upper limit only if that value came out as 0.
                if (this._targetGrowthPercentLowerLimit == (decimal)0.00)
                {
                    this._targetGrowthPercentLowerLimit = this._targetGrowthPercentUpperLimit - CalculatorConstants.RIY_SEARCH_FACTOR;
                }
            }           

            // The first narrowing probe sits half a factor above the lower limit, the midpoint of
            // a one-factor bracket.
            this._riySearchFactor = Math.Round(CalculatorConstants.RIY_SEARCH_FACTOR / 2, CalculatorConstants.CALC_ROUND_TO);

            // Start at the lower limit.
            testGrowthPercent = this._targetGrowthPercentLowerLimit + this._riySearchFactor;

            // Need to calculate the Single amount and Scheduled amount for this gross growth Percent.
            decimal calculatedGrowthAmount = this.CalculateGrowthInvestmentAmountBasedOnGrowthPercent(testGrowthPercent);

            while (calculatedGrowthAmount != RoundedTargetGrowthAmount && this._riySearchFactor > (decimal)0.00)
            {
                if (calculatedGrowthAmount < RoundedTargetGrowthAmount)
                {
                    // The amount is too low, so the answer lies above this percent. The next probe
                    // adds the current step. For example, from bracket L to L + s, probing L + s/2
                    // moves to L + s, and the step then becomes (U - (L + s/2))/2 = s/4.
                    this._targetGrowthPercentLowerLimit = testGrowthPercent;
                    testGrowthPercent = testGrowthPercent + this._riySearchFactor;
                }
                else
                {
                    this._targetGrowthPercentUpperLimit = testGrowthPercent;
                    testGrowthPercent = testGrowthPercent - this._riySearchFactor;
                }

                // Need to calculate the Single amount and Scheduled amount for this gross growth Percent.
                calculatedGrowthAmount = this.CalculateGrowthInvestmentAmountBasedOnGrowthPercent(testGrowthPercent);

                // The step is recomputed only after the move, so each move uses the half width of
                // the bracket as it stood before that probe.
                this._riySearchFactor = Math.Round((this._targetGrowthPercentUpperLimit - this._targetGrowthPercentLowerLimit) / 2, CalculatorConstants.CALC_ROUND_TO);
            }

            // Returns the last probed percent, which may still not reproduce the target exactly if
            // the step rounded to zero first.
            return testGrowthPercent;
        }

        #endregion Public Methods

        #region Private Methods

        private bool TestIfGrowthPercentGreaterThanTargetGrowthAmount(decimal growthPercent)
        {
            decimal calculatedGrowthAmount = this.CalculateGrowthInvestmentAmountBasedOnGrowthPercent(growthPercent);
            return calculatedGrowthAmount > this.RoundedTargetGrowthAmount;
        }

        private bool TestIfGrowthPercentLessThanTargetGrowthAmount(decimal growthPercent)
        {
            decimal calculatedGrowthAmount = this.CalculateGrowthInvestmentAmountBasedOnGrowthPercent(growthPercent);
            return calculatedGrowthAmount < this.RoundedTargetGrowthAmount;
        }

        private decimal CalculateGrowthInvestmentAmountBasedOnGrowthPercent(decimal growthPercent)
        {
            // Passes the unrounded target amount to the calculation; only the result is rounded
            // here.
            var calculatedGrowthAmount = this._growthInvestmentAmount.CalculateGrowthInvestmentAmount(growthPercent, this.TargetGrowthAmount, this._excludeExpenses, this._upfrontRIYCalculationOutputList, this._eliteRIYCalculationOutputList, this._fixedBondProjectionOutputs);
            return CalcRounding.DefaultAmountRoundUp(calculatedGrowthAmount);
        }
       
        #endregion Private Methods
    }
}
