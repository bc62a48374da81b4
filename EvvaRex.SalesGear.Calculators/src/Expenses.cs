using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// The charges on an investment: upfront and trail fees from the remunerations, the funds and the calc limits of
    /// CalcDatabase, and the month by month projection of payments, growth and charges that the reduction in yield and
    /// effective annual cost searches run. Percentages are annual and in percent (1.5 is 1.5%).
    /// </summary>
    public static class Expenses
    {
        #region Upfront and trail fees

        /// <summary>
        /// The adviser's upfront fee on money going into guaranteed funds or bonds, e.g. 3% of 100000 gives 3000.
        /// </summary>
        public static decimal CalcUpfrontRemunerationAmountForGuaranteedFundsOrBonds(decimal upfrontRemunerationPercentage, decimal grossInvestmentAmount)
        {
            return CalcRounding.DefaultAmountRoundUp(grossInvestmentAmount * upfrontRemunerationPercentage / 100);
        }

        /// <summary>
        /// A fund's upfront unit trust fee, VAT included, e.g. 2 with 15% VAT gives 2.3.
        /// </summary>
        public static decimal CalcUpfrontUnitTrustFeePercentage(decimal trustRate, Territory territory)
        {
            return CalcRounding.DefaultRoundUp(CalcUtilities.AddVATToValue(territory, trustRate));
        }

        /// <summary>
        /// The annual size bonus on a trail base, on the sliding scale "TrailSizeBonusAmt".
        /// </summary>
        public static decimal CalcTrailSizeBonusAmount(decimal trailAmount, IProductCode productCode, string brandCode)
        {
            return ExpenseCharges.CalculateTotalCharge(trailAmount, CalcDatabase.Instance.GetLimitsBasedOnAmount("TrailSizeBonusAmt", productCode, brandCode, trailAmount, false));
        }

        /// <summary>
        /// The annual duration bonus for a month of the term: the rate of the "TrailDurationBonusPerc" band (in months)
        /// holding the month, 0 outside every band.
        /// </summary>
        public static decimal CalcTrailDurationBonusPercentage(string brandCode, IProductCode productCode, int month)
        {
            var band = CalcDatabase.Instance.GetLimitsBasedOnUnit("TrailDurationBonusPerc", productCode, brandCode, month, "month", true).FirstOrDefault();
            return band == null ? 0 : band.PercentageToApply;
        }

        /// <summary>
        /// The annual administration fee on the sliding scale "TrailAdminFeeAmt", applied to the new and existing value
        /// together.
        /// </summary>
        public static decimal CalcTrailAdminFeeAmount(decimal tcommAmount, decimal existingFundValue, IProductCode productCode, string brandCode)
        {
            decimal totalValue = tcommAmount + existingFundValue;
            return ExpenseCharges.CalculateTotalCharge(totalValue, CalcDatabase.Instance.GetLimitsBasedOnAmount("TrailAdminFeeAmt", productCode, brandCode, totalValue, false));
        }

        /// <summary>
        /// The adviser's trail percentage, held to its maximum (when there is one), less the size discount of the
        /// "TrailRemunerationDiscountPerc" band that the new and existing value together fall in; never below 0.
        /// </summary>
        public static decimal CalcTotalTrailRemunerationPercentage(decimal trailStandardRemunerationPerc, decimal maxTrailStandardRemunerationPerc, Channel channel,
            decimal grossFundValueBeforeFeesAmount, decimal existingFundValue, IProductCode productCode, string brandCode)
        {
            decimal percentage = maxTrailStandardRemunerationPerc > 0 ? Math.Min(trailStandardRemunerationPerc, maxTrailStandardRemunerationPerc) : trailStandardRemunerationPerc;
            var band = CalcDatabase.Instance.GetLimitsBasedOnAmount("TrailRemunerationDiscountPerc", productCode, brandCode, grossFundValueBeforeFeesAmount + existingFundValue, true).FirstOrDefault();

            return Math.Max(0, percentage - (band == null ? 0 : band.PercentageToApply));
        }

        /// <summary>
        /// The stop order levy on a payment, e.g. 0.5% of 1000 gives 5.
        /// </summary>
        public static decimal CalcStopOrderLevyAmount(decimal payment, decimal stopOrderLevyPercentage)
        {
            return CalcRounding.DefaultAmountRoundUp(payment * stopOrderLevyPercentage / 100);
        }

        /// <summary>
        /// The upfront remuneration charged: what the new percentage adds to the old one (0 for new money), with VAT
        /// on the product that charges it (NAM_LISP_INV02_STANDALONE), as UpfrontRemuneration does.
        /// </summary>
        public static decimal CalcUpfrontRemunerationPercentage(decimal oldPercentage, decimal newPercentage, IProductCode productCode)
        {
            decimal percentage = Math.Max(0, newPercentage - oldPercentage);
            return productCode.Id == ProductCodes.NAM_LISP_INV02_STANDALONE.Id ? CalcUtilities.AddVATToValue(productCode.Territory, percentage) : percentage;
        }

        public static decimal CalcUpfrontRemunerationAmount(decimal oldPercentage, decimal newPercentage, decimal payment, IProductCode productCode)
        {
            return CalcRounding.DefaultAmountRoundUp(payment * CalcUpfrontRemunerationPercentage(oldPercentage, newPercentage, productCode) / 100);
        }

        /// <summary>
        /// The upfront administration fee as a percentage of the payment, after the part already charged (old).
        /// </summary>
        public static decimal CalcUpfrontAdminFeePercentage(decimal oldUpfrontAdminFeeAmount, decimal upfrontAdminFeeAmount, decimal payment)
        {
            return payment > 0 ? (upfrontAdminFeeAmount - oldUpfrontAdminFeeAmount) / payment * 100 : 0;
        }

        /// <summary>
        /// The upfront administration fee on the lump sums (and the existing value) on the brand's scale.
        /// </summary>
        public static decimal CalcUpfrontAdminFeeAmountForSingle(IProductCode productCode, string brandCode, Channel channel, decimal existingFundValue,
            bool applyAdminFeeDiscount, decimal adminFeeDiscount, bool isConsolidation, IEnumerable<CalcAgreementDetails> agreements)
        {
            decimal single = agreements.Where(a => !(a.InputParameters is ScheduledInvestmentInputParameters)).Sum(a => a.InputParameters.InvestmentAmount);
            return new GalaxyUpfrontAdminFee(FundGroups.All, existingFundValue, productCode, brandCode, applyAdminFeeDiscount, adminFeeDiscount, isConsolidation, agreements)
                .CalcUpfrontAdminFeeAmount(1, single, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// The upfront administration fee on the scale for the existing value, the lump sum after its charges and one
        /// recurring payment together.
        /// </summary>
        public static decimal CalcUpfrontAdminFeeAmountForScheduled(IProductCode productCode, string brandCode, Channel channel, decimal existingFundValue,
            bool applyAdminFeeDiscount, decimal adminFeeDiscount, bool isConsolidation, IEnumerable<CalcAgreementDetails> agreements, decimal nettInvestmentForSingle)
        {
            decimal recurring = agreements.Where(a => a.InputParameters is ScheduledInvestmentInputParameters).Sum(a => a.InputParameters.InvestmentAmount);
            return new GalaxyUpfrontAdminFee(FundGroups.All, existingFundValue, productCode, brandCode, applyAdminFeeDiscount, adminFeeDiscount, isConsolidation, agreements)
                .CalcUpfrontAdminFeeAmount(1, recurring, 0, nettInvestmentForSingle, 0, 0, 0);
        }

        public static decimal CalcUpfrontUnitTrustFeeAmount(decimal trustRatePercentage, decimal fundAllocationAmount, Territory territory)
        {
            return General.CalcFundUpfrontFeeAmount(fundAllocationAmount, CalcUpfrontUnitTrustFeePercentage(trustRatePercentage, territory));
        }

        /// <summary>
        /// The upfront unit trust fee on a premium after charges, over the selected funds of the group.
        /// </summary>
        public static decimal MaxCalcUpfrontUnitTrustFeeAmount(IProductCode productCode, FundGroups fundGroup, decimal premiumAfterCharges, Territory territory, IEnumerable<IFund> selectedFunds)
        {
            var groupFunds = new ApplicableFunds(new CalcAgreementDetails[0]);
            var funds = selectedFunds.Where(f => groupFunds.IsFundApplicable(f, fundGroup)).ToDictionary(f => f, f => f.FundSplit.Split ?? 0);
            return new UpfrontUnitTrustFee(productCode, fundGroup, funds).CalculateUpfrontUnitTrustAmount(premiumAfterCharges);
        }

        /// <summary>
        /// The annual administration fee as a percentage of the new and existing value.
        /// </summary>
        public static decimal CalcTrailAdminFeePercentage(decimal trailAdminFeeAmount, decimal payment, decimal existingFundValue)
        {
            return payment + existingFundValue > 0 ? trailAdminFeeAmount / (payment + existingFundValue) * 100 : 0;
        }

        /// <summary>
        /// The part of the trail allowed (the maximum, less its size discount) that the adviser does not take, which goes
        /// to the channel as a distribution fee.
        /// </summary>
        public static decimal CalcTrailChannelFeePercentage(decimal trailStandardRemunerationPerc, decimal maxTrailStandardRemunerationPerc, decimal payment,
            decimal existingFundValue, IProductCode productCode, string brandCode)
        {
            decimal allowed = CalcTotalTrailRemunerationPercentage(maxTrailStandardRemunerationPerc, 0, null, payment, existingFundValue, productCode, brandCode);
            return Math.Max(0, allowed - Math.Min(trailStandardRemunerationPerc, allowed));
        }

        /// <summary>
        /// The size bonus on the part of the money in Elite funds, as a percentage of that part.
        /// </summary>
        public static decimal CalcTrailSizeBonusForFundsPercentage(decimal nettInvestmentAvailableToFundsAmount, IEnumerable<IFund> funds, IProductCode productCode, string brandCode)
        {
            decimal eliteAmount = nettInvestmentAvailableToFundsAmount * funds.Where(f => f.ContractFundInfo.Elite).Sum(f => f.FundSplit.Split ?? 0) / 100;
            return eliteAmount > 0 ? CalcTrailSizeBonusAmount(eliteAmount, productCode, brandCode) / eliteAmount * 100 : 0;
        }

        /// <summary>
        /// The annual fee of a standard fund: its asset management, administration and trail fees.
        /// </summary>
        public static decimal CalcStdFundTotalAnnualFeePercentage(decimal assetManagementFeePercentage, decimal trailAdminFeePercentage, decimal trailRemunerationFeePercentage)
        {
            return assetManagementFeePercentage + trailAdminFeePercentage + trailRemunerationFeePercentage;
        }

        /// <summary>
        /// The annual fee of an Elite, Matador or All-In fund: its asset management fee and the group's administration and
        /// trail fees, with the adviser's Elite or All-In additional fee added and discount taken off, less the size and
        /// duration bonuses.
        /// </summary>
        public static decimal CalcNonStdFundTotalAnnualFeePercentage(IProductCode productCode, decimal assetManagementFeePercentage, decimal sizeBonus, decimal durationBonus,
            IEnumerable<IRemuneration> remunerations, bool isElite, bool isMatador, bool isAllInFee)
        {
            decimal fee = assetManagementFeePercentage + (isMatador
                ? CalculatorConstants.SOUTHCITY_OTHER_ADMIN_FEE_PERC + CalculatorConstants.SOUTHCITY_OTHER_REMUNERATION_FEE_PERC
                : CalculatorConstants.STANDARD_ADMIN_FEE_PERC + CalculatorConstants.STANDARD_REMUNERATION_FEE_PERC);
            string prefix = isElite ? "TrailRemunerationFee_ELITE_" : isAllInFee || isMatador ? "TrailRemunerationFee_ALL_IN_" : null;

            foreach (var remuneration in remunerations.Where(r => prefix != null && r.Code.Id.StartsWith(prefix)))
                fee += remuneration.Code.Id.EndsWith("Discount") ? -(remuneration.Percentage ?? 0) : remuneration.Percentage ?? 0;

            return fee - sizeBonus - durationBonus;
        }

        /// <summary>
        /// The share of the money kept in the cash management account to pay a year's administration and trail fees,
        /// on the standard funds (the others take their fees in their price).
        /// </summary>
        public static decimal CalcCashManagementAccountExpensePercentage(decimal trailAdminFeePercentage, IEnumerable<IRemuneration> remunerations, IEnumerable<IFund> funds,
            Channel channel, decimal payment, decimal existingFundValue, IProductCode productCode, string brandCode, decimal nettInvestmentAmount)
        {
            var standard = new ApplicableFunds(new CalcAgreementDetails[0]);
            decimal standardSplit = funds.Where(f => standard.IsFundApplicable(f, FundGroups.Standard)).Sum(f => f.FundSplit.Split ?? 0);
            return CashManagementAccountPercentage(trailAdminFeePercentage, remunerations, channel, payment, existingFundValue, productCode, brandCode) * standardSplit / 100;
        }

        /// <summary>
        /// As CalcCashManagementAccountExpensePercentage, for one fund and its allocation before the account.
        /// </summary>
        public static decimal CalcFundCashManagementAccountExpensePercentage(decimal trailAdminFeePercentage, IEnumerable<IRemuneration> remunerations, Channel channel,
            decimal payment, decimal existingFundValue, IProductCode productCode, string brandCode, IFund fund, decimal adjustedFundAllocBeforeCMA)
        {
            if (!new ApplicableFunds(new CalcAgreementDetails[0]).IsFundApplicable(fund, FundGroups.Standard))
                return 0;
            return CashManagementAccountPercentage(trailAdminFeePercentage, remunerations, channel, payment, existingFundValue, productCode, brandCode) * adjustedFundAllocBeforeCMA / 100;
        }

        private static decimal CashManagementAccountPercentage(decimal trailAdminFeePercentage, IEnumerable<IRemuneration> remunerations, Channel channel,
            decimal payment, decimal existingFundValue, IProductCode productCode, string brandCode)
        {
            var trail = remunerations.FirstOrDefault(r => r.Code.Id == "TrailRemunerationFee_STANDARD");
            return trailAdminFeePercentage + (trail == null ? 0
                : CalcTotalTrailRemunerationPercentage(trail.Percentage ?? 0, trail.MaximumPercent, channel, payment, existingFundValue, productCode, brandCode));
        }

        /// <summary>
        /// The bands of the administration and trail discount scales for transfers, rates with the territory's VAT.
        /// </summary>
        public static IList<Limit<decimal>> GetMaxTransfersTrailSummary(Territory territory, IEnumerable<CalcAgreementDetails> agreements, IProductCode productCode, string brandCode)
        {
            var limits = CalcDatabase.Instance.GetRateLimitsSummary(new[] { "TrailAdminFeeAmt", "TrailRemunerationDiscountPerc" }, productCode, brandCode);
            foreach (var limit in limits)
                limit.PercentageToApply = CalcUtilities.AddVATToValue(territory, limit.PercentageToApply);
            return limits;
        }

        /// <summary>
        /// The capital charge of the guarantees on all the funds (CapitalCharge).
        /// </summary>
        public static decimal CalcCapitalChargePercentage(IEnumerable<CalcAgreementDetails> agreements)
        {
            return new CapitalCharge(FundGroups.All, agreements).CapitalChargePercentage;
        }

        /// <summary>
        /// The investment management charge: the asset management fee of the funds, weighted by the money in each.
        /// </summary>
        public static decimal CalcIMCCharge(IEnumerable<CalcAgreementDetails> agreements)
        {
            return (decimal)new FundRates(agreements.ToList()).AssetManagementFee;
        }

        /// <summary>
        /// The plan's average annual administration charge over the years, as a percentage of its value (no growth).
        /// </summary>
        public static decimal CalcTELRIVIOAdminCharge(IEnumerable<CalcAgreementDetails> agreements, int years)
        {
            var months = Project(agreements, 0, EACExpenseTypes.None, years * 12, null, 0, null);
            double value = months.Sum(m => m.InvestmentPlusGrowth);
            return value > 0 ? (decimal)(months.Sum(m => m.DistributionFee + m.StopOrderFee) / value * 12 * 100) : 0;
        }

        #endregion

        #region Projections

        /// <summary>
        /// Projects the agreements month by month (numberOfMonths, one month when null) at the annual growth rate: each
        /// payment less its upfront charges is invested, grows, and pays the monthly charges. excludedExpense names the
        /// charges left out (None keeps all, All leaves all out), as the reduction in yield searches compare them.
        /// overrideInvestment replaces the amount of the lump sums; flexibleAUM is other value under management that
        /// counts towards the administration fee scale.
        /// </summary>
        public static IList<InvestmentAndFees> CalcExpensesAndNettInvestment(IEnumerable<CalcAgreementDetails> agreements, decimal annualGrowthRate,
            EACExpenseTypes excludedExpense, int? numberOfMonths, decimal? overrideInvestment, decimal flexibleAUM, bool solvingEAC)
        {
            return Project(agreements, annualGrowthRate, excludedExpense, numberOfMonths ?? 1, overrideInvestment, flexibleAUM, null);
        }

        /// <summary>
        /// The projection for the TELRIVIO brand: as CalcExpensesAndNettInvestment, with its overheads fee, refunded in
        /// the months the client's business clears a hurdle (annual premiums of ELDALIX_ANNUAL_REFUND_HURDLE, or value
        /// of ELDALIX_AUM_REFUND_HURDLE, counting the other products), and its financial planning fee
        /// (FPF_BACKEND_CHARGE, at most FPF_MAXIMUM a month). Refunds given in overheadRefundResult are used as they are.
        /// </summary>
        public static IList<InvestmentAndFees> CalcTELRIVIOExpensesAndNettInvestment(IEnumerable<CalcAgreementDetails> agreements, decimal annualGrowthRate,
            EACExpenseTypes excludedExpense, int numberOfMonths, decimal? overrideInvestment, decimal flexibleAUM, bool hasAnyRecurring, decimal regularAUM,
            decimal netLSOtherProducts, decimal netRecurringOtherProduct, IList<double> overheadRefundResult)
        {
            var productCode = agreements.First().InputParameters.ProductCode;
            double overheadsPerc = (double)CalcDatabase.Instance.GetRateForProduct(productCode, "OverheadsFee");
            double annualPremiums = !hasAnyRecurring ? 0 : (double)netRecurringOtherProduct * 12 + agreements.Select(a => a.InputParameters).OfType<ScheduledInvestmentInputParameters>()
                .Sum(p => (double)p.InvestmentAmount * (p.Frequency == null ? 0 : p.Frequency.Multiplier));

            return Project(agreements, annualGrowthRate, excludedExpense, numberOfMonths, overrideInvestment, flexibleAUM, (month, item, applies) =>
            {
                item.OverheadsFee = applies(EACExpenseTypes.OtherCharges) ? item.InvestmentPlusGrowth * overheadsPerc / 100 / 12 : 0;
                if (overheadRefundResult != null && overheadRefundResult.Count >= month)
                    item.OverheadsRefund = overheadRefundResult[month - 1];
                else if (annualPremiums >= CalculatorConstants.ELDALIX_ANNUAL_REFUND_HURDLE
                    || item.InvestmentPlusGrowth + (double)(regularAUM + netLSOtherProducts) >= CalculatorConstants.ELDALIX_AUM_REFUND_HURDLE)
                    item.OverheadsRefund = item.OverheadsFee;

                item.TrailFPF = applies(EACExpenseTypes.AdviceCharges)
                    ? Math.Min(item.InvestmentPlusGrowth * CalculatorConstants.FPF_BACKEND_CHARGE / 12, CalculatorConstants.FPF_MAXIMUM) : 0;

                return item.OverheadsFee - item.OverheadsRefund + item.TrailFPF;
            });
        }

        /// <summary>
        /// The monthly projection; extra adds a brand's own monthly charges to an item and returns their total.
        /// </summary>
        private static IList<InvestmentAndFees> Project(IEnumerable<CalcAgreementDetails> agreements, decimal annualGrowthRate, EACExpenseTypes excludedExpense,
            int numberOfMonths, decimal? overrideInvestment, decimal flexibleAUM, Func<int, InvestmentAndFees, Func<EACExpenseTypes, bool>, double> extra)
        {
            var list = agreements.ToList();
            var result = new List<InvestmentAndFees>();
            Func<EACExpenseTypes, bool> applies = type => excludedExpense != EACExpenseTypes.All && excludedExpense != type;

            DateTime start = list.Select(a => a.InputParameters.DateOfEntry ?? DateTime.Today).DefaultIfEmpty(DateTime.Today).Min();
            double monthlyGrowth = Math.Pow(1 + (double)annualGrowthRate / 100, 1.0 / 12) - 1;
            FundRates rates = new FundRates(list);
            double value = 0;
            double invested = 0;

            for (int month = 1; month <= numberOfMonths; month++)
            {
                var item = new InvestmentAndFees { Period = start.AddMonths(month - 1) };

                foreach (var agreement in list)
                {
                    var input = agreement.InputParameters;
                    double payment = (double)PaymentInMonth(input, MonthsBetween(start, input.DateOfEntry ?? start), month, overrideInvestment);
                    if (payment == 0)
                        continue;

                    var scheduled = input as ScheduledInvestmentInputParameters;
                    item.Payment += payment;
                    item.StopOrderFee += scheduled == null ? 0 : (double)CalcStopOrderLevyAmount((decimal)payment, scheduled.StopOrderLevy);
                    item.UpfrontCommission += payment * (double)input.UpfrontRemunerationPerc / 100;
                    item.UnitTrustFee += payment * (double)UnitTrustFeePercentage(input) / 100;
                }

                invested += item.Payment;
                item.GrossInvestment = invested;
                item.StopOrderFee = applies(EACExpenseTypes.AdminCharges) ? item.StopOrderFee : 0;
                item.UpfrontCommission = applies(EACExpenseTypes.AdviceCharges) ? item.UpfrontCommission : 0;
                item.UnitTrustFee = applies(EACExpenseTypes.OtherCharges) ? item.UnitTrustFee : 0;
                item.PaymentAfterCharges = item.Payment - item.StopOrderFee - item.UpfrontCommission;

                item.InvestmentBeforeCharges = value + item.PaymentAfterCharges - item.UnitTrustFee;
                item.InvestmentPlusGrowth = item.InvestmentBeforeCharges * (1 + monthlyGrowth);

                double fundValue = item.InvestmentPlusGrowth;
                if (applies(EACExpenseTypes.AMFCharges))
                {
                    item.AssetManagementFee = fundValue * rates.AssetManagementFee / 100 / 12;
                    item.TERandTCFee = fundValue * rates.TERandTC / 100 / 12;
                    item.RebateFee = fundValue * rates.Rebate / 100 / 12;
                }
                if (applies(EACExpenseTypes.AdviceCharges))
                    item.TrailCommission = (fundValue - item.AssetManagementFee) * rates.Trail / 100 / 12;
                if (applies(EACExpenseTypes.AdminCharges) && list.Count > 0 && fundValue > 0)
                    item.DistributionFee = (double)CalcTrailAdminFeeAmount((decimal)fundValue, flexibleAUM, list[0].InputParameters.ProductCode, list[0].InputParameters.BrandCode)
                                           * fundValue / (fundValue + (double)flexibleAUM) / 12;
                if (applies(EACExpenseTypes.OtherCharges))
                {
                    item.GuaranteeFee = fundValue * rates.Guarantee / 100 / 12;
                    item.OpenArchitectureFee = fundValue * rates.OpenArchitecture / 100 / 12;
                }

                double charges = item.AssetManagementFee + item.TERandTCFee - item.RebateFee + item.TrailCommission + item.DistributionFee
                                 + item.GuaranteeFee + item.OpenArchitectureFee;
                if (extra != null)
                    charges += extra(month, item, applies);

                item.NettInvestment = fundValue - charges;
                value = item.NettInvestment;
                result.Add(item);
            }

            return result;
        }

        private static int MonthsBetween(DateTime from, DateTime to)
        {
            return (to.Year - from.Year) * 12 + to.Month - from.Month;
        }

        /// <summary>
        /// A lump sum is paid in its first month; a recurring payment every Divider months from its first month, raised
        /// by the premium increase rate at each anniversary of the increase date (of the first payment when none).
        /// </summary>
        private static decimal PaymentInMonth(InvestmentInputParameters input, int firstMonth, int month, decimal? overrideInvestment)
        {
            int elapsed = month - 1 - firstMonth;
            var scheduled = input as ScheduledInvestmentInputParameters;

            if (scheduled == null)
                return elapsed == 0 ? overrideInvestment ?? input.InvestmentAmount : 0;

            int every = scheduled.Frequency == null || scheduled.Frequency.Divider == 0 ? 1 : scheduled.Frequency.Divider;
            if (elapsed < 0 || elapsed % every != 0)
                return 0;

            int increaseMonth = scheduled.APIDate.HasValue && input.DateOfEntry.HasValue ? MonthsBetween(input.DateOfEntry.Value, scheduled.APIDate.Value) : 12;
            int increases = elapsed < increaseMonth ? 0 : (elapsed - increaseMonth) / 12 + 1;

            return input.InvestmentAmount * (decimal)Math.Pow(1 + (double)scheduled.APIRate / 100, increases);
        }

        /// <summary>
        /// The upfront unit trust fee of an agreement's funds, weighted by their splits.
        /// </summary>
        private static decimal UnitTrustFeePercentage(InvestmentInputParameters input)
        {
            return input.Funds == null ? 0 : input.Funds.Sum(f => (f.FundSplit.Split ?? 0) / 100
                * CalcUpfrontUnitTrustFeePercentage(f.ContractFundInfo.TrustRate, input.ProductCode.Territory));
        }

        /// <summary>
        /// The annual fund charges of the agreements, each fund weighted by its split of its agreement's amount.
        /// </summary>
        private class FundRates
        {
            public readonly double AssetManagementFee, TERandTC, Rebate, Guarantee, OpenArchitecture, Trail;

            public FundRates(IList<CalcAgreementDetails> agreements)
            {
                double total = 0;
                foreach (var agreement in agreements)
                {
                    var input = agreement.InputParameters;
                    foreach (var fund in input.Funds ?? Enumerable.Empty<IFund>())
                    {
                        double weight = (double)(input.InvestmentAmount * (fund.FundSplit.Split ?? 0) / 100);
                        var core = fund.CoreFundInfo;
                        total += weight;
                        AssetManagementFee += weight * (double)core.AssetManagementFee;
                        TERandTC += weight * (double)(Math.Max(0, core.TotalExpenseRatio - core.AssetManagementFee) + core.TransactionCost);
                        Rebate += weight * (double)core.Rebate;
                        Guarantee += weight * (double)fund.ContractFundInfo.GuaranteeRate;
                        OpenArchitecture += weight * (double)fund.ContractFundInfo.OpenArchitectureFee;
                    }

                    var trail = (input.Remunerations ?? Enumerable.Empty<IRemuneration>()).FirstOrDefault(r => r.Code.Id == "TrailRemunerationFee_STANDARD");
                    if (trail != null)
                        Trail = (double)(trail.MaximumPercent > 0 ? Math.Min(trail.Percentage ?? 0, trail.MaximumPercent) : trail.Percentage ?? 0);
                }

                if (total > 0)
                {
                    AssetManagementFee /= total;
                    TERandTC /= total;
                    Rebate /= total;
                    Guarantee /= total;
                    OpenArchitecture /= total;
                }
            }
        }

        #endregion
    }
}
