using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    /// <summary>
    /// When a fund is added to a funds display portfolio then a new display fund is created via this class
    /// The Display Fund object is a wrapper around a core fund info object.
    /// The display fund is what governs the display WITHIN THE PORTFOLIO ONLY
    /// </summary>
    [AllowParent]
    public class FundDisplay : EntityCore
    {
        #region === Private fields ===
        /// <summary>
        /// Both references are fixed at construction; changing the fund's allocations later only
        /// shows through if the same AssetAllocationInfo object is mutated.
        /// </summary>
        readonly CoreFundInfo _info;
        readonly AssetAllocationInfo _allocations;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FundDisplay"/> class.
        /// </summary>
        /// <param name="fundInfo">The fund info.</param>
        public FundDisplay(CoreFundInfo fundInfo)
        {
            _info = fundInfo;
            // Throws here if fundInfo is null, so every later getter may assume _info is set;
            // _allocations may still be null and the percent getters would then throw.
            _allocations = _info.AssetAllocations;
        }

        public CoreFundInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// Gets the name of the fund.
        /// </summary>
        /// <value>The name of the fund.</value>
        public virtual string FundName
        {
            get { return _info.Name; }
        }

        /// <summary>
        /// Gets or sets the split.
        /// </summary>
        /// <value>The split.</value>
        public virtual decimal Split
        { get; set; }

        /// <summary>
        /// Gets the SA fixed interest percent.
        /// </summary>
        /// <value>The SA fixed interest percent.</value>
        public virtual decimal SAFixedInterestPercent
        {
            // Onshore fixed interest and sukuk are reported together as one SA fixed interest
            // share, scaled by the fund's split.
            get { return ((_allocations.FixedIntOnshore + _allocations.SukukOnshore) * Split); }
        }

        /// <summary>
        /// Gets the SA property percent.
        /// </summary>
        /// <value>The SA property percent.</value>
        public virtual decimal SAPropertyPercent
        {
            get { return _allocations.PropertyOnshore * Split; }
        }

        /// <summary>
        /// Gets the SA money market percent.
        /// </summary>
        /// <value>The SA money market percent.</value>
        public virtual decimal SAMoneyMarketPercent
        {
            get { return _allocations.MoneyMktOnshore * Split; }
        }

        /// <summary>
        /// Gets the SA equity percent.
        /// </summary>
        /// <value>The SA equity percent.</value>
        public virtual decimal SAEquityPercent
        {
            get { return _allocations.EquityOnshore * Split; }
        }

        /// <summary>
        /// Gets the foreign equity percent.
        /// </summary>
        /// <value>The foreign equity percent.</value>
        public virtual decimal ForeignEquityPercent
        {
            get { return _allocations.EquityOffshore * Split; }
        }

        /// <summary>
        /// Gets the foreign AAFI percent.
        /// </summary>
        /// <value>The foreign AAFI percent.</value>
        public virtual decimal ForeignAAFIPercent
        {
            // All offshore non-equity classes are lumped into one figure; adding a new offshore
            // class to the allocations needs adding here too.
            get { return ((_allocations.PropertyOffshore + _allocations.MoneyMktOffshore + _allocations.FixedIntOffshore + _allocations.SukukOffshore) * Split); }
        }

        /// <summary>
        /// Gets the one year return.
        /// </summary>
        /// <value>The one year return.</value>
        public virtual decimal? OneYearReturn
        {
            get
            {
                // A zero or negative split, or missing return data, yields null rather than 0 so
                // the fund drops out of weighted sums.
                if (Split > 0 && (Info.ReturnData != null))
                {
                    // Weighted return: a 12 percent one-year return at a split of 0.25 gives 12 *
                    // 0.25 / 100 = 0.03.
                    if (Info.ReturnData.OneYearly != null) return ((Info.ReturnData.OneYearly * Split) / 100);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the three year return.
        /// </summary>
        /// <value>The three year return.</value>
        public virtual decimal? ThreeYearReturn
        {
            get
            {
                if (Split > 0 && (Info.ReturnData != null))
                {
                    if (Info.ReturnData.ThreeYearly != null) return ((Info.ReturnData.ThreeYearly * Split) / 100);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the five year return.
        /// </summary>
        /// <value>The five year return.</value>
        public virtual decimal? FiveYearReturn
        {
            get
            {
                if (Split > 0 && (Info.ReturnData != null))
                {
                    if (Info.ReturnData.FiveYearly != null) return ((Info.ReturnData.FiveYearly * Split) / 100);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the fund one year return.
        /// </summary>
        /// <value>The fund one year return.</value>
        public virtual object FundOneYearReturn
        {
            // Unweighted fund return as a fraction, boxed so the same cell can hold either a
            // double or the N/A text.
            get
            {
                double returns = 0;
                // Split still gates the result even though it is not used in the value, so an
                // unweighted fund shows N/A.
                if (Split > 0 && (Info.ReturnData != null))
                {
                    if (Info.ReturnData.OneYearly != null)
                    {
                        // 12 percent becomes 0.12; decimal is converted to double for the report.
                        returns = (double)(Info.ReturnData.OneYearly / 100).Value;
                        return returns;
                    }
                }
                // Callers must handle a string here, not only a double.
                return Resources.NotApplicable;
            }
        }

        /// <summary>
        /// Gets the fund three year return.
        /// </summary>
        /// <value>The fund three year return.</value>
        public virtual object FundThreeYearReturn
        {
            get
            {
                double returns = 0;
                if (Split > 0 && (Info.ReturnData != null))
                {
                    if (Info.ReturnData.ThreeYearly != null)
                    {
                        returns = (double)(Info.ReturnData.ThreeYearly / 100).Value;
                        return returns;
                    }
                }
                return Resources.NotApplicable;
            }
        }

        /// <summary>
        /// Gets the fund five year return.
        /// </summary>
        /// <value>The fund five year return.</value>
        public virtual object FundFiveYearReturn
        {
            get
            {
                double returns = 0;
                if (Split > 0 && (Info.ReturnData != null))
                {
                    if (Info.ReturnData.FiveYearly != null)
                    {
                        returns = (double)(Info.ReturnData.FiveYearly / 100).Value;
                        return returns;
                    }
                }
                return Resources.NotApplicable;
            }
        }

        /// <summary>
        /// Gets or sets the asset return periods.
        /// </summary>
        /// <value>The asset return periods.</value>
        public virtual IEntityCollection<AssetReturnPeriods> AssetReturnPeriods
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show in report].
        /// </summary>
        /// <value><c>true</c> if [show in report]; otherwise, <c>false</c>.</value>
        public virtual bool ShowInReport
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [comprehensive view].
        /// </summary>
        /// <value>
        /// <c>true</c> if [comprehensive view]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ComprehensiveView
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cpi plus.
        /// </summary>
        /// <value>The cpi plus.</value>
        public virtual int CPIPlus
        {
            get;
            set;
        }

        /// <summary>
        /// Shows the owning entity's text when the fund sits inside a parent, so it displays as the
        /// portfolio it belongs to.
        /// </summary>
        public override string ToString()
        {
            return Parent == null ? base.ToString() : Parent.ToString();
        }
    }
}
