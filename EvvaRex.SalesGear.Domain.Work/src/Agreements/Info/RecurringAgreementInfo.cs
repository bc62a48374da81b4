/*
 * Holds the read-only settings for a recurring agreement on top of those it inherits from
 * AgreementInfo. It lists which payment frequencies and premium-increase options may be chosen,
 * with defaults, bounds and display texts, plus the range for the illustrative term. Every
 * property has a protected setter, so only this type or a derived one can assign values.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Core;
namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    public class RecurringAgreementInfo : AgreementInfo
    {
        #region Properties
        public virtual ISet<Frequency> AllowedFrequencies { get; protected set; }
        public virtual Frequency DefaultFrequency { get; protected set; }
        public virtual ISet<PremiumIncrease> AllowedPremiumIncreases { get; protected set; }
        public virtual CultureString PremiumIncreaseRateText { get; protected set; }
        /// <summary>
        /// Default, min and max are nullable and nothing here checks that the default lies within
        /// the bounds, so callers must handle a missing value or an unordered range.
        /// </summary>
        public virtual decimal? DefaultPremiumIncreaseRate { get; protected set; }
        public virtual decimal? MinPremiumIncreaseRate { get; protected set; }
        public virtual decimal? MaxPremiumIncreaseRate { get; protected set; }
        public virtual int? PremiumIncreaseRateDecimals { get; protected set; }
        public virtual CultureString PremiumIncreaseDateText { get; protected set; }
        public virtual CultureString PremiumIncreaseMonthText { get; protected set; }

        public virtual bool PremiumIncreaseWithCPI { get; protected set; }
        public virtual bool PremiumIncreaseWithMonth { get; protected set; }
        public virtual bool PremiumIncreaseWithOnAnniversary { get; protected set; }
        public virtual bool DefaultPremiumIncreaseOnAnniversary { get; protected set; }
        public virtual CultureString PremiumIncreaseOnAnniversaryText { get; protected set; }

        public virtual int? DefaultIllustrativeTerm { get; protected set; }
        /// <summary>
        /// Unlike the nullable default, both bounds are plain ints and read as 0 when never
        /// assigned.
        /// </summary>
        public virtual int MinIllustrativeTerm { get; protected set; }
        public virtual int MaxIllustrativeTerm { get; protected set; }
        public virtual State StateIllustrativeTerm { get; protected set; }
        public virtual bool PremiumIncreaseWithEduInflation { get; protected set; }
        /// <summary>
        /// A strategy object carried as data rather than a method; callers read it and invoke it
        /// themselves.
        /// </summary>
        public virtual AllowedPremiumIncreaseStrategy GetAllowedPremiumIncreases { get; protected set; }
        #endregion
    }
}
