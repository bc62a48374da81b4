#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Calculators.Interfaces;
using System.Collections;

#endregion // Using Directives

namespace EvvaRex.SalesGear.Calculators
{
    public static class General
    {
        /// <summary>
        /// Calculates the cash management account amount expensed percentage.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="cashManagementAccountIncomePercentage">The cash management account income percentage.</param>
        /// <returns></returns>
        public static decimal CalcCashManagementAccountIncomeAmount(decimal nettInvestmentAmount, decimal cashManagementAccountIncomePercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(nettInvestmentAmount * (cashManagementAccountIncomePercentage / 100));
        }

        /// <summary>
        /// Calculates the cash management account income percentage.
        /// </summary>
        /// <param name="annualIncomeAmount">The annual income amount.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <returns></returns>
        public static decimal CalcCashManagementAccountIncomePercentage(decimal annualIncomeAmount, decimal nettInvestmentAmount)
        {
            // Returns 0 instead of throwing when the nett investment is 0.
            return (nettInvestmentAmount != 0) ? (annualIncomeAmount / nettInvestmentAmount) * 100 : 0;
        }

        /// <summary>
        /// Calculates the gross frequential income required amount.
        /// </summary>
        /// <param name="annualIncomeAmount">The desired nett annual income.</param>
        /// <param name="withdrawalFrequency">The withdrawal frequency.</param>
        /// <returns></returns>
        public static decimal CalcGrossFrequentialIncomeRequiredAmount(decimal annualIncomeAmount, Frequency withdrawalFrequency)
        {
            int? numberOfWithdrawalsAsNullableInt = GetNumberOfWithdrawals(withdrawalFrequency);
            // Both a null frequency and a frequency with no mapping give 0 withdrawals, which the
            // caller treats as a zero income.
            int numberOfWithdrawals = (numberOfWithdrawalsAsNullableInt.HasValue) ? numberOfWithdrawalsAsNullableInt.GetValueOrDefault() : 0;

            if (numberOfWithdrawals != 0)
                return CalcRounding.DefaultAmountRoundUp(annualIncomeAmount / numberOfWithdrawals);
            else 
                return 0;
        }

        /// <summary>
        /// Calculates the money market amount.
        /// </summary>
        /// <param name="nettInvestmentAmountExclBonds">The nett investment amount excl bonds.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="cashManagementAccountPercentage">The cash management account percentage.</param>
        /// <returns></returns>
        public static decimal CalcMoneyMarketAmount(decimal nettInvestmentAmountExclBonds, decimal nettInvestmentAmount, decimal cashManagementAccountPercentage)
        {
            // Example: 100 000 excluding bonds, 120 000 nett and 5% gives 100000 - 6000 = 94 000.
            return CalcRounding.DefaultAmountRoundUp(nettInvestmentAmountExclBonds - (nettInvestmentAmount * cashManagementAccountPercentage / 100));
        }

        /// <summary>
        /// Calculates the monthly phase in amount.
        /// </summary>
        /// <param name="moneyMarketAmount">The money market amount.</param>
        /// <param name="phaseInSchedule">The phase in schedule.</param>
        /// <returns></returns>
        public static decimal CalcMonthlyPhaseInAmount(decimal moneyMarketAmount, int phaseInSchedule)
        {
            // A phase-in of 0 months gives 0 rather than a division error.
            return (phaseInSchedule != 0) ? CalcRounding.DefaultAmountRoundUp(moneyMarketAmount / phaseInSchedule) : 0;
        }

        /// <summary>
        /// Calculates the nett frequential income required amount.
        /// </summary>
        /// <param name="grossFrequentialIncomeRequiredAmount">The gross frequential income required amount.</param>
        /// <param name="taxPayableAmount">The tax payable amount.</param>
        /// <returns></returns>
        public static decimal CalcNettFrequentialIncomeRequiredAmount(decimal grossFrequentialIncomeRequiredAmount, decimal taxPayableAmount)
        {
            return grossFrequentialIncomeRequiredAmount - taxPayableAmount;
        }

        /// <summary>
        /// Calculates the nett investment amount.
        /// </summary>
        /// <param name="grossInvestmentAmount">The gross investment amount.</param>
        /// <param name="upfrontAdminFeeAmount">The upfront admin fee amount.</param>
        /// <param name="upfrontRemunerationAmount">The upfront remuneration amount.</param>
        /// <returns></returns>
        public static decimal CalcNettInvestmentAmount(decimal grossInvestmentAmount, decimal upfrontAdminFeeAmount, decimal upfrontRemunerationAmount)
        {
            return grossInvestmentAmount - upfrontAdminFeeAmount - upfrontRemunerationAmount;
        }

        /// <summary>
        /// Calculates the frequential safe income amount.
        /// </summary>
        /// <param name="nettInvestment">The nett investment.</param>
        /// <param name="safeIncomePerc">The safe income perc.</param>
        /// <param name="freq">The frequency.</param>
        /// <returns></returns>
        public static decimal CalcFrequentialSafeIncomeAmount(decimal nettInvestment, decimal safeIncomePerc, Frequency freq)
        {
            int? numberOfWithdrawalsAsNullableInt = GetNumberOfWithdrawals(freq);
            int numberOfWithdrawals = (numberOfWithdrawalsAsNullableInt.HasValue) ? numberOfWithdrawalsAsNullableInt.GetValueOrDefault() : 0;

            // A null or unmapped frequency gives 0 withdrawals and so a zero income, as in
            // CalcGrossFrequentialIncomeRequiredAmount.
            return (numberOfWithdrawals != 0) ? nettInvestment * safeIncomePerc / 100 / numberOfWithdrawals : 0;
        }

        /// <summary>
        /// Calculates the nkett investment amount excluding the bonds.
        /// </summary>
        /// <param name="grossInvestmentAmount">The gross investment amount.</param>
        /// <param name="upfrontAdminFeeAmount">The upfront admin fee amount.</param>
        /// <param name="upfrontRemunerationAmount">The upfront remuneration amount.</param>
        /// <param name="nettInvestmentIntoBonds">The nett investment into bonds.</param>
        /// <returns></returns>
        public static decimal CalcNettInvestmentAmountExcludingBonds(decimal grossInvestmentAmount, decimal upfrontAdminFeeAmount, decimal upfrontRemunerationAmount, decimal nettInvestmentIntoBonds)
        {
            return grossInvestmentAmount - upfrontAdminFeeAmount - upfrontRemunerationAmount - nettInvestmentIntoBonds;
        }

        /// <summary>
        /// Calculate the maximum amount to invest
        /// </summary>
        /// <param name="grossInvestment">The gross investment amount</param>
        /// <param name="upfrontRemunerationAmount">The up-front remuneration amount</param>
        /// <param name="premPlanChargeAmount">The premium plan charge amount</param>
        /// <param name="stopOrderLevyAmount">The stop order levy amount</param>
        /// <returns></returns>
        public static decimal CalcMaxnettInvestmentAmount(decimal grossInvestment, decimal upfrontRemunerationAmount, decimal premPlanChargeAmount, decimal stopOrderLevyAmount)
        {
            return grossInvestment - upfrontRemunerationAmount - premPlanChargeAmount - stopOrderLevyAmount;
        }

        /// <summary>
        /// Calculates the nett investment available to funds amount.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="cashManagementAccountAmount">The cash management account amount.</param>
        /// <returns></returns>
        public static decimal CalcNettInvestmentAvailableToFundsAmount(decimal nettInvestmentAmount, decimal cashManagementAccountAmount)
        {
            return nettInvestmentAmount - cashManagementAccountAmount;
        }

        /// <summary>
        /// Calculates the tax payable amount.
        /// </summary>
        /// <param name="grossFrequentialIncomeRequiredAmount">The gross frequential required amount.</param>
        /// <param name="taxRatePercentage">The tax rate percentage.</param>
        /// <returns></returns>
        public static decimal CalcTaxPayableAmount(decimal grossFrequentialIncomeRequiredAmount, decimal taxRatePercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(grossFrequentialIncomeRequiredAmount * (taxRatePercentage / 100));
        }

        /// <summary>
        /// Calculates the phase in fund allocation amount.
        /// </summary>
        /// <param name="monthlyPhaseInAmount">The monthly phase in amount.</param>
        /// <param name="splitPercentage">The split percentage.</param>
        /// <returns></returns>
        public static decimal CalcPhaseInFundAllocationAmount(decimal monthlyPhaseInAmount, decimal splitPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(monthlyPhaseInAmount * (splitPercentage / 100));
        }

        /// <summary>
        /// Calculates the cash management account expensed percentage.
        /// </summary>
        /// <param name="cashManagementAccountExpensePercentage">The cash management account expense percentage.</param>
        /// <param name="cashManagementAccountIncomePercentage">The cash management account income percentage.</param>
        /// <returns></returns>
        public static decimal CalcCashManagementAccountPercentage(decimal cashManagementAccountExpensePercentage,
                                                                  decimal cashManagementAccountIncomePercentage)
        {
            return cashManagementAccountExpensePercentage + cashManagementAccountIncomePercentage;
        }

        /// <summary>
        /// Calculates the cash management account amount.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="cashManagementAccountPercentage">The cash management account percentage.</param>
        /// <returns></returns>
        public static decimal CalcCashManagementAccountAmount(decimal nettInvestmentAmount, decimal cashManagementAccountPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(nettInvestmentAmount * (cashManagementAccountPercentage / 100));
        }

        /// <summary>
        /// Calculates the nett fund allocation amount.
        /// </summary>
        /// <param name="nettInvestmentAvailableToFundsAmount">The nett investment available to funds amount.</param>
        /// <param name="splitPercentage">The split percentage.</param>
        /// <returns></returns>
        public static decimal CalcNettFundAllocationAmount(decimal nettInvestmentAvailableToFundsAmount, decimal splitPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(nettInvestmentAvailableToFundsAmount * (splitPercentage / 100));
        }

        /// <summary>
        /// Calculates the nett fund allocation percentage.
        /// </summary>
        /// <param name="cashManagementAccountPercentage">The cash management account percentage.</param>
        /// <param name="splitPercentage">The split percentage.</param>
        /// <returns></returns>
        public static decimal CalcNettFundAllocationPercentage(decimal cashManagementAccountPercentage, decimal splitPercentage)
        {
            // Example: a 5% cash management account and a 40% split give 95 * 0.4 = 38%.
            decimal result = (100 - cashManagementAccountPercentage) * (splitPercentage / 100);
            return result;
        }

        /// <summary>
        /// Calculates the gross fund allocation amount.
        /// </summary>
        /// <param name="grossInvestmentAmount">The gross investment amount.</param>
        /// <param name="splitPercentage">The split percentage.</param>
        /// <returns></returns>
        public static decimal CalcGrossFundAllocationAmount(decimal grossInvestmentAmount, decimal splitPercentage)
        {
            return grossInvestmentAmount * (splitPercentage / 100);
        }

        /// <summary>
        /// Calculates the gross fund allocation percentage.
        /// </summary>
        /// <param name="grossInvestmentAmount">The gross investment amount.</param>
        /// <param name="splitAmount">The split amount.</param>
        /// <param name="numberOfDecimalsToRoundPercentageTo">The number of decimals to round percentage to.</param>
        /// <returns></returns>
        public static decimal CalcGrossFundAllocationPercentage(decimal grossInvestmentAmount, decimal splitAmount, int numberOfDecimalsToRoundPercentageTo)
        {
            if (grossInvestmentAmount != 0)
            {
                decimal allocationPercentage = ((splitAmount / grossInvestmentAmount) * 100);
                // Capped at 100 so a split amount larger than the gross investment cannot report
                // more than 100%.
                return CalcRounding.DefaultRoundUp(Math.Min(allocationPercentage, 100), numberOfDecimalsToRoundPercentageTo);
            }
            else
                return 0;
        }

        /// <summary>
        /// Calculates the fund upfront fee amount.
        /// </summary>
        /// <param name="nettfundAllocationAmount">The nett fund allocation amount.</param>
        /// <param name="trustRatePercentage">The trust rate percentage.</param>
        /// <returns></returns>
        public static decimal CalcFundUpfrontFeeAmount(decimal nettfundAllocationAmount, decimal trustRatePercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(nettfundAllocationAmount * (trustRatePercentage / 100));
        }

        /// <summary>
        /// This method calculates the Total Up-front fees applicable to each fund based on amount specified.
        /// </summary>
        /// <param name="selectedFunds">Funds selected to withdraw from</param>
        /// <param name="nettInvestmentAmount">Total amount for withdrawal</param>
        /// <returns></returns>
        public static decimal CalcTotalUpfrontUnitTrustFeeAmount(ICollection<IFund> selectedFunds, decimal nettInvestmentAmount, Territory territory)
        {
            decimal totalFeeAmount = new decimal(0);
            
            foreach (IFund fund in selectedFunds)
            {
                // The split is the fund's share of the whole nett investment, with no cash
                // management account deduction; a missing split counts as 0.
                decimal nettFundAllocationAmount = CalcRounding.DefaultAmountRoundUp(CalcNettFundAllocationAmount(nettInvestmentAmount, fund.FundSplit.Split ?? 0));
                decimal trustRatePerc = Expenses.CalcUpfrontUnitTrustFeePercentage(fund.ContractFundInfo.TrustRate, territory);

                // Each fund's fee is rounded before it is added, so the total can differ from the
                // fee on the rounded total.
                totalFeeAmount += CalcRounding.DefaultAmountRoundUp(CalcFundUpfrontFeeAmount(nettFundAllocationAmount, trustRatePerc));
            }

            return totalFeeAmount;
        }
        
        /// <summary>
        /// This method calculates the amount to be withdrawn/redeemed from fund based on amount specified.
        /// </summary>
        /// <param name="totalWithdrawalAmount">Total amount for withdrawal</param>
        /// <param name="investmentWithdrawalPercentage">Fund amount as a percentage of total amount</param>
        /// <returns></returns>
        public static decimal CalcWithdrawalAmountPerFund(decimal totalWithdrawalAmount, decimal investmentWithdrawalPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(totalWithdrawalAmount * investmentWithdrawalPercentage / 100);
        }

        /// <summary>
        /// This method calculates the percentage to be withdrawn/redeemed from fund based on amount specified.
        /// </summary>
        /// <param name="withdrawalAmountPerFund">Fund amount as a percentage of total amount</param>
        /// <param name="totalWithdrawalAmountSpecified">Total amount for withdrawal</param>
        /// <returns></returns>
        public static decimal CalcWithdrawalPercentagePerFund(decimal withdrawalAmountPerFund, decimal totalWithdrawalAmountSpecified)
        {
            // Throws DivideByZeroException when the total is 0; there is no zero guard here,
            // unlike the percentage helpers above.
            return CalcRounding.DefaultAmountRoundUp((withdrawalAmountPerFund / totalWithdrawalAmountSpecified) * 100);
        }

        /// <summary>
        /// Calculates the withdrawal amount.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="withdrawalPercentage">The withdrawal percentage.</param>
        /// <param name="withdrawalFrequency">The withdrawal frequency.</param>
        /// <param name="numberOfDecimalsToRoundPercentageTo">The number of decimals to round percentage to.</param>
        /// <returns></returns>
        public static decimal CalcWithdrawalAmount(decimal nettInvestmentAmount, decimal withdrawalPercentage, Frequency withdrawalFrequency, int numberOfDecimalsToRoundPercentageTo)
        {
            // Uses the frequency's own Multiplier, not GetNumberOfWithdrawals, so the two can
            // disagree for the same frequency.
            int numberOfWithdrawals = withdrawalFrequency.Multiplier;

            if (numberOfWithdrawals != 0)
                return CalcRounding.DefaultRoundUp((nettInvestmentAmount * (withdrawalPercentage / 100)) / numberOfWithdrawals, numberOfDecimalsToRoundPercentageTo);
            else
                return 0;

        }

        /// <summary>
        /// Calculates the withdrawal percentage.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="withdrawalAmount">The withdrawal amount.</param>
        /// <param name="withdrawalFrequency">The withdrawal frequency.</param>
        /// <param name="numberOfDecimalsToRoundPercentageTo">The number of decimals to round percentage to.</param>
        /// <returns></returns>
        public static decimal CalcWithdrawalPercentage(decimal nettInvestmentAmount, decimal withdrawalAmount, Frequency withdrawalFrequency, int numberOfDecimalsToRoundPercentageTo)
        {
            int numberOfWithdrawals = withdrawalFrequency.Multiplier;

            if (numberOfWithdrawals != 0 && nettInvestmentAmount != 0)
                return CalcRounding.DefaultRoundUp((withdrawalAmount / nettInvestmentAmount) * 100 / numberOfWithdrawals, numberOfDecimalsToRoundPercentageTo);
            else
                return 0;

        }

        /// <summary>
        /// Calculates the voluntary withdrawal amount from a percentage.
        /// </summary>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="withdrawalPercentage">The withdrawal percentage.</param>
        /// <returns></returns>
        public static decimal CalcVoluntaryWithdrawalAmountFromPercentage(decimal nettInvestmentAmount, decimal withdrawalPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(nettInvestmentAmount * withdrawalPercentage / 100);
        }

        /// <summary>
        /// Gets the number of withdrawals.
        /// </summary>
        /// <param name="withdrawalFrequency">The withdrawal frequency.</param>
        /// <returns></returns>
        public static int? GetNumberOfWithdrawals(Frequency withdrawalFrequency)
        {
            if (withdrawalFrequency != null)
            {
                int numberOfWithdrawals = 0;
                // Frequencies other than these four give 0 withdrawals, not null; null is returned
                // only for a null frequency.
                switch (withdrawalFrequency.Id)
                {
                    case (int)FrequencyEnum.Monthly:
                        numberOfWithdrawals = 12;
                        break;
                    case (int)FrequencyEnum.Quarterly:
                        numberOfWithdrawals = 4;
                        break;
                    case (int)FrequencyEnum.Biannually:
                        numberOfWithdrawals = 2;
                        break;
                    case (int)FrequencyEnum.Annually:
                        numberOfWithdrawals = 1;
                        break;
                }

                return numberOfWithdrawals;
            }

            return null;
        }

        /// <summary>
        /// Calculates the minimum average tax rate percentage.
        /// </summary>
        /// <param name="clientAgeNextBirthday">The client age.</param>
        /// <param name="grossMonthlyIncomeAmount">The gross monthly income amount.</param>
        /// <param name="isNaturalPerson">if set to <c>true</c> [is natural person].</param>
        /// <returns></returns>
        public static decimal CalcMinimumAverageTaxRatePercentage(int clientAgeNextBirthday, decimal grossMonthlyIncomeAmount, bool isNaturalPerson, IProductCode productCode)
        {
            Limit<decimal> limit = null;
            List<Limit<decimal>> limits = null;

            decimal avgTaxCalcResult = 0;
            // The brackets are looked up with the annual figure, so the monthly income is
            // multiplied by 12 first. Example: 10 000 a month is 120 000 a year.
            decimal grossMonthlyIncomeAmountAnual = grossMonthlyIncomeAmount * 12;
            // The market segment code is always empty here, so the limits are never filtered by a
            // segment.
            string marketSegmentCode = string.Empty;

            if (grossMonthlyIncomeAmountAnual > 0)
            {
                if (isNaturalPerson)
                {
                    limit = CalcDatabase.Instance.GetLimitDetailsOfMinimumRangeBasedOnAmount("AverageTaxForNaturalPersons", productCode, marketSegmentCode);

                    // An annual income inside the lowest bracket gets that bracket's flat
                    // percentage without any bracket sum or rebate.
                    if (grossMonthlyIncomeAmountAnual <= limit.UpperLimit)
                        return limit.PercentageToApply;

                    limits = CalcDatabase.Instance.GetLimitsBasedOnAmount("AverageTaxForNaturalPersons", productCode, marketSegmentCode, grossMonthlyIncomeAmountAnual, true);

                    // This is the total tax across the brackets that apply to the annual income;
                    // the rebates for the client's age are then subtracted.
                    avgTaxCalcResult = ExpenseCharges.CalculateTotalCharge(grossMonthlyIncomeAmountAnual, limits, 0);

                    //get rebate
                    decimal rebateAmount = 0;
                    List<Limit<int>> rebateRange = CalcDatabase.Instance.GetLimitsBasedOnUnit("TaxRebate", productCode, marketSegmentCode, clientAgeNextBirthday, "age", true);

                    foreach (Limit<int> rebate in rebateRange)
                        rebateAmount += rebate.ApplicableAmount + rebate.TotalAmountOfPreviousRanges;

                    avgTaxCalcResult -= rebateAmount;

                    decimal avgTaxCalcPerc = (avgTaxCalcResult / grossMonthlyIncomeAmountAnual) * 100;
                    // The rate is never below the lowest bracket's percentage, even when the
                    // rebates bring the computed tax down.
                    return Math.Max(avgTaxCalcPerc, limit.PercentageToApply);
                }
                else
                {
                    limit = CalcDatabase.Instance.GetLimitDetailsOfMinimumRangeBasedOnAmount("AverageTaxForCompanies", productCode, marketSegmentCode);

                    if (grossMonthlyIncomeAmountAnual <= limit.UpperLimit)
                        return limit.PercentageToApply;

                    limits = CalcDatabase.Instance.GetLimitsBasedOnAmount("AverageTaxForCompanies", productCode, marketSegmentCode, grossMonthlyIncomeAmountAnual, true);
                    avgTaxCalcResult = ExpenseCharges.CalculateTotalCharge(grossMonthlyIncomeAmountAnual, limits, 0);

                    // As in the natural-person branch, the rate is never below the lowest
                    // bracket's percentage.
                    return Math.Max((avgTaxCalcResult / grossMonthlyIncomeAmountAnual) * 100, limit.PercentageToApply);
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// Calculates the total allocation percentage for the funds given the specified criteria.
        /// </summary>
        /// <param name="selectedFunds">The selected funds.</param>
        /// <param name="isElite">if set to <c>true</c> then the allocation percentage of elite funds will be taken into account). They can be elite and exclusive.</param>
        /// <param name="isExclusive">if set to <c>true</c> then the allocation percentage of exclusive funds will be taken into account. They can be elite and exclusive.</param>
        /// <param name="isMatador">if set to <c>true</c> [is matador].</param>
        /// <returns></returns>
        public static decimal CalcTotalAllocationPercToSpecifiedFunds(IEnumerable<IFund> selectedFunds, bool isElite, bool isExclusive, bool isMatador)
        {
            decimal totalAllocationPerc = 0;

            foreach (IFund fund in selectedFunds)
            {
                // A fund counts only when all three flags match exactly, so isElite false leaves
                // out elite funds rather than ignoring the flag.
                if (fund.ContractFundInfo.Elite == isElite && fund.ContractFundInfo.ExclusiveAllIn == isExclusive && fund.ContractFundInfo.Matador == isMatador)
                    totalAllocationPerc += fund.FundSplit.Split ?? 0;
            }

            return totalAllocationPerc;
        }

        /// <summary>
        /// Calculates the nett fund allocations across funds.
        /// </summary>
        /// <param name="selectedFunds">The selected funds to update.</param>
        /// <param name="cashManagementAccountPercentage">The cash management account percentage.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="numberOfDecimalsToRoundPercentageTo">The number of decimals to round percentage to.</param>
        /// <param name="splitAccordingToAmount">if set to <c>true</c> then split according to amount.</param>
        /// <returns>Whether any allocations where updated (updated will equal false if no funds where in the list)</returns>
        public static bool CalcNettFundAllocationsAcrossFundsOld(IList<IFund> selectedFundsToBeUpdated, decimal cashManagementAccountPercentage, decimal nettInvestmentAmount, int numberOfDecimalsToRoundPercentageTo, bool splitAccordingToAmount)
        {
            if (selectedFundsToBeUpdated.Count > 0)
            {
                cashManagementAccountPercentage = CalcRounding.DefaultRoundUp(cashManagementAccountPercentage, numberOfDecimalsToRoundPercentageTo);

                decimal allocationPercTotal = 0;
                decimal allocationAmountTotal = 0;
                decimal cashManagementAccountExpanse = CalcRounding.DefaultAmountRoundUp(nettInvestmentAmount * cashManagementAccountPercentage / 100);
                decimal nettInvestmentAmountInc = CalcNettInvestmentAvailableToFundsAmount(nettInvestmentAmount, cashManagementAccountExpanse);
                decimal totalRecord = 100 - cashManagementAccountPercentage;

                foreach (IFund fund in selectedFundsToBeUpdated)
                {
                    decimal tmpVal = CalcRounding.DefaultRoundUp(CalcNettFundAllocationPercentage(cashManagementAccountPercentage, fund.FundSplit.Split ?? 0), numberOfDecimalsToRoundPercentageTo);
                    // This overwrites the caller's split in place; running this method twice on
                    // the same funds rescales the splits a second time.
                    fund.FundSplit.Split = tmpVal;
                    allocationPercTotal += fund.FundSplit.Split ?? 0;

                    fund.FundSplit.Amount = CalcNettFundAllocationAmount(nettInvestmentAmount, fund.FundSplit.Split ?? 0);
                    allocationAmountTotal += fund.FundSplit.Amount ?? 0;
                }

                // The percentage shortfall or excess goes to the last fund so that the splits add
                // up to 100 less the cash management account percentage.
                if (totalRecord != allocationPercTotal)
                    selectedFundsToBeUpdated[selectedFundsToBeUpdated.Count-1].FundSplit.Split = selectedFundsToBeUpdated[selectedFundsToBeUpdated.Count-1].FundSplit.Split + (totalRecord - allocationPercTotal);

                // The same correction for amounts: the last fund absorbs the difference so the
                // amounts add up to the nett investment less the cash management account amount.
                if (nettInvestmentAmountInc != allocationAmountTotal)
                    selectedFundsToBeUpdated[selectedFundsToBeUpdated.Count-1].FundSplit.Amount = selectedFundsToBeUpdated[selectedFundsToBeUpdated.Count - 1].FundSplit.Amount + (nettInvestmentAmountInc - allocationAmountTotal);

                return true;
            }
            else
                return false;
        }

        public static ICollection<IFund> CalcNettFundAllocationsAcrossFunds(IEnumerable<IFund> selectedFundsToBeUpdated, decimal cashManagementAccountPercentage, decimal nettInvestmentAmount, int numberOfDecimalsToRoundPercentageTo)
        {
            ICollection<IFund> readjustedFundAllocations = new List<IFund>();

            // The percentage is rounded first so that the cash management account amount, the
            // funds' share and every fund's split are all derived from the same rounded value.
            cashManagementAccountPercentage = CalcRounding.DefaultRoundUp(cashManagementAccountPercentage, numberOfDecimalsToRoundPercentageTo);
            decimal cashManagementAccountExpanse = CalcCashManagementAccountAmount(nettInvestmentAmount, cashManagementAccountPercentage);

            decimal fundsInvestmentAmountTotal = CalcNettInvestmentAvailableToFundsAmount(nettInvestmentAmount, cashManagementAccountExpanse);
            decimal percentageAvailableToFunds = 100 - cashManagementAccountPercentage;
            decimal allocationPercTotal = 0;
            decimal allocationAmountTotal = 0;
            
            IFund lastFund = null;

            foreach (IFund fund in selectedFundsToBeUpdated)
            {
                // Work is done on copies, so the caller's funds keep their original splits and
                // amounts; only the returned collection holds the readjusted values.
                IFund dummyFund = new DummyIFund(fund);

                // Each split is rescaled into the part not held by the cash management account.
                // Example: with 10% in the account, a 50% split becomes 45%.
                dummyFund.FundSplit.Split = CalcRounding.DefaultRoundUp(CalcNettFundAllocationPercentage(cashManagementAccountPercentage, dummyFund.FundSplit.Split ?? 0), numberOfDecimalsToRoundPercentageTo);
                allocationPercTotal += dummyFund.FundSplit.Split ?? 0;

                // The amount is taken from the full nett investment times the rescaled split,
                // which equals the funds' share times the original split, because the rescaled
                // split already excludes the account portion.
                dummyFund.FundSplit.Amount = CalcNettFundAllocationAmount(nettInvestmentAmount, dummyFund.FundSplit.Split ?? 0);
                allocationAmountTotal += dummyFund.FundSplit.Amount ?? 0;

                lastFund = dummyFund;

                readjustedFundAllocations.Add(dummyFund);
            }

            // If there is a difference in the percentages it will be applied to the last fund
            if (lastFund != null)
            {
                // The rounding difference on both the amount and the percentage goes to the last
                // fund, so the amounts sum to the nett investment less the cash management account
                // amount and the splits sum to 100 less the cash management account percentage.
                lastFund.FundSplit.Amount = lastFund.FundSplit.Amount + (fundsInvestmentAmountTotal - allocationAmountTotal);
                lastFund.FundSplit.Split = lastFund.FundSplit.Split + (percentageAvailableToFunds - allocationPercTotal);
            }
            
            
            return readjustedFundAllocations;
        }

        public static bool SplitFundsEqually(IEnumerable<IFundSplit> funds, int count, decimal valueToSplit, int numberOfDecimals, bool splitByAmount)
        {
            if (count == 0)
                return false;

            decimal decValue = CalcRounding.DefaultRoundUp(100 / (decimal)count, numberOfDecimals);
            decimal decValueAmount = CalcRounding.DefaultRoundUp(valueToSplit / (decimal)count, numberOfDecimals);

            // The remainder left by rounding the equal share; it is added to the last fund so the
            // splits total exactly 100. Example: 3 funds at 2 decimals give 33.33 each and a
            // remainder of 0.01, so the last fund gets 33.34.
            decimal perc100Modulus = 100 - decValue * count;
            // The same remainder for amounts, so the amounts total exactly valueToSplit.
            decimal valueModulus = valueToSplit - decValueAmount * count;

            IFundSplit lastFund = null;
            bool equallySplitValueSmallerThanMinimumSplit = false;

            if (!splitByAmount)
            {
                foreach (IFundSplit fund in funds)
                {
                    // The split is abandoned when the equal percentage falls below any fund's
                    // minimum; a fund with no minimum never blocks it. Amount splits skip this
                    // check.
                    equallySplitValueSmallerThanMinimumSplit = (decValue < fund.MinimumSplit) && (fund.MinimumSplit.HasValue);

                    if (equallySplitValueSmallerThanMinimumSplit)
                        break;
                }
            }

            if (!equallySplitValueSmallerThanMinimumSplit)
            {
                foreach (IFundSplit fund in funds)
                {
                    if (splitByAmount)
                        fund.Amount = decValueAmount;
                    else
                        fund.Split = decValue;

                     lastFund = fund;
                }

                // lastFund is set by the loop above, so an empty funds sequence with a non-zero
                // count throws here.
                if (splitByAmount)
                    lastFund.Amount = lastFund.Amount + valueModulus;
                else
                    lastFund.Split = lastFund.Split + perc100Modulus;
            }

            // Returns false when a minimum blocked the split; in that case no fund is changed.
            return (!equallySplitValueSmallerThanMinimumSplit);
        }

        public static void SplitAllocationsEquallyAcrossFunds(IEnumerable<IFund> selectedFunds, int fundsCount, decimal amountToSplit, int numberOfDecimalsToRoundPercentageTo, bool splitAccordingToAmount)
        {
            if (fundsCount != 0)
            {
                decimal equallySplitPercValue = CalcRounding.DefaultRoundUp(100 / (decimal)fundsCount, numberOfDecimalsToRoundPercentageTo);
                // The amount is rounded to the percentage decimal count, not to the usual amount
                // rounding.
                decimal equallySplitValue = CalcRounding.DefaultRoundUp(amountToSplit / (decimal)fundsCount, numberOfDecimalsToRoundPercentageTo);

                decimal perc100Modulus = 100 - equallySplitPercValue * fundsCount;
                decimal valueModulus = amountToSplit - equallySplitValue * fundsCount;

                IFund lastFund = null;
                bool performEqualSplit = true;


                // Not splitting by amount
                if (!splitAccordingToAmount)
                {
                    foreach (IFund fund in selectedFunds)
                    {
                        // Once one fund fails, the remaining funds are not checked. The comparison
                        // is strict, so an equal share exactly equal to the minimum also stops the
                        // split, unlike SplitFundsEqually, where equality passes.
                        if (performEqualSplit)
                            performEqualSplit = equallySplitPercValue > (fund.FundSplit.MinimumSplit ?? 0);
                    }
                }

                if (performEqualSplit)
                {
                    foreach (IFund fund in selectedFunds)
                    {
                        if (splitAccordingToAmount)
                            fund.FundSplit.Amount = equallySplitValue;
                        else
                            fund.FundSplit.Split = equallySplitPercValue;

                        lastFund = fund;
                    }

                    // lastFund is null if selectedFunds is empty while fundsCount is non-zero.
                    if (splitAccordingToAmount)
                        lastFund.FundSplit.Amount = lastFund.FundSplit.Amount + valueModulus;
                    else
                        lastFund.FundSplit.Split = lastFund.FundSplit.Split + perc100Modulus;
                }
            }
        }

        /// <summary>
        /// This method calculates the gross withdrawal amount per fund based on both investment amount and fund allocation percentage
        /// </summary>
        /// <param name="fundSplit">Fund allocation percentage</param>
        /// <param name="grossFrequencialIncomeAmount">Gross frequential income amount</param>
        /// <returns></returns>
        public static decimal CalcGrossWithdrawalAmountPerFund(decimal fundSplit, decimal grossFrequencialIncomeAmount)
        {
            decimal grossWithdrawalAmountPerFund = new decimal(0);

            // Calculate Funds Income Based on Given Fund Allocation Percent.
            grossWithdrawalAmountPerFund = (grossFrequencialIncomeAmount) * (fundSplit / 100);

            return CalcRounding.DefaultAmountRoundUp(grossWithdrawalAmountPerFund);            
        }
        /// <summary>
        /// Fixes the imbalances between the fund splits and the amounts of a fund.
        /// </summary>
        /// <param name="valToCompareAgainst">Total value.</param>
        /// <param name="valToAdjust">The individual value that will be adjusted to balance the total.</param>
        /// <param name="summedValue">Sum of the total values.</param>
        /// <returns></returns>
        public static decimal FixBalances(decimal valToCompareAgainst, decimal valToAdjust, decimal summedValue)
        {
            decimal imbalance = valToCompareAgainst - summedValue;
            
            // Adding the imbalance makes summedValue minus the old value plus the new value equal
            // valToCompareAgainst.
            if (imbalance != 0)
                valToAdjust += imbalance;
            
            return valToAdjust;
        }

        /// <summary>
        /// Gets the type of the client tax.
        /// </summary>
        /// <param name="sellType">Type of the sell.</param>
        /// <param name="isIntitution">if set to <c>true</c> [is intitution].</param>
        /// <param name="institutionType">Type of the institution.</param>
        /// <returns></returns>
        public static ClientTaxStatus GetClientTaxStatus(SellType sellType, bool isIntitution, InstitutionType institutionType)
        {
            // Client Tax Status is DEFAULTED to an INDIVIDUAL
            ClientTaxStatus clientTaxStatus = ClientTaxStatus.IPF;
            
            switch (sellType)
            {
                // These sell types override any institution status.
                case SellType.DividendMaximiser:
                case SellType.FixedBond:
                case SellType.SafeIncomePlus:
                    clientTaxStatus = ClientTaxStatus.RPF;
                    break;
                default:
                    // Check if the client is a institution
                    if (isIntitution)
                    {
                        // Institution types other than these four stay Individual.
                        switch (institutionType.Id)
                        {
                            case "Corporate":
                            case "TrustCorporation":
                                clientTaxStatus = ClientTaxStatus.CPF;
                                break;
                            case "TaxExemptInstitution":
                            case "TrustTaxExemptInstitution":
                                clientTaxStatus = ClientTaxStatus.UPF;
                                break;
                        }
                    }

                    break;
            }

            return clientTaxStatus;
        }

        /// <summary>
        /// Calculates the fund amounts from splits.
        /// </summary>
        /// <param name="funds"></param>
        /// <param name="count"></param>
        /// <param name="valueToSplit"></param>
        /// <param name="numberOfDecimals"></param>
        /// <returns></returns>
        public static bool CalculateFundAmountsFromSplits(IEnumerable<IFundSplit> funds, int count, decimal valueToSplit, int numberOfDecimals)
        {
            if (count == 0)
                return false;

            // Sum over decimal? skips null splits, so the total is null only when funds is empty;
            // with any splits present it is the sum of the non-null ones.
            decimal? totalFundSplit = funds.Sum(delegate(IFundSplit f) { return f.Split; } );
            decimal? totalAmount = 0;
            // Last() throws on an empty sequence, so count being non-zero does not protect an
            // empty funds collection; count itself is never used for the arithmetic.
            IFundSplit lastFund = funds.Last();

            // The last fund is skipped only when the splits total exactly 100; it then takes the
            // remainder below instead of its own rounded share. Otherwise every fund, the last
            // included, gets its own rounded amount.
            foreach (IFundSplit fund in funds.Where(fund => fund != lastFund || totalFundSplit != 100 || totalFundSplit == null))
            {
                fund.Amount = CalcRounding.DefaultRoundUp((valueToSplit * (fund.Split ?? 0)) / 100, numberOfDecimals);
                totalAmount += fund.Amount;
            }

            // Giving the last fund valueToSplit minus the others makes the amounts add up to
            // valueToSplit exactly. Example: 100.00 split 33.33/33.33/33.34 gives 33.33, 33.33 and
            // then 33.34 as the remainder.
            if (totalFundSplit == 100 && totalFundSplit != null)
                lastFund.Amount = valueToSplit - totalAmount;

            return true;
        }

        /// <summary>
        /// Calculates the adjusted fund allocation before cash management account.
        /// </summary>
        /// <param name="fund">The fund.</param>
        /// <param name="selectedFunds">The selected funds.</param>
        /// <param name="nettInvestmentAmount">The nett investment amount.</param>
        /// <param name="upfrontRemuneration">The upfront remuneration.</param>
        /// <returns></returns>
        public static decimal CalcAdjustedFundAllocBeforeCMA(IFund fund, IEnumerable<IFund> selectedFunds, decimal nettInvestmentAmount, decimal upfrontRemuneration)
        {
            decimal percSplitTotal = 0;
            decimal nettInvestmentGuaranteedBond = 0;
            decimal percOfGuaranteedBonds = 0;

            if (fund.CoreFundInfo.GuaranteedType == FundGuaranteedType.FixedBond)
            {
                nettInvestmentGuaranteedBond = FixedBondProjection.CalcNettInvestmentAmount(upfrontRemuneration, fund.FundSplit.Amount ?? 0) ;
                // A guaranteed fund's adjusted percentage is its own nett bond investment as a
                // share of the nett investment. Throws DivideByZeroException when
                // nettInvestmentAmount is 0.
                return nettInvestmentGuaranteedBond / nettInvestmentAmount * 100;
            }

            foreach (IFund sFund in selectedFunds)
            {
                if (sFund.CoreFundInfo.GuaranteedType == FundGuaranteedType.FixedBond)
                {
                    percSplitTotal += sFund.FundSplit.Split ?? 0;
                    nettInvestmentGuaranteedBond = FixedBondProjection.CalcNettInvestmentAmount(upfrontRemuneration, sFund.FundSplit.Amount ?? 0) ;
                    percOfGuaranteedBonds += nettInvestmentGuaranteedBond / nettInvestmentAmount * 100;
                }
            }

            // The non-guaranteed funds share what the bonds leave over, in proportion to their
            // splits among the non-guaranteed funds. Throws when the guaranteed splits total 100.
            decimal potentialPercentage = 100 - percSplitTotal;
            decimal percent = 100 - percOfGuaranteedBonds;
            return percent * ((fund.FundSplit.Split ?? 0) / potentialPercentage) ;
        }

        /// <summary>
        /// Calculates the nett investment into bonds.
        /// </summary>
        /// <param name="selectedFunds">The selected funds.</param>
        /// <param name="upfrontRemunerationPerc">The upfront remuneration perc.</param>
        /// <returns></returns>
        public static decimal CalcNettInvestmentIntoBonds(IEnumerable<IFund> selectedFunds, decimal upfrontRemunerationPerc)
        {
            decimal nettInvestmentIntoBonds = 0;

            foreach (IFund fund in selectedFunds)
                if (fund.CoreFundInfo.GuaranteedType == FundGuaranteedType.FixedBond)
                    nettInvestmentIntoBonds += FixedBondProjection.CalcNettInvestmentAmount(upfrontRemunerationPerc, fund.FundSplit.Amount ?? 0);

            return nettInvestmentIntoBonds;
        }

        #region Inner classes

        /// <summary>
        /// Dummy fund implementing IFund only to be used to recalculate splits
        /// </summary>
        internal class DummyIFund : CoreFund, IFund
        {      
            /// <summary>
            /// Gets or sets the contract fund info.
            /// </summary>
            /// <value>The contract fund info.</value>
            public IContractFundInfo ContractFundInfo
            {
                get;
                set;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="DummyIFund"/> class.
            /// </summary>
            public DummyIFund() {}

            /// <summary>
            /// Initializes a new instance of the <see cref="DummyIFund"/> class.
            /// </summary>
            /// <param name="fund">The fund.</param>
            public DummyIFund(IFund fund)
            {
                // The info objects are copied so that changes on the copy do not reach the source
                // fund's contract and core info.
                this.ContractFundInfo = new ContractFundInfo(fund.ContractFundInfo);
                this.CoreFundInfo = new CoreFundInfo(fund.CoreFundInfo);
                this.FundSplit.Amount = fund.FundSplit.Amount;
                this.FundSplit.Split = fund.FundSplit.Split;
            }
        }

        #endregion // Inner classes
    }
}
