/*
 * Derives a guarantee fee percentage by blending three fund sets through CalcWeightedPercentage:
 * the fund-group funds picked for single, scheduled and transfer investments. It then turns that
 * percentage into a monthly fee amount. The first constructor reuses one ApplicableFunds object
 * and reads ApplicableFundList after each Extract call, before the next call. The schedule
 * frequency comes from the scheduled-investment agreements and feeds the same blend.
 */
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class GuaranteeFee
    {
        private decimal _guaranteeFeePercentage;
        private FundGroups _fundGroup;
        private IDictionary<IFund, decimal> _applicableFunds;
        private IProductCode _productCode;
        private string _brandCode;
        private IDictionary<IFund, decimal> _applicableFundsForSchedule;
        private IDictionary<IFund, decimal> _applicableFundsForTransfer;
        private IDictionary<IFund, decimal> _applicableFundsForSingle;
        private decimal _scheduleFrequency;

        public decimal GuaranteeFeePercentage
        {
            get{return _guaranteeFeePercentage;}
        }

        public GuaranteeFee(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements, IProductCode prodCode, string brandCode)
        {
            _fundGroup = fundGroup;
            _productCode = prodCode;
            _brandCode = brandCode;
            
            var funds = new ApplicableFunds(listOfAgreements);
            
            funds.ExtractApplicableFundsForScheduled(_fundGroup);
            _applicableFundsForSchedule = funds.ApplicableFundList;
            // getScheduledFrequency also writes _scheduleFrequency directly, and with no scheduled
            // agreement the frequency stays 0.
            _scheduleFrequency = getScheduledFrequency(listOfAgreements);

            funds.ExtractApplicableFundsForSingle(_fundGroup);
            _applicableFundsForSingle = funds.ApplicableFundList;
            funds.ExtractApplicableFundsForTransfer(_fundGroup);
            _applicableFundsForTransfer = funds.ApplicableFundList;
            CalcWeightedGuaranteeFeePerc();
        }

        /// <summary>
        /// This overload weights the given funds as the single fund set. They fill the schedule and
        /// transfer fund sets too, which leaves the blend unchanged, as the schedule frequency stays
        /// zero; it stores prodCode and brandCode nowhere.
        /// </summary>
        public GuaranteeFee(FundGroups fundGroup,
                            IDictionary<IFund, decimal> applicableFunds,
                            IProductCode prodCode, String brandCode)
        {
            _fundGroup = fundGroup;
            _applicableFunds = applicableFunds;
            _applicableFundsForSingle = applicableFunds;
            _applicableFundsForSchedule = applicableFunds;
            _applicableFundsForTransfer = applicableFunds;
            CalcWeightedGuaranteeFeePerc();
        }

        private decimal getScheduledFrequency(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            foreach (var agreement in listOfAgreements)
            {
                var scheduledFundInvestmentInputParameters = agreement.InputParameters as ScheduledInvestmentInputParameters;

                if (scheduledFundInvestmentInputParameters != null)
                {
                    // When several scheduled agreements exist, the last one's multiplier is kept.
                    _scheduleFrequency = (decimal)scheduledFundInvestmentInputParameters.Frequency.Multiplier;
                }
            }
            return _scheduleFrequency;
        }
 
        private void CalcWeightedGuaranteeFeePerc()
        {
            // This call comes last in both constructors, after the three fund sets and the
            // frequency are assigned, because it reads all of them.
            _guaranteeFeePercentage = CalcWeightedPercentage.CalcWeightedPerc(
                CalcWeightedPercentage.TypeOfPercentageToBeCalculated.GuaranteePerc,
                _scheduleFrequency,
                _applicableFundsForSingle,
                _applicableFundsForSchedule,
                _applicableFundsForTransfer);
        }
        public decimal CalcGuaranteeFeeAmount(decimal grossFundValueBeforeFeesAmount)
        {
            // The percentage is applied to the gross value and split into twelfths. For example,
            // 0.012 on 120,000 gives 120.
            return (_guaranteeFeePercentage * grossFundValueBeforeFeesAmount) / 12;
        }
    }
}
