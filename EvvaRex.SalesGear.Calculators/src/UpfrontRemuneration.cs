/*
 * Computes an upfront remuneration amount for a month by multiplying gross investment amounts from
 * GrossInvestmentAmount by upfront percentages. Agreements are classed as single, scheduled or
 * transfer by the runtime type of their input parameters, and each type takes its percentage from
 * the first agreement of that type. In month 1 all three types contribute; in any other month only
 * scheduled contributions do.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    public class UpfrontRemuneration
    {
        private IEnumerable<CalcAgreementDetails> _listOfAgreements;
        private FundGroups _fundGroup;
        private IProductCode _productCode;
        public UpfrontRemuneration(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements, IProductCode productCode)
        {
            _fundGroup = fundGroup;
            _listOfAgreements = listOfAgreements;
            _productCode = productCode;
        }

        /// <summary>
        /// Extract the Upfront Remuneration for a Single Investment
        /// </summary>
        public decimal ExtractRemunerationPercentageForSingleInvestment()
        {
            ScheduledInvestmentInputParameters scheduledInputs = null;

            // An agreement is taken as single when its inputs are neither scheduled nor transfer.
            foreach (CalcAgreementDetails agreement in _listOfAgreements)
            {
                scheduledInputs = agreement.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInputs == null && !(agreement.InputParameters is TransferInvestmentInputParameters))
                {
                    // Only the first single agreement is read; with none the result is 0.
                    return GetUpfrontRemunerationPercentage(agreement.InputParameters.Remunerations);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the percentage of the first remuneration coded UpfrontRemunerationFee or
        /// AsAndWhenRemuneration, so only one is used even if both are present; a null Percentage
        /// counts as 0 and no match gives 0. For the NAM_LISP_INV02_STANDALONE product the value
        /// goes through CalcUtilities.AddVATToValue with the product's territory. Callers divide
        /// the result by 100.
        /// </summary>
        private decimal GetUpfrontRemunerationPercentage(IEnumerable<IRemuneration> remunerations)
        {
            foreach (IRemuneration remuneration in remunerations)
            {
                if (remuneration.Code.Id == "UpfrontRemunerationFee" || remuneration.Code.Id == "AsAndWhenRemuneration")
                {
                    if (_productCode.Id == ProductCodes.NAM_LISP_INV02_STANDALONE.Id)
                    {
                        return CalcUtilities.AddVATToValue(_productCode.Territory, remuneration.Percentage ?? 0);
                    }
                    else
                    {
                        return remuneration.Percentage ?? 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Extract the Upfront Remuneration for a Scheduled Investment
        /// </summary>
        public decimal ExtractRemunerationPercentageForScheduledInvestment()
        {
            ScheduledInvestmentInputParameters scheduledInputs = null;

            foreach (CalcAgreementDetails agreement in _listOfAgreements)
            {
                scheduledInputs = agreement.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInputs != null)
                {
                    // scheduledInputs is agreement.InputParameters after the cast, so this reads
                    // the same list as the other two methods would.
                    return GetUpfrontRemunerationPercentage(scheduledInputs.Remunerations);
                }
            }
            return 0;
        }

        /// <summary>
        /// Extract the Upfront Remuneration for a Transfer Investment
        /// </summary>
        public decimal ExtractRemunerationPercentageForTransferInvestment()
        {
            TransferInvestmentInputParameters transferInputs = null;

            foreach (CalcAgreementDetails agreement in _listOfAgreements)
            {
                transferInputs = agreement.InputParameters as TransferInvestmentInputParameters;
                if (transferInputs != null)
                {
                    return GetUpfrontRemunerationPercentage(agreement.InputParameters.Remunerations);
                }
            }
            return 0;
        }

        /// <summary>
        /// This function returns the upfront remuneration.
        /// </summary>
        public decimal CalculateUpfrontRemuneration(int month)
        {
            // A new GrossInvestmentAmount is built on each call, and the single and transfer
            // amounts are always taken for month 1.
            GrossInvestmentAmount grossinvestment = new GrossInvestmentAmount(_listOfAgreements, _fundGroup);
            decimal grossInvestmentAmount = grossinvestment.CalculateGrossInvestmentAmount(month);
            decimal grossInvestmentSingle = grossinvestment.CalculateGrossInvestmentAmountForSingleInvestment(1);
            decimal grossInvestmentTransfer = grossinvestment.CalculateGrossInvestmentAmountForTransferInvestment(1);
            decimal grossScheduledAmount = 0;
            decimal upfrontScheduledAmount = 0;
            // The percentage becomes a fraction here, so 5 becomes 0.05.
            decimal scheduledUpfrontRemunerationPerc = ExtractRemunerationPercentageForScheduledInvestment() / 100;
            // Month 1 is the only month with single and transfer remuneration; any other value,
            // including 0, takes the scheduled-only branch.
            if (month == 1)
            {
                grossScheduledAmount = grossinvestment.CalculateGrossInvestmentAmountForScheduledInvestment(month);
                // A month-1 total of 10000 made of single 6000, scheduled 1000 and transfer 3000,
                // at 3%, 5% and 1%, gives 180 + 50 + 30 = 260.
                decimal singleUpfrontRemunerationPerc = this.ExtractRemunerationPercentageForSingleInvestment() / 100;
                decimal transferUpfrontRemunerationPerc = this.ExtractRemunerationPercentageForTransferInvestment() / 100;
                // Each type's base is the total less the other two types' amounts, so each base is
                // only that type's own money.
                return ((grossInvestmentAmount - grossScheduledAmount - grossInvestmentTransfer) * singleUpfrontRemunerationPerc) + ((grossInvestmentAmount - grossInvestmentSingle - grossInvestmentTransfer) * scheduledUpfrontRemunerationPerc) + ((grossInvestmentAmount - grossInvestmentSingle - grossScheduledAmount) * transferUpfrontRemunerationPerc); 
            }
            else
            {
                // Later months pay only on that month's scheduled amount, so 1000 at 5% gives 50.
                grossScheduledAmount = grossinvestment.CalculateGrossInvestmentAmountForScheduledInvestment(month);
                upfrontScheduledAmount = grossScheduledAmount * scheduledUpfrontRemunerationPerc;
                return upfrontScheduledAmount;
            }
        }
    }
}
