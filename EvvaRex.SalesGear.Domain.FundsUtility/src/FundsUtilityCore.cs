/*
 * Turns a selection of weighted funds and index benchmark history into portfolio figures for
 * display: compounded benchmark and portfolio returns, top-20 holdings, sector totals,
 * asset-allocation comparisons, and per-fund Sharpe ratio and volatility. Funds enter through
 * AddFund as FundDisplay items carrying a Split weight. Initialise must run first, because the
 * benchmark properties index into the list it loads and need at least as many rows as they
 * compound. Most properties recompute from FundSelection on every read, but ActualAssetAllocation
 * caches its result on first read. When ComprehensiveView is on, the rule methods check the same
 * selection and leave their findings in the Message properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    /// <summary>
    /// Most state lives in the private fields below. The computed properties read FundSelection,
    /// _indexBenchmarks and _period afresh on each access, so their results reflect whatever the
    /// selection and period hold at the moment of the read.
    /// </summary>
    [AllowParentAttribute]
    public class FundsUtilityCore : EntityCore
    {
        /// <summary>
        /// Starts as an empty BindingBag, so the rules and getters can iterate without a null
        /// check. The FundSelection setter can replace it; Top20PortfolioSecurities and
        /// PortfolioSectors return null if it has been set to null.
        /// </summary>
        private IEntityCollection<FundDisplay> _fundSelection = new BindingBag<FundDisplay>();
        /// <summary>
        /// Defaults to the five-year period. Its Periods count sets how many quarters
        /// ActualQuarterlyReturns walks and how many rows ActualBenchmarks compounds. It is also
        /// the threshold in NotEnoughQuarterlyReturnsRule.
        /// </summary>
        private AssetReturnPeriod _period = AssetReturnPeriods.FiveYear;
        /// <summary>
        /// Filled once in Initialise from the repository and exposed as it is through
        /// JSETotalReturns.
        /// </summary>
        private IList<JSETotalReturn> _jseTotalReturns;
        private InvestmentObjectiveProfile _profile;
        private OptInvestmentObjectiveProfile _optprofile;
        private bool _showTop20Grid;
        private bool _showRecommendedAssetAllocations;
        private bool _showInReport;
        /// <summary>
        /// Built by the ActualAssetAllocation getter on its first read, then returned unchanged on
        /// every later read.
        /// </summary>
        private ActualAssetAllocation _actualAssetAllocation;
        /// <summary>
        /// Loaded in Initialise. Every benchmark computation copies this list and sorts the copy by
        /// Id, so the stored list keeps the order the repository gave it.
        /// </summary>
        private IList<IndexBenchmarkHistory> _indexBenchmarks;        
        private bool _comprehensiveView;
        private bool _showSAMoney;
        private bool _showSAFixed;
        private bool _showSAEquity;
        private bool _showSAProperty;
        private bool _showForeignEquity;
        private bool _showForeignAAFI;
        private bool _showCPI;
        private bool _showIMLs;
        private bool _showPortfolio;
        private bool _isOptimal;
        private bool _isTELRIVIO;
        /// <summary>
        /// Whole percentage added on top of CPI in ActualQuarterlyReturns. A value of 3 stands for
        /// 3 percent a year and is spread over a quarter by taking a fourth root.
        /// </summary>
        private int _cpiPlus;
        private float _IMLEquity;
        private float _IMLProperty;
        private float _IMLOffshore;
        /// <summary>
        /// The six message fields hold text the rules leave behind. Depending on the branch taken,
        /// each holds either a comma-separated list of fund names or the full resource message, so
        /// readers must not assume one form.
        /// </summary>
        private string _messageNoSecuritiesPerFundRule;
        private string _messageLessThan20SecuritiesRule;
        private string _messageUnitTrustRule;
        private string _messageNoQuarterlyReturnsRule;
        private string _messageNotEnoughQuarterlyReturnsRule;
        private string _messageExcludedFromPortfolio;

        /// <summary>
        /// Counts fund quarter values folded into the portfolio total by ActualQuarterlyReturns. It
        /// is only ever incremented, including across separate calls. Once it is above zero, the
        /// portfolio column is filled in every record that getter produces.
        /// </summary>
        private int portfolioQuarterReturnsCount = 0;
        /// <summary>
        /// Incremented once for each row placed in a top-20 list, by LessThan20SecuritiesRule and
        /// by Top20PortfolioSecurities alike.
        /// </summary>
        private int portfolioSecuritiesCount = 0;

        /// <summary>
        /// The optional profile can be edited only when IsOptimal or IsTELRIVIO is set, otherwise it
        /// is just shown. The standard profile below follows the reverse rule, so exactly one of
        /// the two is editable.
        /// </summary>
        [State("OptInvestmentObjectiveProfile")]
        public virtual void StateOptInvestmentObjectiveProfile(FundsUtilityCore sender, PropertyState e)
        {
            if (IsOptimal || IsTELRIVIO)
                e.State = State.Enabled;
            else
                e.State = State.Visible;
        }
        
        [State("InvestmentObjectiveProfile")]
        public virtual void StateInvestmentObjectiveProfile(FundsUtilityCore sender, PropertyState e)
        {
            if (IsOptimal || IsTELRIVIO)
                e.State = State.Visible;
            else
                e.State = State.Enabled;
        }

        /// <summary>
        /// Attached through its attributes to FundSelection's Split and to ComprehensiveView. With
        /// ComprehensiveView off it reports Normal. With it on, an empty selection or a selection
        /// where nothing is found leaves Status as the Rule arrived.
        /// </summary>
        [CollectionRule("FundSelection", "Split"), ExtraAttribute("ComprehensiveView")]
        public void NoSecuritiesPerFundRule(object sender, Rule e)
        {
            int securitiesCounter = 0;
            string securitiesFunds = "";
            int counter = 0;
            if (this.ComprehensiveView)
            {

                if (this.FundSelection.Count > 0)
                {
                    foreach (FundDisplay info in this.FundSelection)
                    {
                        // A fund is listed when it has no security split while the top-20 grid is
                        // shown, or when it is excluded from the portfolio tool regardless of the
                        // grid. Every other fund counts as one that has securities.
                        if (((info.Info.SecuritySplit.Count == 0) && (this.ShowTop20Grid == true)) || info.Info.ExcludeForPortfolioTool)
                        {
                            // The counter only decides whether a separator is needed, so names
                            // join as "A, B, C" in selection order.
                            if (counter == 0)
                                securitiesFunds += info.Info.Name;
                            else
                                securitiesFunds += ", " + info.Info.Name;

                            counter++;
                        }
                        else
                        {
                            securitiesCounter++;
                        }
                    }

                    // With funds A and B listed, the message is SecurityHoldingsMessage formatted
                    // with "A, B". The bare name list, not the formatted text, is kept in
                    // MessageNoSecuritiesPerFundRule.
                    if (securitiesFunds != "")
                    {
                        e.Title = Resources.PortfolioInfo;
                        e.Message = string.Format(Resources.SecurityHoldingsMessage, securitiesFunds);
                        this.MessageNoSecuritiesPerFundRule = securitiesFunds;
                        e.Status = Status.Broken;
                    }

                    // Runs after the per-fund message. When no fund has securities and the grid is
                    // shown, this portfolio-wide message replaces the listed one in both e.Message
                    // and MessageNoSecuritiesPerFundRule.
                    if ((securitiesCounter == 0) && (this.ShowTop20Grid == true))
                    {
                        e.Title = Resources.PortfolioInfo;
                        e.Message = Resources.PortfolioSecurityHoldingsMessage;
                        this.MessageNoSecuritiesPerFundRule = e.Message;
                        e.Status = Status.Broken;
                    }
                }
            }
            else
                e.Status = Status.Normal;
        }
        
        /// <summary>
        /// Checks that the weighted holdings across the selected funds give at least 20 distinct
        /// rows for the top-20 grid. It rebuilds the same totals as Top20PortfolioSecurities but
        /// skips funds flagged ExcludeForPortfolioTool. The bag it fills is local, so only the row
        /// count affects the outcome.
        /// </summary>
        [CollectionRule("FundSelection", "Split"), ExtraAttribute("ComprehensiveView")]
        public void LessThan20SecuritiesRule(object sender, Rule e)
        {
            // totals holds one running entry per distinct non-gilt security. giltTotal pools all
            // gilt holdings separately until they are added as a single row.
            List<SecuritySplitInfo> totals = new List<SecuritySplitInfo>();
            decimal giltTotal = 0.0M;
            BindingBag<SecuritySplitInfo> totalsBagSorted = new BindingBag<SecuritySplitInfo>();

            if (this.ComprehensiveView)
            {
                if (FundSelection.Count > 0)
                {
                    foreach (FundDisplay fund in FundSelection)
                    {
                        CoreFundInfo fundInfo = fund.Info;
                        // Only funds of type Other contribute holdings; funds of every other type
                        // add nothing to these totals.
                        if (fundInfo.FundType == FundTypes.Other)
                        {
                            // not include in rel portfolio tool funds
                            if (fundInfo.ExcludeForPortfolioTool == false)
                            {
                                if (fundInfo.SecuritySplit.Count > 0)
                                {
                                    foreach (SecuritySplitInfo security in fundInfo.SecuritySplit)
                                    {
                                        // Securities in either gilt sector go into giltTotal
                                        // instead of being listed one by one. Entries with zero or
                                        // negative Perc are dropped in both branches.
                                        if ((security.Security.Sector == SectorTypes.GILT) || (security.Security.Sector == SectorTypes.GLT))
                                        {
                                            if (security.Perc > 0.00m)
                                                giltTotal = giltTotal + (security.Perc * fund.Split);
                                        }
                                        else
                                        {
                                            if (security.Perc > 0.00m)
                                            {
                                                // GetSecurity returns the running entry for this
                                                // security, creating it at zero the first time it
                                                // appears. A security held at 10 in a fund with
                                                // Split 0.5 and at 4 in another with Split 0.5 ends
                                                // at 10*0.5 + 4*0.5 = 7.
                                                SecuritySplitInfo split = GetSecurity(totals, security);
                                                split.Perc = split.Perc + (security.Perc * fund.Split);
                                            }
                                        }
                                    }
                                }
                            }//if portfolio tool exclude 

                        }//if fundType is other
                    }//foreach fund

                    // This count test runs before the gilt row is added. A selection holding only
                    // gilts therefore never reaches the 20-row check, and Status is left
                    // untouched.
                    if ((totals.Count > 0) && (this.ShowTop20Grid == true))
                    {
                        // make sure gilts counted as security 
                        if (giltTotal > 0.0m)
                        {
                            // The pooled gilts become one synthetic row: a new SecurityInfo in the
                            // GILT sector named Resources.Gilt. It competes for a top-20 place and
                            // counts as a single security.
                            SecuritySplitInfo gilt = new SecuritySplitInfo();
                            SecurityInfo security = new SecurityInfo();

                            security.Sector = SectorTypes.GILT;
                            security.Name = Resources.Gilt;

                            gilt.Security = security;
                            gilt.Perc = giltTotal;

                            totals.Add(gilt);
                        }

                        // Sorted by Perc from largest to smallest, because the comparison puts y
                        // before x.
                        totals.Sort(delegate(SecuritySplitInfo x, SecuritySplitInfo y)
                                    {
                                        return y.Perc.CompareTo(x.Perc);
                                    });

                        // Takes at most 20 rows and divides each Perc by 100 in place. These rows
                        // are objects created by GetSecurity or by the gilt step above, so the
                        // funds' own split entries keep their values.
                        for (int i = 0; i < Math.Min(20, totals.Count); i++)
                        {
                            totals[i].Perc = totals[i].Perc / 100;
                            totalsBagSorted.Add(totals[i]);
                            portfolioSecuritiesCount++;

                        }
                        // With 15 distinct securities plus a gilt row, totals holds 16, which
                        // breaks the rule. Twenty or more rows clear the stored message and set
                        // Normal.
                        if ((totals.Count < 20) && (totals.Count > 0) && (this.ShowTop20Grid == true))
                        {
                            e.Title = Resources.PortfolioInfo;
                            e.Message = Resources.MinimumSecuritiesMessage;
                            this.MessageLessThan20SecuritiesRule = e.Message;
                            e.Status = Status.Broken;
                        }
                        else
                        {
                            this.MessageLessThan20SecuritiesRule = "";
                            e.Status = Status.Normal;
                        }
                    }
                } //if funds selected
            }
            else
                e.Status = Status.Normal;
        }

        /// <summary>
        /// Lists funds whose FundType is not FundTypes.Other while the top-20 grid is shown. With
        /// the grid hidden, every fund falls into the else branch and only adds to
        /// unitTrustCounter.
        /// </summary>
        [ExtraAttribute("ComprehensiveView"), CollectionRule("FundSelection", "Split")]
        public void UnitTrustRule(object sender, Rule e)
        {
            int unitTrustCounter = 0;
            string unitTrustFunds = "";
            int counter = 0;
            if (this.ComprehensiveView)
            {
                if (this.FundSelection.Count > 0)
                {
                    foreach (FundDisplay fund in this.FundSelection)
                    {
                        if ((fund.Info.FundType != FundTypes.Other) && (this.ShowTop20Grid == true))
                        {
                            if (counter == 0)
                                unitTrustFunds += fund.Info.Name;
                            else
                                unitTrustFunds += ", " + fund.Info.Name;

                            counter++;
                        }
                        else
                        {
                            unitTrustCounter++;
                        }
                    }
                    // The bare name list, not the formatted message, is stored in
                    // MessageUnitTrustRule. unitTrustCounter is then raised, so the check that
                    // follows sees a non-zero count.
                    if (unitTrustFunds != "")
                    {
                        e.Title = Resources.PortfolioInfo;
                        e.Message = string.Format(Resources.LifeFundsMessage, unitTrustFunds);
                        this.MessageUnitTrustRule = unitTrustFunds;
                        e.Status = Status.Broken;
                        unitTrustCounter++;
                    }

                    // Sets the portfolio-wide message and stores its full text when
                    // unitTrustCounter is still zero after the loop and the listing step.
                    if (unitTrustCounter == 0)
                    {
                        e.Title = Resources.PortfolioInfo;
                        e.Message = Resources.PortfolioUnitTrustFundsMessage;
                        this.MessageUnitTrustRule = e.Message;
                        e.Status = Status.Broken;
                    }
                }
            }
            else
                e.Status = Status.Normal;
        }

        /// <summary>
        /// Breaks once for each fund that has no quarterly data and is not excluded from the
        /// portfolio tool. Each hit overwrites e.Message and MessageNoQuarterlyReturnsRule, so with
        /// funds B and D lacking data, selected in that order, the stored name ends as D.
        /// </summary>
        [ExtraAttribute("ComprehensiveView"), CollectionRule("FundSelection", "Split")]
        public void NoQuarterlyReturnsRule(object sender, Rule e)
        {
            int noQuarterlyReturnsCounter = 0;
            if (this.ComprehensiveView)
            {
                if (this.FundSelection.Count > 0)
                {
                    foreach (FundDisplay info in this.FundSelection)
                    {
                        if ((info.Info.QuarterlyReturnData.Count == 0 && (info.Info.ExcludeForPortfolioTool == false)))
                        {
                            e.Title = Resources.PortfolioInfo;
                            e.Message = string.Format(Resources.QuarterlyReturnDataMessage, info.Info.Name);
                            this.MessageNoQuarterlyReturnsRule = info.Info.Name;
                            e.Status = Status.Broken;
                            noQuarterlyReturnsCounter++;
                        }
                    }
                    // Compares against the full selection count. The portfolio-wide message
                    // therefore appears only when every selected fund lacked data and none of them
                    // was excluded from the portfolio tool.
                    if (noQuarterlyReturnsCounter == this.FundSelection.Count)
                    {
                        e.Title = Resources.PortfolioInfo;
                        e.Message = Resources.PortfolioQuarterlyReturnDataMessage;
                        this.MessageNoQuarterlyReturnsRule = e.Message;
                        e.Status = Status.Broken;
                    }
                }
            }
            else
                e.Status = Status.Normal;
        }

        /// <summary>
        /// Also attached to Period, because the threshold comes from _period.Periods; changing the
        /// period can change which funds are listed.
        /// </summary>
        [Rule("Period"), CollectionRule("FundSelection", "Split"), ExtraAttribute("ComprehensiveView")]
        public void NotEnoughQuarterlyReturnsRule(object sender, Rule e)
        {
            string fundNames = "";
            int counter = 0;

            if (this.ComprehensiveView)
            {
                if (this.FundSelection.Count > 0)
                {
                    foreach (FundDisplay info in this.FundSelection)
                    {
                        // Unlike NoQuarterlyReturnsRule, this check does not skip excluded funds.
                        // If Periods is 12, a fund holding 10 quarters is listed and one holding
                        // 12 is not.
                        if (info.Info.QuarterlyReturnData.Count < this._period.Periods)
                        {
                            if (counter == 0)
                                fundNames += info.Info.Name;
                            else
                                fundNames += ", " + info.Info.Name;
                            counter++;
                        }
                    }
                    if (fundNames != "")
                    {
                        e.Title = Resources.PortfolioInfo;
                        // The period object itself is the second format argument, so the text
                        // shows whatever its ToString returns. The bare list of names goes into
                        // the message property.
                        e.Message = string.Format(Resources.TooLittleQuarterlyReturns, fundNames, this._period);
                        this.MessageNotEnoughQuarterlyReturnsRule = fundNames;
                        e.Status = Status.Broken;
                    }
                    else
                        e.Status = Status.Normal;
                }
            }
            else
                e.Status = Status.Normal;
        }

        /// <summary>
        /// [InjectionMethod] makes Unity call this while it builds the object. Any property reading
        /// _indexBenchmarks or _jseTotalReturns depends on this having run first.
        /// </summary>
        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            // The base class initialises first. The repositories are then resolved from the same
            // container.
            base.Initialise(iocContainer);

            IReadOnlyRepository<JSETotalReturn> jseTotalReturns =  iocContainer.Resolve<IReadOnlyRepository<JSETotalReturn>>();
            // GetAll loads the whole set once. Nothing in this class reloads it afterwards.
            _jseTotalReturns = jseTotalReturns.GetAll();

            IReadOnlyRepository<IndexBenchmarkHistory> indexBenchmarks = iocContainer.Resolve<IReadOnlyRepository<IndexBenchmarkHistory>>();
            _indexBenchmarks = indexBenchmarks.GetAll();
            // The copy only supplies the loop count; the loop writes back into _indexBenchmarks
            // itself.
            List<IndexBenchmarkHistory> sort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
            if ((sort.Count > 0) && (sort != null))
            {
                for (int i = 0; i < sort.Count; i++)
                {
                    // Each Date is reassigned through Convert.ToDateTime before any computation
                    // here reads the records.
                    this._indexBenchmarks[i].Date = Convert.ToDateTime(this._indexBenchmarks[i].Date);
                }
            }
        }


        /// <summary>
        /// Represents the period of the benchmark to calculate the average effect over. Possible values
        /// are 5 Year, 3 Year and 1 Year.
        /// </summary>
        public virtual AssetReturnPeriod Period
        {
            get { return this._period; }
            set { SetValue<AssetReturnPeriod>(ref _period, value); }
        }

        public IList<JSETotalReturn> JSETotalReturns
        {
            get { return _jseTotalReturns; }
        }

        public virtual IList<IndexBenchmarkHistory> IndexBenchmarks
        {
            get { return this._indexBenchmarks; }
        }

        /// <summary>
        /// Builds one record per quarter of the chosen period, oldest first. The first record holds
        /// that quarter's own returns; each later record holds the cumulative return from the first
        /// quarter through its own. It needs at least Periods benchmark rows, and a fund feeds the
        /// portfolio column only when it holds at least Periods quarterly returns.
        /// </summary>
        public virtual IList<QuarterlyBenchmarkHistory> ActualQuarterlyReturns
        {
            get
            {
                List<QuarterlyBenchmarkHistory> quarterly = new List<QuarterlyBenchmarkHistory>();
                List<QuarterlyReturnDataInfo> dataPoints = new List<QuarterlyReturnDataInfo>();
                // benchmark carries the latest percent values between steps. Its starting values
                // of 1 are overwritten in the first pass before anything reads them.
                QuarterlyReturnDataInfo data = new QuarterlyReturnDataInfo();
                QuarterlyBenchmarkHistory benchmark = new QuarterlyBenchmarkHistory();

                int counter = 0;
                Boolean process = true;
                decimal scale = (decimal)0;
                int counter2 = 0;
                decimal yearRate = (decimal)0.00;
                decimal cpi = (decimal)0.00;
                decimal cpiPlus = (decimal)0.00;

                benchmark.SAMoneyMarketPerc = (decimal)1;
                benchmark.SAFixedInterestPerc = (decimal)1;
                benchmark.SAEquityPerc = (decimal)1;
                benchmark.SAPropPerc = (decimal)1;
                benchmark.ForeignEquityPerc = (decimal)1;
                benchmark.ForeignAAFIPerc = (decimal)1;
                benchmark.CPI = (decimal)1;
                benchmark.Portfolio = (decimal)1;

                // periodsLeft indexes the benchmark list and periodsLeft2 indexes each fund's
                // return list. Both start at Periods and drop by one per pass, so pass one reads
                // index Periods-1.
                int periodsLeft = this._period.Periods;
                int periodsLeft2 = this._period.Periods;
                decimal cpiPercentage = (decimal)0.00;
                // Raising to a quarter power turns the yearly CPIPlus uplift into a quarterly one.
                decimal toPower = (decimal)0.25;
                List<Decimal> returnsSAMoney = new List<Decimal>();
                List<Decimal> returnsSAFixed = new List<Decimal>();
                List<Decimal> returnsSAEquity = new List<Decimal>();
                List<Decimal> returnsSAProp = new List<Decimal>();
                List<Decimal> returnsForeignEquity = new List<Decimal>();
                List<Decimal> returnsForeignAAFI = new List<Decimal>();
                List<Decimal> returnsCPI = new List<Decimal>();
                List<Decimal> returnsPort = new List<Decimal>();

                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                // Sorted by Id descending, so index 0 is the newest row and index Periods-1 is the
                // oldest of the latest Periods rows. The loop therefore walks from oldest to
                // newest, treating Id order as time order.
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return y.Id.CompareTo(x.Id); });

                //do for number of periods wanted
                for (int i = 0; i < this._period.Periods; i++)
                {
                    //get selected benchmark at position
                    IndexBenchmarkHistory info = listSort[periodsLeft - 1];
                    // total is a growth factor that starts at 1. With funds at Split 0.6 and 0.4
                    // returning 5 and 2 in a quarter, it becomes 1 + 0.05*0.6 + 0.02*0.4 = 1.038.
                    decimal total = (decimal)1.0;
                    //loop through all selected funds to get portfolio return
                    foreach (FundDisplay display in this._fundSelection)
                    {
                        //sort securities
                        List<QuarterlyReturnDataInfo> fundDataPoints = new List<QuarterlyReturnDataInfo>(display.Info.QuarterlyReturnData);
                        // Fund data is sorted newest first, so fundDataPoints[periodsLeft2 - 1]
                        // picks the quarter at the same position as this pass's benchmark row.
                        fundDataPoints.Sort(delegate(QuarterlyReturnDataInfo x, QuarterlyReturnDataInfo y) { return y.QuarterlyDate.CompareTo(x.QuarterlyDate); });

                        if (fundDataPoints.Count != 0)
                        {
                            // A fund with fewer than Periods quarters adds nothing in any pass, so
                            // its weight is missing from total throughout.
                            if ((fundDataPoints.Count >= this._period.Periods))
                            {
                                data = fundDataPoints[periodsLeft2 - 1];
                                if (data != null)
                                {
                                    total = total + ((data.Perc / 100) * display.Split);
                                    counter++;
                                    portfolioQuarterReturnsCount++;
                                }
                            }
                        }
                    }
                    // Decremented on every pass, whether or not any fund had data, which keeps the
                    // fund index in step with the benchmark index.
                    periodsLeft2--;
                    // Only the first pass builds an output record directly, and process is cleared
                    // at its end. Later passes only collect growth factors for the cumulative loop
                    // below.
                    if (process)
                    {
                        QuarterlyBenchmarkHistory history = new QuarterlyBenchmarkHistory();
                        // The portfolio factor is collected only once some fund has contributed.
                        // returnsPort can therefore stay empty while the benchmark lists fill.
                        if (portfolioQuarterReturnsCount > 0)
                        {
                            scale = total;
                            returnsPort.Add(scale);
                        }

                        // Each percentage becomes a growth factor, so 2 percent gives 1.02. All
                        // seven lists gain exactly one entry per pass.
                        scale = info.SAMoneyMarketPerc / 100 + 1; ;
                        returnsSAMoney.Add(scale);

                        scale = info.SAEquityPerc / 100 + 1; ;
                        returnsSAEquity.Add(scale);

                        scale = info.SAFixedInterestPerc / 100 + 1 ;
                        returnsSAFixed.Add(scale);

                        scale = info.SAPropPerc / 100 + 1;
                        returnsSAProp.Add(scale);

                        scale = info.ForeignEquityPerc / 100 + 1;
                        returnsForeignEquity.Add(scale);

                        scale = info.ForeignAAFIPerc / 100 + 1;
                        returnsForeignAAFI.Add(scale);

                        cpiPercentage = (info.CPI / 100) + 1;
                        // Dividing by 100.0m keeps the arithmetic in decimal, so CPIPlus 3 gives
                        // 1.03 rather than the 1 that integer division would give.
                        cpi =  (( this.CPIPlus / 100.0m) + 1);

                        // With CPIPlus 3, 1.03 raised to 0.25 is about 1.00742, giving a quarterly
                        // uplift near 0.00742. A quarter with CPI 1.5 then yields 1.015 + 0.00742,
                        // about 1.0224.
                        cpiPlus = (decimal)(Math.Pow((double)cpi, (double)toPower) - 1);
                        
                        yearRate = cpiPlus;

                        // The uplift is added to the CPI factor, not multiplied with it.
                        scale = cpiPercentage + yearRate;
                        returnsCPI.Add(scale);

                        counter2++;

                        if (portfolioQuarterReturnsCount > 0)
                        {
                            benchmark.Portfolio = total;
                        }

                        benchmark.SAMoneyMarketPerc = info.SAMoneyMarketPerc;
                        benchmark.SAFixedInterestPerc = info.SAFixedInterestPerc;
                        benchmark.SAEquityPerc = info.SAEquityPerc;
                        benchmark.SAPropPerc = info.SAPropPerc;
                        benchmark.ForeignEquityPerc = info.ForeignEquityPerc;
                        benchmark.ForeignAAFIPerc = info.ForeignAAFIPerc;
                        benchmark.CPI = info.CPI;

                        // The first record stores total minus 1 for the portfolio, for example
                        // 0.038 from the 1.038 above, and each index percentage divided by 100.
                        if (portfolioQuarterReturnsCount > 0)
                        {
                            history.Portfolio = benchmark.Portfolio - 1;
                        }
                        // The benchmark row's Id, not its Date, is written as the record's Date.
                        history.Date = info.Id;
                        history.SAMoneyMarketPerc = benchmark.SAMoneyMarketPerc / 100;
                        history.SAFixedInterestPerc = benchmark.SAFixedInterestPerc / 100;
                        history.SAEquityPerc = benchmark.SAEquityPerc / 100;
                        history.SAPropPerc = benchmark.SAPropPerc / 100;
                        history.ForeignEquityPerc = benchmark.ForeignEquityPerc / 100;
                        history.ForeignAAFIPerc = benchmark.ForeignAAFIPerc / 100;
                        // The first record's CPI is the plain CPI divided by 100. The CPIPlus
                        // uplift only enters through the factors in returnsCPI, which feed the
                        // later records.
                        history.CPI = benchmark.CPI / 100;
                        quarterly.Add(history);
                        process = false;
                    }
                    else
                    {
                        //scaled return on investment = (final – original)/original – increase by 1                           

                        if (portfolioQuarterReturnsCount > 0)
                        {
                            scale = total ;
                            returnsPort.Add(scale);
                        }

                        // Computes the same factors as the first pass, so index i of every list
                        // lines up with the i-th oldest quarter.
                        scale =( info.SAMoneyMarketPerc/100) + 1;
                        returnsSAMoney.Add(scale);

                        scale = (info.SAEquityPerc / 100) + 1;
                        returnsSAEquity.Add(scale);

                        scale = (info.SAFixedInterestPerc / 100) + 1;
                        returnsSAFixed.Add(scale);

                        scale = (info.SAPropPerc / 100) + 1;
                        returnsSAProp.Add(scale);

                        scale = (info.ForeignEquityPerc / 100) + 1;
                        returnsForeignEquity.Add(scale);

                        scale = (info.ForeignAAFIPerc / 100) + 1;
                        returnsForeignAAFI.Add(scale);

                        cpiPercentage =( info.CPI / 100) + 1;
                        cpi = ((this.CPIPlus / 100.0m) + 1);
                        cpiPlus = (decimal)(Math.Pow((double)cpi, (double)toPower) - 1);

                        yearRate = cpiPlus; 

                        scale = cpiPercentage + yearRate;
                        returnsCPI.Add(scale);
                        counter2++;
                    }
                    // Moves the benchmark index one row newer for the next pass.
                    periodsLeft--;
                }

                decimal lastPortfolio = 0.0M;
                decimal lastSaMoney = 0.0M;
                decimal lastSaEquity = 0.0M;
                decimal lastSaFixed = 0.0M;
                decimal lastSaProp = 0.0M;
                decimal lastForeignAAFI = 0.0M;
                decimal lastForeignEquity = 0.0M;
                decimal lastCPI = 0.0M;

                // The cumulative loop resets the index. At step i it reads listSort[periodsLeft -
                // 2], which is the same row that pass i of the first loop used, and uses it to
                // date the record.
                periodsLeft = this._period.Periods;

                // Starts at 1 because record 0 came from the first pass. With Periods equal to 1,
                // no cumulative records are added.
                for (int i = 1; i < this._period.Periods; i++)
                {
                    IndexBenchmarkHistory info = listSort[periodsLeft - 2];
                    // The first cumulative step multiplies the first two factors, and later steps
                    // multiply the running product by factor i. Returns of 2 and 3 percent give
                    // 1.02*1.03 = 1.0506, held as 5.06 in benchmark and stored as 0.0506 in the
                    // record.
                    if (i == 1)
                    {
                        if (portfolioQuarterReturnsCount > 0)
                        {
                            benchmark.Portfolio = (((decimal)returnsPort[i - 1] * (decimal)returnsPort[i]) - 1) * 100;
                            lastPortfolio = ((decimal)returnsPort[i - 1] * (decimal)returnsPort[i]);
                        }

                        benchmark.SAMoneyMarketPerc = (((decimal)returnsSAMoney[i - 1] * (decimal)returnsSAMoney[i]) - 1) * 100;
                        lastSaMoney = ((decimal)returnsSAMoney[i - 1] * (decimal)returnsSAMoney[i]);
                        
                        benchmark.SAFixedInterestPerc = (((decimal)returnsSAFixed[i - 1] * (decimal)returnsSAFixed[i]) - 1) * 100;
                        lastSaFixed = ((decimal)returnsSAFixed[i - 1] * (decimal)returnsSAFixed[i]);
                       
                        benchmark.SAEquityPerc = (((decimal)returnsSAEquity[i - 1] * (decimal)returnsSAEquity[i]) - 1) * 100;
                        lastSaEquity = ((decimal)returnsSAEquity[i - 1] * (decimal)returnsSAEquity[i]);
                       
                        benchmark.SAPropPerc = (((decimal)returnsSAProp[i - 1] * (decimal)returnsSAProp[i]) - 1) * 100;
                        lastSaProp = ((decimal)returnsSAProp[i - 1] * (decimal)returnsSAProp[i]);
                        
                        benchmark.ForeignAAFIPerc = (((decimal)returnsForeignAAFI[i - 1] * (decimal)returnsForeignAAFI[i]) - 1) * 100;
                        lastForeignAAFI = ((decimal)returnsForeignAAFI[i - 1] * (decimal)returnsForeignAAFI[i]);

                        benchmark.ForeignEquityPerc = (((decimal)returnsForeignEquity[i - 1] * (decimal)returnsForeignEquity[i]) - 1) * 100;
                        lastForeignEquity = ((decimal)returnsForeignEquity[i - 1] * (decimal)returnsForeignEquity[i]);
                       
                        benchmark.CPI = (((decimal)returnsCPI[i - 1] * (decimal)returnsCPI[i]) - 1) * 100;
                        lastCPI = ((decimal)returnsCPI[i - 1] * (decimal)returnsCPI[i]);
                    }
                    else
                    {
                        
                        if (portfolioQuarterReturnsCount > 0)
                        {
                            // lastPortfolio only advances when portfolio factors exist, matching
                            // the guarded Add calls above, so returnsPort[i] is present whenever
                            // it is read.
                            lastPortfolio = lastPortfolio * (decimal)returnsPort[i];
                            benchmark.Portfolio = ((lastPortfolio) - 1) * 100;
                        }

                        lastSaMoney = lastSaMoney * (decimal)returnsSAMoney[i];
                        benchmark.SAMoneyMarketPerc = ((lastSaMoney) - 1) * 100;
                        
                        lastSaFixed = lastSaFixed * (decimal)returnsSAFixed[i];
                        benchmark.SAFixedInterestPerc = ((lastSaFixed) - 1) * 100;
                        
                        lastSaEquity = lastSaEquity * (decimal)returnsSAEquity[i];
                        benchmark.SAEquityPerc = ((lastSaEquity) - 1) * 100;
                        
                        lastSaProp = lastSaProp * (decimal)returnsSAProp[i];
                        benchmark.SAPropPerc = ((lastSaProp) - 1) * 100;
                        
                        lastForeignAAFI = lastForeignAAFI * (decimal)returnsForeignAAFI[i];
                        benchmark.ForeignAAFIPerc = ((lastForeignAAFI) - 1) * 100;

                        lastForeignEquity = lastForeignEquity * (decimal)returnsForeignEquity[i];
                        benchmark.ForeignEquityPerc = ((lastForeignEquity) - 1) * 100;
                       
                        lastCPI = lastCPI * (decimal)returnsCPI[i];
                        benchmark.CPI = ((lastCPI) - 1) * 100;
                    }
                    // Every cumulative record stores fractions: the benchmark percentage divided
                    // by 100 again.
                    QuarterlyBenchmarkHistory history = new QuarterlyBenchmarkHistory();

                    if (portfolioQuarterReturnsCount > 0)
                    {
                        history.Portfolio = benchmark.Portfolio / 100;
                    }
                    history.Date = info.Id;
                    history.SAMoneyMarketPerc = benchmark.SAMoneyMarketPerc / 100;
                    history.SAFixedInterestPerc = benchmark.SAFixedInterestPerc / 100;
                    history.SAEquityPerc = benchmark.SAEquityPerc / 100;
                    history.SAPropPerc = benchmark.SAPropPerc / 100;
                    history.ForeignEquityPerc = benchmark.ForeignEquityPerc / 100;
                    history.ForeignAAFIPerc = benchmark.ForeignAAFIPerc / 100;
                    history.CPI = benchmark.CPI / 100;
                    quarterly.Add(history);
                    periodsLeft--;
                    }
                return quarterly;                
            }
        }

        /// <summary>
        /// Compounds the latest Periods benchmark rows for each asset class into one total return
        /// and returns seven chart points in a fixed order. With a null period, every value comes
        /// out as 0.
        /// </summary>
        public virtual IList<ChartPoint> ActualBenchmarks
        {
            get
            {
                List<ChartPoint> returns = new List<ChartPoint>();
                IndexBenchmarkHistory history = new IndexBenchmarkHistory();

                history = new IndexBenchmarkHistory();
                history.SAMoneyMarketPerc = (decimal)1;
                history.SAFixedInterestPerc = (decimal)1;
                history.SAEquityPerc = (decimal)1;
                history.SAPropPerc = (decimal)1;
                history.ForeignEquityPerc = (decimal)1;
                history.ForeignAAFIPerc = (decimal)1;
                history.CPI = (decimal)1;
                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                // Sorted by Id ascending, so listSort[Count - i - 1] walks back from the newest
                // row. The list must hold at least Periods rows.
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (this._period != null)
                {
                    for (int i = 0; i < this._period.Periods; i++)
                    {
                        IndexBenchmarkHistory data = listSort[(listSort.Count - i - 1)];

                        // Each row's percentage becomes a factor and is multiplied in. Rows of 2
                        // and then 3 percent give 1.0506, which the subtraction below turns into
                        // 0.0506.
                        history.SAMoneyMarketPerc = history.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        history.SAFixedInterestPerc = history.SAFixedInterestPerc * ((data.SAFixedInterestPerc / 100) + 1);
                        history.SAEquityPerc = history.SAEquityPerc * ((data.SAEquityPerc / 100) + 1);
                        history.SAPropPerc = history.SAPropPerc * ((data.SAPropPerc / 100) + 1);
                        history.ForeignEquityPerc = history.ForeignEquityPerc * ((data.ForeignEquityPerc / 100) + 1);
                        history.ForeignAAFIPerc = history.ForeignAAFIPerc * ((data.ForeignAAFIPerc / 100) + 1);
                        history.CPI = history.CPI * ((data.CPI / 100) + 1);
                    }
                }

                // Subtracting 1 turns each compounded factor back into a total return fraction;
                // these totals are not annualised.
                history.SAMoneyMarketPerc = (history.SAMoneyMarketPerc - 1);
                history.SAFixedInterestPerc = (history.SAFixedInterestPerc - 1);
                history.SAEquityPerc = (history.SAEquityPerc - 1);
                history.SAPropPerc = (history.SAPropPerc - 1);
                history.ForeignEquityPerc = (history.ForeignEquityPerc - 1);
                history.ForeignAAFIPerc = (history.ForeignAAFIPerc - 1);
                history.CPI = (history.CPI - 1);
                returns.Add(new ChartPoint(Resources.SAMoneyMarket, history.SAMoneyMarketPerc));
                returns.Add(new ChartPoint(Resources.SAFixedInterest, history.SAFixedInterestPerc));
                returns.Add(new ChartPoint(Resources.SAEquity, history.SAEquityPerc));
                returns.Add(new ChartPoint(Resources.SAProperty, history.SAPropPerc));
                returns.Add(new ChartPoint(Resources.ForeignEquity, history.ForeignEquityPerc));
                returns.Add(new ChartPoint(Resources.ForeignAAAndFI, history.ForeignAAFIPerc));
                returns.Add(new ChartPoint(Resources.CPI, history.CPI));

                return returns;
            }
        }

        /// <summary>
        /// Uses the same compounding as ActualBenchmarks, but over fixed windows of the latest 4,
        /// 12 and 20 rows whatever _period holds. It gives one point per asset class with the three
        /// totals side by side, and the list must hold at least 20 rows.
        /// </summary>
        public virtual IList<MultipleChartPoint> ActualMultipleBenchmarks
        {
            get
            {
                List<MultipleChartPoint> returns = new List<MultipleChartPoint>();
                IndexBenchmarkHistory history = new IndexBenchmarkHistory();
                IndexBenchmarkHistory history2 = new IndexBenchmarkHistory();
                IndexBenchmarkHistory history3 = new IndexBenchmarkHistory();

                history = new IndexBenchmarkHistory();
                history2 = new IndexBenchmarkHistory();
                history3 = new IndexBenchmarkHistory();
                history.SAMoneyMarketPerc = (decimal)1;
                history.SAFixedInterestPerc = (decimal)1;
                history.SAEquityPerc = (decimal)1;
                history.SAPropPerc = (decimal)1;
                history.ForeignEquityPerc = (decimal)1;
                history.ForeignAAFIPerc = (decimal)1;
                history.CPI = (decimal)1;
                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (this._period != null)
                {
                    // The four newest rows make the first total. _period only decides whether any
                    // rows are read; its length is not used here.
                    for (int i = 0; i < 4; i++)
                    {
                        IndexBenchmarkHistory data = listSort[(listSort.Count - i - 1)];

                        history.SAMoneyMarketPerc = history.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        history.SAFixedInterestPerc = history.SAFixedInterestPerc * ((data.SAFixedInterestPerc / 100) + 1);
                        history.SAEquityPerc = history.SAEquityPerc * ((data.SAEquityPerc / 100) + 1);
                        history.SAPropPerc = history.SAPropPerc * ((data.SAPropPerc / 100) + 1);
                        history.ForeignEquityPerc = history.ForeignEquityPerc * ((data.ForeignEquityPerc / 100) + 1);
                        history.ForeignAAFIPerc = history.ForeignAAFIPerc * ((data.ForeignAAFIPerc / 100) + 1);
                        history.CPI = history.CPI * ((data.CPI / 100) + 1);
                    }
                }

                history.SAMoneyMarketPerc = (history.SAMoneyMarketPerc - 1);
                history.SAFixedInterestPerc = (history.SAFixedInterestPerc - 1);
                history.SAEquityPerc = (history.SAEquityPerc - 1);
                history.SAPropPerc = (history.SAPropPerc - 1);
                history.ForeignEquityPerc = (history.ForeignEquityPerc - 1);
                history.ForeignAAFIPerc = (history.ForeignAAFIPerc - 1);
                history.CPI = (history.CPI - 1);

                history2.SAMoneyMarketPerc = (decimal)1;
                history2.SAFixedInterestPerc = (decimal)1;
                history2.SAEquityPerc = (decimal)1;
                history2.SAPropPerc = (decimal)1;
                history2.ForeignEquityPerc = (decimal)1;
                history2.ForeignAAFIPerc = (decimal)1;
                history2.CPI = (decimal)1;
                List<IndexBenchmarkHistory> listSort2 = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort2.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (this._period != null)
                {
                    // The twelve newest rows form a cumulative total that is not annualised,
                    // unlike SAMoneyMarketYear3.
                    for (int i = 0; i < 12; i++)
                    {
                        IndexBenchmarkHistory data = listSort2[(listSort2.Count - i - 1)];

                        history2.SAMoneyMarketPerc = history2.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        history2.SAFixedInterestPerc = history2.SAFixedInterestPerc * ((data.SAFixedInterestPerc / 100) + 1);
                        history2.SAEquityPerc = history2.SAEquityPerc * ((data.SAEquityPerc / 100) + 1);
                        history2.SAPropPerc = history2.SAPropPerc * ((data.SAPropPerc / 100) + 1);
                        history2.ForeignEquityPerc = history2.ForeignEquityPerc * ((data.ForeignEquityPerc / 100) + 1);
                        history2.ForeignAAFIPerc = history2.ForeignAAFIPerc * ((data.ForeignAAFIPerc / 100) + 1);
                        history2.CPI = history2.CPI * ((data.CPI / 100) + 1);
                    }
                }
                history2.SAMoneyMarketPerc = (history2.SAMoneyMarketPerc - 1);
                history2.SAFixedInterestPerc = (history2.SAFixedInterestPerc - 1);
                history2.SAEquityPerc = (history2.SAEquityPerc - 1);
                history2.SAPropPerc = (history2.SAPropPerc - 1);
                history2.ForeignEquityPerc = (history2.ForeignEquityPerc - 1);
                history2.ForeignAAFIPerc = (history2.ForeignAAFIPerc - 1);
                history2.CPI = (history2.CPI - 1);

                history3.SAMoneyMarketPerc = (decimal)1;
                history3.SAFixedInterestPerc = (decimal)1;
                history3.SAEquityPerc = (decimal)1;
                history3.SAPropPerc = (decimal)1;
                history3.ForeignEquityPerc = (decimal)1;
                history3.ForeignAAFIPerc = (decimal)1;
                history3.CPI = (decimal)1;
                List<IndexBenchmarkHistory> listSort3 = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort3.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (this._period != null)
                {
                    // The twenty newest rows form a cumulative total that is not annualised,
                    // unlike SAMoneyMarketYear5.
                    for (int i = 0; i < 20; i++)
                    {
                        IndexBenchmarkHistory data = listSort3[(listSort3.Count - i - 1)];

                        history3.SAMoneyMarketPerc = history3.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        history3.SAFixedInterestPerc = history3.SAFixedInterestPerc * ((data.SAFixedInterestPerc / 100) + 1);
                        history3.SAEquityPerc = history3.SAEquityPerc * ((data.SAEquityPerc / 100) + 1);
                        history3.SAPropPerc = history3.SAPropPerc * ((data.SAPropPerc / 100) + 1);
                        history3.ForeignEquityPerc = history3.ForeignEquityPerc * ((data.ForeignEquityPerc / 100) + 1);
                        history3.ForeignAAFIPerc = history3.ForeignAAFIPerc * ((data.ForeignAAFIPerc / 100) + 1);
                        history3.CPI = history3.CPI * ((data.CPI / 100) + 1);
                    }
                }
                history3.SAMoneyMarketPerc = (history3.SAMoneyMarketPerc - 1);
                history3.SAFixedInterestPerc = (history3.SAFixedInterestPerc - 1);
                history3.SAEquityPerc = (history3.SAEquityPerc - 1);
                history3.SAPropPerc = (history3.SAPropPerc - 1);
                history3.ForeignEquityPerc = (history3.ForeignEquityPerc - 1);
                history3.ForeignAAFIPerc = (history3.ForeignAAFIPerc - 1);
                history3.CPI = (history3.CPI - 1);

                // Each point carries the 4-, 12- and 20-row totals for one asset class and an
                // empty label.
                returns.Add(new MultipleChartPoint(Resources.SAMoneyMarket, history.SAMoneyMarketPerc, history2.SAMoneyMarketPerc, history3.SAMoneyMarketPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.SAFixedInterest, history.SAFixedInterestPerc, history2.SAFixedInterestPerc, history3.SAFixedInterestPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.SAEquity, history.SAEquityPerc, history2.SAEquityPerc, history3.SAEquityPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.SAProperty, history.SAPropPerc, history2.SAPropPerc, history3.SAPropPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.ForeignEquity, history.ForeignEquityPerc, history2.ForeignEquityPerc, history3.ForeignEquityPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.ForeignAAAndFI, history.ForeignAAFIPerc, history2.ForeignAAFIPerc, history3.ForeignAAFIPerc, ""));
                returns.Add(new MultipleChartPoint(Resources.CPI, history.CPI, history2.CPI, history3.CPI, ""));

                return returns;
            }
        }

        /// <summary>
        /// Finds the running total for info's security in splits, or appends a new zero entry for
        /// it, and returns that entry so the caller can add to its Perc. The new entry shares the
        /// Security object but has its own Perc, so later arithmetic leaves fund holdings
        /// unchanged.
        /// </summary>
        private SecuritySplitInfo GetSecurity(List<SecuritySplitInfo> splits, SecuritySplitInfo info)
        {
            // Matches with == on the Security members, so two holdings share a row only when that
            // comparison treats their Security values as equal.
            SecuritySplitInfo securitySplit = splits.Find(delegate(SecuritySplitInfo sec) { return sec.Security == info.Security; });

            if (securitySplit == null)
            {
                securitySplit = new SecuritySplitInfo();
                securitySplit.Security = info.Security;
                securitySplit.Perc = 0.0M;

                splits.Add(securitySplit);
            }
            return securitySplit;
        }

        /// <summary>
        /// Gives the weighted top holdings across the selection for the top-20 grid, largest first,
        /// with each Perc divided by 100. It returns null when the selection is null, when no
        /// non-gilt holding was found, or when ShowTop20Grid is false. Unlike
        /// LessThan20SecuritiesRule, it does not skip funds flagged ExcludeForPortfolioTool.
        /// </summary>
        public virtual IList<SecuritySplitInfo> Top20PortfolioSecurities
        {
            get
            {
                if (this._fundSelection == null)
                {
                    return null;
                }
                else
                {
                    //sum up and scale to the portfolio size so that the totals add up to 100%
                    decimal giltTotal = 0.0M;
                    List<SecuritySplitInfo> totals = new List<SecuritySplitInfo>();
                    BindingBag<SecuritySplitInfo> totalsBagSorted = new BindingBag<SecuritySplitInfo>();

                    foreach (FundDisplay fund in this.FundSelection)
                    {
                        CoreFundInfo fundInfo = fund.Info;

                        if (fundInfo.FundType == FundTypes.Other)
                        {
                            if (fundInfo.SecuritySplit.Count > 0)
                            {
                                foreach (SecuritySplitInfo security in fundInfo.SecuritySplit)
                                {
                                    if ((security.Security.Sector == SectorTypes.GILT) || (security.Security.Sector == SectorTypes.GLT))
                                    {
                                        if (security.Perc > 0.00M)
                                            giltTotal = giltTotal + (security.Perc * fund.Split);
                                    }
                                    else
                                    {
                                        if (security.Perc > 0.00M)
                                        {
                                            SecuritySplitInfo split = GetSecurity(totals, security);
                                            split.Perc = split.Perc + (security.Perc * fund.Split);
                                        }
                                    }
                                }
                            }
                        }
                    } //foreach fund	

                    //only get the top 20
                    if ((totals.Count > 0) && (this.ShowTop20Grid == true))
                    {
                        // Gilt holdings join as one pooled row before sorting, as in
                        // LessThan20SecuritiesRule.
                        if (giltTotal > 0.0M)
                        {
                            SecuritySplitInfo gilt = new SecuritySplitInfo();
                            SecurityInfo security = new SecurityInfo();

                            security.Sector = SectorTypes.GILT;
                            security.Name = Resources.Gilt;

                            gilt.Security = security;
                            gilt.Perc = giltTotal;

                            totals.Add(gilt);
                        }
                        // Sorted largest first by Perc, because the comparison puts y before x.
                        totals.Sort(delegate(SecuritySplitInfo x, SecuritySplitInfo y)
                                            {
                                                return y.Perc.CompareTo(x.Perc);
                                            });

                        // A security weighted to 7 shows as 0.07. Only the first 20 rows after
                        // sorting are kept, and the gilt row takes one of those places if it ranks
                        // high enough.
                        for (int i = 0; i < Math.Min(20, totals.Count); i++)
                        {
                            totals[i].Perc = totals[i].Perc / 100;
                            totalsBagSorted.Add(totals[i]);
                            portfolioSecuritiesCount++;

                        }

                        return totalsBagSorted;
                    }
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Totals weighted holdings by sector category for Other-type funds and returns one
        /// SecurityInfo per non-zero category. The rows come in a fixed category order and are not
        /// sorted by size. It returns null when the selection is null or ShowTop20Grid is false.
        /// </summary>
        public virtual IList<SecurityInfo> PortfolioSectors
        {
            get
            {
                if (this._fundSelection == null)
                {
                    return null;
                }
                else
                {
                    //sum up and scale to the portfolio size so that the totals add up to 100%                    
                    SecurityInfo info;
                    List<SecurityInfo> totals = new List<SecurityInfo>();
                    BindingBag<SecurityInfo> totalsBagSorted = new BindingBag<SecurityInfo>();
                   
                    decimal oilandGas = 0.0M;
                    decimal basicMaterials = 0.0M;
                    decimal industrials = 0.0M;
                    decimal consumerGoods = 0.0M;
                    decimal healthCare = 0.0M;
                    decimal consumerServices = 0.0M;
                    decimal telecommunications = 0.0M;                    
                    decimal utilities = 0.0M;
                    decimal financials = 0.0M;
                    decimal technology = 0.0M;
                    decimal nonSAEquity = 0.0M;                    

                    foreach (FundDisplay fund in this.FundSelection)
                    {
                        CoreFundInfo fundInfo = fund.Info;
                        if (fundInfo.FundType == FundTypes.Other)
                        {
                            if (fundInfo.SecuritySplit.Count > 0)
                            {
                                foreach (SecuritySplitInfo security in fundInfo.SecuritySplit)
                                {                                    
                                    // Holdings with a null Sector are skipped. Unlike the top-20
                                    // code, any non-zero Perc counts here, negative values
                                    // included, and a category outside the eleven tested below is
                                    // dropped.
                                    if (security.Security.Sector != null)
                                    {
                                        if ((security.Security.Sector.SectorCategory == SectorCategories.OilandGas) && (security.Perc != 0.00M))
                                            oilandGas = oilandGas + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.BasicMaterials) && (security.Perc != 0.00M))
                                            basicMaterials = basicMaterials + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.Industrials) && (security.Perc != 0.00M))
                                            industrials = industrials + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.ConsumerGoods) && (security.Perc != 0.00M))
                                            consumerGoods = consumerGoods + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.HealthCare) && (security.Perc != 0.00M))
                                            healthCare = healthCare + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.ConsumerServices) && (security.Perc != 0.00M))
                                            consumerServices = consumerServices + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.Telecommunications) && (security.Perc != 0.00M))
                                            telecommunications = telecommunications + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.Utilities) && (security.Perc != 0.00M))
                                            utilities = utilities + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.Financials) && (security.Perc != 0.00M))
                                            financials = financials + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.Technology) && (security.Perc != 0.00M))
                                            technology = technology + (security.Perc * fund.Split);
                                        else if ((security.Security.Sector.SectorCategory == SectorCategories.NonSAEquity) && (security.Perc != 0.00M))
                                            nonSAEquity = nonSAEquity + (security.Perc * fund.Split);                                        
                                    }
                                }//foreach security             
                            }
                        }
                    } //foreach fund

                    if (this.ShowTop20Grid == true)
                    {
                        // A category whose weighted total is exactly zero gets no row.
                        if (oilandGas != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.OilandGas.Name;
                            part = oilandGas;
                            // Math.Round on a decimal uses banker's rounding by default. 12.3456
                            // becomes 12.35, and the stored SectorSplit is then 0.1235.
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);
                        }
                        if (basicMaterials != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.BasicMaterials.Name;
                            part = basicMaterials;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);
                        }
                        if (industrials != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.Industrials.Name;
                            part = industrials;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);
                        }
                        if (consumerGoods != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.ConsumerGoods.Name;
                            part = consumerGoods;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);                                                                             
                        }
                        if (healthCare != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.HealthCare.Name;
                            part = healthCare;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);                            
                        }
                        if (consumerServices != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.ConsumerServices.Name;
                            part = consumerServices;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;
                            totals.Add(info);                            
                        }
                        if (telecommunications != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.Telecommunications.Name;
                            part = telecommunications;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;                            
                            totals.Add(info);                            
                        }                        
                        if (utilities != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.Utilities.Name;
                            part = utilities;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;                            
                            totals.Add(info);                            
                        }
                        if (financials != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.Financials.Name;
                            part = financials;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;                            
                            totals.Add(info);                            
                        }
                        if (technology != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.Technology.Name;
                            part = technology;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;                            
                            totals.Add(info);                            
                        }
                        if (nonSAEquity != 0.00M)
                        {
                            info = new SecurityInfo();
                            decimal part = 0.00M;
                            info.Name = SectorCategories.NonSAEquity.Name;
                            part = nonSAEquity;
                            part = Math.Round(part, 2);
                            info.SectorSplit = part / 100;                            
                            totals.Add(info);                            
                        }                                                                      

                        // Copied into a BindingBag, so callers receive the same collection type as
                        // from Top20PortfolioSecurities.
                        for (int i = 0; i < totals.Count; i++)
                        {
                            totalsBagSorted.Add(totals[i]);
                        }

                        return totalsBagSorted;
                    }
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Wraps the fund in a FundDisplay carrying split, appends it to FundSelection, and returns
        /// whether it was added. A fund for which ExcludeFromPortfolioInfo is true is added only if
        /// its twelve allocation fields sum above zero and it is not flagged
        /// ExcludeForPortfolioTool. Any other fund is always added, and nothing prevents the same
        /// fund being added twice. Add all funds before ActualAssetAllocation is first read,
        /// because that property caches its sums.
        /// </summary>
        public bool AddFund(CoreFundInfo fund, decimal split)
        {
            decimal totalFunds = 0;
            if (fund.ExcludeFromPortfolioInfo())
            {
                totalFunds = (fund.AssetAllocations.EquityOffshore +
                              fund.AssetAllocations.EquityOnshore +
                              fund.AssetAllocations.FixedIntOffshore +
                              fund.AssetAllocations.FixedIntOnshore +
                              fund.AssetAllocations.MoneyMktOffshore +
                              fund.AssetAllocations.MoneyMktOnshore +
                              fund.AssetAllocations.OtherOffshore +
                              fund.AssetAllocations.OtherOnshore +
                              fund.AssetAllocations.PropertyOffshore +
                              fund.AssetAllocations.PropertyOnshore +
                              fund.AssetAllocations.SukukOffshore +
                              fund.AssetAllocations.SukukOnshore);

                // A fund with all twelve allocation fields at 0 returns false and is left out of
                // the selection.
                if ((totalFunds > 0) && (fund.ExcludeForPortfolioTool == false))
                {
                    FundDisplay display = new FundDisplay(fund);
                    display.Split = split;
                    _fundSelection.Add(display);
                    return true;
                }
                else
                    return false;
            }
            else
            {
                FundDisplay display = new FundDisplay(fund);
                display.Split = split;
                _fundSelection.Add(display);
                return true;
            }
        }

        /// <summary>
        /// Compounds the SA money market percentage of the four newest benchmark rows into a total
        /// return. It returns 0 when the list is empty; when rows are present there must be at
        /// least four.
        /// </summary>
        public virtual double SAMoneyMarketYear1
        {
            get
            {
                IndexBenchmarkHistory end = new IndexBenchmarkHistory();
                end = new IndexBenchmarkHistory();
                double returnAmount = 0.0;
                end.SAMoneyMarketPerc = new decimal(1);
                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (listSort.Count > 0)
                {
                    if (this._period != null)
                    {
                        // Four rows at 2 percent each give 1.02 to the fourth power, about 1.0824,
                        // so the result is about 0.0824.
                        for (int k = 0; k < 4; k++)
                        {
                            IndexBenchmarkHistory data = listSort[(listSort.Count - k - 1)];

                            end.SAMoneyMarketPerc = end.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        }
                    }

                    end.SAMoneyMarketPerc = end.SAMoneyMarketPerc - 1;
                    returnAmount = (double)end.SAMoneyMarketPerc;
                }
                return returnAmount;
            }
        }

        /// <summary>
        /// Compounds the SA money market percentage of the twelve newest rows, then turns the
        /// product into a per-year rate, treating each row as a quarter. It returns 0 for an empty
        /// list and needs at least twelve rows otherwise.
        /// </summary>
        public virtual double SAMoneyMarketYear3
        {
            get
            {
                IndexBenchmarkHistory end = new IndexBenchmarkHistory();
                end = new IndexBenchmarkHistory();
                double returnAmount = 0.0;

                end.SAMoneyMarketPerc = new decimal(1);
                double finalAmount = 0.0;
                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (listSort.Count > 0)
                {
                    if (this._period != null)
                    {
                        for (int k = 0; k < 12; k++)
                        {
                            IndexBenchmarkHistory data = listSort[(listSort.Count - k - 1)];

                            end.SAMoneyMarketPerc = end.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);

                        }
                    }

                    finalAmount = (double)end.SAMoneyMarketPerc;

                    // Raising the product to 0.33333333333333337, about one third, and subtracting
                    // 1 turns a product of 1.331 into about 0.1.
                    returnAmount = Math.Pow(finalAmount, 0.33333333333333337) - 1;
                }
                return returnAmount;
            }
        }

        /// <summary>
        /// Works like the three-year property, over the twenty newest rows. It returns 0 for an
        /// empty list and needs at least twenty rows otherwise.
        /// </summary>
        public virtual double SAMoneyMarketYear5
        {
            get
            {
                IndexBenchmarkHistory end = new IndexBenchmarkHistory();
                end = new IndexBenchmarkHistory();
                double returnAmount = 0.0;

                end.SAMoneyMarketPerc = new decimal(1);
                double finalAmount = 0.0;
                List<IndexBenchmarkHistory> listSort = new List<IndexBenchmarkHistory>(this._indexBenchmarks);
                listSort.Sort(delegate(IndexBenchmarkHistory x, IndexBenchmarkHistory y) { return x.Id.CompareTo(y.Id); });
                if (listSort.Count > 0)
                {
                    if (this._period != null)
                    {
                        for (int k = 0; k < 20; k++)
                        {
                            IndexBenchmarkHistory data = listSort[(listSort.Count - k - 1)];

                            end.SAMoneyMarketPerc = end.SAMoneyMarketPerc * ((data.SAMoneyMarketPerc / 100) + 1);
                        }
                    }
                    finalAmount = (double)end.SAMoneyMarketPerc;
                    // The fifth root minus 1 turns a product of 1.61051 into about 0.1.
                    returnAmount = Math.Pow(finalAmount, 0.2) - 1;
                }
                return returnAmount;
            }
        }

        /// <summary>
        /// Gives one row per selected fund with Sharpe ratio and volatility over 4-, 12- and
        /// 20-quarter windows, as strings. Where a window cannot be computed, the NotApplicable
        /// resource appears instead. Each window's ratio subtracts the matching money market rate
        /// from the fund's own return for that horizon.
        /// </summary>
        public virtual IList<FundVolatilityIndices> SharpeRatioAndVolatility
        {
            get
            {
                //quart vol  = Standard Deviation of returns * sqrt periods
                //maths sqrt(4)
                double ratioSqrt = Math.Sqrt(4);
                List<FundVolatilityIndices> returnList = new List<FundVolatilityIndices>();
                List<double> quarters, twelves, twenties;

                double defaultVol = 0.0;
                double returns1 = 0.0;
                double returns3 = 0.0;
                double returns5 = 0.0;
                double defaultReturn1 = 0.0;
                double defaultReturn3 = 0.0;
                double defaultReturn5 = 0.0;
                double defaultReturnQuart1 = 1;
                double defaultReturnQuart3 = 1;
                double defaultReturnQuart5 = 1;
                quarters = new List<double>(4);
                twelves = new List<double>(12);
                twenties = new List<double>(20);

                /*vol * sqrt(periods)			
		        //(fundReturn - 3monthsrand) /vol*sqrtPeriods
                sharpe ratio
                volatility = vol * sqrtPeriods * 100 percent		
                sharpe rounded to 4 vol 2dp
                 */
                double sharpeRatio1 = 0.0;
                double sharpeRatio3 = 0.0;
                double sharpeRatio5 = 0.0;
                double volDecimal1 = 0.0;
                double volDecimal3 = 0.0;
                double volDecimal5 = 0.0;

                string notApp = Resources.NotApplicable;
                Boolean checkSharp1 = false;
                Boolean checkSharp3 = false;
                Boolean checkSharp5 = false;

                object sharpevalue1; object volvalue1;
                object sharpevalue3; object volvalue3;
                object sharpevalue5; object volvalue5;

                // Every per-fund value is reset at the top of each pass, so nothing carries over
                // from the previous fund.
                foreach (FundDisplay display in this._fundSelection)
                {
                    returns1 = 0.0;
                    returns3 = 0.0;
                    returns5 = 0.0;
                    defaultReturn1 = 0.0;
                    defaultReturn3 = 0.0;
                    defaultReturn5 = 0.0;
                    defaultReturnQuart1 = 1;
                    defaultReturnQuart3 = 1;
                    defaultReturnQuart5 = 1;
                    quarters = new List<double>(4);
                    twelves = new List<double>(12);
                    twenties = new List<double>(20);

                    sharpeRatio1 = 0.0;
                    sharpeRatio3 = 0.0;
                    sharpeRatio5 = 0.0;
                    volDecimal1 = 0.0;
                    volDecimal3 = 0.0;
                    volDecimal5 = 0.0;

                    // These rates are recomputed for each fund, and each read sorts a fresh copy
                    // of the benchmark list.
                    returns1 = SAMoneyMarketYear1;
                    returns3 = SAMoneyMarketYear3;
                    returns5 = SAMoneyMarketYear5;

                    checkSharp1 = false;
                    checkSharp3 = false;
                    checkSharp5 = false;

                    if (display.Info.QuarterlyReturnData.Count > 0)
                    {
                        //get latest quarterly returns
                        List<QuarterlyReturnDataInfo> data = new List<QuarterlyReturnDataInfo>(display.Info.QuarterlyReturnData);
                        // Sorted newest first. Each window loop then starts at index N-1 and
                        // counts down, adding the N newest quarters oldest first as fractions.
                        data.Sort(delegate(QuarterlyReturnDataInfo x, QuarterlyReturnDataInfo y) { return y.QuarterlyDate.CompareTo(x.QuarterlyDate); });

                        int counter = 4;
                        for (int i = 0; i < 4; i++)
                        {
                            // The four-quarter window fills only when the fund holds at least four
                            // quarters; otherwise its list stays empty for the whole loop. The 12-
                            // and 20-quarter loops below follow the same rule.
                            if ((data.Count != 0) && (data.Count >= 4))
                            {
                                QuarterlyReturnDataInfo quart = data[counter - 1];
                                if (quart != null)
                                {
                                    defaultReturnQuart1 += (double)((quart.Perc / 100) * display.Split);
                                }
                                quarters.Add((double)quart.Perc / 100);
                            }
                            counter--;
                        }

                        counter = 12;
                        for (int i = 0; i < 12; i++)
                        {
                            if ((data.Count != 0) && (data.Count >= 12))
                            {
                                QuarterlyReturnDataInfo quart = data[counter - 1];
                                if (quart != null)
                                {
                                    defaultReturnQuart3 += (double)((quart.Perc / 100) * display.Split);
                                }
                                twelves.Add((double)quart.Perc / 100);
                            }
                            counter--;
                        }

                        counter = 20;
                        for (int i = 0; i < 20; i++)
                        {
                            if ((data.Count != 0) && (data.Count >= 20))
                            {
                                QuarterlyReturnDataInfo quart = data[counter - 1];
                                if (quart != null)
                                {
                                    defaultReturnQuart5 += (double)((quart.Perc / 100) * display.Split);
                                }
                                twenties.Add((double)quart.Perc / 100);
                            }
                            counter--;
                        }

                        // The fund returns are compared as text with NotApplicable and cast to
                        // double only when they differ. Otherwise the return stays 0, which forces
                        // NotApplicable for that window below.
                        if (display.FundOneYearReturn.ToString() != Resources.NotApplicable)
                        {
                            defaultReturn1 = (double)display.FundOneYearReturn;
                        }
                        if (display.FundThreeYearReturn.ToString() != Resources.NotApplicable)
                        {
                            defaultReturn3 = (double)display.FundThreeYearReturn;
                        }
                        if (display.FundFiveYearReturn.ToString() != Resources.NotApplicable)
                        {
                            defaultReturn5 = (double)display.FundFiveYearReturn;
                        }

                        //StandardDeviation of quarterly returns
                        defaultVol = Maths.CalculateStandardDeviation(quarters);
                        double defaultVol3 = Maths.CalculateStandardDeviation(twelves);
                        double defaultVol5 = Maths.CalculateStandardDeviation(twenties);


                        // A window is reported only when both its standard deviation and the fund
                        // return are non-zero. With return 0.12, money market 0.07 and standard
                        // deviation 0.04, volatility becomes 0.08, the Sharpe ratio is
                        // (0.12-0.07)/0.08 = 0.625, and the volatility text reads 8%.
                        if ((defaultVol != 0.0) && (defaultReturn1 != 0.0))
                        {
                            defaultVol *= ratioSqrt;
                            sharpeRatio1 = Math.Round((defaultReturn1 - returns1) / defaultVol, 4);
                            volDecimal1 = Math.Round((double)defaultVol * 100, 2);
                        }
                        else
                            checkSharp1 = true;

                        if ((defaultVol3 != 0.0) && (defaultReturn3 != 0.0))
                        {
                            defaultVol3 *= ratioSqrt;
                            sharpeRatio3 = Math.Round((defaultReturn3 - returns3) / defaultVol3, 4);
                            volDecimal3 = Math.Round((double)defaultVol3 * 100, 2);
                        }
                        else
                            checkSharp3 = true;

                        if ((defaultVol5 != 0.0) && (defaultReturn5 != 0.0))
                        {
                            defaultVol5 *= ratioSqrt;
                            sharpeRatio5 = Math.Round((defaultReturn5 - returns5) / defaultVol5, 4);
                            volDecimal5 = Math.Round((double)defaultVol5 * 100, 2);
                        }
                        else
                            checkSharp5 = true;

                        if (checkSharp1)
                        {
                            sharpevalue1 = notApp;
                            volvalue1 = notApp;
                        }
                        else
                        {
                            // ToString uses the current culture, so the decimal separator in these
                            // strings follows it.
                            sharpevalue1 = sharpeRatio1.ToString();
                            volvalue1 = volDecimal1.ToString() + "%";
                        }
                        if (checkSharp3)
                        {
                            sharpevalue3 = notApp;
                            volvalue3 = notApp;
                        }
                        else
                        {
                            sharpevalue3 = sharpeRatio3.ToString();
                            volvalue3 = volDecimal3.ToString() + "%";
                        }
                        if (checkSharp5)
                        {
                            sharpevalue5 = notApp;
                            volvalue5 = notApp;
                        }
                        else
                        {
                            sharpevalue5 = sharpeRatio5.ToString();
                            volvalue5 = volDecimal5.ToString() + "%";
                        }

                        // Besides FundName, the values go in the order one-year, three-year,
                        // five-year, with Sharpe before volatility in each pair.
                        returnList.Add(new FundVolatilityIndices(display.FundName,
                                                                 sharpevalue1, volvalue1,
                                                                 sharpevalue3, volvalue3,
                                                                 sharpevalue5, volvalue5));
                    }
                    else
                    {
                        // A fund with no quarterly data gets NotApplicable in all six columns.
                        returnList.Add(new FundVolatilityIndices(display.FundName,
                                                                 Resources.NotApplicable, Resources.NotApplicable,
                                                                 Resources.NotApplicable, Resources.NotApplicable,
                                                                 Resources.NotApplicable, Resources.NotApplicable));
                    }
                }
                return returnList;
            }
        }

        /// <summary>
        /// Looks up the recommended allocation by the profile Id. A null InvestmentObjectiveProfile
        /// gives null.
        /// </summary>
        public virtual RecommendedAssetAllocation RecommendedAssetAllocation
        {
            get
            {
                if (this.InvestmentObjectiveProfile == null)
                    return null;
                return RecommendedAssetAllocations.Items[this.InvestmentObjectiveProfile.Id];
            }
        }

        /// <summary>
        /// On first read, sums each FundDisplay's percentage per asset class across the selection
        /// and caches the result. Later reads return the same object, even if FundSelection has
        /// changed since.
        /// </summary>
        public virtual ActualAssetAllocation ActualAssetAllocation
        {
            get
            {
                if (this._actualAssetAllocation == null)
                {
                    this._actualAssetAllocation = new ActualAssetAllocation();

                    // There is one pass per class. Funds with SAEquityPercent 40 and 20 give an
                    // SAEquity of 60.
                    decimal sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.SAMoneyMarketPercent;
                    }
                    this._actualAssetAllocation.SAMoneyMarket = sum;

                    sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.SAFixedInterestPercent;
                    }
                    this._actualAssetAllocation.SAFixedInterest = sum;

                    sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.SAEquityPercent;
                    }
                    this._actualAssetAllocation.SAEquity = sum;

                    sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.SAPropertyPercent;
                    }
                    this._actualAssetAllocation.SAProperty = sum;

                    sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.ForeignEquityPercent;
                    }
                    this._actualAssetAllocation.ForeignEquity = sum;

                    sum = 0.0M;
                    foreach (FundDisplay fund in this._fundSelection)
                    {
                        sum += fund.ForeignAAFIPercent;
                    }
                    this._actualAssetAllocation.ForeignAAFI = sum;
                }
                return _actualAssetAllocation;
            }
        }

        /// <summary>
        /// Wraps the six cached totals as chart points, in the same class order the benchmark
        /// charts use.
        /// </summary>
        public virtual List<ChartPoint> ActualAssetAllocations
        {
            get
            {
                if (ActualAssetAllocation != null)
                {
                    return new List<ChartPoint>
                       {
                          new ChartPoint(Resources.SAMoneyMarket, this.ActualAssetAllocation.SAMoneyMarket),
                          new ChartPoint(Resources.SAFixedInterest, this.ActualAssetAllocation.SAFixedInterest),
                          new ChartPoint(Resources.SAEquity, this.ActualAssetAllocation.SAEquity),
                          new ChartPoint(Resources.SAProperty, this.ActualAssetAllocation.SAProperty),
                          new ChartPoint(Resources.ForeignEquity, this.ActualAssetAllocation.ForeignEquity),
                          new ChartPoint(Resources.ForeignAAAndFI, this.ActualAssetAllocation.ForeignAAFI)
                       };
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Pairs each actual class total with the recommended high and low bounds. With no
        /// recommended allocation, the list is empty rather than null.
        /// </summary>
        public virtual List<MultipleChartPoint> AssetAllocationsComparisons
        {
            get
            {
                if (ActualAssetAllocation != null)
                {
                    List<MultipleChartPoint> returns = new List<MultipleChartPoint>();

                    // RecommendedAssetAllocation is read afresh on each access, so the profile set
                    // when this getter runs decides the bounds.
                    if (this.RecommendedAssetAllocation != null)
                    {
                        decimal SAMoneyMarketPercHigh = this.RecommendedAssetAllocation.SAMoneyMarketPercHigh;
                        decimal SAMoneyMarketPercLow = this.RecommendedAssetAllocation.SAMoneyMarketPercLow;
                        decimal SAFixedInterestPercHigh = this.RecommendedAssetAllocation.SAFixedInterestPercHigh;
                        decimal SAFixedInterestPercLow = this.RecommendedAssetAllocation.SAFixedInterestPercLow;
                        decimal SAEquityPercHigh = this.RecommendedAssetAllocation.SAEquityPercHigh;
                        decimal SAEquityPercLow = this.RecommendedAssetAllocation.SAEquityPercLow;
                        decimal SAPropPercHigh = this.RecommendedAssetAllocation.SAPropPercHigh;
                        decimal SAPropPercLow = this.RecommendedAssetAllocation.SAPropPercLow;
                        decimal ForeignEquityPercHigh = this.RecommendedAssetAllocation.ForeignEquityPercHigh;
                        decimal ForeignEquityPercLow = this.RecommendedAssetAllocation.ForeignEquityPercLow;
                        decimal ForeignAssetAllocFIHigh = this.RecommendedAssetAllocation.ForeignAssetAllocFIPercHigh;
                        decimal ForeignAssetAllocFILow = this.RecommendedAssetAllocation.ForeignAssetAllocFIPercLow;

                        // Bounds are passed high first, but the label is built low first: low 10
                        // and high 25 give "10% - 25%".
                        returns.Add(new MultipleChartPoint(Resources.SAMoneyMarket, this.ActualAssetAllocation.SAMoneyMarket, SAMoneyMarketPercHigh, SAMoneyMarketPercLow, SAMoneyMarketPercLow.ToString() + "% - " + SAMoneyMarketPercHigh.ToString() +"%"));
                        returns.Add(new MultipleChartPoint(Resources.SAFixedInterest, this.ActualAssetAllocation.SAFixedInterest, SAFixedInterestPercHigh, SAFixedInterestPercLow, SAFixedInterestPercLow.ToString() + "% - " + SAFixedInterestPercHigh.ToString() + "%"));
                        returns.Add(new MultipleChartPoint(Resources.SAEquity, this.ActualAssetAllocation.SAEquity, SAEquityPercHigh, SAEquityPercLow, SAEquityPercLow.ToString() + "% - " + SAEquityPercHigh.ToString() + "%"));
                        returns.Add(new MultipleChartPoint(Resources.SAProperty, this.ActualAssetAllocation.SAProperty, SAPropPercHigh, SAPropPercLow, SAPropPercLow.ToString() + "% - " + SAPropPercHigh.ToString() + "%"));
                        returns.Add(new MultipleChartPoint(Resources.ForeignEquity, this.ActualAssetAllocation.ForeignEquity, ForeignEquityPercHigh, ForeignEquityPercLow, ForeignEquityPercLow.ToString() + "% - " + ForeignEquityPercHigh.ToString() + "%"));
                        returns.Add(new MultipleChartPoint(Resources.ForeignAAAndFI, this.ActualAssetAllocation.ForeignAAFI, ForeignAssetAllocFIHigh, ForeignAssetAllocFILow, ForeignAssetAllocFILow.ToString() + "% - " + ForeignAssetAllocFIHigh.ToString() + "%"));
                    }
                    return returns;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The attribute ties this property to RecommendedAssetAllocation, which is looked up by
        /// this profile's Id.
        /// </summary>
        [ExtraAttribute("RecommendedAssetAllocation")]
        public virtual InvestmentObjectiveProfile InvestmentObjectiveProfile
        {
            get { return this._profile; }
            set { SetValue<InvestmentObjectiveProfile>(ref _profile, value); }
        }

        [ExtraAttribute("RecommendedAssetAllocation")]
        public virtual OptInvestmentObjectiveProfile OptInvestmentObjectiveProfile
        {
            get { return this._optprofile; }
            set { SetValue<OptInvestmentObjectiveProfile>(ref _optprofile, value); }
        }

        /// <summary>
        /// Assigned directly rather than through SetValue, as are ShowTop20Grid and
        /// ShowRecommendedAssetAllocations. Replacing the collection leaves any cached
        /// ActualAssetAllocation as it was.
        /// </summary>
        public virtual IEntityCollection<FundDisplay> FundSelection
        {
            get { return this._fundSelection; }
            set { this._fundSelection = value; }
        }

        /// <summary>
        /// Gates the top-20 and sector results and several rule branches. When it is false,
        /// Top20PortfolioSecurities and PortfolioSectors return null.
        /// </summary>
        public virtual bool ShowTop20Grid
        {
            get { return this._showTop20Grid; }
            set { this._showTop20Grid = value; }
        }

        public virtual bool ShowRecommendedAssetAllocations
        {

            get { return this._showRecommendedAssetAllocations; }
            set { this._showRecommendedAssetAllocations = value; }
        }

        public virtual bool ShowInReport
        {
            get { return this._showInReport; }
            set { SetValue<bool>(ref _showInReport, value); }
        }

        /// <summary>
        /// Switches the five rules on. When it is false, each rule reports Normal without looking
        /// at the funds.
        /// </summary>
        public virtual bool ComprehensiveView
        {
            get { return this._comprehensiveView; }
            set { SetValue<bool>(ref _comprehensiveView, value); }
        }

        public virtual bool ShowSAMoney
        {
            get { return this._showSAMoney; }
            set { SetValue<bool>(ref _showSAMoney, value); }
        }

        public virtual bool ShowSAFixed
        {
            get { return this._showSAFixed; }
            set { SetValue<bool>(ref _showSAFixed, value); }
        }

        public virtual bool ShowSAEquity
        {
            get { return this._showSAEquity; }
            set { SetValue<bool>(ref _showSAEquity, value); }
        }

        public virtual bool ShowSAProperty
        {
            get { return this._showSAProperty; }
            set { SetValue<bool>(ref _showSAProperty, value); }
        }

        public virtual bool ShowForeignEquity
        {
            get { return this._showForeignEquity; }
            set { SetValue<bool>(ref _showForeignEquity, value); }
        }

        public virtual bool ShowForeignAAFI
        {
            get { return this._showForeignAAFI; }
            set { SetValue<bool>(ref _showForeignAAFI, value); }
        }

        public virtual bool ShowCPI
        {
            get { return this._showCPI; }
            set { SetValue<bool>(ref _showCPI, value); }
        }

        public virtual bool ShowIMLs
        {
            get { return this._showIMLs; }
            set { SetValue<bool>(ref _showIMLs, value); }
        }

        public virtual float IMLEquity
        {
            get { return this._IMLEquity; }
            set { SetValue<float>(ref _IMLEquity, value); }
        }

        public virtual float IMLProperty
        {
            get { return this._IMLProperty; }
            set { SetValue<float>(ref _IMLProperty, value); }
        }

        public virtual float IMLOffshore
        {
            get { return this._IMLOffshore; }
            set { SetValue<float>(ref _IMLOffshore, value); }
        }

        /// <summary>
        /// Read by ActualQuarterlyReturns on every access to build the CPI-plus series.
        /// </summary>
        public virtual int CPIPlus
        {
            get { return this._cpiPlus; }
            set { SetValue<int>(ref _cpiPlus, value); }
        }

        public virtual bool ShowPortfolio
        {
            get { return this._showPortfolio; }
            set { SetValue<bool>(ref _showPortfolio, value); }
        }

        /// <summary>
        /// Together with IsTELRIVIO, decides in the State methods which of the two investment
        /// profiles is editable.
        /// </summary>
        public virtual bool IsOptimal
        {
            get { return _isOptimal; }
            set { SetValue<bool>(ref _isOptimal, value); }
        }

        public virtual bool IsTELRIVIO
        {
            get { return _isTELRIVIO; }
            set { SetValue<bool>(ref _isTELRIVIO, value); }
        }

        /// <summary>
        /// Displays as the PortfolioInfo resource, the same title the rules set on broken results.
        /// </summary>
        public override string ToString()
        {
            return Resources.PortfolioInfo.ToString();
        }

        /// <summary>
        /// Holds the bare list of fund names when funds are listed, or the full portfolio message
        /// when no fund has securities.
        /// </summary>
        public virtual string MessageNoSecuritiesPerFundRule
        {
            get { return this._messageNoSecuritiesPerFundRule; }
            set { SetValue<string>(ref _messageNoSecuritiesPerFundRule, value); }
        }

        /// <summary>
        /// Holds the minimum-securities message when the rule breaks, and is set to empty when at
        /// least 20 rows exist.
        /// </summary>
        public virtual string MessageLessThan20SecuritiesRule
        {
            get { return this._messageLessThan20SecuritiesRule; }
            set { SetValue<string>(ref _messageLessThan20SecuritiesRule, value); }
        }

        /// <summary>
        /// Holds the listed fund names, or the full portfolio message when the count check fires.
        /// </summary>
        public virtual string MessageUnitTrustRule
        {
            get { return this._messageUnitTrustRule; }
            set { SetValue<string>(ref _messageUnitTrustRule, value); }
        }

        /// <summary>
        /// Holds the last fund name found lacking data, or the portfolio-wide message when every
        /// fund lacks it.
        /// </summary>
        public virtual string MessageNoQuarterlyReturnsRule
        {
            get { return this._messageNoQuarterlyReturnsRule; }
            set { SetValue<string>(ref _messageNoQuarterlyReturnsRule, value); }
        }

        /// <summary>
        /// Holds the comma-separated names of funds with fewer quarters than the period needs. It
        /// is not cleared when the rule passes.
        /// </summary>
        public virtual string MessageNotEnoughQuarterlyReturnsRule
        {
            get { return this._messageNotEnoughQuarterlyReturnsRule; }
            set { SetValue<string>(ref _messageNotEnoughQuarterlyReturnsRule, value); }
        }

        public virtual string MessageExcludedFromPortfolioRule
        {
            get { return this._messageExcludedFromPortfolio; }
            set { SetValue<string>(ref _messageExcludedFromPortfolio, value); }
        }

    }
}
