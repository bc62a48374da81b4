/*
 * Projects a fund month by month at a given gross growth rate and returns the fund value after
 * fees, for use in reduction-in-yield figures. The entry point `CalculateGrowthInvestmentAmount`
 * first rebuilds the fee calculators from the agreements. It then fills
 * `_riyCalculationOutputList` with one item per month. Each item takes the previous month's nett
 * value, applies growth, income and the selected fees, and works out the new nett value.
 * Subclasses change the fund group, the type of output item and the nett-value step through the
 * virtual methods, which share the per-month state held in protected fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Calculators
{
   public class GrowthInvestmentAmount
   {
       protected string _brandCode = string.Empty;
       /// <summary>
       /// Compared with `Frequencies.NA` to decide whether income looks back to an earlier month.
       /// Otherwise its `Divider` is the number of months between income payments.
       /// </summary>
       private Frequency _withdrawFrequency;
       private decimal _withdrawPercent;
       /// <summary>
       /// Set in the constructor to either the standard or the annuity number of years. The month
       /// loop runs this value times 12 months.
       /// </summary>
       private int _illustrationPeriodInYears;
       protected IEnumerable<CalcAgreementDetails> _listOfAgreements;

       private decimal _existingFundValue;
       private Channel _channel;

       private bool _adminFeeDiscountRequested;
       private decimal _adminFeeDiscount;
       private bool _isConsolidation;
       private GuaranteedAnnuityType _guarType;
       private int _guarEscRate;

       private int _ageLastBirthday;
       private Gender _gender;

       /// <summary>
       /// Monthly growth rate derived from the annual rate at the start of each calculation. It is
       /// also handed to the nett-value step.
       /// </summary>
       protected decimal _grossMonthlyPercent;

       protected IProductCode _productCode;

       protected ApplicableFunds _applicableFunds;
       protected ApplicableFunds _applicableFundsForTrailFees;
       /// <summary>
       /// Set to Standard here and replaced by subclasses in their constructors. It takes effect
       /// because every fee object is built later, in `InitializeFieldsNeededInCalculation`, not in
       /// the constructor.
       /// </summary>
       protected FundGroups _fundGroup;
       protected NettInvestmentAmount _nettInvestmentAmount;
       protected GrossFundValueBeforeFeesAmount _grossFundValueBeforeFeesAmount;
       protected IncomeAmount _incomeAmount;
       protected NettFundValueAfterFeesAmount _nettFundValueAfterFeesAmount;

       protected AssetManagementFee _assetManagementFee;
       protected TrailAdministrationFee _trailAdminFee;
       protected TrailRemuneration _trailRemuneration;
       protected SafetyFee _safetyFee;

       protected BaseRIYCalculationOutput _riyCalculationOutputItem;
       /// <summary>
       /// Output item of the month just before the one being calculated. On month 1 it is an empty
       /// item, so every amount read from it falls back to 0.
       /// </summary>
       protected BaseRIYCalculationOutput _previousMonthRIYValues;
       /// <summary>
       /// Output item from one income interval earlier, used to carry the previous income amount
       /// forward. It is an empty item until enough months have passed.
       /// </summary>
       protected BaseRIYCalculationOutput _previousIncomeMonthRIYValues;
       /// <summary>
       /// Holds one item per month calculated, in month order, so month m sits at index m - 1. It
       /// is cleared at the start of each calculation and exposed through
       /// `RIYCalculationOutputList`.
       /// </summary>
       protected IList<BaseRIYCalculationOutput> _riyCalculationOutputList = new List<BaseRIYCalculationOutput>();
       protected BaseRIYCalculationUpfrontOutput _riyUpfrontCalculationOutputItem;

       /// <summary>
       /// Reset to 0 at the start of each month. It then holds the matching month's nett value from
       /// the elite list plus the maturity values of all fixed bond projections, and is passed to
       /// the administration fee.
       /// </summary>
       protected decimal _otherFundValue;
       /// <summary>
       /// Both investment amounts are filled only by `GetInvestmentAmounts`, just before the output
       /// file is written.
       /// </summary>
       protected decimal _singleInvestmentAmount;
       protected decimal _scheduledInvestmentAmount;

       /// <summary>
       /// Returns the gender of the last agreement whose input parameters are neither scheduled nor
       /// transfer parameters. Returns null when no agreement qualifies.
       /// </summary>
       private Gender GetGender(IEnumerable<CalcAgreementDetails> listOfAgreements)
       {
           ScheduledInvestmentInputParameters lump = null;
           TransferInvestmentInputParameters notallow = null;
           Gender gender = null;
           foreach (var details in listOfAgreements)
           {
               lump = details.InputParameters as ScheduledInvestmentInputParameters;
               notallow = details.InputParameters as TransferInvestmentInputParameters;
               if (lump == null && notallow == null)
               {
                   gender = details.InputParameters.Gender;
               }
           }
           return gender;
       }
       /// <summary>
       /// Same selection as `GetGender`: the last qualifying agreement supplies the age. The result
       /// stays 0 when none qualifies.
       /// </summary>
       private int GetAgeLastBirthday(IEnumerable<CalcAgreementDetails> listOfAgreements)
       {
           ScheduledInvestmentInputParameters lump = null;
           TransferInvestmentInputParameters notallow = null;
           int ageLastBirthDay = 0;        
           foreach (var details in listOfAgreements)
           {
               lump = details.InputParameters as ScheduledInvestmentInputParameters;
               notallow = details.InputParameters as TransferInvestmentInputParameters;            
               if (lump == null && notallow == null)
               {
                   ageLastBirthDay = details.InputParameters.AgeLastBirthday;
               }
           }
           return ageLastBirthDay;
       }

       public IList<BaseRIYCalculationOutput> RIYCalculationOutputList
       {
           get { return _riyCalculationOutputList; }
       }

       /// <summary>
       /// Only stores the inputs and sets the illustration period; no fee object is created here. A
       /// subclass can therefore still change `_fundGroup` in its own constructor before anything
       /// depends on it.
       /// </summary>
       public GrowthInvestmentAmount(IProductCode productCode, string brandCode, Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements, Frequency withdrawFrequency, decimal withdrawPercent, decimal existingFundValue,
          bool adminFeeDiscountRequested, decimal adminFeeDiscount, bool isConsolidation, GuaranteedAnnuityType guarType, int guarEscRate)
       {
           _fundGroup = FundGroups.Standard;
           _productCode = productCode;
           _brandCode = brandCode;
           _channel = channel;
           _withdrawFrequency = withdrawFrequency;
           _withdrawPercent = withdrawPercent;
           _guarType = guarType;
           _guarEscRate = guarEscRate;
           _listOfAgreements = listOfAgreements;
           _existingFundValue = existingFundValue;
           _adminFeeDiscountRequested = adminFeeDiscountRequested;
           _adminFeeDiscount = adminFeeDiscount;
           _isConsolidation = isConsolidation;
           _applicableFunds = new ApplicableFunds(_listOfAgreements);

           _illustrationPeriodInYears = CalculatorConstants.NUMBER_ILLUSTRATIVE_YEARS;
           if (_productCode.SellType == SellType.ANNUITY)
           {
               _illustrationPeriodInYears = CalculatorConstants.ANNUITY_NUMBER_ILLUSTRATIVE_YEARS;
           }
       }
       /// <summary>
       /// Set up and initialize fields that will be needed in this calculation.
       /// </summary>
       protected virtual void InitializeFieldsNeededInCalculation()
       {
           // Every fee object is rebuilt on each calculation from the current fund group and
           // agreements. The order matters: the trail-fee fund list is extracted before the fees
           // that use it, and age and gender are read before `SafetyFee`, which needs both.
           _incomeAmount = new IncomeAmount(_withdrawFrequency, _withdrawPercent, _listOfAgreements, _fundGroup);
           _applicableFundsForTrailFees = new ApplicableFunds(_listOfAgreements);
           _applicableFundsForTrailFees.ExtractApplicableFundsForAveragingTrailCharges(_fundGroup);
           _assetManagementFee = new AssetManagementFee(_fundGroup, _applicableFundsForTrailFees.ApplicableFundList);
           _trailAdminFee = new TrailAdministrationFee(_fundGroup, _productCode, _brandCode, _applicableFundsForTrailFees);
           _trailRemuneration = new TrailRemuneration(_listOfAgreements, _channel, _productCode, _brandCode, _existingFundValue, _fundGroup);
           _ageLastBirthday = GetAgeLastBirthday(_listOfAgreements);
           _gender = GetGender(_listOfAgreements);
           _safetyFee = new SafetyFee(_fundGroup, _applicableFundsForTrailFees.ApplicableFundList, _productCode, _guarType, _guarEscRate, _ageLastBirthday, _gender);
           _nettFundValueAfterFeesAmount = new NettFundValueAfterFeesAmount(_fundGroup);
       }


       /// <summary>
       /// Calculate Growth Investment Amount
       /// </summary>
       public decimal CalculateGrowthInvestmentAmount(decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<ExpenseTypes> expensesToExclude, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList, 
           IList<EliteRIYCalculationOutput> eliteRIYCalculationOutputList, IList<FixedBondProjectionOutput> fixedBondProjectionOutputs)
       {
         
           // Runs before anything else so that the fee objects match the current fund group. A
           // subclass override adds its own objects here.
           InitializeFieldsNeededInCalculation();
           var retValue = 0.0M;

           _riyCalculationOutputList.Clear();
           // The rate is converted once per call and shared by the gross-value calculator and the
           // nett-value step for every month.
           _grossMonthlyPercent = Projections.CalcGrossMonthlyGrowthRate(startGrossAnnualGrowthRatePercent);
           _grossFundValueBeforeFeesAmount = new GrossFundValueBeforeFeesAmount(_grossMonthlyPercent);
           _nettInvestmentAmount = new NettInvestmentAmount(expensesToExclude);

           for (var month = 1; month <= _illustrationPeriodInYears * 12; month++)
           {
               _otherFundValue = 0;

               if (month > 1)
               {
                   // Index month - 2 is the previous month, because month m is stored at index m -
                   // 1.
                   _previousMonthRIYValues = _riyCalculationOutputList[month - 2];
                   // Income looks back only after one full interval has passed. For example, with
                   // a `Divider` of 3 in month 5, the index is 5 - 3 - 1 = 1, which is month 2,
                   // three months earlier. In months 1 to 3 an empty item is used instead.
                   if (_withdrawFrequency != Frequencies.NA && month > _withdrawFrequency.Divider)
                   {
                       _previousIncomeMonthRIYValues = _riyCalculationOutputList[month - _withdrawFrequency.Divider - 1];
                   }
                   else
                   {
                       _previousIncomeMonthRIYValues = SetupRIYCalculationOutputItem();
                   }
               }
               else
               {
                   _previousMonthRIYValues = SetupRIYCalculationOutputItem();
                   _previousIncomeMonthRIYValues = SetupRIYCalculationOutputItem();
               }

               // Items come from the virtual factory, so subclasses get their own output type for
               // current and placeholder items alike.
               _riyCalculationOutputItem = SetupRIYCalculationOutputItem();
               // The upfront list must have at least one entry per illustrated month; it is read
               // by month index without a bounds check.
               _riyUpfrontCalculationOutputItem = upfrontRIYCalculationOutputList[month - 1];

               // A null or empty elite list is skipped. A non-empty one must cover every month, as
               // must each fixed bond projection.
               if (eliteRIYCalculationOutputList != null && eliteRIYCalculationOutputList.Count > 0)
               {
                   _otherFundValue = eliteRIYCalculationOutputList[month - 1].NettFundValueAfterFeesAmt ?? 0.0M;
               }
               if (fixedBondProjectionOutputs != null && fixedBondProjectionOutputs.Count > 0)
               {
                   foreach (var fixedBondProjectionOutput in fixedBondProjectionOutputs)
                   {
                       _otherFundValue += (decimal)fixedBondProjectionOutput.FixedBondProjections[month - 1].MaturityValue;

                   }

               }
               // The nett amount invested this month is the upfront gross investment less the
               // upfront fees; each missing upfront value counts as 0.
               _riyCalculationOutputItem.NettInvestmentAmt = _nettInvestmentAmount.CalculateNettInvestmentAmount(_riyUpfrontCalculationOutputItem.GrossInvestmentAmt ?? 0.0M, _riyUpfrontCalculationOutputItem.UpfrontAdministrationFeeAmt ?? 0.0M,
                   _riyUpfrontCalculationOutputItem.UpfrontRemunerationFeeAmt ?? 0.0M, _riyUpfrontCalculationOutputItem.UpfrontUnitTrustFeeAmt ?? 0.0M);
               // Growth applies to this month's nett investment plus last month's nett value after
               // fees. This chains the months together.
               _riyCalculationOutputItem.GrossFundValueBeforeFeesAmt = _grossFundValueBeforeFeesAmount.CalculateValue(_riyCalculationOutputItem.NettInvestmentAmt ?? 0.0M, _previousMonthRIYValues.NettFundValueAfterFeesAmt ?? 0.0M);
               _riyCalculationOutputItem.GrossIncomeAmt = _incomeAmount.CalculateIncomeAmount(month, _riyCalculationOutputItem.NettInvestmentAmt ?? 0.0M,
                   _previousMonthRIYValues.NettFundValueAfterFeesAmt ?? 0.0M, _previousIncomeMonthRIYValues.GrossIncomeAmt ?? 0.0M);

               // Calculated first and kept in a local because the administration, remuneration and
               // safety fees each take it as an input. When it is excluded, those fees receive 0.
               var calculatedAssetManagementFee = 0.0M;
               if (expensesToExclude == null || !expensesToExclude.Contains(ExpenseTypes.AssetManagementFee))
               {
                   calculatedAssetManagementFee = _assetManagementFee.CalcAssetManagementFeeAmount(_riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, _trailAdminFee.TrailAdministrationFeePercentage, _trailRemuneration.TrailWeightedRemunerationFeePercentage);
                   // Each output item is new for the month, so adding each fee type to its
                   // `ExpensesList` once never meets an existing key.
                   _riyCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AssetManagementFee, calculatedAssetManagementFee);
               }
               if (expensesToExclude == null || !expensesToExclude.Contains(ExpenseTypes.AdministrationFee))
               {
                   var administrationFeeAmt = _trailAdminFee.CalculateTrailAdminFeeAmount(_riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, _otherFundValue, _existingFundValue, calculatedAssetManagementFee);
                   _riyCalculationOutputItem.ExpensesList.Add(ExpenseTypes.AdministrationFee, administrationFeeAmt);
               }
               if (expensesToExclude == null || !expensesToExclude.Contains(ExpenseTypes.RemunerationFee))
               {
                   var calculatedRemunerationFee = _trailRemuneration.CalculateTrailRemuneration(_fundGroup, _riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, calculatedAssetManagementFee);
                   _riyCalculationOutputItem.ExpensesList.Add(ExpenseTypes.RemunerationFee, calculatedRemunerationFee);
               }
               if (expensesToExclude == null || !expensesToExclude.Contains(ExpenseTypes.SafetyFee))
               {
                   var calculatedSafetyFee = _safetyFee.CalcSafetyFeeAmount(_riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, calculatedAssetManagementFee);
                   _riyCalculationOutputItem.ExpensesList.Add(ExpenseTypes.SafetyFee, calculatedSafetyFee);
               }

               // Excluded fees are missing from the list, and `GetValueFromExpensesList` turns
               // each missing fee into 0. The total is therefore always the sum of the fees
               // actually calculated.
               var currentMonthTotalExpenses =
                   GetValueFromExpensesList(_riyCalculationOutputItem.ExpensesList, ExpenseTypes.AssetManagementFee) +
                   GetValueFromExpensesList(_riyCalculationOutputItem.ExpensesList, ExpenseTypes.AdministrationFee) +
                   GetValueFromExpensesList(_riyCalculationOutputItem.ExpensesList, ExpenseTypes.RemunerationFee) +
                   GetValueFromExpensesList(_riyCalculationOutputItem.ExpensesList, ExpenseTypes.SafetyFee);

               // This must run before the item is added to the list, because the next month reads
               // its nett value as the previous value.
               CalculateNettFundValueAfterFeesAmount(month, _riyCalculationOutputItem, currentMonthTotalExpenses);

               _riyCalculationOutputList.Add(_riyCalculationOutputItem);

               // When the stop condition holds, the loop ends early. The list then holds only the
               // months calculated so far, and the value returned is that month's nett value.
               if (StopCalculatingGrowthAmount(month, riyTargetAmount, _riyCalculationOutputItem.NettFundValueAfterFeesAmt ?? 0.0M))
               {
                   retValue = _riyCalculationOutputItem.NettFundValueAfterFeesAmt ?? 0.0M;
                   break;
               }
           }

           // Writes the output file before returning, whether or not the loop stopped early.
           WriteToOutputFile(startGrossAnnualGrowthRatePercent, riyTargetAmount, upfrontRIYCalculationOutputList);

           // When no early stop happened, the result is the nett value of the last month
           // calculated.
           if (retValue == 0)
           {
               retValue = (_riyCalculationOutputItem.NettFundValueAfterFeesAmt ?? 0.0M);
           }

           return retValue;
       }


       #region STANDARD Calculation methods

       /// <summary>
       /// Factory for every output item used in the loop, including the empty placeholders for
       /// earlier months. Overrides that cast items depend on all of them coming from here.
       /// </summary>
       protected virtual BaseRIYCalculationOutput SetupRIYCalculationOutputItem()
       {
           return new BaseRIYCalculationOutput();
       }

       /// <summary>
       /// The fund value at the end of the month
       /// </summary>
       protected virtual void CalculateNettFundValueAfterFeesAmount(int month, BaseRIYCalculationOutput riyCalculationOutputItem, decimal currentMonthTotalExpenses)
       {
           // Reads `_previousMonthRIYValues`, so it is only meaningful inside the month loop after
           // that field has been set for the current month.
           riyCalculationOutputItem.NettFundValueAfterFeesAmt = _nettFundValueAfterFeesAmount.CalculateStandardNettFundValueAfterFeesAmount(month, 
               riyCalculationOutputItem.NettInvestmentAmt ?? 0.0M, riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, currentMonthTotalExpenses, 
               riyCalculationOutputItem.GrossIncomeAmt ?? 0.0M, _previousMonthRIYValues.NettFundValueAfterFeesAmt ?? 0.0M, _grossMonthlyPercent);
       }

       /// <summary>
       /// An early stop needs all four conditions at once: a positive target, the month being below
       /// the illustration period in years minus one, a nett value above the target, and a
       /// withdrawal percentage of exactly 0. If any one fails, the projection runs the full
       /// period.
       /// </summary>
       private bool StopCalculatingGrowthAmount(int month, decimal riyTargetAmount, decimal currentNettFundValueAfterFeesAmt)
       {
           if (riyTargetAmount > 0 && month < _illustrationPeriodInYears - 1 && currentNettFundValueAfterFeesAmt > riyTargetAmount && _withdrawPercent == 0)
               return true;
           return false;
       }
       #endregion


       #region utility method to check for Expense value

       /// <summary>
       /// Returns 0 for a fee type that is not in the list, which is how excluded fees drop out of
       /// totals.
       /// </summary>
       protected decimal GetValueFromExpensesList(IDictionary<ExpenseTypes, decimal> expensesList, ExpenseTypes selectedExpenseType)
       {
           if (expensesList.ContainsKey(selectedExpenseType))
           {
               return expensesList[selectedExpenseType];
           }
           return 0.0M;
       }
       #endregion

       private void WriteToOutputFile(decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList)
       {
           // The output file is written only when the `DevMode` setting is on; otherwise this call
           // has no effect.
           if (EvvaRex.SalesGear.Calculators.Properties.Settings.Default.DevMode)
           {
               const string filePath = "C:\\ToDelete\\CalcTests";
               WriteRIYOutputToFileForChecking(filePath, startGrossAnnualGrowthRatePercent, riyTargetAmount, upfrontRIYCalculationOutputList);
           }

       }

       /// <summary>
       /// Scheduled-investment agreements set the scheduled amount, and every other kind sets the
       /// single amount. When several agreements share a kind, the last one wins.
       /// </summary>
       protected void GetInvestmentAmounts()
       {
           foreach (var agreement in _listOfAgreements)
           {
               if (agreement.InputParameters is ScheduledInvestmentInputParameters)
               {
                   _scheduledInvestmentAmount = agreement.InputParameters.InvestmentAmount;
               }
               else
               {
                   _singleInvestmentAmount = agreement.InputParameters.InvestmentAmount;
               }
           }
       }


       protected virtual void WriteRIYOutputToFileForChecking(string filePath, decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList )
       {
           // Called first because the two investment amounts written to the file are not set
           // anywhere else.
           GetInvestmentAmounts();

           filePath = Path.Combine(filePath, "Standard");
           WriteRIYOutputToFile<BaseRIYCalculationOutput> riyOutputToFile = new WriteRIYOutputToFile<BaseRIYCalculationOutput>(filePath, "GrowthInvAmt_", _singleInvestmentAmount,
               _scheduledInvestmentAmount, startGrossAnnualGrowthRatePercent, riyTargetAmount, _riyCalculationOutputList, upfrontRIYCalculationOutputList);
           riyOutputToFile.WriteToFile();
       }
   }
}
