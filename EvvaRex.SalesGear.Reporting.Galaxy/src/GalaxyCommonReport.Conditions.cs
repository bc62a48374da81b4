/*
 * Condition checks for the report, each taking a ReportingContext and returning a list of
 * contexts: empty when the condition fails, holding the context (sometimes wrapped with a matching
 * Agreement) when it passes. The checks read shared report state: the single and recurring payment
 * agreements, GalaxyProduct and its withdrawals, GalaxyContract, and the primary intermediary of
 * the root entity. Fund-type checks rely on CheckOnFundType returning an agreement or null. Cash
 * management checks all go through GetCashManagementAccountPercentage. That method adds a
 * withdrawal-based income percentage only for the single payment agreement and hands the rest to
 * CalcWrapper.
 */
using System;
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
	public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
	{
        #region Conditions
        
		/// <summary>
		/// Passes the unwrapped context when CheckOnFundType finds a capital-charge agreement;
		/// WithoutCapitalCharge makes the same call and passes in exactly the opposite case, so the
		/// two never both pass.
		/// </summary>
		public IList<ReportingContext> WithCapitalCharge(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.CapitalCharge);
			if (availableAgreement != null)
			{
				contexts.Add(context);
				return contexts;
			}
            return contexts;
		}
		/// <summary>
		/// Passes only when no capital-charge agreement is found, the complement of
		/// WithCapitalCharge.
		/// </summary>
		public IList<ReportingContext> WithoutCapitalCharge(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.CapitalCharge);
            if (availableAgreement == null)
            {
                contexts.Add(context);
                return contexts;
            }
            return contexts;
		}
        
		/// <summary>
		/// The found agreement is wrapped in a TypedReportingContext, so whatever consumes the
		/// returned context can reach the matching agreement as well as the parent context.
		/// </summary>
		public IList<ReportingContext> WithPerformanceFees(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.PerformanceFees);
			if (availableAgreement != null)
			{
                contexts.Add(new TypedReportingContext<Agreement>(availableAgreement, context));
                return contexts;
			}
            return contexts;
		}
        /// <summary>
        /// Same shape as WithPerformanceFees, keyed on the feeder or fund-of-funds check.
        /// </summary>
        public IList<ReportingContext> WithFeederOrFundOfFunds(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement fund = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
			if (fund != null)
			{
                contexts.Add(new TypedReportingContext<Agreement>(fund, context));
                return contexts;
			}
            return contexts;
		}
        /// <summary>
        /// Passes only when the check returns null, so the TypedReportingContext it adds wraps a
        /// null agreement and should not be relied on to supply one.
        /// </summary>
        public IList<ReportingContext> WithoutFeederOrFundOfFunds(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement fund = CheckOnFundType(FundTypeCheck.FeederOrFundOfFunds);
			if (fund == null)
			{
                contexts.Add(new TypedReportingContext<Agreement>(fund, context));
                return contexts;
			}
            return contexts;
		}
        /// <summary>
        /// Wraps the matching agreement in a typed context; empty list when CheckOnFundType returns
        /// null.
        /// </summary>
        public IList<ReportingContext> WithAISFunds(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.AISFunds);
			if (availableAgreement != null)
			{
                contexts.Add(new TypedReportingContext<Agreement>(availableAgreement, context));
                return contexts;
			}
            return contexts;
		}
		public IList<ReportingContext> WithBonusFunds(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.BonusFunds);
            if (availableAgreement != null)
            {
                contexts.Add(new TypedReportingContext<Agreement>(availableAgreement, context));
                return contexts;
            }
            return contexts;
		}

        public IList<ReportingContext> WithGuaranteeFunds(ReportingContext context)
		{
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.GuaranteeFunds);
			if (availableAgreement != null)
			{
                contexts.Add(new TypedReportingContext<Agreement>(availableAgreement, context));
                return contexts;
			}
            return contexts;
		}
 
        /// <summary>
        /// Despite the "When" prefix, this follows the same pattern as the fund-type checks, keyed
        /// on the NotOnlyFixedBond check.
        /// </summary>
        public IList<ReportingContext> WhenNotOnlyFixedBond(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement availableAgreement = CheckOnFundType(FundTypeCheck.NotOnlyFixedBond);
            if (availableAgreement != null)
            {
                contexts.Add(new TypedReportingContext<Agreement>(availableAgreement, context));
                return contexts;
            }
            return contexts;
        }

        /// <summary>
        /// Passes as soon as any one of the following holds: the agreement's CMA percentage is
        /// positive, an included investment withdrawal has UseCMA set, or a primary intermediary
        /// exists and the recomputed percentage is positive. The early return means at most one
        /// context is added.
        /// </summary>
        public IList<ReportingContext> WithCashManagementAccount(ReportingContext context, Agreement agreement)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            decimal cmaPerc = GetCashManagementAccountPercentage(agreement, null, 0, false);
            if (cmaPerc > 0)
            {
                contexts.Add(context);
                return contexts;
            }
            // Reached only when the first percentage is zero or negative; an empty withdrawal list
            // falls straight through to the empty result.
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
			{
				// The is-test is false for a null element, so null entries and non-investment
				// withdrawals both take the else branch; excluded investment withdrawals do too.
				if (withdrawal is InvestmentWithdrawal
					&& withdrawal != null
					&& withdrawal.Included)
				{
					InvestmentWithdrawal investmentWithdrawal = (InvestmentWithdrawal)withdrawal;
                    if (investmentWithdrawal.UseCMA)
                    {
                        contexts.Add(context);
                        return contexts;
                    }
                    // The percentage is recomputed here only when an intermediary is present, with
                    // the same arguments as the first call.
                    if (EntityRootContext.Entity.PrimaryIntermediary != null)
                    {
                        cmaPerc = GetCashManagementAccountPercentage(agreement, null, 0, false);
                        if (cmaPerc > 0)
                        {
                            contexts.Add(context);
                            return contexts;
                        }
                    }
				}
                else
                {
                    // has the user entered an intermediary?
                    if (EntityRootContext.Entity.PrimaryIntermediary != null)
                    {
                        // Same intermediary-gated recomputation as the investment branch, for
                        // every withdrawal that is not an included investment withdrawal.
                        cmaPerc = GetCashManagementAccountPercentage(agreement, null, 0, false);
                        if (cmaPerc > 0)
                        {
                            contexts.Add(context);
                            return contexts;
                        }
                    }
                }
			}
			
            return contexts;
        }
        
        /// <summary>
        /// Unlike the other conditions this returns null, not an empty list, when there is no
        /// single payment agreement, so callers must handle a null result.
        /// </summary>
        public IList<ReportingContext> WithCashManagementAccountSingle(ReportingContext context)
        {
            if (GalaxySinglePaymentAgreement == null)
            {
                return null;
            }
            return WithCashManagementAccount(context, GalaxySinglePaymentAgreement);
        }
        /// <summary>
        /// Passes when either agreement yields a positive rounded CMA percentage; a missing
        /// agreement contributes zero.
        /// </summary>
        public IList<ReportingContext> WithCashManagementAccountGreaterThanZero(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            decimal singleSchemePerc = 0;
            decimal recurringSchemePerc = 0;

            if (GalaxySinglePaymentAgreement != null)
            {
                // Rounding to two decimals happens before the test, so tiny values are discarded:
                // 0.004 rounds to 0.00 and fails, while 0.25 becomes 0.0025 and passes. Dividing
                // by 100 does not change the sign.
                singleSchemePerc = Math.Round(GetCashManagementAccountPercentage(GalaxySinglePaymentAgreement, null, 0, false), 2) / 100;
            }
            
            if (GalaxyRecurringPaymentAgreement != null)
            {
                recurringSchemePerc = Math.Round(GetCashManagementAccountPercentage(GalaxyRecurringPaymentAgreement, null, 0, false), 2) / 100;
            }
            if (singleSchemePerc > 0
                || recurringSchemePerc > 0)
            {
                contexts.Add(context);
            }
            return contexts;
        }
        /// <summary>
        /// Combines the income percentage and the trail remuneration percentage with the product,
        /// contract, intermediary and the optional fund and allocation values, then delegates to
        /// CalcWrapper. The conditions above pass a null fund, zero allocation and forOneFund
        /// false.
        /// </summary>
        public decimal GetCashManagementAccountPercentage(
            Agreement agreement,
            Fund fund,
            decimal adjustedFundAllocBeforeCMA,
            bool forOneFund)
        {
            // Income from CMA withdrawals counts only for the single payment agreement; the
            // recurring agreement or any other agreement gets 0.
            decimal cmaIncomePerc = (agreement == GalaxySinglePaymentAgreement ? GetCashManagementAccountIncomePercentage() : 0);

            decimal trailRemunerationPerc = GetTrailRemunerationPercentage(agreement);

            decimal retVal = CalcWrapper.GetCashManagementAccountPerc(
                EntityRootContext.Entity.PrimaryIntermediary, 
                GalaxyContract, 
                GalaxyProduct, 
                agreement,
                cmaIncomePerc,
                trailRemunerationPerc,
                fund, 
                adjustedFundAllocBeforeCMA, 
                forOneFund,true,
                cmaDetailsApplicable);

            return retVal;
        }

        /// <summary>
        /// Returns the percentage of the first withdrawal that is an included investment withdrawal
        /// with UseCMA set, provided the product's source of money is not voluntary. It returns 0
        /// when none qualifies.
        /// </summary>
        private decimal GetCashManagementAccountIncomePercentage()
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal is InvestmentWithdrawal
                    && withdrawal != null
                    && GalaxyProduct.SourceOfMoney != SourceOfMonies.Voluntary
                    && withdrawal.Included
                    && withdrawal.UseCMA)
                {
                    InvestmentWithdrawal investmentWithdrawal = (InvestmentWithdrawal)withdrawal;
                    // For the Month1 top-up month the percentage is divided by the withdrawal
                    // frequency multiplier: a percentage of 6 with a multiplier of 12 gives 0.5.
                    // Otherwise the raw percentage is returned. A null percentage counts as 0 in
                    // both branches.
                    if(GalaxyProduct.CMATopUpMonth==CMATopUpMonths.Month1)
                         return (investmentWithdrawal.Percentage ?? 0) / Convert.ToDecimal(investmentWithdrawal.WithdrawalFrequency.Multiplier);
                    else
                        return investmentWithdrawal.Percentage ?? 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// The recurring agreement is inspected only inside the single-agreement check, so a
        /// recurring debit order alone never passes when there is no single payment agreement.
        /// </summary>
        public IList<ReportingContext> WhenAgreementWithDebitOrder(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            if (GalaxySinglePaymentAgreement != null)
            {
                bool isSingleSchemeDebitOrder = false;
                // The single payment agreement accepts both the regular and the once-off debit
                // order ids, while the recurring agreement below accepts only the regular one. A
                // null PaymentMethod would throw here.
                isSingleSchemeDebitOrder = GalaxySinglePaymentAgreement.PaymentMethod.Id == "DebitOrder" 
                                          || GalaxySinglePaymentAgreement.PaymentMethod.Id == "OnceOffDebitOrder";

                bool isRecurringSchemeDebitOrder = false;
                if (GalaxyRecurringPaymentAgreement != null)
                {
                    isRecurringSchemeDebitOrder = GalaxyRecurringPaymentAgreement.PaymentMethod.Id == "DebitOrder";
                }

                if (isSingleSchemeDebitOrder || isRecurringSchemeDebitOrder)
                {
                    contexts.Add(context);
                }
            }
            
            return contexts;
        }
        /// <summary>
        /// Narrower than WhenAgreementWithDebitOrder: only a once-off debit order on the single
        /// payment agreement passes.
        /// </summary>
        public IList<ReportingContext> WhenOnceOffDebitOrder(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            if (GalaxySinglePaymentAgreement != null)
            {
                bool singleSchemeDebitOrder = GalaxySinglePaymentAgreement.PaymentMethod.Id == "OnceOffDebitOrder";
                if (singleSchemeDebitOrder)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }
        public IList<ReportingContext> WhenInvestmentAmountAboveLimit(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            if (GalaxySinglePaymentAgreement != null)
            {
                decimal? invPerc = GalaxySinglePaymentAgreement.Payment;
                // The comparison is strict, so a payment of exactly 500000 fails. A null payment
                // also fails, because a lifted comparison with null is false.
                if (invPerc > 500000 && invPerc != null)
                {
                    contexts.Add(context);
                }
            }

            return contexts;
        }

        /// <summary>
        /// Exact complement of WithAdvisorFeeAdjustment: the same agreement, codes and percentage
        /// test are used, and this passes only when no remuneration matches.
        /// </summary>
        public IList<ReportingContext> WithoutAdvisorFeeAdjustment(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            int cntAAH = 0;
            // Prefers the single payment agreement and falls back to the recurring one; if both
            // are null, reading Remunerations throws.
            Agreement agreement = GalaxySinglePaymentAgreement != null ? (Agreement)GalaxySinglePaymentAgreement: (Agreement)GalaxyRecurringPaymentAgreement;
            foreach (Remuneration remuneration in agreement.Remunerations)
            {
                if (remuneration.Included)
                {
                    if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ALL_IN_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Discount)
                    {
                        // A null percentage fails the first comparison, so only strictly positive
                        // adjustments are counted.
                        if (remuneration.Percentage > 0 && remuneration.Percentage != null)
                        {
                            cntAAH = cntAAH + 1;
                        }
                    }
                }
            }
            // Any match at all suppresses the context; the count itself is used only for this zero
            // test.
            if (cntAAH == 0)
            {
                contexts.Add(context);
            }

            return contexts;
        }
        /// <summary>
        /// Passes on the first included remuneration with one of the listed additional or discount
        /// codes and a positive percentage; the break stops the scan after it adds the context
        /// once.
        /// </summary>
        public IList<ReportingContext> WithAdvisorFeeAdjustment(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement agreement = GalaxySinglePaymentAgreement != null ? (Agreement)GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;
            foreach (Remuneration remuneration in agreement.Remunerations)
            {
                if (remuneration.Included)
                {
                    if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ALL_IN_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Additional
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Discount)
                    {
                        if (remuneration.Percentage > 0 && remuneration.Percentage != null)
                        {
                            contexts.Add(context);
                            break;
                        }
                    }
                }
            }
            return contexts;
        }
        /// <summary>
        /// Checks only the two discount codes and applies no percentage test, so an included
        /// discount with a zero or null percentage still passes.
        /// </summary>
        public IList<ReportingContext> WithEliteAnnualAdviserFeeDiscount(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            Agreement agreement = GalaxySinglePaymentAgreement != null ? (Agreement)GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;
            foreach (Remuneration remuneration in agreement.Remunerations)
            {
                if (remuneration.Included)
                {
                    if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount
                        || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Discount)
                    {
                        contexts.Add(context);
                        break;
                    }
                }
            }
            return contexts;
        }

        /// <summary>
        /// Passes for either the PFA or the PFDirect channel; the intermediary must have a non-null
        /// SalesOffice or reading Channel throws.
        /// </summary>
        public IList<ReportingContext> WhenChannelPFA(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA)
            {
                contexts.Add(context);
            }
            if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect)
            {
                contexts.Add(context);
            }
            return contexts;
        }
        /// <summary>
        /// Returns an empty list regardless of input, so this condition never passes;
        /// WhenChannelGDS below behaves the same way.
        /// </summary>
        public IList<ReportingContext> WhenChannelNotGDSOrEmerald(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            return contexts;
        }
        public IList<ReportingContext> WhenChannelGDS(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            return contexts;
        }
        /// <summary>
        /// Passes when a primary intermediary exists and its SalesOffice reports IsEmerald; no
        /// intermediary means an empty result.
        /// </summary>
        public IList<ReportingContext> WhenEmerald(ReportingContext context)
        {
            List<ReportingContext> contexts = new List<ReportingContext>();
            if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
            {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion
	}
}
