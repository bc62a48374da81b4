/*
 * A business valuation entity that stores balance-sheet and earnings inputs and derives four
 * candidate values: net asset valuation, earnings yield, own valuation and super profits.
 * BusinessValue returns whichever one ChosenValuation selects. Decimal inputs are clamped to 0
 * through MaxValueAllowed by the SetValue overrides. The computed getters, except SuperProfits,
 * apply the same ceiling and floor. Changing IncludeValuation also notifies the parent party, and
 * ValidValue reports that flag.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using Unity;

namespace EvvaRex.SalesGear.Domain.Party
{
    [AllowParent]
    public partial class BusinessValuation : EntityCore
    {
        #region private

        /// <summary>
        /// Every decimal setter in this class lands here: a value is capped at MaxValueAllowed and
        /// then floored at 0, so -5 is stored as 0 and 1,000,000,000 as 999999999.99.
        /// </summary>
        protected override void SetValue(ref decimal value, decimal newValue)
        {
            newValue = Math.Min(newValue, MaxValueAllowed);
            newValue = Math.Max(newValue, 0);

            base.SetValue(ref value, newValue);
        }

        /// <summary>
        /// Nullable form of the same clamp; null passes through unchanged so a missing amount stays
        /// null.
        /// </summary>
        protected override void SetValue(ref decimal? value, decimal? newValue)
        {
            if (newValue > MaxValueAllowed && newValue.HasValue) // RULE: The maximum amount allowed in sims is 999999999.99
            {
                newValue = MaxValueAllowed;
            }

            if (newValue <= 0 && newValue.HasValue)
            {
                newValue = 0;
            }

            base.SetValue(ref value, newValue);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// An excluded valuation is reported as having no valid value, whatever its amounts.
        /// </summary>
        public override bool ValidValue
        {
            get { return IncludeValuation; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Defaults of 15 and 14 go through the clamped setters and already sit inside the 1 to 100
        /// range the rules enforce.
        /// </summary>
        public BusinessValuation()
        {
            RateOfReturn = 15;
            SPFairRateOfReturn = 14;
        }
        #endregion

        #region RateOfReturn
        private decimal _RateOfReturn;

        /// <summary>
        /// Each Extra name on an input matches a computed property whose getter reads it, as
        /// RateOfReturn and AnnualEarnings feed EarningsYield.
        /// </summary>
        [Extra(new[] { "EarningsYield" })]
        public virtual decimal RateOfReturn
        {
            get { return _RateOfReturn; }
            set { SetValue(ref _RateOfReturn, value); }
        }
        #endregion

        #region OwnValuation

        private decimal _OwnValuation;

        [Extra(new[] { "OwnValuationTotal" })]
        public virtual decimal OwnValuation
        {
            get { return _OwnValuation; }
            set { SetValue(ref _OwnValuation, value); }
        }
        #endregion

        #region LongTermLiabilities

        private decimal _LongTermLiabilities;

        [Extra("NetAssetValuation")]
        public virtual decimal LongTermLiabilities
        {
            get { return _LongTermLiabilities; }
            set { SetValue(ref _LongTermLiabilities, value); }
        }
        #endregion

        #region OwnValuationTotal

        /// <summary>
        /// OwnValuation
        /// </summary>
        public virtual decimal OwnValuationTotal
        {
            get { return OwnValuation; }
        }
        #endregion

        #region NetAssetValuation

        public virtual decimal NetAssetValuation
        {
            get
            {
                // Contingent cover offsets liabilities. Example: fixed 500 plus current 200
                // assets, less long-term 300 plus current 100 liabilities minus 50 cover, gives
                // 700 - 350 = 350; liabilities above assets give 0.
                decimal value = FixedAssets + CurrentAssets - (LongTermLiabilities + CurrentLiabilities - ContingentCoverAmount);

                if (value > MaxValueAllowed) value = MaxValueAllowed; // RULE: The maximum amount allowed in sims is 999999999.99

                if (value <= 0) value = 0;
                return value;
            }
        }
        #endregion

        #region FixedAssets

        private decimal _FixedAssets;
        [Extra("NetAssetValuation")]
        public virtual decimal FixedAssets
        {
            get { return _FixedAssets; }
            set { SetValue(ref _FixedAssets, value); }
        }
        #endregion

        #region ContingentCoverAmount

        private decimal _ContingentCoverAmount;

        [Extra("NetAssetValuation")]
        public virtual decimal ContingentCoverAmount
        {
            get { return _ContingentCoverAmount; }
            set { SetValue(ref _ContingentCoverAmount, value); }
        }
        #endregion

        #region EarningsYield

        public virtual decimal EarningsYield
        {
            get
            {
                // Capitalises earnings at the rate of return: 30 of earnings at 15 gives 30 / 15 *
                // 100 = 200. A rate of 0 skips the division and returns the earnings unchanged.
                decimal value = (RateOfReturn > 0) ? (AnnualEarnings / RateOfReturn) * 100 : AnnualEarnings;

                if (value > MaxValueAllowed) value = MaxValueAllowed; // RULE: The maximum amount allowed in sims is 999999999.99

                if (value <= 0) value = 0;
                return value;
            }
        }
        #endregion

        #region CurrentLiabilities

        private decimal _CurrentLiabilities;

        [Extra("NetAssetValuation")]
        public virtual decimal CurrentLiabilities
        {
            get { return _CurrentLiabilities; }
            set { SetValue(ref _CurrentLiabilities, value); }
        }
        #endregion

        #region CurrentAssets

        private decimal _CurrentAssets;

        [Extra("NetAssetValuation")]
        public virtual decimal CurrentAssets
        {
            get { return _CurrentAssets; }
            set { SetValue(ref _CurrentAssets, value); }
        }
        #endregion

        #region AnnualEarnings

        private decimal _AnnualEarnings;

        [Extra("EarningsYield")]
        public virtual decimal AnnualEarnings
        {
            get { return _AnnualEarnings; }
            set { SetValue(ref _AnnualEarnings, value); }
        }
        #endregion

        #region ChosenValuation

        /// <summary>
        /// Null means no method chosen; the IncludeValuation rule sets it back to null when the
        /// valuation is excluded.
        /// </summary>
        private ValuationMethod? _ChosenValuation;

        public virtual ValuationMethod? ChosenValuation
        {
            get { return _ChosenValuation; }
            set { SetValue(ref _ChosenValuation, value); }
        }

        /// <summary>
        /// A null or unmatched ChosenValuation falls through the switch to 0.
        /// </summary>
        public virtual decimal BusinessValue
        {
            get
            {
                switch (ChosenValuation)
                {
                    case ValuationMethod.EarningsYield:
                        return EarningsYield;

                    case ValuationMethod.NetAssetValuation:
                        return NetAssetValuation;

                    case ValuationMethod.OwnValuation:
                        return OwnValuation;

                    case ValuationMethod.SuperProfits:
                        return SuperProfits;
                }
                return 0M;
            }
        }
        #endregion

        #region OwnValuationSource

        private string _OwnValuationSource;

        public virtual string OwnValuationSource
        {
            get { return _OwnValuationSource; }
            set { SetValue(ref _OwnValuationSource, value); }
        }
        #endregion

        #region ValuationYear
        /// <summary>
        /// Nullable, so a missing year stays null; the rule file caps a set year at the current
        /// year.
        /// </summary>
        private int? _ValuationYear;
        public virtual int? ValuationYear
        {
            get { return _ValuationYear; }
            set { SetValue(ref _ValuationYear, value); }
        }
        #endregion

        #region IncludeValuation

        private bool _includeValuation;
        public virtual bool IncludeValuation
        {
            get { return _includeValuation; }
            set
            {
                // The value is stored before the parent is notified, so anything reacting to the
                // Valuation change on the party reads the new flag.
                SetValue(ref _includeValuation, value);
                PartyCore parent = GetParent<PartyCore>();
                if (parent != null) parent.OnPropertyChanged("Valuation");
            }
        }
        #endregion

        #region SuperProfits

        private decimal _CapitalEmployed;

        [Extra("SuperProfits")]
        public virtual decimal CapitalEmployed
        {
            get { return _CapitalEmployed; }
            set { SetValue(ref _CapitalEmployed, value); }
        }

        private decimal _NetAssets;

        [Extra("SuperProfits")]
        public virtual decimal NetAssets
        {
            get { return _NetAssets; }
            set { SetValue(ref _NetAssets, value); }
        }

        private decimal _ExpectedAnnIncCapital;

        [Extra("SuperProfits")]
        public virtual decimal ExpectedAnnIncCapital
        {
            get { return _ExpectedAnnIncCapital; }
            set { SetValue(ref _ExpectedAnnIncCapital, value); }
        }

        private decimal _SPFairRateOfReturn;

        [Extra("SuperProfits")]
        public virtual decimal SPFairRateOfReturn
        {
            get { return _SPFairRateOfReturn; }
            set { SetValue(ref _SPFairRateOfReturn, value); }
        }

        /// <summary>
        /// Adds NetAssets to five periods of excess earnings, the expected income less the fair
        /// return on capital employed, discounted as an annuity. Example: rate 14, NetAssets 1000,
        /// income 200, capital 1000 gives excess 60 times a factor of about 3.433, so about
        /// 1205.98. The result is not clamped and can be negative.
        /// </summary>
        public virtual decimal SuperProfits
        {
            get {
                // Without expected income the formula is skipped and 0 returned.
                if (ExpectedAnnIncCapital <= 0)
                    return 0M;

                // The annuity factor is one minus the Pow term, divided by the rate as a fraction.
                // An SPFairRateOfReturn of 0 makes the double result not a number,
                // and the cast to decimal then throws OverflowException.
                return (decimal)((double)NetAssets + ((double)ExpectedAnnIncCapital - ((double)SPFairRateOfReturn / 100d) * (double)CapitalEmployed) * ((1d - Math.Pow(1d + (double)SPFairRateOfReturn/100d, -5d)) / ((double)SPFairRateOfReturn/100d)));
            }
        }

        #endregion

        /// <summary>
        /// Shows as the parent party when attached, otherwise the base text.
        /// </summary>
        public override string ToString()
        {
            PartyCore parent = GetParent<PartyCore>();
            return (parent == null) ? base.ToString() : parent.ToString();
        }
    }
}
