/*
 * Builds and holds one calculator object for each amount in a fund group's month-by-month RIY
 * projection. The amounts are gross investment, upfront admin, remuneration and unit trust fees,
 * nett investment, gross fund value before fees, income, asset management, trail and safety fees,
 * and nett fund value after fees. The constructor builds all of them at once from the agreements,
 * product, brand, channel and fee settings. It also works out the insured's age and gender and the
 * monthly growth rate, in the order the calculators need. Each public getter then passes the
 * caller's monthly figures to one calculator. The parameters chain from one call to the next:
 * gross investment to upfront fees, then nett investment, then gross fund value, then fees, then
 * nett fund value after fees. That last value feeds the next month as its previous value.
 */
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Calculators
{
    public class FundsRIYInputParameters
    {
        #region Local Variable Declaration
        /// <summary>
        /// Protected so the elite subclass can give the same product and brand codes to its bonus
        /// calculators.
        /// </summary>
        protected IProductCode _productCode;

	    /// <summary>
	    /// Starts empty, but the constructor always replaces it with the brandCode passed in, null
	    /// included.
	    /// </summary>
	    protected string _brandCode = string.Empty;

	    protected Channel _channel;

	    private decimal _existingFundValue;
        private bool _adminFeeDiscountRequested;
        private decimal _adminFeeDiscount;
        private bool _isConsolidation;
        private Frequency _withdrawFrequency;
        private decimal _withdrawPercent;
	    private GuaranteedAnnuityType _guarType;
	    private int _guarEscRate;
        private int _ageLastBirthday;
        private Gender _gender;
        /// <summary>
        /// Kept by reference, not copied. Two ApplicableFunds objects, several calculators,
        /// GetAgeLastBirthday and GetGender each receive it or walk through it.
        /// </summary>
        private IEnumerable<CalcAgreementDetails> _listOfAgreements;
        /// <summary>
        /// Empty until the constructor adds ExpenseTypes.None. That same list instance is then
        /// given to NettInvestmentAmount.
        /// </summary>
        private IList<ExpenseTypes> _expensesToExclude = new List<ExpenseTypes>();
        private FundGroups _fundGroup;
        private decimal _startGrossAnnualGrowthRatePercent;       
	    #endregion

        #region Calculator Output Properties

        #region GrossMonthlyPercent
        /// <summary>
        /// Worked out once from the starting annual growth rate. The gross fund value calculator
        /// receives it at construction, and both nett fund value methods pass it on every call.
        /// </summary>
        protected decimal _grossMonthlyPercent;
        #endregion


        #region GrossInvestmentAmount
        protected GrossInvestmentAmount _grossInvestmentAmount;
        #endregion

        #region Upfront Admin Fee
        /// <summary>
        /// Built with the existing fund value, the admin fee discount flag and percentage, and the
        /// consolidation flag.
        /// </summary>
        protected GalaxyUpfrontAdminFee _upfrontAdminFee;
        #endregion

        #region Upfront Remuneration
        protected UpfrontRemuneration _upfrontRemuneration;
        #endregion

        #region Upfront UnitTrust
        protected UpfrontUnitTrustFee _upfrontUnitTrust;
        #endregion

        #region Nett Inveestment Amount
        protected NettInvestmentAmount _nettInvestmentAmount;
        #endregion

        #region GrossFundValueBeforeFeesAmount
        protected GrossFundValueBeforeFeesAmount _grossFundValueBeforeFeesAmount;
        #endregion

        #region GrossIncomeAmount
        protected IncomeAmount _incomeAmount; 

        #endregion


        #region NettFundValueAfterFeesAmount
        protected NettFundValueAfterFeesAmount _nettFundValueAfterFeesAmount;
        #endregion


        #region Asset Management Fee
        protected GalaxyAssetManagementFee _assetManagementFee;
        #endregion

        #region Trail Admin Fee
        protected TrailAdministrationFee _trailAdminFee;
        #endregion

        #region Trail Remuneration Fee
        protected TrailRemuneration _trailRemuneration; 
        #endregion


        #region Safety Fee
        /// <summary>
        /// Built last among the fee calculators because it needs the insured's age and gender.
        /// </summary>
        protected SafetyFee _safetyFee; 

	    #endregion

        #region Applicable Funds
	    protected ApplicableFunds _applicableFunds;
        #endregion
        #endregion

        /// <summary>
        /// Sets the gender.
        /// 
        /// Gets the gender required for all calculations. 
        /// NOTE - the Illustrations do NOT pass the insured as a parameter to the calculator. Thus the code
        /// below will only work for the SA's version.
        /// </summary>
        private Gender GetGender(IEnumerable<CalcAgreementDetails> listOfAgreements )
        {
            Gender gender = null;
            ScheduledInvestmentInputParameters scheduledAgreementDetails = null;
            TransferInvestmentInputParameters transferAgreementDetails = null;
            
            // Later matches overwrite earlier ones, so the gender comes from the last agreement
            // whose InputParameters is neither scheduled nor transfer. If no agreement matches,
            // the result stays null. A null InputParameters passes both casts as null, so it
            // reaches the Gender read and throws.
            foreach (CalcAgreementDetails agreement in listOfAgreements)
            {
                scheduledAgreementDetails = agreement.InputParameters as ScheduledInvestmentInputParameters;
                transferAgreementDetails = agreement.InputParameters as TransferInvestmentInputParameters;

                if (scheduledAgreementDetails == null && transferAgreementDetails == null)
                {
                    gender = agreement.InputParameters.Gender;
                }
            }
            return gender;
        }

        /// <summary>
        /// Gets the age last birthday.
        /// 
        /// Uses the age of the insured - currently only ever a Standard investment OR an Elite TRANSFERIN (i.e. FL).
        /// </summary>
        /// <param name="listOfAgreements">The list of agreements.</param>
        private int GetAgeLastBirthday(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            int age = 0;
            ScheduledInvestmentInputParameters scheduledAgreementDetails = null;
            TransferInvestmentInputParameters transferAgreementDetails = null;
            
            // Like GetGender, the last qualifying agreement wins. If none qualifies, the age stays
            // 0, and that 0 goes to the safety fee calculator.
            foreach (CalcAgreementDetails agreement in listOfAgreements)
            {
                scheduledAgreementDetails = agreement.InputParameters as ScheduledInvestmentInputParameters;
                transferAgreementDetails = agreement.InputParameters as TransferInvestmentInputParameters;

                if (scheduledAgreementDetails == null && transferAgreementDetails == null)
                {
                    age = agreement.InputParameters.AgeLastBirthday;
                }
            }
            return age;
        }

	    /// <summary>
	    /// Every calculator is built eagerly here, so an exception from any of them makes the whole
	    /// construction fail. After this, the getters only hand values on.
	    /// </summary>
	    public FundsRIYInputParameters(FundGroups fundGroup, IProductCode productCode, string brandCode, Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements, 
            Frequency withdrawFrequency, decimal withdrawPercent, decimal existingFundValue, bool adminFeeDiscountRequested, decimal adminFeeDiscount, 
            bool isConsolidation, decimal startGrossAnnualGrowthRatePercent, GuaranteedAnnuityType guarType,
            int guarEscRate)
		{
            //set properties to private variables
            this._fundGroup = fundGroup;
            // The fields are set before anything is built, because the calculators below read
            // these fields rather than the parameters.
            this._productCode = productCode;
            this._brandCode = brandCode;
            this._channel = channel;

            this._withdrawFrequency = withdrawFrequency;
            this._withdrawPercent = withdrawPercent;
            this._guarType = guarType;
            this._guarEscRate = guarEscRate;
            this._listOfAgreements = listOfAgreements;
            this._existingFundValue = existingFundValue;
            this._adminFeeDiscountRequested = adminFeeDiscountRequested;
            this._adminFeeDiscount = adminFeeDiscount;
            this._isConsolidation = isConsolidation;
            this._startGrossAnnualGrowthRatePercent = startGrossAnnualGrowthRatePercent;

            //extract relevant asset allocations for group
            ApplicableFunds af = new ApplicableFunds(this._listOfAgreements);

            // Two separate ApplicableFunds objects are used. The list from this extraction goes
            // only to the upfront unit trust fee. The averaging extraction below feeds the asset
            // management, trail admin and safety fees.
            af.ExtractApplicableFunds(this._fundGroup);

            //Applicable funds for average trail charges
            ApplicableFunds afForAverageTrailCharges = new ApplicableFunds(this._listOfAgreements);

            afForAverageTrailCharges.ExtractApplicableFundsForAveragingTrailCharges(this._fundGroup);

            //instantiate output objects
            this._grossInvestmentAmount = new GrossInvestmentAmount(this._listOfAgreements, this._fundGroup);
            // The admin fee takes the agreements themselves rather than an extracted fund list.
            this._upfrontAdminFee = new GalaxyUpfrontAdminFee(this._fundGroup, this._existingFundValue, this._productCode, this._brandCode,
                                                               this._adminFeeDiscountRequested, this._adminFeeDiscount, this._isConsolidation, this._listOfAgreements);
            this._upfrontRemuneration = new UpfrontRemuneration(this._fundGroup, this._listOfAgreements, this._productCode);
            // This uses af, the plain extraction, not the averaging one.
            this._upfrontUnitTrust = new UpfrontUnitTrustFee(this._productCode, this._fundGroup, af.ApplicableFundList); 
            this._incomeAmount = new IncomeAmount(this._withdrawFrequency, this._withdrawPercent, this._listOfAgreements, this._fundGroup);
            this._assetManagementFee = new GalaxyAssetManagementFee(this._fundGroup, afForAverageTrailCharges.ApplicableFundList);
            // Unlike the asset management and safety fees, the trail admin fee receives the whole
            // averaging ApplicableFunds object, not just its list.
            this._trailAdminFee = new TrailAdministrationFee(this._fundGroup, this._productCode, this._brandCode, afForAverageTrailCharges);
            this._trailRemuneration = new TrailRemuneration(this._listOfAgreements, this._channel, this._productCode, this._brandCode, this._existingFundValue, this._fundGroup);
            // Age and gender must be known before the safety fee calculator on the next lines is
            // built. Moving these calls below it would send it 0 and null.
            this._ageLastBirthday = this.GetAgeLastBirthday(this._listOfAgreements);
            this._gender = this.GetGender(this._listOfAgreements);
            this._safetyFee = new SafetyFee(this._fundGroup, afForAverageTrailCharges.ApplicableFundList, this._productCode, this._guarType, this._guarEscRate, this._ageLastBirthday, this._gender);
            this._nettFundValueAfterFeesAmount = new NettFundValueAfterFeesAmount(this._fundGroup);

		    // The exclusion list has to be filled before NettInvestmentAmount receives it. Its
		    // only entry is ExpenseTypes.None.
		    _expensesToExclude.Add(ExpenseTypes.None);
            this._nettInvestmentAmount = new NettInvestmentAmount(this._expensesToExclude);
            // Must run before the next line, because GrossFundValueBeforeFeesAmount takes the
            // monthly rate when it is built.
            this._grossMonthlyPercent = Projections.CalcGrossMonthlyGrowthRate(this._startGrossAnnualGrowthRatePercent);
            this._grossFundValueBeforeFeesAmount = new GrossFundValueBeforeFeesAmount(this._grossMonthlyPercent); 
        }

        public decimal GetAssetManagementFeePercentage()
        {
            // Percentages are read from calculators fixed at construction, so they are the same
            // for every month.
            return this._assetManagementFee.AssetManagementFeePercentage;
        }

        public decimal GetTrailAdministrationFeePercentage()
        {
            return this._trailAdminFee.TrailAdministrationFeePercentage;
        }

        public decimal GetTrailRemunerationFeePercentage()
        {
            return this._trailRemuneration.TrailWeightedRemunerationFeePercentage;
        }

        public decimal GetSafetyFeePercentage()
        {
            return this._safetyFee.SafetyFeePercentage;
        }

        public decimal GetGrossSingleInvestmentAmount(int month)
        {
            // Gives only the single-investment part of the month's gross amount. The next two
            // getters give the scheduled part and the combined amount.
            return this._grossInvestmentAmount.CalculateGrossInvestmentAmountForSingleInvestment(month);
        }

        public decimal GetGrossScheduledInvestmentAmount(int month)
        {
            return this._grossInvestmentAmount.CalculateGrossInvestmentAmountForScheduledInvestment(month);
        }

        public decimal GetGrossInvestmentAmount(int month)
        {
            return this._grossInvestmentAmount.CalculateGrossInvestmentAmount(month);
        }

        public decimal GetUpfrontAdminFeeAmount(int month, decimal currentMonthStandardFundsGrossInvestmentAmount, decimal currentMonthEliteFundsGrossInvestmentAmount,
                                                decimal previousMonthStandardFundsMonthNettFundValueAfterFeesAmount, decimal previousMonthEliteFundsMonthNettFundValueAfterFeesAmount,
                                                decimal currentMonthBondsGrossValue, decimal previousMonthBondsValue)
        {

            // Takes this month's gross amounts for standard and elite funds, last month's nett
            // values for both, and the current and previous bond values, so the fee can depend on
            // all holdings.
            return this._upfrontAdminFee.CalcUpfrontAdminFeeAmount(month, currentMonthStandardFundsGrossInvestmentAmount, currentMonthEliteFundsGrossInvestmentAmount,
                                                                    previousMonthStandardFundsMonthNettFundValueAfterFeesAmount, previousMonthEliteFundsMonthNettFundValueAfterFeesAmount,
                                                                    currentMonthBondsGrossValue, previousMonthBondsValue);
        }

        public decimal GetUpfrontRemunerationFeeAmount(int month)
        {
            return this._upfrontRemuneration.CalculateUpfrontRemuneration(month);
        }

        public decimal GetUpfrontUnitTrustFeeAmount(int month, decimal currentMonthGrossInvestmentAmount)
        {
            // Only the gross investment amount is sent on. The product code, fund group and fund
            // list come from construction.
            return this._upfrontUnitTrust.CalculateUpfrontUnitTrustAmount(currentMonthGrossInvestmentAmount);
        }

        public decimal GetNettInvestmentAmount(decimal grossInvestmentAmount, decimal upfrontAdmininstrationFeeAmount, decimal upfrontRemunerationFeeAmount,
                                        decimal upfrontUnitTrustFeeAmount)
        {
            // The upfront fee amounts from the getters above are passed in here. The exclusion
            // list set at construction goes with them.
            return this._nettInvestmentAmount.CalculateNettInvestmentAmount(grossInvestmentAmount, upfrontAdmininstrationFeeAmount, upfrontRemunerationFeeAmount, upfrontUnitTrustFeeAmount);
        }

        public decimal GetGrossFundValueBeforeFeesAmount(decimal currentMonthNettInvestmentAmount, decimal previousMonthNettFundValueAfterFeesAmount)
        {
            // This month's new nett money and last month's closing nett value go to the calculator
            // that holds the monthly growth rate.
            return this._grossFundValueBeforeFeesAmount.CalculateValue(currentMonthNettInvestmentAmount, previousMonthNettFundValueAfterFeesAmount);
        }

        public decimal GetGrossIncomeAmount(int month, decimal currentMonthNettInvestmentAmount, decimal previousMonthNettFundValueAfterFeesAmount, decimal previousMonthGrossIncomeAmount)
        {
            // Last month's income amount is passed back in, so months must be processed in order.
            return this._incomeAmount.CalculateIncomeAmount(month, currentMonthNettInvestmentAmount, previousMonthNettFundValueAfterFeesAmount, previousMonthGrossIncomeAmount); 
        }

        public decimal GetAssetManagementFeeAmount(decimal currentMonthGrossFundValueBeforeFeesAmount, decimal trailAdminFeePerc, decimal trailRemunerationFeePerc)
        {
            // The trail admin and trail remuneration percentages come from the caller, typically
            // from the two percentage getters above.
            return this._assetManagementFee.CalcAssetManagementFeeAmount(currentMonthGrossFundValueBeforeFeesAmount, trailAdminFeePerc, trailRemunerationFeePerc);
        }

        public decimal GetTrailAdministrationFeeAmount(decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthTotalOtherFundValue, decimal currentMonthAssetmanagementFeeAmount)
        {
            // The existing fund value stored at construction goes in alongside the caller's
            // monthly figures.
            return this._trailAdminFee.CalculateTrailAdminFeeAmount(currentMonthGrossFundValueBeforeFeesAmount, currentMonthTotalOtherFundValue, this._existingFundValue, currentMonthAssetmanagementFeeAmount);
        }

        public decimal GetTrailRemunerationFeeAmount(decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthAssetmanagementFeeAmount)
        {
            // The fund group is passed again on each call, even though the calculator also
            // received it when built.
            return this._trailRemuneration.CalculateTrailRemuneration(this._fundGroup, currentMonthGrossFundValueBeforeFeesAmount, currentMonthAssetmanagementFeeAmount);
        }

        public decimal GetSafetyFeeAmount(decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthAssetmanagementFeeAmount)
        {
            return this._safetyFee.CalcSafetyFeeAmount(currentMonthGrossFundValueBeforeFeesAmount, currentMonthAssetmanagementFeeAmount);
        }

        public decimal GetNettFundValueAfterFeesAmountForStandardFunds(int month, decimal currentMonthNettInvestmentAmount, decimal currentMonthGrossFundValueBeforeFeesAmount, decimal currentMonthTotalExpenses,
                                                                        decimal currentMonthGrossIncomeAmount, decimal previousMonthNettFundValueAfterFeesAmount)
        {
            // The stored monthly growth rate is added here, so the caller supplies only the
            // month's amounts. The result becomes previousMonthNettFundValueAfterFeesAmount for
            // the next month.
            return this._nettFundValueAfterFeesAmount.CalculateStandardNettFundValueAfterFeesAmount(month, currentMonthNettInvestmentAmount, currentMonthGrossFundValueBeforeFeesAmount, 
                                                                                                    currentMonthTotalExpenses, currentMonthGrossIncomeAmount, 
                                                                                                    previousMonthNettFundValueAfterFeesAmount, this._grossMonthlyPercent);
        }
    }
}
