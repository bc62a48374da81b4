/*
 * Validation rules and field-state handlers for a business valuation, keyed off IncludeValuation.
 * While the valuation is excluded, the rate rules return early and the input fields are
 * NotRelevant. While it is included, rates are pulled into 1 to 100 with a warning and the chosen
 * method must give a positive value. Corrections assign the properties, so they pass through the
 * clamping SetValue overrides.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Domain.Party
{
    public partial class BusinessValuation
    {
        /// <summary>
        /// MaxValueAllowed for numeric fields
        /// </summary>
        public static decimal MaxValueAllowed = 999999999.99m;

        #region ValuationYear

        [Rule("ValuationYear")]
        public virtual void RuleValuationYear(BusinessValuation sender, Core.Rule e)
        {
            // A null year compares false with the current year, so it is left alone; a year after
            // the current one is pulled back to the current year.
            if (ValuationYear > DateTime.Today.Year && ValuationYear != null)
                ValuationYear = DateTime.Today.Year; // RULE: the year cannot be in the future
        }
        #endregion

        #region RateOfReturn

        /// <summary>
        /// RateOfReturn check rule
        /// </summary>
        [Extra("IncludeValuation")]
        [Rule("RateOfReturn")]
        public virtual void RuleMinMaxRateOfReturn(BusinessValuation sender, Core.Rule e)
        {
            if (!IncludeValuation)  return; // don't worry about validation if the valuation is not included

            decimal minValue = 1;   // RULE: Ensure minimum value of 1
            decimal maxValue = 100; // RULE: Ensure maximum value of 100

            // Example: 150 is set back to 100 with a warning. The decimal setter already floors
            // values at 0, so a 0 reaches the second check and is raised to 1. After either
            // correction the other check cannot fire.
            if (RateOfReturn > maxValue)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Properties.Resources.MinMaxRateOfReturn, minValue, maxValue);
                RateOfReturn = maxValue; // auto correct to a valid value
            }

            if (RateOfReturn < minValue)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Properties.Resources.MinMaxRateOfReturn, minValue, maxValue);
                RateOfReturn = minValue; // auto correct to a valid value
            }
        }
        #endregion

        #region SPFairRateOfReturn
        /// <summary>
        /// SPFairRateOfReturn check rule
        /// </summary>
        [Extra("IncludeValuation")]
        [Rule("SPFairRateOfReturn")]
        public virtual void RuleMinMaxSPRateOfReturn(BusinessValuation sender, Core.Rule e)
        {
            if (!IncludeValuation) return; // don't worry about validation if the valuation is not included

            decimal minValue = 1;   // RULE: Ensure minimum value of 1
            decimal maxValue = 100; // RULE: Ensure maximum value of 100

            // Same bounds and corrections as RateOfReturn; keeping this at least 1 also keeps the
            // divisor in SuperProfits above 0 while the valuation is included.
            if (SPFairRateOfReturn > maxValue)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Properties.Resources.MinMaxRateOfReturn, minValue, maxValue);
                SPFairRateOfReturn = maxValue; // auto correct to a valid value
            }

            if (SPFairRateOfReturn < minValue)
            {
                e.Status = Status.Warning;
                e.Message = string.Format(Properties.Resources.MinMaxRateOfReturn, minValue, maxValue);
                SPFairRateOfReturn = minValue; // auto correct to a valid value
            }
        }
        #endregion

        #region ChosenValuation


        /// <summary>
        /// ChosenValuation check rule
        /// </summary>
        [Extra("OwnValuation", "NetAssetValuation", "EarningsYield", "IncludeValuation")]
        [Rule("ChosenValuation")]
        public virtual void RuleChosenValuationAmountNotZero(object sender, Core.Rule e)
        {
            // Clearing the status first drops an error left from an earlier run once the input is
            // fixed or the valuation is excluded.
            e.Status = Status.None;
            if (!IncludeValuation)
                return; // don't worry about validation if the valuation is not included

            // Only the check matching the selected method can fire, since ChosenValuation holds
            // one value, and a null method raises no error.
            if (ChosenValuation == ValuationMethod.OwnValuation && OwnValuation <= 0)
            {
                e.Message = Properties.Resources.ValuationNotZero;
                e.Status = Status.Error;
            }

            if (ChosenValuation == ValuationMethod.NetAssetValuation && NetAssetValuation <= 0)
            {
                e.Message = Properties.Resources.ValuationNotZero;
                e.Status = Status.Error;
            }

            if (ChosenValuation == ValuationMethod.EarningsYield && EarningsYield <= 0)
            {
                e.Message = Properties.Resources.ValuationNotZero;
                e.Status = Status.Error;
            }
            // SuperProfits, unlike the other computed values, is not floored at 0 in its getter,
            // so this check can also see a negative result.
            if (ChosenValuation == ValuationMethod.SuperProfits && SuperProfits <= 0)
            {
                e.Message = Properties.Resources.ValuationNotZero;
                e.Status = Status.Error;
            }
        }
        #endregion 

        #region IncludeValuation

        #region Validation

        [Rule("IncludeValuation")]
        public virtual void RuleNoChosenValuation(object sender, Core.Rule e)
        {
            e.Status = Status.None;

            // Excluding the valuation wipes the chosen method, so BusinessValue falls back to 0
            // and a method must be picked again after re-inclusion.
            if (!IncludeValuation)
                ChosenValuation = null;
        }

        #endregion

        #region State

        #region ValuationYear

        [State("ValuationYear")]
        public virtual void StateValuationYear(BusinessValuation sender, PropertyState e)
        {
            if (IncludeValuation)
            {
                e.Description = Properties.Resources.BusinessValuationYear;

                // The year is Required only once OwnValuation, NetAssetValuation or EarningsYield
                // is above 0; otherwise the incoming state is kept.
                if (OwnValuation > 0 || NetAssetValuation > 0 || EarningsYield > 0)
                    e.State = State.Required;
            }
            else
            {
                e.State = State.NotRelevant;
            }
        }
        #endregion

        #region OwnValuationSource

        [State("OwnValuationSource")]
        public virtual void StateOwnValuationSource(BusinessValuation sender, PropertyState e)
        {
            if (IncludeValuation)
            {
                e.Description = Properties.Resources.BusinessValuationSource;

                // The source becomes Required only when the own valuation is the chosen method.
                if (ChosenValuation == ValuationMethod.OwnValuation)
                    e.State = State.Required;
            }
            else
            {
                e.State = State.NotRelevant;
            }
        }
        #endregion

        #region Inc/Excl

        [State("RateOfReturn", "OwnValuation", "LongTermLiabilities", "FixedAssets",
            "ContingentCoverAmount", "CurrentLiabilities", "CurrentAssets", "AnnualEarnings", "CapitalEmployed", "NetAssets", "ExpectedAnnIncCapital", "SPFairRateOfReturn")]
        public virtual void StateIncluded(BusinessValuation sender, PropertyState e)
        {
            // Every input here follows IncludeValuation alone: Default while included, NotRelevant
            // otherwise.
            e.State = (IncludeValuation) ? State.Default : State.NotRelevant;
        }

        [State("NetAssetValuation", "EarningsYield", "OwnValuationTotal", "SuperProfits")]
        public virtual void StateOther(BusinessValuation sender, PropertyState e)
        {
            // These computed, read-only values are NotRelevant whether or not the valuation is
            // included.
            e.State = State.NotRelevant;
        }
        #endregion

        #region ValuationMethod

        [State("ChosenValuation")]
        public virtual void StateValuationMethod(BusinessValuation sender, PropertyState e)
        {
            // A method must be picked whenever the valuation is included, and its label is fixed
            // to this literal text.
            e.State = (IncludeValuation) ? State.Required : State.NotRelevant;
            e.DisplayName = "Method Chosen";
        }

        #endregion

        #endregion
        #endregion
    }
}
