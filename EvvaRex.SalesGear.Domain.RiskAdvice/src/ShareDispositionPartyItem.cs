/*
 * Carries one covered life's figures within a ShareDispositionItem: its interest, existing and new
 * cover, premium, the share bought of it and the contracting party's resulting holding.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent]
    public class ShareDispositionPartyItem
    {
        #region Fields ...
        private PartyCore _Party;
        private PartyCore _ReplacedParty;
        private decimal _Interest;
        private decimal _ExistingCover;
        private decimal _NewCoverAmount;
        private decimal _Premium;
        private decimal _PremiumFrequency;
        private decimal _SharePurchased;
        private decimal? _AssociatesShare;
        private decimal _ShareDisposition;
        #endregion Fields ...

        #region Properties ...

        public virtual PartyCore Party { get { return _Party; } set { _Party = value; } }
        /// <summary>
        /// CreateShareDisposition does not set this; the replaced party is recorded on
        /// ShareDispositionItem instead.
        /// </summary>
        public virtual PartyCore ReplacedParty { get { return _ReplacedParty; } set { _ReplacedParty = value; } }
        /// <summary>
        /// Holds the covered life's PercentageShare, or 0 when CreateShareDisposition finds no
        /// matching participants.
        /// </summary>
        public virtual decimal Interest { get { return _Interest; } set { _Interest = value; } }
        public virtual decimal ExistingCover { get { return _ExistingCover; } set { _ExistingCover = value; } }
        public virtual decimal NewCoverAmount { get { return _NewCoverAmount; } set { _NewCoverAmount = value; } }
        public virtual decimal Premium { get { return _Premium; } set { _Premium = value; } }
        public virtual decimal PremiumFrequency { get { return _PremiumFrequency; } set { _PremiumFrequency = value; } }
        /// <summary>
        /// Rounded to two decimals, except that the largest value may be shifted so that all
        /// purchases total 100.
        /// </summary>
        public virtual decimal SharePurchased { get { return _SharePurchased; } set { _SharePurchased = value; } }     
        /// <summary>
        /// Nullable, and CreateShareDisposition always sets it to null.
        /// </summary>
        public virtual decimal? AssociatesShare 
        { 
            get { return _AssociatesShare; } 
            set 
            {
                _AssociatesShare = value;
            } 
        }
        /// <summary>
        /// The contracting party's own PercentageShare plus SharePurchased, computed before any
        /// rounding shift.
        /// </summary>
        public virtual decimal ShareDisposition { get { return _ShareDisposition; } set { _ShareDisposition = value; } }

        #endregion Properties ...

    }
}
