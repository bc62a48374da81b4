/*
 * Holds one contracting party's row of the share disposition table, with its per-covered-life
 * entries in Parties. Also holds the static helper that corrects one share for rounding so a set
 * of shares reaches a required total.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    [AllowParent]
    public class ShareDispositionItem
    {
        /// <summary>
        /// Two decimal places, the same precision as the Math.Round calls in CalcSharePurchased.
        /// </summary>
        public const int DeathPercentageRound = 2;

        #region AdjustToTotal...

        /// <summary>
        /// Shifts amountToAdjust by totalRequired minus actualTotal, which is what both branches
        /// amount to. Example: required 100, actual 100.02 and amount 33.34 return 33.32.
        /// </summary>
        public static decimal AdjustToTotal(decimal totalRequired, decimal actualTotal, decimal amountToAdjust)
        {
            var value = amountToAdjust;
            if (totalRequired != actualTotal)
            {
                if (actualTotal > totalRequired)
                {
                    decimal diff = actualTotal - totalRequired;
                    value -= diff;
                }
                else
                {
                    decimal diff = totalRequired - actualTotal;
                    value += diff;
                }
            }
            return value;
        }

        #endregion ...

        #region Fields ...

        private PartyCore _MainParty;
        private PartyCore _ReplacedParty;
        private decimal? _MainPartyPremium;
        private decimal? _MainPartyCoverAmount;
        private IList<ShareDispositionPartyItem> _Parties;
        #endregion Fields ...

        #region Properties ...

        public virtual PartyCore MainParty { get { return _MainParty; } set { _MainParty = value; } }
        public virtual PartyCore ReplacedParty { get { return _ReplacedParty; } set { _ReplacedParty = value; } }
        /// <summary>
        /// Nullable, and CreateShareDisposition leaves both main-party totals null.
        /// </summary>
        public virtual decimal? MainPartyPremium { get { return _MainPartyPremium; } set { _MainPartyPremium = value; } }
        public virtual decimal? MainPartyCoverAmount { get { return _MainPartyCoverAmount; } set { _MainPartyCoverAmount = value; } }
        
        /// <summary>
        /// Never returns null, because the getter creates an empty list on first read and again
        /// after null has been assigned.
        /// </summary>
        public virtual IList<ShareDispositionPartyItem> Parties
        {
            get
            {
                if (_Parties == null)
                {
                    _Parties = new List<ShareDispositionPartyItem>();
                }
                return _Parties;
            }
            set
            {
                _Parties = value;
            }
        }

        #endregion Properties ...

    }
}
