using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// This class provides an implementation for finding the applicable funds and split percentages.
    /// </summary>
    public class ApplicableFunds
    {
        /// <summary>
        /// The Agreements of the product to be calculated.
        /// </summary>
        private IEnumerable<CalcAgreementDetails> _agreementList;
        
        /// <summary>
        /// A dictionary to hold the Funds and their Total Split percentages of all Input Fund Splits.
        /// </summary>
        private IDictionary<IFund, decimal> _applicableFunds = new Dictionary<IFund, decimal>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicableFunds(IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            _agreementList = listOfAgreements;
        }

        /// <summary>
        /// Dictionary holding the Funds and their Total Split percentages of all Input Fund Splits. 
        /// </summary>
        public IDictionary<IFund, decimal> ApplicableFundList { get { return _applicableFunds; } }

        /// <summary>
        /// Determines whether the Fund ID exists in the Applicable Fund List.
        /// </summary>
        /// <returns>An IFund object</returns>
        private IFund FundInList(IDictionary<IFund, decimal> fundList, int fundID)
        {
            foreach (IFund fund in fundList.Keys)
            {
                if (fund.CoreFundInfo.Id == fundID)
                    return fund;
            }
            return null;
        }

        /// <summary>
        /// Checks if the Fund Code belongs to one of the specified Codes i.e. South City Allan Gray
        /// </summary>
        /// <returns>True if belongs to the Codes, else False.</returns>
        private bool IsFundSouthCityAllanGray(IFund fund)
        {
            return (fund.CoreFundInfo.Id == CalculatorConstants.ALLANGRAY_BALANCED_FUND_B_CLASS_MANAGED_PORTFOLIO ||
                    fund.CoreFundInfo.Id == CalculatorConstants.ALLANGRAY_EQUITY_FUND_B_CLASS_MANAGED_PORTFOLIO ||
                    fund.CoreFundInfo.Id == CalculatorConstants.ALLANGRAY_STABLE_FUND_B_CLASS_MANAGED_PORTFOLIO);
        }

        /// <summary>
        /// Checks if the Fund Code belongs to one of the specified Codes i.e. South City Matador
        /// </summary>
        /// <returns>True if belongs to the Codes, else False.</returns>
        private bool IsFundSouthCityMatador(IFund fund)
        {
            return (fund.CoreFundInfo.Id == CalculatorConstants.MATADOR_BALANCED_FUND_C ||
                    fund.CoreFundInfo.Id == CalculatorConstants.MATADOR_DEFENSIVE_FUND_OF_FUNDS_C ||
                    fund.CoreFundInfo.Id == CalculatorConstants.MATADOR_EQUITY_FUND_OF_FUNDS_C ||
                    fund.CoreFundInfo.Id == CalculatorConstants.MATADOR_FIXED_INTEREST_FUND_OF_FUND);
        }

        /// <summary>
        /// Determines whether a Fund is applicable.
        /// </summary>
        /// <param name="fund">Fund Object</param>
        /// <param name="fundGroup">Fund Group ENUM</param>
        /// <returns>True if the Fund is applicable, else False.</returns>
        public bool IsFundApplicable(IFund fund, FundGroups fundGroup)
        {
            switch (fundGroup)
            {
                case FundGroups.Standard:
                    // Standard excludes Elite, exclusive All-In, Matador and fixed bond funds, so
                    // a fund may be in both Standard and other groups like SmoothFund.
                    return (fund.ContractFundInfo.Elite == false && fund.ContractFundInfo.ExclusiveAllIn == false && fund.ContractFundInfo.Matador == false && fund.CoreFundInfo.GuaranteedType != FundGuaranteedType.FixedBond);
                case FundGroups.Elite:
                    return (fund.ContractFundInfo.Elite == true);
                case FundGroups.Matador:
                    return (fund.ContractFundInfo.Matador == true);
                case FundGroups.SouthCityAllanGray:
                    return (fund.ContractFundInfo.Matador == true && IsFundSouthCityAllanGray(fund));
                case FundGroups.SouthCityMatador:
                    return (fund.ContractFundInfo.Matador == true && IsFundSouthCityMatador(fund));
                case FundGroups.AllInFee:
                    // Matador funds count as All-In as well, and EliteOrAllInFee is the union of
                    // Elite, exclusive All-In and Matador.
                    return (fund.ContractFundInfo.ExclusiveAllIn == true || fund.ContractFundInfo.Matador == true);
                case FundGroups.EliteOrAllInFee:
                    return (fund.ContractFundInfo.Elite == true ||fund.ContractFundInfo.ExclusiveAllIn == true || fund.ContractFundInfo.Matador == true);
                case FundGroups.FixedBond:
                    return (fund.CoreFundInfo.GuaranteedType == FundGuaranteedType.FixedBond);
                case FundGroups.SmoothFund:
                    return (fund.CoreFundInfo.GuaranteedType == FundGuaranteedType.SmoothFund);
                case FundGroups.AllExclBonds:
                    return (fund.CoreFundInfo.GuaranteedType != FundGuaranteedType.FixedBond);
                case FundGroups.All:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// This function finds the applicable funds for Scheduled Investments
        /// </summary>
        public void ExtractApplicableFundsForScheduled(FundGroups fundGroup)
        {
            _applicableFunds.Clear();
            ScheduledInvestmentInputParameters scheduledInputs = null;
            decimal totalAmount = 0;

            foreach (CalcAgreementDetails agreement in _agreementList)
            {
                scheduledInputs = agreement.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInputs != null)
                { 
                    totalAmount += agreement.InputParameters.InvestmentAmount;
                    LoopThroughFundsAndAddApplicable(agreement, fundGroup);
                }
            }
            ConvertApplicableFundsToPercentages(totalAmount);
        }

        /// <summary>
        /// This function finds the applicable funds for Single Investments
        /// </summary>
        public void ExtractApplicableFundsForSingle(FundGroups fundGroup)
        {
            // Single means any agreement that is neither scheduled nor transfer.
            _applicableFunds.Clear();
            ScheduledInvestmentInputParameters scheduledInputs = null;
            TransferInvestmentInputParameters transferInputs = null;
            decimal totalAmount = 0;
            foreach (CalcAgreementDetails agreement in _agreementList)
            {
                scheduledInputs = agreement.InputParameters as ScheduledInvestmentInputParameters;
                transferInputs = agreement.InputParameters as TransferInvestmentInputParameters;
                if(scheduledInputs == null && transferInputs == null)
                { 
                    totalAmount += agreement.InputParameters.InvestmentAmount;
                    LoopThroughFundsAndAddApplicable(agreement, fundGroup);
                }
            }
            ConvertApplicableFundsToPercentages(totalAmount);
        }

        /// <summary>
        /// This function finds the applicable funds for Transfer Investments
        /// </summary>
        public void ExtractApplicableFundsForTransfer(FundGroups fundGroup)
        {
            _applicableFunds.Clear();
            TransferInvestmentInputParameters transferInputs = null;
            decimal totalAmount = 0;
            foreach (CalcAgreementDetails agreement in _agreementList)
            {
                transferInputs = agreement.InputParameters as TransferInvestmentInputParameters;
                if (transferInputs != null)
                {
                    totalAmount += agreement.InputParameters.InvestmentAmount;
                    LoopThroughFundsAndAddApplicable(agreement, fundGroup);
                }
            }
            ConvertApplicableFundsToPercentages(totalAmount);
        }

        /// <summary>
        /// Converts the amount-weighted splits in the dictionary to percentages of the total amount
        /// </summary>
        private void ConvertApplicableFundsToPercentages(decimal totalAmount)
        {
            if (totalAmount == 0)
                return;
            foreach (IFund fund in new List<IFund>(_applicableFunds.Keys))
            {
                _applicableFunds[fund] = (_applicableFunds[fund] / totalAmount) * 100;
            }
        }

        /// <summary>
        /// Loop through the Funds in a Agreement to add to dictionary
        /// </summary>
        private void LoopThroughFundsAndAddApplicable(CalcAgreementDetails agreement, FundGroups fundGroup)
        {
            IFund listedFund;
            foreach (IFund fund in agreement.InputParameters.Funds)
            {
                if (IsFundApplicable(fund, fundGroup))
                {
                    // Fund splits are weighted by the agreement amount and merged by Fund ID.
                    listedFund = FundInList(_applicableFunds, fund.CoreFundInfo.Id);
                    decimal weightedSplit = ((agreement.InputParameters.InvestmentAmount * (fund.FundSplit.Split / 100)) ?? 0);
                    if (listedFund == null)
                        _applicableFunds.Add(fund, weightedSplit);
                    else
                        _applicableFunds[listedFund] += weightedSplit;
                }
            }
        }

        /// <summary>
        /// This function finds the applicable funds for a Product and 
        /// calculates a dictionairy that consists of Funds (I_Fund) 
        /// and their overall split percentages.
        /// </summary>
        public void ExtractApplicableFunds(FundGroups fundGroup)
        {
            decimal totalActualSplit = 0;
            this._applicableFunds.Clear();
            IDictionary<IFund, decimal> fundSplit = new Dictionary<IFund, decimal>();
            IFund coreFundInfo;
            decimal tempSplit;
            foreach (CalcAgreementDetails agreement in _agreementList)
            {
                // The total counts every agreement's full amount, even non-applicable funds, so
                // the result is the group's share of the whole product; a zero total makes the
                // division throw.
                totalActualSplit += agreement.InputParameters.InvestmentAmount;
                foreach (IFund fund in agreement.InputParameters.Funds)
                {
                    if (IsFundApplicable(fund, fundGroup))
                    {
                        coreFundInfo = FundInList(fundSplit, fund.CoreFundInfo.Id);
                        // E.g. 10000 invested with a 40 split adds 4000 to the fund.
                        tempSplit = ((agreement.InputParameters.InvestmentAmount * (fund.FundSplit.Split / 100)) ?? 0);
                        if (coreFundInfo == null)
                        {
                            fundSplit.Add(fund, tempSplit);
                        }
                        else
                        {
                            fundSplit[coreFundInfo] += tempSplit;
                        }
                    }
                }
            }

            foreach (IFund coreFund in fundSplit.Keys)
            {
                var wholeSplit = ((fundSplit[coreFund] / totalActualSplit) * 100);
                wholeSplit = CalcRounding.DefaultRoundUp(wholeSplit); 
                this._applicableFunds.Add(coreFund, wholeSplit);
            }
        }


        /// <summary>
        /// Like ExtractApplicableFunds, but scheduled agreements are weighted by their yearly
        /// payment times five years so regular contributions weigh fairly against lump sums.
        /// </summary>
        public void ExtractApplicableFundsForAveragingTrailCharges(FundGroups fundGroup)
        {
            decimal totalActualSplit = 0;
            decimal yearAdjustment = 5;
            this._applicableFunds.Clear();
            IDictionary<IFund, decimal> fundSplit = new Dictionary<IFund, decimal>();
            IFund coreFundInfo;
            decimal tempSplit;
            ScheduledInvestmentInputParameters scheduledInputs = null;
            foreach (CalcAgreementDetails agreement in _agreementList)
            {
                scheduledInputs = agreement.InputParameters as ScheduledInvestmentInputParameters;
                if (scheduledInputs != null)
                {
                    // E.g. a monthly 1000 with a multiplier of 12 counts as 1000 * 12 * 5 = 60000.
                    totalActualSplit += (agreement.InputParameters.InvestmentAmount * (decimal)scheduledInputs.Frequency.Multiplier) * yearAdjustment;
                }
                else
                {
                    totalActualSplit += agreement.InputParameters.InvestmentAmount;
                }
                foreach (IFund fund in agreement.InputParameters.Funds)
                {
                    if (IsFundApplicable(fund, fundGroup))
                    {
                        coreFundInfo = FundInList(fundSplit, fund.CoreFundInfo.Id);
                        tempSplit = 0;
                        if (scheduledInputs != null)
                        {
                            tempSplit = ((agreement.InputParameters.InvestmentAmount * (decimal)scheduledInputs.Frequency.Multiplier) * yearAdjustment * (fund.FundSplit.Split / 100)) ?? 0;
                        }
                        else
                        {
                            tempSplit = ((agreement.InputParameters.InvestmentAmount * (fund.FundSplit.Split / 100)) ?? 0);
                        }
                        if (coreFundInfo == null)
                        {
                            fundSplit.Add(fund, tempSplit);
                        }
                        else
                        {
                            fundSplit[coreFundInfo] += tempSplit;
                        }
                    }
                }
            }

            foreach (IFund coreFund in fundSplit.Keys)
            {
                var wholeSplit = ((fundSplit[coreFund] / totalActualSplit) * 100);
                // Each share is rounded up on its own, so the shares may add to a little over 100.
                wholeSplit = CalcRounding.DefaultRoundUp(wholeSplit); 
                this._applicableFunds.Add(coreFund, wholeSplit);
            }
        }

        /// <summary>
        /// This function calculates the percentage of the total fund value held in applicable funds for Scheduled Investments
        /// </summary>
        /// <param name="fundGroup">Fund group whose fund content will be used in calculating the applicable percentage</param>
        /// <returns>decimal as percentage</returns>
        public decimal GetApplicablePercentageForScheduled(FundGroups fundGroup)
        {
            ExtractApplicableFundsForScheduled(fundGroup);
            return LoopThroughFundsAndAddSplitPercentage();
        }

        /// <summary>
        /// This function calculates the percentage of the total fund value held in applicable funds for Single Investments
        /// </summary>
        /// <param name="fundGroup">Fund group whose fund content will be used in calculating the applicable percentage</param>
        /// <returns>decimal as percentage</returns>
        public decimal GetApplicablePercentageForSingle(FundGroups fundGroup)
        {
            ExtractApplicableFundsForSingle(fundGroup);
            return LoopThroughFundsAndAddSplitPercentage();
        }

        /// <summary>
        /// This function calculates the percentage of the total fund value held in applicable funds Transfer Investments
        /// </summary>
        /// <param name="fundGroup">Fund group whose fund content will be used in calculating the applicable percentage</param>
        /// <returns>decimal as percentage</returns>
        public decimal GetApplicablePercentageForTransfer(FundGroups fundGroup)
        {
            ExtractApplicableFundsForTransfer(fundGroup);
            return LoopThroughFundsAndAddSplitPercentage();
        }

        /// <summary>
        /// This function calculates the percentage of the total fund value held in applicable funds
        /// </summary>
        /// <param name="fundGroup">Fund group whose fund content will be used in calculating the applicable percentage</param>
        /// <returns>decimal as percentage</returns>
        public decimal GetApplicablePercentage(FundGroups fundGroup)
        {
            ExtractApplicableFunds(fundGroup);
            return LoopThroughFundsAndAddSplitPercentage();
        }

        /// <summary>
        /// Loop through the extracted applicable funds to add the splits
        /// </summary>
        private decimal LoopThroughFundsAndAddSplitPercentage()
        {
            decimal totalSplit = 0;
            foreach (KeyValuePair<IFund, decimal> splitValues in _applicableFunds)
            {
                totalSplit += splitValues.Value;
            }
            return totalSplit;
        }
    }
}
