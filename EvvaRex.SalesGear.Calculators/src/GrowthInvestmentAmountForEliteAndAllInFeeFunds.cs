/*
 * Runs the same monthly fund projection for elite and all-in-fee funds. It switches the fund group
 * and adds size and term bonuses to the nett-value step. The constructor sets the fund group
 * before any fee object exists, because the base class builds its fee calculators later. The
 * overrides extend initialization, make every monthly output item an elite item, and write those
 * items to a separate dev-mode file. The bonus step reads the elite values of the previous month,
 * which the base loop supplies.
 */
using System.Collections.Generic;
using System.IO;

using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Shared;
namespace EvvaRex.SalesGear.Calculators
{
    public class GrowthInvestmentAmountForEliteAndAllInFeeFunds : GrowthInvestmentAmount
    {
        protected EliteSizeBonus _eliteSizeBonus;
        protected EliteTermBonus _eliteTermBonus;

        public GrowthInvestmentAmountForEliteAndAllInFeeFunds(IProductCode productCode, string brandCode, Channel channel, IEnumerable<CalcAgreementDetails> listOfAgreements, Frequency withdrawFrequency, decimal withdrawPercent, decimal existingFundValue,
           bool adminFeeDiscountRequested, decimal adminFeeDiscount, bool isConsolidation, GuaranteedAnnuityType guarType, int guarEscRate)
            : base(productCode, brandCode, channel, listOfAgreements, withdrawFrequency, withdrawPercent, existingFundValue, adminFeeDiscountRequested, adminFeeDiscount, isConsolidation, guarType, guarEscRate)
        {
            // Overrides the base Standard group. This is in effect when
            // `InitializeFieldsNeededInCalculation` builds the fees at calculation time.
            _fundGroup = FundGroups.EliteOrAllInFee;
        }

        protected override void InitializeFieldsNeededInCalculation()
        {
            // The base fees are built first; the bonus objects then depend only on the product,
            // brand and agreements.
            base.InitializeFieldsNeededInCalculation();

            _eliteSizeBonus = new EliteSizeBonus(_productCode, _brandCode, _listOfAgreements);
            _eliteTermBonus = new EliteTermBonus(_productCode, _brandCode, _listOfAgreements);
        }

        /// <summary>
        /// Makes current and placeholder items elite items, so the casts in
        /// `CalculateNettFundValueAfterFeesAmount` find the elite fields.
        /// </summary>
        protected override BaseRIYCalculationOutput SetupRIYCalculationOutputItem()
        {
            return new EliteRIYCalculationOutput();
        }

        protected override void CalculateNettFundValueAfterFeesAmount(int month, BaseRIYCalculationOutput riyCalculationOutputItem, decimal currentMonthTotalExpenses)
        {
            var eliteRIYCalculationOutputItem = riyCalculationOutputItem as EliteRIYCalculationOutput;

            // The asset management fee feeds the size bonus; it reads as 0 when that fee was
            // excluded.
            var calculatedFundAdminFee = GetValueFromExpensesList(riyCalculationOutputItem.ExpensesList, ExpenseTypes.AssetManagementFee);
            var previousEliteRIYValues = _previousMonthRIYValues as EliteRIYCalculationOutput;

            // Bonuses are calculated only when some fee was charged this month. Otherwise they
            // stay unset and enter the nett value as 0.
            if (currentMonthTotalExpenses > 0)
            {
                eliteRIYCalculationOutputItem.SizeBonusAmt = _eliteSizeBonus.CalculateEliteSizeBonusAmount(riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, calculatedFundAdminFee);
                // The term bonus takes the previous month's term bonus as input. On month 1 that
                // comes from an empty placeholder and counts as 0.
                eliteRIYCalculationOutputItem.TermBonusAmt = _eliteTermBonus.CalculateEliteTermBonusAmount(month, previousEliteRIYValues.TermBonusAmt ?? 0.0M,
                    riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M, currentMonthTotalExpenses, riyCalculationOutputItem.GrossIncomeAmt ?? 0.0M);
            }
            riyCalculationOutputItem.NettFundValueAfterFeesAmt = _nettFundValueAfterFeesAmount.CalculateEliteNettFundValueAfterFeesAmount(month, riyCalculationOutputItem.NettInvestmentAmt ?? 0.0M, riyCalculationOutputItem.GrossFundValueBeforeFeesAmt ?? 0.0M,
                currentMonthTotalExpenses, riyCalculationOutputItem.GrossIncomeAmt ?? 0.0M, _previousMonthRIYValues.NettFundValueAfterFeesAmt ?? 0.0M, _grossMonthlyPercent, eliteRIYCalculationOutputItem.SizeBonusAmt ?? 0.0M, eliteRIYCalculationOutputItem.TermBonusAmt ?? 0.0M);
        }

        protected override void WriteRIYOutputToFileForChecking(string filePath, decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList)
        {
            GetInvestmentAmounts();

            filePath = Path.Combine(filePath, "EliteOrAllInFee");
            var eliteRIYCalculationOutputs = new List<EliteRIYCalculationOutput>();

            // Only items of the elite type are copied into the typed list the writer expects.
            foreach (var output in _riyCalculationOutputList)
            {
                var eliteRIYCalculationOutput = output as EliteRIYCalculationOutput;
                if (eliteRIYCalculationOutput != null)
                {
                    eliteRIYCalculationOutputs.Add(eliteRIYCalculationOutput);
                }
            }

            WriteEliteRIYOutputToFile<EliteRIYCalculationOutput> riyOutputToFile = new WriteEliteRIYOutputToFile<EliteRIYCalculationOutput>(filePath, "GrowthInvAmtElite", _singleInvestmentAmount,
                _scheduledInvestmentAmount, startGrossAnnualGrowthRatePercent, riyTargetAmount, eliteRIYCalculationOutputs, upfrontRIYCalculationOutputList);
            riyOutputToFile.WriteToFile();

        }
    }
}
