/*
 * Holds a weighted open architecture fee percentage, blended during construction by
 * CalcWeightedPercentage over single, scheduled and transfer fund sets. It uses that percentage
 * for a flat monthly fee amount, or for a banded, discounted charge expressed as a share of the
 * fund value. The frequency and all three fund sets must be in place before the blend, which is
 * why it is the last constructor step.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;


namespace EvvaRex.SalesGear.Calculators
{
    public class OpenArchitectureFee

    {
        private decimal _openArchitectureFeePercentage;

        public decimal OpenArchitectureFeePercentage
        {
            get { return _openArchitectureFeePercentage; }
        }

        private FundGroups _fundGroup;

        private IDictionary<IFund, decimal> _applicableFunds;

        private IProductCode _productCode;

        private string _brandCode;

        private IDictionary<IFund, decimal> _applicableFundsForSchedule;

        private IDictionary<IFund, decimal> _applicableFundsForTransfer;

        private IDictionary<IFund, decimal> _applicableFundsForSingle;

        /// <summary>
        /// Multiplier of the last scheduled agreement found. It stays 0 when the object is built
        /// from a fund map or when no agreement has scheduled input, which drops the scheduled set
        /// from the blend.
        /// </summary>
        private decimal _scheduleFrequency;

        public OpenArchitectureFee(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements, IProductCode prodCode, string brandCode)
        {
            _fundGroup = fundGroup;
            _productCode = prodCode;
            _brandCode = brandCode;

            // The same ApplicableFunds object is reused, so ApplicableFundList is read right after
            // each extraction to capture that set.
            var applFunds = new ApplicableFunds(listOfAgreements);
           
            applFunds.ExtractApplicableFundsForScheduled(_fundGroup);
            _applicableFundsForSchedule = applFunds.ApplicableFundList;

            _scheduleFrequency = getScheduledFrequency(listOfAgreements);
           
            applFunds.ExtractApplicableFundsForSingle(_fundGroup);
            _applicableFundsForSingle = applFunds.ApplicableFundList;

            applFunds.ExtractApplicableFundsForTransfer(_fundGroup);
            _applicableFundsForTransfer = applFunds.ApplicableFundList;

            CalcWeightedOpenArchitectureFeePercAcrossAgreements();
        }

        public OpenArchitectureFee(FundGroups fundGroup, IDictionary<IFund, decimal> applicableFunds, IProductCode prodCode, string brandCode)
        {
            _fundGroup = fundGroup;
            _applicableFunds = applicableFunds;
            // The given funds fill all three fund sets, as in GuaranteeFee.
            _applicableFundsForSingle = applicableFunds;
            _applicableFundsForSchedule = applicableFunds;
            _applicableFundsForTransfer = applicableFunds;
            CalcWeightedOpenArchitectureFeePercAcrossAgreements();
        }

        /// <summary>
        /// Writes the field as it loops, so the last scheduled agreement in the list wins. With
        /// none, the current field value is returned.
        /// </summary>
        private decimal getScheduledFrequency(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            foreach (CalcAgreementDetails calcAgreement in listOfAgreements)
            {
                ScheduledInvestmentInputParameters calcInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;

                if (calcInput != null)
                {
                    _scheduleFrequency = (decimal)calcInput.Frequency.Multiplier;
                }
            }
            return _scheduleFrequency;
           
        }


        private void CalcWeightedOpenArchitectureFeePercAcrossAgreements()
        {
            _openArchitectureFeePercentage =
                CalcWeightedPercentage.CalcWeightedPerc(CalcWeightedPercentage.TypeOfPercentageToBeCalculated.OpenArchitecturePerc,
                                                        _scheduleFrequency,
                                                        _applicableFundsForSingle,
                                                        _applicableFundsForSchedule,
                                                        _applicableFundsForTransfer);
        }

        /// <summary>
        /// Fetches the amount bands for the product and brand at this fund value, prices them, and
        /// divides by the fund value to give a fraction. A fund value of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public decimal CalcOpenArchitecturePerc(decimal scalePercentage, decimal fundValue, IProductCode productCode, string brandCode)
        {

            List<Limit<decimal>> limitsDecimal = CalcDatabase.Instance.GetLimitsBasedOnAmount("OpenArchitectureFeeAmt", productCode, brandCode, fundValue, false);
            decimal openArchDisc = CalculateOpenArchDiscCharge(fundValue, limitsDecimal, scalePercentage);
            return openArchDisc / fundValue; //OpenArchPerc
        }

        /// <summary>
        /// Converts the annual percent to a monthly amount: 120000 at 1.2% gives 120000 * 0.012 /
        /// 12 = 120.
        /// </summary>
        public decimal CalcOpenArchitectureFeeAmount(decimal fundValue)
        {
            return fundValue * (_openArchitectureFeePercentage / 100) / 12;
        }

        /// <summary>
        /// Each band is charged on the part of the fund value inside it, at the weighted fee
        /// reduced by the band's PercentageToApply. DefaultRoundUp is applied to each band and
        /// again to the total. Example at 1% with a value of 150000: a band from 0 to 100000 at 0.2
        /// gives 100000 * 0.01 * 0.8 = 800, and a band from 100000 to 200000 at 0.5 gives 50000 *
        /// 0.01 * 0.5 = 250.
        /// </summary>
        private decimal CalculateOpenArchDiscCharge(decimal fundValue, IList<Limit<decimal>> limitList, decimal feeDiscountPercentage)
        {
            decimal charge = 0;
            foreach (var limit in limitList)
            {
                if (fundValue <= limit.UpperLimit)
                {
                    charge += CalcRounding.DefaultRoundUp((fundValue - limit.LowerLimit) *
                                                          (_openArchitectureFeePercentage / 100) *
                                                          (1 - limit.PercentageToApply));
                }
                else
                {
                    charge += CalcRounding.DefaultRoundUp((limit.UpperLimit - limit.LowerLimit) *
                                                          (_openArchitectureFeePercentage / 100) *
                                                          (1 - limit.PercentageToApply));
                }
            }
            return CalcRounding.DefaultRoundUp(charge);
        }
    }
}
