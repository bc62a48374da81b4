namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using System;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;

    /// <summary>
    /// Describes the recommendation items for each life covered
    /// </summary>
    [AllowParent]
    public class LifeCoveredRecommendation : Entity<Guid>
    {
        private PartyCore _LifeCovered;
        /// <summary>
        /// The collection is read through GetValue, unlike the other members, which are plain field
        /// reads.
        /// </summary>
        private IEntityCollection<RiskRecommendation> _Recommendations;
        private Loan _Loan;
        
        /// <summary>
        /// Gets or sets the party covered by the recommendation
        /// </summary>
        public virtual PartyCore LifeCovered
        {
            get
            {
                return _LifeCovered;
            }
            
            set
            {
                SetValue(ref _LifeCovered, value);
            }
        }

        /// <summary>
        /// Gets or sets the recommendation policies
        /// </summary>
        public virtual IEntityCollection<RiskRecommendation> Recommendations
        {
            get
            {
                // Access goes through GetValue rather than returning the field directly.
                return GetValue(ref _Recommendations);
            }

            set
            {
                SetValue(ref _Recommendations, value);
            }
        }

        /// <summary>
        /// Gets or sets the recommendation loan information
        /// </summary>
        public virtual Loan Loan
        {
            get
            {
                return _Loan;
            }
            
            set
            {
                SetValue(ref _Loan, value);
            }
        }
    }
}
