namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Core;

    /// <summary>
    /// Used to determine the gross fund value payable on inception.
    /// </summary>
    public class GrossInvestmentAmount
    {
        private IEnumerable<CalcAgreementDetails> _listOfAgreements;
        private FundGroups _fundGroup;
        private ApplicableFunds _applicableFunds;

        /// <summary>
        /// Initializes a new instance of the <see cref="GrossInvestmentAmount"/> class.
        /// </summary>
        /// <param name="listOfAgreements">The list of agreements.</param>
        /// <param name="fundGroup">The fund group.</param>
        public GrossInvestmentAmount(IEnumerable<CalcAgreementDetails> listOfAgreements, FundGroups fundGroup)
        {
            this._listOfAgreements = listOfAgreements;
            this._fundGroup = fundGroup;
            // With a null list _applicableFunds stays null. CheckInputParameters then throws
            // before any method uses it.
            if (this._listOfAgreements != null)
            {
                this._applicableFunds = new ApplicableFunds(this._listOfAgreements);
            }
        }

        //Null check input parameters
        private void CheckInputParameters()
        {
            if (_listOfAgreements == null)
            {
                throw new ArgumentNullException("listOfAgreements");
            }

            // FundGroups.None is rejected because no allocation percentage exists for it.
            if (_fundGroup == FundGroups.None)
            {
                throw new ArgumentNullException("fundGroup", "The Fund group has not been specified.");
            }
        }

        /// <summary>
        /// Calculates the gross investment amount for single investment.
        /// This is calculated by combining the Gross_Investment_Amount_Single across the
        /// different contracts. The Gross_Investment_Amount_Single is calculated by
        /// multiplying the investment amount for the contract (where it is a Single Investment)
        /// by the percentage determined through using the percentage allocation for the fund
        /// group on that contract.
        /// </summary>
        /// <param name="month">The month of the calculation.</param>
        /// <returns></returns>
        public decimal CalculateGrossInvestmentAmountForSingleInvestment(int month)
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Single'.
            decimal grossInvestmentAmount = 0;
            
            ScheduledInvestmentInputParameters scheduledInput = null;
            TransferInvestmentInputParameters transferInput = null;
            
            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                scheduledInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;
                transferInput = calcAgreement.InputParameters as TransferInvestmentInputParameters;
                
                // Only plain single investments count, and only in month 1. Every later month
                // returns zero.
                if (scheduledInput == null && transferInput == null && month == 1)
                {
                    grossInvestmentAmount += calcAgreement.InputParameters.InvestmentAmount;
                }
            }

            //Get the fundgroups for single 
            _applicableFunds.ExtractApplicableFundsForSingle(_fundGroup);

            // Extract single percentage from fund group
            decimal singlePercentage = _applicableFunds.GetApplicablePercentageForSingle(_fundGroup) / 100;

            return grossInvestmentAmount * singlePercentage;
        }

        /// <summary>
        /// Calculates the gross investment amount for transfer investment.
        /// This is calculated by combining the Gross_Investment_Amount_Transfer across the
        /// different contracts. The Gross_Investment_Amount_Transfer is calculated by
        /// multiplying the Transfer in amount for the contract (where it is a Single Investment)
        /// by the percentage determined through using the percentage allocation for the fund
        /// group on that contract.
        /// </summary>
        /// <param name="month">The month of the calculation.</param>
        /// <returns></returns>
        public decimal CalculateGrossInvestmentAmountForTransferInvestment(int month)
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Transfer'.
            decimal grossInvestmentAmount = 0;

            TransferInvestmentInputParameters transferInput = null;
            
            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                transferInput = calcAgreement.InputParameters as TransferInvestmentInputParameters;
                
                // Only transfer agreements count, and only in month 1.
                if (transferInput != null && month == 1)
                {
                    grossInvestmentAmount += calcAgreement.InputParameters.InvestmentAmount;
                }
            }

            //Get the fundgroups for transfer 
            _applicableFunds.ExtractApplicableFundsForTransfer(_fundGroup);

            // Extract transfer percentage from fund group
            decimal singlePercentage = _applicableFunds.GetApplicablePercentageForTransfer(_fundGroup) / 100;

            return grossInvestmentAmount * singlePercentage;
        }

        /// <summary>
        /// Calculates the gross investment amount for scheduled investment.
        /// This is calculated by combining the Api_Date_FV across the
        /// different contracts. The Gross_Investment_Amount_Single is calculated by
        /// multiplying the investment amount for the contract (where it is a Single Investment)
        /// by the percentage determined through using the percentage allocation for the fund
        /// group on that contract.
        /// </summary>
        /// <param name="month">The month of the calculation.</param>
        /// <returns></returns>
        public decimal CalculateGrossInvestmentAmountForScheduledInvestment(int month)
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Single'.
            decimal grossInvestmentAmount = 0;

            ScheduledInvestmentInputParameters scheduledInput = null;
            InvestmentInputParameters investmentInput = null;

            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                // Only the first scheduled agreement found is used. Any further scheduled
                // agreements are ignored.
                if (scheduledInput == null)
                {
                    scheduledInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;
                }

                if (investmentInput == null)
                {
                    // The single input is the first agreement that is neither scheduled nor transfer.
                    investmentInput = calcAgreement.InputParameters is ScheduledInvestmentInputParameters ||
                                      calcAgreement.InputParameters is TransferInvestmentInputParameters ? null : calcAgreement.InputParameters;
                }               
            }

            // NOTE: We want to use the scheduled start month as our reference point (x months from the single 
            // investment start date). We don't really care about the single investment. We want to know 
            // how far into the scheduled investment we are. 
            int singleStartMonth = investmentInput != null ? investmentInput.DateOfEntry.Value.Month : 0;

            // We will need to re-implement this once we introduce sales gearing.
            decimal applicablePercentage = 0;
            if (scheduledInput != null)
            {
                // In any event we can't have a percentage of zero. That will result in no investmentamount for scheduled
                // whic is not logically correct.
                applicablePercentage = _applicableFunds.GetApplicablePercentageForScheduled(_fundGroup) / 100;


                // We subtract the number of months in which the single starts and subtract that from the scheduled
                // frequency. Thus a single start in month 7 and a scheduled start in month 10 will be month 4 of the 
                // scheduled amounts.
                grossInvestmentAmount += ProcessGrossInvestmentAmountForScheduledInvestment(month, scheduledInput, 
                                                                                            singleStartMonth);
            }
            else  // A single investment (month referce point is 1)
            {
                // With no scheduled agreement the amount stays zero, so the percentage alone
                // changes nothing here.
                if (month == 1) 
                {
                    // In any event we can't have a percentage of zero. That will result in no investmentamount for scheduled
                    // whic is not logically correct.
                    applicablePercentage = _applicableFunds.GetApplicablePercentageForSingle(_fundGroup) / 100;
                }
            }

            return grossInvestmentAmount * applicablePercentage;
        }

        /// <summary>
        /// Calculates the scheduled investment amount on the first month only. This is used for
        /// the percentages. We will have monthly scheduled investments where the payment takes
        /// place on a specific day of each month. In some situations we will have this as a
        /// grace month. At some cut-off we will have to do away with the grace month.
        /// </summary>
        /// <returns></returns>
        public decimal CalculateOverallScheduledInvestmentAmount()
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Single'.
            decimal grossInvestmentAmount = 0;

            ScheduledInvestmentInputParameters scheduledInput = null;

            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                scheduledInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInput != null)
                {
                    // This is assigned rather than added, so only the last scheduled agreement's
                    // amount is kept.
                    grossInvestmentAmount = scheduledInput.InvestmentAmount;
                }
            }

            //Get the fundgroups for scheduled 
            _applicableFunds.ExtractApplicableFundsForScheduled(_fundGroup);

            // Extract scheduled percentage from fund group
            decimal scheduledPercentage = _applicableFunds.GetApplicablePercentageForScheduled(_fundGroup) / 100;
           
            return grossInvestmentAmount * scheduledPercentage;
        }

        /// <summary>
        /// This method enables the scheduled monthly amounts to be included on the projection.
        /// This will be needed as the gross investment amount is limited to one month only due to 
        /// using the percentages. This will eventually not be needed when we implement sales gearing.
        /// Though in the event where the percentage is zero we will need this again.
        /// </summary>
        /// <returns></returns>
        public decimal CalculateOverallSingleInvestmentAmount()
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Single'.
            decimal grossInvestmentAmount = 0;

            ScheduledInvestmentInputParameters scheduledInput = null;

            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                scheduledInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;
                // Scheduled and transfer inputs are skipped; transfers have their own percentage.
                if (scheduledInput == null && !(calcAgreement.InputParameters is TransferInvestmentInputParameters))
                {
                    grossInvestmentAmount += calcAgreement.InputParameters.InvestmentAmount;
                }
            }

            //Get the fundgroups for single 
            _applicableFunds.ExtractApplicableFundsForSingle(_fundGroup);

            // Extract single percentage from fund group
            decimal singlePercentage = _applicableFunds.GetApplicablePercentageForSingle(_fundGroup) / 100;

            return grossInvestmentAmount * singlePercentage;
        }

        /// <summary>
        /// Processes the gross investment amount for scheduled investment.
        /// AS quick explanation: With a single startin November and a scheduled starting in
        /// December, the scheduled would not match up with months 1 of the scheduled. We experience
        /// months 64 -> 75. So month refernce point will be 64 in this example with singleStartMonth of 11 and 
        /// scheduled.DateOfEntry of 12. We then do 12 + 12 - 11 giving us 13 to which we add the month. Thus
        /// on month 76 (first month of scheduled) we'll get a difference of 12 months and an answer of 0 in 
        /// the int division resulting in the processing of the FV. On month 65 we should not have confused results.
        /// In the event where the scheduled starts in March the scheduled reference month point will be 1 and singleStartMonth
        /// will be 11. So 12 + 3 - 11 = 4 which added to the 1 will put us back on track from month 1. 
        /// </summary>
        /// <param name="month">The month of the calculation.</param>
        /// <param name="scheduledInput">The scheduled input.</param>
        /// <param name="singleStartMonth">The single start month.</param>
        /// <returns></returns>
        private decimal ProcessGrossInvestmentAmountForScheduledInvestment(int month,
                                                                           ScheduledInvestmentInputParameters scheduledInput,
                                                                           int singleStartMonth)
        {
            decimal scheduledInvestmentAmount = 0;
            if (scheduledInput != null)
            {
                // The +1 makes monthOffset the first projection month in which a scheduled payment
                // can fall.
                int monthOffset = CalcUtilities.CalculateNumberOfMonthsScheduledStartsAfterSingle(singleStartMonth,
                                                                                                   scheduledInput.DateOfEntry.Value.Month) + 1;
                if (month >= monthOffset)
                {
                    int modulusAnswer = 0;
                    // A payment falls every Frequency.Divider months from the offset. For example,
                    // with an offset of 4 and a divider of 3, payments fall in months 4, 7, 10 and
                    // so on.
                    Math.DivRem((month - monthOffset), scheduledInput.Frequency.Divider, out modulusAnswer);
                    bool compute = modulusAnswer == 0; 

                    if (compute)
                    {
                        scheduledInvestmentAmount = scheduledInput.InvestmentAmount;

                        // If we are dealing with an APIDate set then we need to increase until not applicable aput that switch off.
                        // If an APIdate is set then we need to work this into the percentage.
                        int APIIntervals = scheduledInput.APIDate.Value.Month > scheduledInput.DateOfEntry.Value.Month ? 
                                           scheduledInput.APIDate.Value.Month - scheduledInput.DateOfEntry.Value.Month :
                                           (scheduledInput.APIDate.Value.Month + 12) - scheduledInput.DateOfEntry.Value.Month;
                        
                        if (month >= monthOffset + APIIntervals)
                        {
                            // We subtract the intervals to give us the relevant interest rate index
                            int APIRateRemainder = 0;
                            // Each full year after the API date raises the power by one. For
                            // example, 14 months past it gives a power of 2, so the amount times
                            // (1 + rate)^2.
                            int APIRatePower = Math.DivRem((month - monthOffset - APIIntervals), 12, out APIRateRemainder);
                            scheduledInvestmentAmount = scheduledInput.InvestmentAmount * 
                                                        CalcUtilities.RaiseDecimalToPower((1 + (scheduledInput.APIRate / 100)),
                                                                                          (APIRatePower + 1));
                        }
                    }
                }
            }
            
            return scheduledInvestmentAmount;
        }


        /// <summary>
        /// Calculates the gross investment amount. This by compiling the gross investments
        /// for single calculations (with percentage now being provided by fundgroups for single). 
        /// The Gross_Investment_Amount_Scheduled/Api_Date_FV is also included as well as 
        /// Gross_Investment_Amount_Transfer.
        /// </summary>
        /// <param name="month">The month of the calculation.</param>
        /// <returns></returns>
        public decimal CalculateGrossInvestmentAmount(int month)
        {
            CheckInputParameters();

            // Compute 'Gross_Investment_Amount_Single'.
            decimal grossInvestmentAmount = 0;
            decimal percentage = 0;
            ScheduledInvestmentInputParameters scheduledInput = null;
            InvestmentInputParameters investmentInput = null;
            TransferInvestmentInputParameters transferInput = null;

            foreach (CalcAgreementDetails calcAgreement in _listOfAgreements)
            {
                // Only the first agreement of each kind is used for each of the three inputs.
                if (scheduledInput == null)
                {
                    scheduledInput = calcAgreement.InputParameters as ScheduledInvestmentInputParameters;
                }

                if (investmentInput == null && !(calcAgreement.InputParameters is ScheduledInvestmentInputParameters) &&
                    !(calcAgreement.InputParameters is TransferInvestmentInputParameters))
                {
                    // This takes the first agreement that is neither scheduled nor transfer.
                    investmentInput = calcAgreement.InputParameters;
                }
                if (transferInput == null)
                {
                    transferInput = calcAgreement.InputParameters as TransferInvestmentInputParameters;
                }
             }
            
            // NOTE: We want to use the scheduled start month as our reference point (x months from the single 
            // investment start date). We don't really care about the single investment. We want to know 
            // how far into the scheduled investment we are. 
            int singleStartMonth = investmentInput != null ? investmentInput.DateOfEntry.Value.Month : 0;

            // Calculate scheduled investment amount
            if (scheduledInput != null)
            {
                // The scheduled amount is scaled by its own percentage before the single and
                // transfer percentages overwrite the variable.
                percentage = _applicableFunds.GetApplicablePercentageForScheduled(_fundGroup) / 100;

                // We subtract the number of months in which the single starts and subtract that from the scheduled
                // frequency. Thus a single start in month 7 and a scheduled start in month 10 will be month 4 of the 
                // scheduled amounts.
                grossInvestmentAmount += ProcessGrossInvestmentAmountForScheduledInvestment(month, scheduledInput,
                                                                                            singleStartMonth) * percentage;
            }

            // Calculate (or determine for RIY) single investment amount (and over this will determine, based on scheduled frequently,
            // the single for RIY - so that if there is scheduled the single is not added in but only the decimal allocation to the 
            // fund group). 
            if (investmentInput != null && month == 1)
            {
                percentage = _applicableFunds.GetApplicablePercentageForSingle(_fundGroup) / 100;
                grossInvestmentAmount += investmentInput.InvestmentAmount * percentage;
            }

            // A transfer found here is counted under the transfer percentage.
            if (transferInput != null && month == 1)
            {
                percentage = _applicableFunds.GetApplicablePercentageForTransfer(_fundGroup) / 100;
                grossInvestmentAmount += transferInput.InvestmentAmount * percentage;
            }

            return grossInvestmentAmount;
        }
    }
}
