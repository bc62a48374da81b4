/*
 * Works out per-fund and per-agreement figures for the Galaxy report. Most public methods take a
 * reporting context and a format string and return text, while a few return decimals for the
 * others or build a chart. Amounts start from the agreement's nett investment, which is multiplied
 * by the fund's adjusted allocation percentage (after the cash management share is taken off) to
 * give the allocation and unit trust fee figures. Many per-fund methods also add to running totals
 * and lists held in fields of the partial class. The total, average and pie-chart methods only
 * read those fields, so they reflect only the fund rows evaluated before them.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
    {
        #region Parameter methods

        /// <summary>
        /// Gives a fund's allocation percentage after the cash management share is removed. The
        /// nett investment is rounded to two decimals before CalcWrapper uses it. Unlike the
        /// agreement-level calls elsewhere in this file, this call to
        /// GetCashManagementAccountPercentage passes the fund entity, the pre-CMA figure and true.
        /// Example: a pre-CMA figure of 50 and a CMA figure of 5 give 45. The result is left
        /// unrounded; GetFundAllocationAmount rounds only the amount made from it.
        /// </summary>
        public decimal GetAdjustedFundAllocPercentage(TypedReportingContext<Fund> context, Agreement agreement)
        {
            // Nett investment amount
            decimal nettInvestmentAmount = CalcRounding.RoundToNearerTwoDecimals(GetNettInvestmentAmount(agreement));

            // Adjusted fund alloc percentage
            decimal adjustedFundAllocPercentageBeforeCMA = CalcWrapper.CalcAdjustedFundAllocBeforeCMA(context.Entity, agreement, nettInvestmentAmount);

            // Cash management account
            decimal cashManagementAccountPercentage = GetCashManagementAccountPercentage(agreement, context.Entity, adjustedFundAllocPercentageBeforeCMA, true);

            // Adjusted fund alloc percentage
            decimal adjustedFundAllocPercentage = adjustedFundAllocPercentageBeforeCMA - cashManagementAccountPercentage;
            return adjustedFundAllocPercentage;
        }

        public string FundAllocAmtSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // The allocation is computed against the single payment agreement held by the report,
            // not against one taken from the context.
            decimal ammountToAllocate = GetFundAllocationAmount(context, GalaxySinglePaymentAgreement);

            // Every call adds this fund's amount to the collective total, so calling it twice for
            // the same fund counts that fund twice, and the total reaches the full figure only at
            // the last fund.
            CollectiveFundSplitAmountSinglePremium = CollectiveFundSplitAmountSinglePremium + ammountToAllocate;

            /// Check if the selected fund is the last one of the selected fund
            /// If it is then calculate the correct figure incase off rouding errors

            if (NoOfSelectedFundsSP == FocusedFundSP)
            {
                //Check if there are any funds allocated to cma 
                if (CashManagementAccountAmountSinglePremium > 0)
                {
                    // When the cash management account holds money, the correction goes into a
                    // field that CashManAmtSP later adds to the cash amount, and this fund's
                    // amount is returned as computed. CashManAmtSP therefore shows the correction
                    // only if it is evaluated after the last fund row.
                    _cashManagementAmountFundBalanceFixSinglePremium = General.FixBalances(NettInvestmentAmountSP - CashManagementAccountAmountSinglePremium, _cashManagementAmountFundBalanceFixSinglePremium, CollectiveFundSplitAmountSinglePremium);
                }
                else
                    // Recalc ammountToAllocate here, only worried about Nett Investment Amount for the cases
                    // where there are no funds allocated to the cash account
                    ammountToAllocate = General.FixBalances(NettInvestmentAmountSP - CashManagementAccountAmountSinglePremium, ammountToAllocate, CollectiveFundSplitAmountSinglePremium);
            }

            // In the branch with no cash management money, the last fund's own amount is corrected
            // instead. Both branches use the nett investment less the cash management amount as
            // the target figure.
            return ammountToAllocate.ToString(formatStr);
        }

        /// <summary>
        /// Multiplies the nett investment by the adjusted allocation percentage through General,
        /// then rounds the product to two decimals.
        /// </summary>
        public decimal GetFundAllocationAmount(TypedReportingContext<Fund> context, Agreement agreement)
        {
            // This copy of the nett investment is unrounded, while GetAdjustedFundAllocPercentage
            // rounds its own copy before using it.
            decimal nettInvestmentAmount = GetNettInvestmentAmount(agreement);
            decimal adjustedFundAllocPercentage = GetAdjustedFundAllocPercentage(context, agreement);

            decimal nettFundAllocationAmount = General.CalcNettFundAllocationAmount(nettInvestmentAmount, adjustedFundAllocPercentage);
            nettFundAllocationAmount = CalcRounding.RoundToNearerTwoDecimals(nettFundAllocationAmount);
            return nettFundAllocationAmount;
        }

        /// <summary>
        /// Rounds both the nett investment and the cash management amount to two decimals before
        /// General combines them, so both inputs are whole cents.
        /// </summary>
        private decimal GetNettInvestmentAvailableToFundsAmount(Agreement agreement)
        {
            // Nett investment amount
            decimal nettInvestmentAmount = CalcRounding.RoundToNearerTwoDecimals(GetNettInvestmentAmount(agreement));

            // Cash management account
            decimal cashManagementAccountAmount = CalcRounding.RoundToNearerTwoDecimals(GetCashManagementAccountAmount(agreement));

            decimal nettInvestmentAvailableToFundsAmount = General.CalcNettInvestmentAvailableToFundsAmount(nettInvestmentAmount, cashManagementAccountAmount);
            return nettInvestmentAvailableToFundsAmount;
        }

        public string UpfrontUTFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            // Starts from the fund's trust rate and lets CalcWrapper adjust it for the core fund's
            // territory. The result is rounded to two decimals, put through the percentage
            // conversion, and then scaled by 100 for display.
            decimal upfrontUTFeePerc = context.Entity.Info.ContractGroupFundInfo.TrustRate;
            upfrontUTFeePerc = CalcWrapper.CalcUpfrontUnitTrustFeePerc(context.Entity.Info.ContractGroupFundInfo.CoreFund.Territory, upfrontUTFeePerc);
            upfrontUTFeePerc = CalcRounding.RoundToNearerTwoDecimals(upfrontUTFeePerc);

            upfrontUTFeePerc = ConvertToCorrectPercentageFormat(upfrontUTFeePerc);

            // Scaling happens after the conversion, so a converted value of 0.0125 prints as 1.25
            // with a two-decimal format.
            string upfrontUTFeePercStr = (upfrontUTFeePerc * 100).ToString(formatStr);

            if (IsNamibianCurrencyProduct())
            {
                // A marker is added only for Namibian currency products: one asterisk when the
                // fund's territory is Namibia, and two for any other territory.
                upfrontUTFeePercStr = context.Entity.Info.ContractGroupFundInfo.CoreFund.Territory == Territories.Namibia ? upfrontUTFeePercStr + " *" : upfrontUTFeePercStr + " **";
            }

            return upfrontUTFeePercStr;
        }

        // SP Related Functions 
        public string UpfrontUTFeeAmtSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // Uses the single payment agreement. Each call adds the fee to TotalUTFeeAmtSP, which
            // TotalUTFeeSP prints, so that total is correct only if this runs once per fund before
            // the total is read.
            decimal upfrontUTFeeAmt = UpfrontUTFeeAmt(context, GalaxySinglePaymentAgreement);

            TotalUTFeeAmtSP = TotalUTFeeAmtSP + upfrontUTFeeAmt;

            return upfrontUTFeeAmt.ToString(formatStr);
        }

        public decimal UpfrontUTFeeAmt(TypedReportingContext<Fund> context, Agreement agreement)
        {
            // The variable starts as the trust rate and is replaced by the amount CalcWrapper
            // derives from the rate, the territory and this fund's allocation amount. That
            // allocation amount comes from GetFundAllocationAmount, so it excludes any last-fund
            // balance correction made in FundAllocAmtSP.
            decimal upfrontUTFeeAmt = context.Entity.Info.ContractGroupFundInfo.TrustRate;
            Territory territory = context.Entity.Info.ContractGroupFundInfo.CoreFund.Territory;

            decimal fundAllocationAmount = GetFundAllocationAmount(context, agreement);
            upfrontUTFeeAmt = CalcWrapper.CalcUpfrontUnitTrustFeeAmount(territory, upfrontUTFeeAmt, fundAllocationAmount);
            return upfrontUTFeeAmt;
        }

        public string TotalUTFeeSP(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Prints the running total built by UpfrontUTFeeAmtSP as it stands, holding only the
            // fees of fund rows already evaluated.
            return TotalUTFeeAmtSP.ToString(formatStr);
        }

        public string TotalUTFee(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Cash management account
            decimal cashManagementAccountPercentage = GetCashManagementAccountPercentage(context.Entity, null, 0, false);
            // Nett investment amount
            decimal nettInvestmentAmount = GetNettInvestmentAmount(context.Entity);

            // Unlike TotalUTFeeSP, this total is computed afresh from the product, the context
            // agreement, the agreement-level CMA percentage and the unrounded nett investment, so
            // it does not depend on call order. The CMA percentage is taken with no fund, a zero
            // pre-CMA figure and the flag false.
            decimal totalUTFee = CalcWrapper.CalcTotalUpfrontUnitTrustFeeAmount(GalaxyProduct, context.Entity, cashManagementAccountPercentage, nettInvestmentAmount);

            return totalUTFee.ToString(formatStr);
        }

        public string CashManPercSP(ReportingContext context, string formatStr)
        {
            // Takes the agreement-level CMA percentage of the single payment agreement, with no
            // fund, a zero pre-CMA figure and the flag false.
            decimal cashManagementAccountPercentage = GetCashManagementAccountPercentage(GalaxySinglePaymentAgreement, null, 0, false);

            // Add any balancing figures

            cashManagementAccountPercentage = cashManagementAccountPercentage + _cashManagementPercentageFundBalanceFixSinglePremium * 100;
            // The balance-fix field is multiplied by 100 before it is added, so a fix of 0.0004
            // becomes 0.04, which this two-decimal rounding keeps.
            cashManagementAccountPercentage = CalcRounding.RoundToNearerTwoDecimals(cashManagementAccountPercentage);

            return cashManagementAccountPercentage.ToString(formatStr);
        }

        public string CashManAmtSP(ReportingContext context, string formatStr)
        {
            // The correction added below is the one FundAllocAmtSP stores at the last fund when
            // cash management money exists, so it appears only if the fund rows were evaluated
            // first.
            decimal cashManagementAccountAmount = GetCashManagementAccountAmount(GalaxySinglePaymentAgreement);

            // Add any balanceing figures
            cashManagementAccountAmount = cashManagementAccountAmount + _cashManagementAmountFundBalanceFixSinglePremium;

            return cashManagementAccountAmount.ToString(formatStr);
        }

        /// <summary>
        /// Rounds the CMA percentage to two decimals before General turns it into an amount, but
        /// uses the nett investment unrounded. GetNettInvestmentAvailableToFundsAmount rounds this
        /// result itself.
        /// </summary>
        public decimal GetCashManagementAccountAmount(Agreement agreement)
        {
            decimal nettInvestmentAmount = GetNettInvestmentAmount(agreement);
            decimal cashManagementAccountPercentage = GetCashManagementAccountPercentage(agreement, null, 0, false);
            cashManagementAccountPercentage = CalcRounding.RoundToNearerTwoDecimals(cashManagementAccountPercentage);

            decimal cashManagementAccountAmount = General.CalcCashManagementAccountAmount(nettInvestmentAmount, cashManagementAccountPercentage);
            return cashManagementAccountAmount;
        }

        /// <summary>
        /// Gets the total expense ratio percentage of the fund
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string TERPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal totalExpenseRatioPerc = context.Entity.Info.ContractGroupFundInfo.CoreFund.TotalExpenseRatio;

            // A zero or negative ratio gives an empty cell. TERPercGuar differs only in printing
            // the not-applicable text instead.
            if (totalExpenseRatioPerc > 0)
                return (ConvertToCorrectPercentageFormat(totalExpenseRatioPerc)).ToString(formatStr);
            else
                return string.Empty;
        }

        public string TERPercGuar(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal totalExpenseRatioPerc = context.Entity.Info.ContractGroupFundInfo.CoreFund.TotalExpenseRatio;

            if (totalExpenseRatioPerc > 0)
                return (ConvertToCorrectPercentageFormat(totalExpenseRatioPerc)).ToString(formatStr);
            else
                return ReportingResources.NotApplicable;
        }

        public string CapitalChgPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            // The guarantee rate goes through the same percentage conversion as the fee columns,
            // with no check for zero.
            decimal guaranteeRate = context.Entity.Info.ContractGroupFundInfo.GuaranteeRate;
            return ConvertToCorrectPercentageFormat(guaranteeRate).ToString(formatStr);
        }

        public string AMFPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal amcAmount = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            // The raw asset management fee, not the converted one, is added to AMFPercentage on
            // every call, so that running total stays in the reference data's units.
            AMFPercentage = AMFPercentage + amcAmount;

            return ConvertToCorrectPercentageFormat(amcAmount).ToString(formatStr);
        }

        private string GetFeeParameterValue(string paramName, TypedReportingContext<Fund> context, string formatStr)
        {
            object feeObj;
            decimal fee = 0;
            // A missing parameter leaves the fee at zero, so the column shows the converted zero.
            // A value that is present must be a boxed decimal, because the unboxing cast throws
            // InvalidCastException for any other type, such as a boxed double.
            if (context.Parameters.TryGetValue(paramName, out feeObj))
                fee = (decimal)feeObj;

            return ConvertToCorrectPercentageFormat(fee).ToString(formatStr);
        }

        public string SizeBonus(TypedReportingContext<Fund> context, string formatStr)
        {
            // The parameter key is not the method name; each of the small wrappers below passes
            // its own key to the shared helper.
            return GetFeeParameterValue("SizeBonus", context, formatStr);
        }

        public string DurBonus(TypedReportingContext<Fund> context, string formatStr)
        {
            return GetFeeParameterValue("DurationBonus", context, formatStr);
        }

        public string AdviserFeeAdjust(TypedReportingContext<Fund> context, string formatStr)
        {
            return GetFeeParameterValue("AdviserFeeAdjustment", context, formatStr);
        }

        public string TrailAdminFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return GetFeeParameterValue("TrailAdminFeePercentage", context, formatStr);
        }

        public string TrailRemunerationFee(TypedReportingContext<Fund> context, string formatStr)
        {
            // Reads the key with the indexer rather than through TryGetValue, so the parameter
            // must be present and must hold a decimal. The raw value is added to
            // TrailRemunerationFeePerc, and the display text then comes from the shared helper.
            decimal trailRemunerationFeePerc = (decimal)context.Parameters["TrailRemunerationFeePercentage"];
            TrailRemunerationFeePerc = TrailRemunerationFeePerc + trailRemunerationFeePerc;

            return GetFeeParameterValue("TrailRemunerationFeePercentage", context, formatStr);
        }

        public string CMAMonth(ReportingContext context, string formatStr)
        {
            // Maps the product's top-up month id to a count with singular or plural wording. Any
            // other id gives an empty string.
            switch (GalaxyProduct.CMATopUpMonth.Id)
            {
                case "Month1":
                    return string.Format("1 {0}", ReportingResources.CMA_Month);
                case "Month12":
                    return string.Format("12 {0}", ReportingResources.CMA_Months);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Calculates the total fund annual fee percentage and records the fund
        /// split and fee used for the weighted average.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string EliteAndAllIn_TotalTrailFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            object feeObj = null;
            context.Parameters.TryGetValue("SizeBonus", out feeObj);
            // TryGetValue sets feeObj to null when a key is missing, and the as-conversion turns
            // null or any non-decimal value into zero. Reusing one variable across the three
            // lookups therefore carries no value over from one to the next.
            decimal sizeBonus = (feeObj as decimal?) ?? 0;

            context.Parameters.TryGetValue("DurationBonus", out feeObj);
            decimal durationBonus = (feeObj as decimal?) ?? 0;

            context.Parameters.TryGetValue("AdviserFeeAdjustment", out feeObj);
            decimal adviserFeeAdjust = (feeObj as decimal?) ?? 0;

            decimal fundAMF = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;

            // The single payment agreement is used whenever it exists; the recurring one is used
            // only when the single payment agreement is null.
            Agreement agreement = GalaxySinglePaymentAgreement != null ? (Agreement)GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;
            // CalcWrapper combines the fund's AMF and the two bonuses with the fund's Elite,
            // Matador and ExclusiveAllIn settings.
            decimal totalFundAnnualFeePerc = CalcWrapper.CalcNonStdFundTotalAnnualFeePerc(GalaxyProduct, agreement,fundAMF, sizeBonus, durationBonus, context.Entity.Info.ContractGroupFundInfo.Elite, context.Entity.Info.ContractGroupFundInfo.Matador, context.Entity.Info.ContractGroupFundInfo.ExclusiveAllIn);

            #region Fund Details for calculation

            if (GalaxySinglePaymentAgreement != null)
            {
                foreach (var fund in GalaxySinglePaymentAgreement.Funds)
                {
                    // Every fund in the agreement whose core fund id matches the context fund is
                    // recorded. A core fund listed twice therefore adds two entries and both of
                    // its splits to the divider. A null split counts as zero, which keeps the
                    // entry but gives it no weight.
                    if (fund.Info.ContractGroupFundInfo.CoreFund.Id == context.Entity.Info.ContractGroupFundInfo.CoreFund.Id)
                    {
                        // Each entry stores the split, a zero and this fund's total fee; the
                        // averages below read only the split and the fee.
                        FundDetailsForWeightedAverages fundDetailsForWeightedAvrg = new FundDetailsForWeightedAverages(fund.Split ?? 0, 0, totalFundAnnualFeePerc);
                        _fundDetailsForWeightedAveragesSP.Add(fundDetailsForWeightedAvrg);
                        TotalFundAllocationPercDividerSP = TotalFundAllocationPercDividerSP + (fund.Split ?? 0);
                    }
                }
            }
            // The recurring agreement is checked separately. When both agreements hold the fund,
            // it feeds the single and the recurring averages with the same fee.
            if (GalaxyRecurringPaymentAgreement != null)
            {
                foreach (var fund in GalaxyRecurringPaymentAgreement.Funds)
                {
                    if (fund.Info.ContractGroupFundInfo.CoreFund.Id == context.Entity.Info.ContractGroupFundInfo.CoreFund.Id)
                    {
            
                        FundDetailsForWeightedAverages fundDetailsForWeightedAvrg = new FundDetailsForWeightedAverages(fund.Split ?? 0, 0, totalFundAnnualFeePerc);
                        _fundDetailsForWeightedAveragesRP.Add(fundDetailsForWeightedAvrg);
                        TotalFundAllocationPercDividerRP = TotalFundAllocationPercDividerRP + (fund.Split ?? 0);
                    }
                }
            }

            #endregion

            return ConvertToCorrectPercentageFormat(totalFundAnnualFeePerc).ToString(formatStr);
        }

        /// <summary>
        /// Total Fund Annual Fee % = Fund AMF % + Trail Administrator Fee % + Trail Remuneration Fee %
        /// Fund AMF % = The fund’s Asset Management Fee, as defined in the Fund Reference Data
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string Standard_TotalTrailFeePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundAMF = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            // Both parameters are cast directly, so each must be present and hold a decimal.
            decimal trailAdminFeePercentage = (decimal)context.Parameters["TrailAdminFeePercentage"];
            decimal trailRemunerationFeePercentage = (decimal)context.Parameters["TrailRemunerationFeePercentage"];
            decimal totalFundAnnualFeePerc = Expenses.CalcStdFundTotalAnnualFeePercentage(fundAMF, trailAdminFeePercentage, trailRemunerationFeePercentage);
            // Only this standard variant adds to TotalTrailFeePerc; the Elite and All-In variant
            // records the fund for the averages but leaves this total alone.
            TotalTrailFeePerc = TotalTrailFeePerc + totalFundAnnualFeePerc;

            #region Fund Details for calculation

            // The recording below matches EliteAndAllIn_TotalTrailFeePerc step for step, so both
            // variants feed the same lists and dividers.
            if (GalaxySinglePaymentAgreement != null)
            {
                foreach (var fund in GalaxySinglePaymentAgreement.Funds)
                {
                    if (fund.Info.ContractGroupFundInfo.CoreFund.Id == context.Entity.Info.ContractGroupFundInfo.CoreFund.Id)
                    {
                        FundDetailsForWeightedAverages fundDetailsForWeightedAvrg = new FundDetailsForWeightedAverages(fund.Split ?? 0, 0, totalFundAnnualFeePerc);
                        _fundDetailsForWeightedAveragesSP.Add(fundDetailsForWeightedAvrg);
                        TotalFundAllocationPercDividerSP = TotalFundAllocationPercDividerSP + (fund.Split ?? 0);
                    }
                }
            }
            if (GalaxyRecurringPaymentAgreement != null)
            {
                foreach (var fund in GalaxyRecurringPaymentAgreement.Funds)
                {
                    if (fund.Info.ContractGroupFundInfo.CoreFund.Id == context.Entity.Info.ContractGroupFundInfo.CoreFund.Id)
                    {

                        FundDetailsForWeightedAverages fundDetailsForWeightedAvrg = new FundDetailsForWeightedAverages(fund.Split ?? 0, 0, totalFundAnnualFeePerc);
                        _fundDetailsForWeightedAveragesRP.Add(fundDetailsForWeightedAvrg);
                        TotalFundAllocationPercDividerRP = TotalFundAllocationPercDividerRP + (fund.Split ?? 0);
                    }
                }
            }

            #endregion
            return ConvertToCorrectPercentageFormat(totalFundAnnualFeePerc).ToString(formatStr);
        }

        public string AverageTotalTrailFeePercSP(ReportingContext context, string formatStr)
        {
            decimal totalFundAnnualFeePerc = 0;

            // Weighted average: each recorded fee is weighted by its split, and the sum is divided
            // by the sum of the splits and then by 100. Example: splits 60 and 40 with fees 1.5
            // and 2.0 give (90 + 80) / 100 / 100 = 0.017. If nothing was added to the divider, the
            // decimal division throws DivideByZeroException.
            foreach (var fundDetails in _fundDetailsForWeightedAveragesSP)
            {
                decimal fundSplit = fundDetails.FundSplit;
                decimal totalFee = fundDetails.TotalFee;
                totalFundAnnualFeePerc += fundSplit * totalFee;
            }

            return (totalFundAnnualFeePerc / TotalFundAllocationPercDividerSP / 100).ToString(formatStr);
        }

        public string AverageTotalTrailFeePercRP(ReportingContext context, string formatStr)
        {
            decimal totalFundAnnualFeePerc = 0;

            // The same weighted calculation, run over the recurring payment entries and their
            // divider.
            foreach (var fundDetails in _fundDetailsForWeightedAveragesRP)
            {
                decimal fundSplit = fundDetails.FundSplit;
                decimal totalFee = fundDetails.TotalFee;
                totalFundAnnualFeePerc += fundSplit * totalFee;
            }

            return (totalFundAnnualFeePerc / TotalFundAllocationPercDividerRP / 100).ToString(formatStr);
        }

        public string Benchmark(TypedReportingContext<Fund> context, string formatStr)
        {
            // The stored performance text is returned as is. formatStr is not applied here or in
            // the three methods below.
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.Benchmark;
        }

        public string PerfFeeAtBenchmk(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.PerformanceAtBenchmark;
        }

        public string MinPerfFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MinPerformanceFee;
        }

        public string MaxPerfFee(TypedReportingContext<Fund> context, string formatStr)
        {
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MaxPerformanceFee;
        }

        public string IntermediaryTypeShort(ReportingContext context, string formatStr)
        {
            // Channel ids 1, 9 and 2 share the adviser label, and an id without a case gives an
            // empty string. The channel comes from the root entity's primary intermediary, not
            // from the context passed in.
            switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case 5://Channel_Agent
                    return ReportingResources.Agent;
                case 0://Channel_Broker
                    return ReportingResources.Broker;
                case 1://Channel _Direct
                    return ReportingResources.Adviser;
                case 9://Channel_PrimSquareExternal
                    return ReportingResources.Adviser;
                case 2://Channel_IndepBroker
                    return ReportingResources.Adviser;
                default:
                    return string.Empty;
            }
        }

        public string PercSplit(TypedReportingContext<Fund> context, string formatStr)
        {
            // A fund with no split shows the converted zero.
            decimal fundSplitPercentage = (decimal)(context.Entity.Split ?? 0);
            return ConvertToCorrectPercentageFormat(fundSplitPercentage).ToString(formatStr);
        }
        #endregion

        #region Scratched Parameters

        public string SA_FI(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal fixedIntOnShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.FixedIntOnshore;
            decimal sukukOnshore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.SukukOnshore;
            // Each asset-class method returns the fund's unweighted allocation but adds it,
            // weighted by the fund's split over 100, to a running total. Example: fixed interest
            // 30 and sukuk 10 at a split of 50 show 40 and add 20.
            decimal FISum = fixedIntOnShore + sukukOnshore;
            SAFixedInterestTotal += (FISum * fundSplit) / 100;//the fundSplit will be calculated for the agreement based on the funds allocated.
            return FISum.ToString(formatStr);
        }

        public string SA_Pty(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal propOnShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.PropertyOnshore;
            // Same weighting: onshore property of 20 at a split of 50 adds 10 to SAPropertyTotal.
            SAPropertyTotal += (propOnShore * fundSplit) / 100;
            return propOnShore.ToString(formatStr);
        }

        public string SA_MM(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal moneyMtkOnShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.MoneyMktOnshore;
            // Money market at a split of 25 adds a quarter of its allocation to
            // SAMoneyMarketTotal.
            SAMoneyMarketTotal += (moneyMtkOnShore * fundSplit) / 100;
            return moneyMtkOnShore.ToString(formatStr);
        }

        public string SA_Eqty(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal equityOnShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.EquityOnshore;
            // A fund with a null split still shows its equity allocation but adds nothing to the
            // total.
            SAEquityTotal += (equityOnShore * fundSplit) / 100;
            return equityOnShore.ToString(formatStr);
        }

        public string OS_Eqty(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal equityOffShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.EquityOffshore;
            // Offshore equity builds ForeignEquityTotal in the same way.
            ForeignEquityTotal += (equityOffShore * fundSplit) / 100;
            return equityOffShore.ToString(formatStr);
        }

        public string OS_AAandFI(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal fundSplit = (decimal)(context.Entity.Split ?? 0);
            decimal moneyMtkOffShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.MoneyMktOffshore;
            decimal propOffShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.PropertyOffshore;
            decimal FIOffShore = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetAllocations.FixedIntOffshore;
            // Offshore money market, fixed interest and property are summed into one figure before
            // weighting, so the three share one total and one chart slice.
            decimal OSSum = moneyMtkOffShore + FIOffShore + propOffShore;
            ForeignAAandFITotal += (OSSum * fundSplit) / 100;
            return OSSum.ToString(formatStr);
        }
        #endregion

        #region Combined Parameters

        public string SA_FITotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Each combined total reads its running field as it stands, so it is complete only
            // once every fund row has run its asset-class method.
            return SAFixedInterestTotal.ToString(formatStr);
        }

        public string SA_PtyTotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            return SAPropertyTotal.ToString(formatStr);
        }

        public string SA_MMTotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            return SAMoneyMarketTotal.ToString(formatStr);
        }

        public string SA_EqtyTotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            return SAEquityTotal.ToString(formatStr);
        }

        public string OF_EqtyTotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            return ForeignEquityTotal.ToString(formatStr);
        }

        public string OS_AAandFITotal(TypedReportingContext<Agreement> context, string formatStr)
        {
            return ForeignAAandFITotal.ToString(formatStr);
        }
        #endregion

        #region PieChart

        public ReportChart ActualAssetAllocationPieChart(TypedReportingContext<Agreement> context)
        {
            // The chart's data come entirely from the running totals rather than from the context
            // agreement, so it reflects only the asset-class rows evaluated before it.
            ReportChart chart = new ReportChart();
            ChartSeries series = chart.AddSeries(ChartValueType.FieldValue, ChartValueType.Blank);
            chart.Type = ChartType.Pie;             //pie chart type
            
            chart.LegendTemplate = "%Icon %Name";   //legend box setting
            chart.ShowLegendBox = true;             //as above

            GetPIFundInvestSplitValues(series);

            return chart;
        }

        private void GetPIFundInvestSplitValues(ChartSeries series)
        {
            string legendLabel = string.Empty;
            // Slices are added in a fixed order and only for positive totals, so a zero class is
            // left off both the chart and its legend. If every total is zero, the series stays
            // empty.
            if (SAFixedInterestTotal > 0)
            {
                legendLabel = ReportingResources.SAFixedInterest;              
                PopulatePieChartWithData(series, legendLabel, SAFixedInterestTotal);
            }
            if (SAPropertyTotal > 0)
            {
                legendLabel = ReportingResources.SAProperty;
                PopulatePieChartWithData(series, legendLabel, SAPropertyTotal);
            }
            if (SAMoneyMarketTotal > 0)
            {
                legendLabel = ReportingResources.SAMoneyMarket;
                PopulatePieChartWithData(series, legendLabel, SAMoneyMarketTotal);
            }
            if (SAEquityTotal > 0)
            {
                legendLabel = ReportingResources.SAEquity;
                PopulatePieChartWithData(series, legendLabel, SAEquityTotal);
            }
            if (ForeignEquityTotal > 0)
            {
                legendLabel = ReportingResources.ForeignEquity;                
                PopulatePieChartWithData(series, legendLabel, ForeignEquityTotal);
            }
            if (ForeignAAandFITotal > 0)
            {
                legendLabel = ReportingResources.ForeignOther;
                PopulatePieChartWithData(series, legendLabel, ForeignAAandFITotal);
            }
        }

        private void PopulatePieChartWithData(ChartSeries series,string legendText, decimal splitTotal)
        {
            ChartItem ci = new ChartItem(legendText, splitTotal);
            ci.Label = legendText;
            // The P2 format multiplies by 100 and shows two decimals, so a total of 0.25 appears
            // in the legend as 25.00 with the culture's percent sign.
            string legendTextWithvalue = string.Format("{0} - {1:P2}", legendText, splitTotal);
            ci.LegendText = legendTextWithvalue;

            // These label types are set on the series each time a slice is added, not once per
            // chart.
            series.XLabelType = SeriesLabelType.Percentage;  //slice label setting
            series.YLabelType = SeriesLabelType.Percentage;  //this as well

            series.Values.Add(ci);
        }
        #endregion
    }
}
