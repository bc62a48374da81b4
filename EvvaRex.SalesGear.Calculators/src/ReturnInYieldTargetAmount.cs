/*
 * Projects two fund groups (Standard and EliteOrAllInFee) month by month over an illustration
 * period, together with any fixed-bond holdings, and keeps the last month's net fund value after
 * fees as each group's RIY target amount. The constructor builds one parameter object per group.
 * Either public overload then runs one internal loop, up to a month the caller gives or over the
 * full period. Each month reads the previous month's outputs, and the output one withdrawal period
 * back, from the lists the loop itself fills. From these it works out upfront fees, net
 * investment, gross value, income, trail fees, bonuses and net value after fees. Elite figures
 * come first because the standard admin fee needs the elite net value. The per-month lists are
 * exposed through properties, and a DevMode setting also writes them to files.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Holds all working state in fields, so each calculation run clears and overwrites the lists,
    /// targets and per-month items left by the previous run.
    /// </summary>
    public class ReturnInYieldTargetAmount
    {
        protected IProductCode _productCode;
        protected string _brandCode = string.Empty;
        protected Reference.Shared.Channel _channel;
        protected ApplicableFunds _applicableFunds;
        /// <summary>
        /// Added unchanged to the fee-free and before-fee totals every month, so it enlarges the
        /// denominators used to split the upfront admin fees between the two groups.
        /// </summary>
        private decimal _existingFundValue;
        private bool _adminFeeDiscountRequested;
        private decimal _adminFeeDiscount;
        private bool _isConsolidation;
        /// <summary>
        /// Its Divider is used as the number of months between income payments, both to decide
        /// whether an earlier income month exists and to index back to it.
        /// </summary>
        private Frequency _withdrawFrequency;
        private decimal _withdrawPercent;
        /// <summary>
        /// Passed to both parameter objects and to the DevMode file writers.
        /// </summary>
        private decimal _startGrossAnnualGrowthRatePercent;
        private IEnumerable<CalcAgreementDetails> _listOfAgreements;
        /// <summary>
        /// Set in the constructor and turned into months by the overload that runs the full period.
        /// </summary>
        private int _illustrationPeriodInYears;
        private FundsRIYInputParameters _standardFundsRIYParameters;
        private EliteFundsRIYInputParameters _eliteFundsRIYParameters;
        /// <summary>
        /// One entry per applicable fixed-bond fund, rebuilt at the start of each run; it stays
        /// null until the first run.
        /// </summary>
        private IList<FixedBondProjectionOutput> _fixedBondProjectionOutputs;
        /// <summary>
        /// Entry m-1 holds month m, which lets the loop read the previous month at index m-2.
        /// </summary>
        protected IList<BaseRIYCalculationOutput> _standardFundsRIYCalculationOutputList = new List<BaseRIYCalculationOutput>();
        protected IList<EliteRIYCalculationOutput> _eliteFundsRIYCalculationOutputList = new List<EliteRIYCalculationOutput>();
	    private decimal _standardFundsRIYTargetAmount;
	    private decimal _eliteFundsRIYTargetAmount;
        /// <summary>
        /// Filled in step with the per-month lists, one upfront item per month for each group.
        /// </summary>
        protected IList<BaseRIYCalculationUpfrontOutput> _standardFundsUpfrontRIYCalculationOutputList = new List<BaseRIYCalculationUpfrontOutput>();
        protected IList<BaseRIYCalculationUpfrontOutput> _eliteFundsUpfrontRIYCalculationOutputList = new List<BaseRIYCalculationUpfrontOutput>();
   
        /// <summary>
        /// Working items for the month being calculated; a new set is created each month before
        /// being appended to the lists.
        /// </summary>
        protected BaseRIYCalculationOutput _standardFundsRIYCalculationOutputItem;
        protected EliteRIYCalculationOutput _eliteFundsRIYCalculationOutputItem; 
        /// <summary>
        /// For month 1 these are fresh empty objects, so their nullable amounts fall back to 0
        /// through the ?? operators.
        /// </summary>
        protected BaseRIYCalculationOutput _previousMonthStandardFundsRIYValues;
        protected EliteRIYCalculationOutput _previousMonthEliteFundsRIYValues;
        /// <summary>
        /// Points to the month one withdrawal period earlier, or to an empty object when no such
        /// month exists or there is no withdrawal frequency.
        /// </summary>
        protected BaseRIYCalculationOutput _previousIncomeMonthStandardFundsRIYValues;
	    protected EliteRIYCalculationOutput _previousIncomeMonthEliteFundsRIYValues;
        protected BaseRIYCalculationUpfrontOutput _standardFundsUpfrontRIYCalculationOutputItem;
        protected BaseRIYCalculationUpfrontOutput _eliteFundsUpfrontRIYCalculationOutputItem;

	    protected decimal _currentMonthBondsValue;
	    protected decimal _grossInvestmentIntoBonds;
	    /// <summary>
	    /// Final-month net fund value after fees for the standard group; it stays 0 until a run
	    /// completes.
	    /// </summary>
	    public decimal StandardFundsRIYTargetAmount
	    {
	        get { return _standardFundsRIYTargetAmount; }
	    }

        /// <summary>
        /// Final-month net fund value after fees for the elite group.
        /// </summary>
        public decimal EliteFundsRIYTargetAmount
        {
            get { return _eliteFundsRIYTargetAmount; }
        }
        /// <summary>
        /// Returns the same list instance on every run, so callers that keep it see its contents
        /// cleared and refilled by later runs.
        /// </summary>
        public IList<BaseRIYCalculationUpfrontOutput> StandardFundsUpfrontRIYCalculationOutputList
        {
            get { return _standardFundsUpfrontRIYCalculationOutputList; }
        }

        public IList<BaseRIYCalculationUpfrontOutput> EliteFundsUpfrontRIYCalculationOutputList
        {
            get { return _eliteFundsUpfrontRIYCalculationOutputList; }
        }

        /// <summary>
        /// Null before the first calculation, then one projection output per fixed-bond fund.
        /// </summary>
        public IList<FixedBondProjectionOutput> FixedBondProjectionOutputs
        {
			get { return _fixedBondProjectionOutputs; }
        }

		/// <summary>
		/// Exposes the live elite per-month list, which is cleared and refilled on every run.
		/// </summary>
		public IList<EliteRIYCalculationOutput> eliteFundsRIYCalculationOutputList
		{
			get { return _eliteFundsRIYCalculationOutputList;}
		}

		/// <summary>
		/// Stores the inputs, builds the applicable-fund lookup from the agreements and picks the
		/// illustration length. It then builds the two per-group parameter objects. guarType and
		/// guarEscRate are only passed on to those parameter objects.
		/// </summary>
		public ReturnInYieldTargetAmount(IProductCode productCode
										, string brandCode
										, Reference.Shared.Channel channel
                                        , IEnumerable<CalcAgreementDetails> listOfAgreements
										, Frequency withdrawFrequency
										, decimal withdrawPercent
										, decimal existingFundValue
                                        , bool adminFeeDiscountRequested
                                        , decimal adminFeeDiscount
                                        , bool isConsolidation
                                        , decimal startGrossAnnualGrowthRatePercent
                                        , GuaranteedAnnuityType guarType
                                        , int guarEscRate)
		{
			_productCode = productCode;
			_brandCode = brandCode;
			_channel = channel;
			_withdrawFrequency = withdrawFrequency;
			_withdrawPercent = withdrawPercent;
		    _listOfAgreements = listOfAgreements;
			_applicableFunds = new ApplicableFunds(_listOfAgreements);
			_existingFundValue = existingFundValue;
            _adminFeeDiscountRequested = adminFeeDiscountRequested;
            _adminFeeDiscount = adminFeeDiscount;
            _isConsolidation = isConsolidation;
            _startGrossAnnualGrowthRatePercent = startGrossAnnualGrowthRatePercent;
            // Regular-contribution products use the annuity illustration length instead of the
            // default.
            _illustrationPeriodInYears = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS;
            if (_productCode.SellType == SellType.RegularContributions)
                _illustrationPeriodInYears = CalculatorConstants.ANNUITY_NUMBER_ILLUSTRATIVE_YEARS;
            // Both parameter objects get identical inputs, differing only in fund group and class,
            // so each group prices its own funds from the same agreements.
            _standardFundsRIYParameters = new FundsRIYInputParameters(FundGroups.Standard
                , productCode
                , brandCode
                , channel
                , listOfAgreements
                , withdrawFrequency
                , withdrawPercent
                , existingFundValue
                , adminFeeDiscountRequested
                , adminFeeDiscount
                , isConsolidation
                , _startGrossAnnualGrowthRatePercent
                , guarType
                , guarEscRate);

            _eliteFundsRIYParameters = new EliteFundsRIYInputParameters(FundGroups.EliteOrAllInFee
                , productCode
                , brandCode
                , channel
                , listOfAgreements
                , withdrawFrequency
                , withdrawPercent
                , existingFundValue
                , adminFeeDiscountRequested
                , adminFeeDiscount
                , isConsolidation
                , _startGrossAnnualGrowthRatePercent
                , guarType
                , guarEscRate);         
        }

        /// <summary>
        /// Stops the projection at monthToStopCalculating, so the target amounts then hold that
        /// month's net values. A value below 1 runs no months, and reading the last element of the
        /// empty list then throws.
        /// </summary>
        public void CalculateRIYTargetAmountsForStandardAndEliteFunds(int monthToStopCalculating
                                                                      , Bond bondCode
                                                                      , BondExtra bondCodeExtraRate
                                                                      , bool adjustGrossRate
                                                                      , bool isInstitution
                                                                      , InstitutionType institutionType)
        {
            CalculateRIYTargetAmountsForStandardAndEliteFundsInternally(monthToStopCalculating, bondCode, bondCodeExtraRate, adjustGrossRate, isInstitution, institutionType);
        }

		/// <summary>
		/// Runs the full illustration period; for example, a 5-year period gives 60 months.
		/// </summary>
		public void CalculateRIYTargetAmountsForStandardAndEliteFunds(Bond bondCode
																	  , BondExtra bondCodeExtraRate
																	  , bool adjustGrossRate
																	  , bool isInstitution
																	  , InstitutionType institutionType)
		{
            var illustrationPeriodInMonths = _illustrationPeriodInYears * 12;
            CalculateRIYTargetAmountsForStandardAndEliteFundsInternally(illustrationPeriodInMonths, bondCode, bondCodeExtraRate, adjustGrossRate, isInstitution, institutionType);
        }

        /// <summary>
        /// Core loop shared by both overloads. It first builds the fixed-bond projections, then
        /// steps through months 1 to illustrationPeriodInMonths, appending one output per group per
        /// month. It ends by taking the last month's net values as the targets.
        /// </summary>
        private void CalculateRIYTargetAmountsForStandardAndEliteFundsInternally(int illustrationPeriodInMonths
        , Bond bondCode
        , BondExtra bondCodeExtraRate
        , bool adjustGrossRate
        , bool isInstitution
        , InstitutionType institutionType)
        {
	        // Resetting here keeps a repeat run from mixing its months with a previous run's
	        // entries, which the index-based lookbacks would otherwise read.
	        _standardFundsRIYTargetAmount = 0;
			_eliteFundsRIYTargetAmount = 0;
			_standardFundsRIYCalculationOutputList.Clear();
			_eliteFundsRIYCalculationOutputList.Clear();
			_standardFundsUpfrontRIYCalculationOutputList.Clear();
			_eliteFundsUpfrontRIYCalculationOutputList.Clear();

            // Only used as a scratch variable for the type test inside the agreement loop.
            var scheduledInvestmentInputParameters = (ScheduledInvestmentInputParameters) null;

	        // Fills ApplicableFundList with the fixed-bond funds that the projection loop below
	        // iterates.
	        _applicableFunds.ExtractApplicableFunds(FundGroups.FixedBond);
			
			// One parameter object is shared by every bond projection; the fund-specific fields
			// are overwritten for each fund inside the loop.
			var fixedBondParameters = new FixedBondParameters();
			fixedBondParameters.BondCode = bondCode;
			fixedBondParameters.BondCodeExtraRate = bondCodeExtraRate;
			fixedBondParameters.ProductSellType = _productCode.SellType;
			fixedBondParameters.AdjustGrossRate = adjustGrossRate;
	        fixedBondParameters.IsInstitution = isInstitution;
	        fixedBondParameters.InstitutionType = institutionType;
			var upfrontRemunerationFeeAmount = new UpfrontRemuneration(FundGroups.FixedBond, _listOfAgreements, _productCode);
			// The upfront remuneration percentage comes from the single-investment rate for the
			// fixed-bond group.
			fixedBondParameters.UpfrontRemunerationPercentage = upfrontRemunerationFeeAmount.ExtractRemunerationPercentageForSingleInvestment();

            // Each non-scheduled agreement overwrites the date of entry, so the last one in the
            // list wins. If every agreement is scheduled, the date is never set.
            foreach (CalcAgreementDetails calcAgreementDetail in _listOfAgreements)
            {
                scheduledInvestmentInputParameters = calcAgreementDetail.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInvestmentInputParameters == null)
                {
                    fixedBondParameters.AgreementDateOfEntry = calcAgreementDetail.InputParameters.DateOfEntry;
                }
            }

            // The projection term mirrors the illustration length chosen in the constructor.
            if (_productCode.SellType == SellType.RegularContributions)
                fixedBondParameters.ProjectionTerm = CalculatorConstants.ANNUITY_NUMBER_ILLUSTRATIVE_YEARS;
            else
                fixedBondParameters.ProjectionTerm = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS;

		    _fixedBondProjectionOutputs = new List<FixedBondProjectionOutput>();
			foreach (var fund in _applicableFunds.ApplicableFundList)
			{
			    // A missing amount or split counts as 0.
			    fixedBondParameters.GrossInvestmentIntoBond = fund.Key.FundSplit.Amount ?? 0;
			    fixedBondParameters.PercentageSplitIntoBond = fund.Key.FundSplit.Split ?? 0;

                fixedBondParameters.Term = fund.Key.CoreFundInfo.Term;

                // The projection is performed immediately, before the next iteration changes the
                // shared parameter object for the next fund.
                var fixedBondProjection = new FixedBondProjection(fixedBondParameters);
                var fixedBondProjectionOutput = new FixedBondProjectionOutput();
				fixedBondProjectionOutput.BondTerm = fixedBondParameters.Term;
		        fixedBondProjectionOutput.FixedBondProjections = fixedBondProjection.PerformFixedBondProjectionPerMonth();

                _fixedBondProjectionOutputs.Add(fixedBondProjectionOutput);
			}

            // The bond total is only used as given in month 1. From month 2 on it is reset to 0,
            // and the bond holding is represented by the prior month's maturity value instead.
            var totalGrossInvestmentInFixedBondDecimal = 0.0M;
            var currentMonthBondsValueDecimal = 0.0M;
            var priorMonthBondsValueDecimal = 0.0M;

            // Calculate the total gross investment  
            _applicableFunds.ExtractApplicableFunds(FundGroups.FixedBond);
            foreach (var fund in _applicableFunds.ApplicableFundList)
            {
                totalGrossInvestmentInFixedBondDecimal += fund.Key.FundSplit.Amount ?? 0;
            }

	        // Month numbers are 1-based, and each iteration relies on every earlier month already
	        // being appended to the lists.
	        for (var monthNumberCounter = 1; monthNumberCounter <= illustrationPeriodInMonths; monthNumberCounter++)
            {
                // Cleared every month because it accumulates across all bond projections.
                currentMonthBondsValueDecimal = 0;

                if (monthNumberCounter > 1)
                {
                    // Index m-2 is the previous month, since month m is stored at m-1.
                    _previousMonthStandardFundsRIYValues = _standardFundsRIYCalculationOutputList[monthNumberCounter - 2];
                    _previousMonthEliteFundsRIYValues = _eliteFundsRIYCalculationOutputList[monthNumberCounter - 2];
                    // From month 2 on, the initial bond investment is dropped from the fee totals
                    // and replaced by last month's bond maturity value.
                    totalGrossInvestmentInFixedBondDecimal = 0;
                    priorMonthBondsValueDecimal = 0;

                    if (_fixedBondProjectionOutputs.Count > 0)
                    {
                        foreach (var fixedBondProjectionOutput in _fixedBondProjectionOutputs)
                        {
                            // While the month is within a bond's projection, current and prior
                            // values come from months m and m-1. Beyond it, both use the last
                            // projected value, so a matured bond contributes a flat amount. For
                            // example, with 60 projected months, month 61 reads index 59 twice.
                            if (monthNumberCounter <= fixedBondProjectionOutput.FixedBondProjections.Count)
                            {
                                currentMonthBondsValueDecimal += (decimal)fixedBondProjectionOutput.FixedBondProjections[monthNumberCounter - 1].MaturityValue;
                                priorMonthBondsValueDecimal += (decimal)fixedBondProjectionOutput.FixedBondProjections[monthNumberCounter - 2].MaturityValue;
                            }
                            else
                            {
                                currentMonthBondsValueDecimal += (decimal)fixedBondProjectionOutput.FixedBondProjections[fixedBondProjectionOutput.FixedBondProjections.Count - 1].MaturityValue;
                                priorMonthBondsValueDecimal += (decimal)fixedBondProjectionOutput.FixedBondProjections[fixedBondProjectionOutput.FixedBondProjections.Count - 1].MaturityValue;
                            }

                        }// foreach (FixedBondProjectionOutput fixedBondProjectionOutput in _fixedBondProjectionOutputs
                    }// if (_fixedBondProjectionOutputs.Count > 0)

                    // The income lookback needs a real frequency and enough elapsed months. For
                    // example, with Divider 3, month 7 reads index 3, which is month 4, while
                    // months 2 to 3 get an empty object.
                    if (_withdrawFrequency != Frequencies.NA
                        && monthNumberCounter > _withdrawFrequency.Divider)
                    {
                        _previousIncomeMonthStandardFundsRIYValues = _standardFundsRIYCalculationOutputList[monthNumberCounter - _withdrawFrequency.Divider - 1];
                        _previousIncomeMonthEliteFundsRIYValues = _eliteFundsRIYCalculationOutputList[monthNumberCounter - _withdrawFrequency.Divider - 1];
                    }
                    else
                    {
                        _previousIncomeMonthStandardFundsRIYValues = new BaseRIYCalculationOutput();
                        _previousIncomeMonthEliteFundsRIYValues = new EliteRIYCalculationOutput();
                    }
                }// if (monthNumberCounter > 1)
                else
                {
                    // Month 1 has no history, so empty objects supply zeros for every previous
                    // value.
                    _previousMonthStandardFundsRIYValues = new BaseRIYCalculationOutput();
                    _previousMonthEliteFundsRIYValues = new EliteRIYCalculationOutput();
                    _previousIncomeMonthStandardFundsRIYValues = new BaseRIYCalculationOutput();
                    _previousIncomeMonthEliteFundsRIYValues = new EliteRIYCalculationOutput();
                    if (_fixedBondProjectionOutputs.Count > 0)
                    {
                        foreach (var fixedBondProjectionOutput in _fixedBondProjectionOutputs)
                        {
                            // Month 1 always reads index 0, so each bond projection must hold at
                            // least one month.
                            currentMonthBondsValueDecimal += (decimal)fixedBondProjectionOutput.FixedBondProjections[monthNumberCounter - 1].MaturityValue;
                        }
                        // There is no prior bond value in month 1.
                        priorMonthBondsValueDecimal = 0;
                    } 
                }

                _standardFundsRIYCalculationOutputItem = new BaseRIYCalculationOutput();
                _eliteFundsRIYCalculationOutputItem = new EliteRIYCalculationOutput();
                _standardFundsUpfrontRIYCalculationOutputItem = new BaseRIYCalculationUpfrontOutput();
                _eliteFundsUpfrontRIYCalculationOutputItem = new BaseRIYCalculationUpfrontOutput();

                // Each group's parameter object reports its own gross investment for this month.
                _standardFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt = _standardFundsRIYParameters.GetGrossInvestmentAmount(monthNumberCounter);
                _eliteFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt = _eliteFundsRIYParameters.GetGrossInvestmentAmount(monthNumberCounter);

                var stdGrossSingleInvestmentAmount = _standardFundsRIYParameters.GetGrossSingleInvestmentAmount(monthNumberCounter);
                var eliteGrossSingleInvestmentAmount = _eliteFundsRIYParameters.GetGrossSingleInvestmentAmount(monthNumberCounter);
                var stdGrossScheduledInvestmentAmount = _standardFundsRIYParameters.GetGrossScheduledInvestmentAmount(monthNumberCounter);
                var eliteGrossScheduledInvestmentAmount = _eliteFundsRIYParameters.GetGrossScheduledInvestmentAmount(monthNumberCounter);

                // A single upfront admin fee is computed once, on the standard parameters, for
                // both groups combined, and only when some single investment falls in this month.
                // The lines below split it between the groups.
                var stdGrossSingleUpfrontAdminFeeAmount = (stdGrossSingleInvestmentAmount + eliteGrossSingleInvestmentAmount) == 0 ?
                    0 : //Get standard upfront admin fee
                    _standardFundsRIYParameters.GetUpfrontAdminFeeAmount(monthNumberCounter, stdGrossSingleInvestmentAmount, eliteGrossSingleInvestmentAmount
                    , _previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0, _previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0
                    , totalGrossInvestmentInFixedBondDecimal, priorMonthBondsValueDecimal); //Get monthly upfront admin fee if applicable                                                 

                // The scheduled fee is computed on the sum of scheduled and single amounts per
                // group, and only when some scheduled investment falls in this month.
                var stdGrossScheduledUpfrontAdminFeeAmount = (stdGrossScheduledInvestmentAmount + eliteGrossScheduledInvestmentAmount) == 0 ?
                    0 : //Get standard upfront admin fee
                    _standardFundsRIYParameters.GetUpfrontAdminFeeAmount(monthNumberCounter, stdGrossScheduledInvestmentAmount + stdGrossSingleInvestmentAmount
                    , eliteGrossScheduledInvestmentAmount + eliteGrossSingleInvestmentAmount
                    , _previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0, _previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0
                    , totalGrossInvestmentInFixedBondDecimal, priorMonthBondsValueDecimal); //Get monthly upfront admin fee if applicable

                // Denominator for splitting the single fee. It covers this month's single amounts,
                // both groups' prior net values, the existing fund value and the bond figures.
                var totalFeeFreeValue = stdGrossSingleInvestmentAmount + eliteGrossSingleInvestmentAmount +
                    (_previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0)
                    + (_previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0) + _existingFundValue + totalGrossInvestmentInFixedBondDecimal + priorMonthBondsValueDecimal;
                var grossUpfrontAdminFeeAmount = 0.0m;
                var eliteGrossUpfrontAdminFeeAmount = 0.0m;
                
                // The positive check avoids dividing by zero. For example, a fee of 100 with
                // standard single 600, elite single 400 and a total of 2000 gives standard 30 and
                // elite 20.
                if (totalFeeFreeValue > 0)
                {
                    grossUpfrontAdminFeeAmount = stdGrossSingleUpfrontAdminFeeAmount * (stdGrossSingleInvestmentAmount / totalFeeFreeValue);
                    eliteGrossUpfrontAdminFeeAmount = stdGrossSingleUpfrontAdminFeeAmount * (eliteGrossSingleInvestmentAmount / totalFeeFreeValue);
                }

                // Sum of both groups' single and scheduled amounts for this month.
                var totalGrossInvestmentAmount = stdGrossSingleInvestmentAmount + eliteGrossSingleInvestmentAmount +
                                                            stdGrossScheduledInvestmentAmount + eliteGrossScheduledInvestmentAmount;
                // Denominator for the scheduled fee split, built like the fee-free total but from
                // the full gross investment.
                var totalFundValueBeforeFees = totalGrossInvestmentAmount + (_previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0)
                     + (_previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0) + _existingFundValue + totalGrossInvestmentInFixedBondDecimal + priorMonthBondsValueDecimal;

                var grossScheduledUpfrontAdminFeeAmount = 0.0m;
                var eliteGrossScheduledUpfrontAdminFeeAmount = 0.0m;

                if (totalFundValueBeforeFees > 0)
                {
                    // Each group's share is its scheduled amount over the before-fee total,
                    // applied to the combined scheduled fee.
                    grossScheduledUpfrontAdminFeeAmount = stdGrossScheduledUpfrontAdminFeeAmount * (stdGrossScheduledInvestmentAmount / totalFundValueBeforeFees);
                    eliteGrossScheduledUpfrontAdminFeeAmount = stdGrossScheduledUpfrontAdminFeeAmount * (eliteGrossScheduledInvestmentAmount / totalFundValueBeforeFees);
                }

                // A group's upfront admin fee is its share of the single fee plus its share of the
                // scheduled fee.
                _standardFundsUpfrontRIYCalculationOutputItem.UpfrontAdministrationFeeAmt = grossUpfrontAdminFeeAmount + grossScheduledUpfrontAdminFeeAmount;
                _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontAdministrationFeeAmt = eliteGrossUpfrontAdminFeeAmount + eliteGrossScheduledUpfrontAdminFeeAmount;

                _standardFundsUpfrontRIYCalculationOutputItem.UpfrontRemunerationFeeAmt = _standardFundsRIYParameters.GetUpfrontRemunerationFeeAmount(monthNumberCounter);
                _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontRemunerationFeeAmt = _eliteFundsRIYParameters.GetUpfrontRemunerationFeeAmount(monthNumberCounter);


                // The unit trust fee is based on the group's gross investment for the month, with
                // a null treated as 0.
                _standardFundsUpfrontRIYCalculationOutputItem.UpfrontUnitTrustFeeAmt = _standardFundsRIYParameters.GetUpfrontUnitTrustFeeAmount(monthNumberCounter, _standardFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt ?? 0);
                _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontUnitTrustFeeAmt = _eliteFundsRIYParameters.GetUpfrontUnitTrustFeeAmount(monthNumberCounter, _eliteFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt ?? 0);

                // Net investment is derived from gross investment and the three upfront fees just
                // set.
                _standardFundsRIYCalculationOutputItem.NettInvestmentAmt = _standardFundsRIYParameters.GetNettInvestmentAmount(_standardFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt ?? 0
                    , _standardFundsUpfrontRIYCalculationOutputItem.UpfrontAdministrationFeeAmt ?? 0, _standardFundsUpfrontRIYCalculationOutputItem.UpfrontRemunerationFeeAmt ?? 0,
                    _standardFundsUpfrontRIYCalculationOutputItem.UpfrontUnitTrustFeeAmt ?? 0);

                _eliteFundsRIYCalculationOutputItem.NettInvestmentAmt = _eliteFundsRIYParameters.GetNettInvestmentAmount(_eliteFundsUpfrontRIYCalculationOutputItem.GrossInvestmentAmt ?? 0
                    , _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontAdministrationFeeAmt ?? 0, _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontRemunerationFeeAmt ?? 0, _eliteFundsUpfrontRIYCalculationOutputItem.UpfrontUnitTrustFeeAmt ?? 0);

                // Gross value before fees combines this month's net investment with last month's
                // net value after fees.
                _standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt = _standardFundsRIYParameters.GetGrossFundValueBeforeFeesAmount(_standardFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0
                    , _previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0);

                _eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt = _eliteFundsRIYParameters.GetGrossFundValueBeforeFeesAmount(_eliteFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0
                    , _previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0);

                // Income takes the previous income month's gross income as an input, which is 0
                // until a full withdrawal period has passed.
                _standardFundsRIYCalculationOutputItem.GrossIncomeAmt
                    = _standardFundsRIYParameters.GetGrossIncomeAmount(monthNumberCounter, _standardFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0,
                        _previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0, _previousIncomeMonthStandardFundsRIYValues.GrossIncomeAmt ?? 0);

                _eliteFundsRIYCalculationOutputItem.GrossIncomeAmt
                    = _eliteFundsRIYParameters.GetGrossIncomeAmount(monthNumberCounter, _eliteFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0,
                        _previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0, _previousIncomeMonthEliteFundsRIYValues.GrossIncomeAmt ?? 0);

                // The elite trail fees are all based on the elite gross value before fees. The
                // asset management fee also takes the trail admin and remuneration percentages.
                var eliteAssetManagementFeeAmount = _eliteFundsRIYParameters.GetAssetManagementFeeAmount(_eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0,
                     _eliteFundsRIYParameters.GetTrailAdministrationFeePercentage(),
                     _eliteFundsRIYParameters.GetTrailRemunerationFeePercentage());

                // Each expense type is added once to a freshly created item, so every month's list
                // starts empty.
                _eliteFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AssetManagementFee, eliteAssetManagementFeeAmount);

                _eliteFundsRIYCalculationOutputItem.SizeBonusAmt = _eliteFundsRIYParameters.GetSizeBonusAmount(_eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, eliteAssetManagementFeeAmount);

                // The elite trail admin fee is given 0 for the argument where the standard group
                // passes elite value plus bond value.
                var eliteTrailAdministrationFeeAmount = _eliteFundsRIYParameters.GetTrailAdministrationFeeAmount(_eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, 0, eliteAssetManagementFeeAmount);

                _eliteFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AdministrationFee, eliteTrailAdministrationFeeAmount);
                var eliteTrailRemunerationFeeAmount = _eliteFundsRIYParameters.GetTrailRemunerationFeeAmount(_eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, eliteAssetManagementFeeAmount);

                _eliteFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.RemunerationFee, eliteTrailRemunerationFeeAmount);

                // The elite total trail fee is the sum of three fees; unlike the standard group,
                // it has no safety fee.
                var eliteTotalTrailFeeAmount = eliteAssetManagementFeeAmount + eliteTrailAdministrationFeeAmount + eliteTrailRemunerationFeeAmount;

                // The term bonus carries forward from last month's term bonus and also uses this
                // month's gross value, income and total trail fee.
                _eliteFundsRIYCalculationOutputItem.TermBonusAmt = _eliteFundsRIYParameters.GetTermBonusAmount(monthNumberCounter,
                    _previousMonthEliteFundsRIYValues.TermBonusAmt ?? 0,
                    _eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0,
                    _eliteFundsRIYCalculationOutputItem.GrossIncomeAmt ?? 0, eliteTotalTrailFeeAmount);

                // The elite net value after fees is computed before any standard trail fee,
                // because the standard admin fee reads it.
                _eliteFundsRIYCalculationOutputItem.NettFundValueAfterFeesAmt = _eliteFundsRIYParameters.GetNettFundValueAfterFeesAmountForEliteFunds(monthNumberCounter,
                    _eliteFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0, _eliteFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, eliteTotalTrailFeeAmount,
                    _eliteFundsRIYCalculationOutputItem.GrossIncomeAmt ?? 0, _previousMonthEliteFundsRIYValues.NettFundValueAfterFeesAmt ?? 0, _eliteFundsRIYCalculationOutputItem.SizeBonusAmt ?? 0,
                    _eliteFundsRIYCalculationOutputItem.TermBonusAmt ?? 0);

                var standardAssetManagementFeeAmount = _standardFundsRIYParameters.GetAssetManagementFeeAmount(_standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0,
                     _standardFundsRIYParameters.GetTrailAdministrationFeePercentage(),
                     _standardFundsRIYParameters.GetTrailRemunerationFeePercentage());

                _standardFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AssetManagementFee, standardAssetManagementFeeAmount);

                // The standard admin fee also takes the elite net value after fees plus the
                // current bond value. This ordering dependency is why the elite block runs first.
                var standardTrailAdministrationFeeAmount = _standardFundsRIYParameters.GetTrailAdministrationFeeAmount(_standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0,
                    (_eliteFundsRIYCalculationOutputItem.NettFundValueAfterFeesAmt ?? 0) + currentMonthBondsValueDecimal, standardAssetManagementFeeAmount);
                _standardFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AdministrationFee, standardTrailAdministrationFeeAmount);

                var standardTrailRemunerationFeeAmount = _standardFundsRIYParameters.GetTrailRemunerationFeeAmount(_standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, standardAssetManagementFeeAmount);
                _standardFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.RemunerationFee, standardTrailRemunerationFeeAmount);

                // The safety fee applies only to the standard group.
                var standardSafetyFeeAmount = _standardFundsRIYParameters.GetSafetyFeeAmount(_standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, standardAssetManagementFeeAmount);
                _standardFundsRIYCalculationOutputItem.ExpensesList.Add(ExpenseTypes.SafetyFee, standardSafetyFeeAmount);

                // The standard total trail fee includes the safety fee, so it has four parts
                // against the elite group's three.
                var standardTotalTrailFeeAmount = standardAssetManagementFeeAmount + standardTrailAdministrationFeeAmount + standardTrailRemunerationFeeAmount + standardSafetyFeeAmount;

                // The standard net value after fees becomes next month's previous value and, on
                // the final month, the standard target.
                _standardFundsRIYCalculationOutputItem.NettFundValueAfterFeesAmt = _standardFundsRIYParameters.GetNettFundValueAfterFeesAmountForStandardFunds(monthNumberCounter,
                    _standardFundsRIYCalculationOutputItem.NettInvestmentAmt ?? 0, _standardFundsRIYCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0, standardTotalTrailFeeAmount,
                    _standardFundsRIYCalculationOutputItem.GrossIncomeAmt ?? 0, _previousMonthStandardFundsRIYValues.NettFundValueAfterFeesAmt ?? 0);

                // Appending at the end of the iteration keeps month m at index m-1, which the next
                // month's previous-month and income lookbacks depend on.
                _standardFundsUpfrontRIYCalculationOutputList.Add(_standardFundsUpfrontRIYCalculationOutputItem);
                _eliteFundsUpfrontRIYCalculationOutputList.Add(_eliteFundsUpfrontRIYCalculationOutputItem);
                _standardFundsRIYCalculationOutputList.Add(_standardFundsRIYCalculationOutputItem);
                _eliteFundsRIYCalculationOutputList.Add(_eliteFundsRIYCalculationOutputItem);

            }// for (int monthNumberCounter = 1;

            // Writes the lists before the targets are read; it does nothing unless DevMode is on.
            WriteToOutputFile();
			// Targets are the last computed month's net values, so with the stop-month overload
			// they reflect that month rather than the end of the period.
			_standardFundsRIYTargetAmount = _standardFundsRIYCalculationOutputList[_standardFundsRIYCalculationOutputList.Count - 1].NettFundValueAfterFeesAmt ?? 0;
			_eliteFundsRIYTargetAmount = _eliteFundsRIYCalculationOutputList[_eliteFundsRIYCalculationOutputList.Count - 1].NettFundValueAfterFeesAmt ?? 0;
        }

		/// <summary>
		/// Dumps both groups' per-month and upfront lists to files, into a Standard and an
		/// EliteAndAllInFee subfolder.
		/// </summary>
		private void WriteToOutputFile()
		{
			if (Properties.Settings.Default.DevMode)
			{
				var exePath = @"C:\ToDelete\CalcTests";
                decimal scheduledInvestmentAmount = 0;
                decimal singleInvestmentAmount = 0;
                // If several agreements share a type, the last one's investment amount is the one
                // passed to the writers.
                foreach (var agreementDetails in _listOfAgreements)
                {
                    if (agreementDetails.InputParameters is ScheduledInvestmentInputParameters)
                    {
                        scheduledInvestmentAmount = agreementDetails.InputParameters.InvestmentAmount;
                    }
                    else
                    {
                        singleInvestmentAmount = agreementDetails.InputParameters.InvestmentAmount;
                    }
                }
                // The standard writer receives the standard per-month and upfront lists, the
                // investment amounts and the starting growth rate.
                var stdFundsRIYWriter = new WriteRIYOutputToFile<BaseRIYCalculationOutput>(System.IO.Path.Combine(exePath, @"Standard"), @"RIYTargetAmtStd_"
					, singleInvestmentAmount, scheduledInvestmentAmount,
                    _startGrossAnnualGrowthRatePercent, 0, _standardFundsRIYCalculationOutputList,
                    _standardFundsUpfrontRIYCalculationOutputList);
				stdFundsRIYWriter.WriteToFile();

				// The elite writer takes the same headline inputs, with the elite per-month and
				// upfront lists.
				var eliteAndAllInFeeFundsRIYWriter = new WriteEliteRIYOutputToFile<EliteRIYCalculationOutput>(System.IO.Path.Combine(exePath, @"EliteAndAllInFee"), @"RIYTargetElite_"
					, singleInvestmentAmount, scheduledInvestmentAmount, _startGrossAnnualGrowthRatePercent, 0
					, _eliteFundsRIYCalculationOutputList, _eliteFundsUpfrontRIYCalculationOutputList);
				eliteAndAllInFeeFundsRIYWriter.WriteToFile();
			}
		}
    }
}
