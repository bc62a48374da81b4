/*
 * Supplies the conditions and loops that a report template uses to decide which sections to print
 * for a work item's single-payment and recurring-payment agreements. Each condition returns a list
 * that is empty to skip its section, or that holds the contexts the section is rendered against:
 * the incoming context, an agreement, a filtered fund or withdrawal list, or projection rows.
 * Fund-set checks rely on helpers such as GetFundsByType and CheckOnFundType, and hand on the
 * filtered list itself so that the child section can walk it. The CalcNoOf methods reset counters
 * and totals shared on the report instance, so that any per-fund work that follows starts from
 * zero.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Intermediary;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Yields the single-payment agreement as a typed child context only when that agreement
        /// exists and is not phased in directly; otherwise the list is empty and the section is
        /// skipped.
        /// </summary>
        public IList<ReportingContext> WhenPhasedIn(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            // The null test comes first so that the short-circuiting && never reads PhaseIn on a
            // missing agreement.
            if ((GalaxySinglePaymentAgreement != null) && (GalaxySinglePaymentAgreement.PhaseIn != Domain.Work.Agreements.Info.PhaseIns.Direct))
            {
                environment.Add(new TypedReportingContext<Agreement>(GalaxySinglePaymentAgreement, context));
            }

            return environment;
        }

        /// <summary>
        /// Paired with WithNoPreparerDiscount: for a given product exactly one of the two returns
        /// the context, so a template can use them as the two branches of an if/else on
        /// ApplyAdminFeeDiscounts.
        /// </summary>
        public IList<ReportingContext> WithPreparerDiscount(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            if (GalaxyProduct.ApplyAdminFeeDiscounts)
            {
                environment.Add(context);
            }
            return environment;
        }

        public IList<ReportingContext> WithNoPreparerDiscount(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            if (!GalaxyProduct.ApplyAdminFeeDiscounts)
            {
                environment.Add(context);
            }
            return environment;
        }

        /// <summary>
        /// Always returns an empty list, so as a section condition it renders nothing and is used
        /// for its resets. It needs GalaxySinglePaymentAgreement to be set, because it reads that
        /// agreement's fund count.
        /// </summary>
        public List<ReportingContext> InitialiseCalcNoOfAnySinglePremiumFunds()
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            // Stores the number of selected single-payment funds, clears the index of the current
            // fund, and clears the unit-trust fee total so that nothing carries over from an
            // earlier pass.
            NoOfSelectedFundsSP = GalaxySinglePaymentAgreement.Funds.Count;
            FocusedFundSP = 0;
            TotalUTFeeAmtSP = 0;
            return environment;
        }
        /// <summary>
        /// Recurring-payment counterpart of the method above, with the same empty result, and it
        /// needs GalaxyRecurringPaymentAgreement to be set.
        /// </summary>
        public List<ReportingContext> InitialiseCalcNoOfAnyRecurringPremiumFunds()
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            NoOfSelectedFundsRP = GalaxyRecurringPaymentAgreement.Funds.Count;
            FocusedFundRP = 0;
            TotalUTFeeAmtRP = 0;
            return environment;
        }

        /// <summary>
        /// Resets the single-payment fund counters and also zeroes the collective phase-in split
        /// amount. It always returns the empty list from the initialiser and assumes a
        /// single-payment agreement is present.
        /// </summary>
        public IList<ReportingContext> CalcNoOfPhasingFunds(ReportingContext context)
        {
            List<ReportingContext> environment = InitialiseCalcNoOfAnySinglePremiumFunds();
            CollectivePhaseInAmountSplit = 0;

            return environment;
        }

        /// <summary>
        /// Prepares the fund totals for one agreement only. The single-payment agreement wins when
        /// both are present, the recurring one is used only when there is no single-payment
        /// agreement, and null is returned when neither exists.
        /// </summary>
        public IList<ReportingContext> CalcNoOfFunds(ReportingContext context)
        {
            IList<ReportingContext> environment = null;

            if (GalaxySinglePaymentAgreement != null)
            {
                environment = InitialiseCalcNoOfAnySinglePremiumFunds();

                // The percentage is rounded to two decimals and then turned into a fraction, for
                // example 12.3456 becomes 12.35 and then 0.1235. The cash management amount and
                // the nett investment amount come from the same agreement.
                CashManagementAccountPercentageSinglePremium = Math.Round(GetCashManagementAccountPercentage(GalaxySinglePaymentAgreement, null, 0, false), 2) / 100;
                CashManagementAccountAmountSinglePremium = GetCashManagementAccountAmount(GalaxySinglePaymentAgreement);
                NettInvestmentAmountSP = GetNettInvestmentAmount(GalaxySinglePaymentAgreement);
                // Clears the collective fund split totals so that they start from zero for this
                // agreement.
                CollectiveFundSplitPercentageSinglePremium = 0;
                CollectiveFundSplitAmountSinglePremium = 0;
            }
            else if (GalaxyRecurringPaymentAgreement != null)
            {
                // Same preparation for a recurring-payment-only work item, written into the RP
                // fields instead of the SP fields.
                environment = InitialiseCalcNoOfAnyRecurringPremiumFunds();

                CashManagementAccountPercentageRecurringPremium = Math.Round(GetCashManagementAccountPercentage(GalaxyRecurringPaymentAgreement, null, 0, false), 2) / 100;
                CashManagementAccountAmountRecurringPremium = GetCashManagementAccountAmount(GalaxyRecurringPaymentAgreement);
                NettInvestmentAmountRP = GetNettInvestmentAmount(GalaxyRecurringPaymentAgreement);
                CollectiveFundSplitPercentageRecurringPremium = 0;
                CollectiveFundSplitAmountRecurringPremium = 0;

            }
            return environment;
        }

        /// <summary>
        /// Filters the single-payment agreement's funds to the Elite set. When any match, the
        /// returned context wraps that fund list, not the incoming agreement, so the child section
        /// iterates the Elite funds themselves.
        /// </summary>
        public IList<ReportingContext> WithEliteFunds_AllSP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.Elite, FundTypeCheck.AllFunds);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        public IList<ReportingContext> WithEliteFunds(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            // Both checks are evaluated before the test; a non-null agreement from CheckOnFundType
            // means at least one fund of that kind was found.
            bool standardFundsCheck = (CheckOnFundType(FundTypeCheck.StandardEliteFunds) != null);
            bool matadorFundsCheck = (CheckOnFundType(FundTypeCheck.MatadorEliteFunds) != null);

            if ((standardFundsCheck) || (matadorFundsCheck))
            {
                environment.Add(context);
            }

            return environment;
        }

        /// <summary>
        /// Passes the incoming context on only when standard Elite funds exist, ignoring the
        /// Matador variant.
        /// </summary>
        public IList<ReportingContext> WithStandardEliteFunds(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            bool standardFundsCheck = (CheckOnFundType(FundTypeCheck.StandardEliteFunds) != null);

            if (standardFundsCheck)
            {
                environment.Add(context);
            }
            return environment;
        }

        /// <summary>
        /// Matador Elite counterpart of WithStandardEliteFunds.
        /// </summary>
        public IList<ReportingContext> WithMatadorEliteFunds(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            bool matadorFundsCheck = (CheckOnFundType(FundTypeCheck.MatadorEliteFunds) != null);

            if (matadorFundsCheck)
            {
                environment.Add(context);
            }
            return environment;
        }

        /// <summary>
        /// Selects the Elite funds that carry annual fees. The helper gets only the fund set and
        /// the check, not an agreement, and the non-empty list becomes the child context.
        /// </summary>
        public IList<ReportingContext> WithEliteFunds_AnnualFees(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_AnnualFees(FundSet.Elite, FundTypeCheck.AnnualFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Same pattern as the annual-fee filter, but for Elite funds with performance fees.
        /// </summary>
        public IList<ReportingContext> WithEliteFunds_PerformanceFees(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_PerformanceFees(FundSet.Elite, FundTypeCheck.PerformanceFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// All-in-fee version of WithEliteFunds_AllSP, returning the single-payment agreement's
        /// all-in-fee funds as the child context.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds_AllSP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.AllInFee, FundTypeCheck.AllFunds);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Passes the incoming context on when either standard or Matador all-in-fee funds are
        /// present.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            bool standardFundsCheck = (CheckOnFundType(FundTypeCheck.StandardAllInFeeFunds) != null);
            bool matadorFundsCheck = (CheckOnFundType(FundTypeCheck.MatadorAllInFeeFunds) != null);

            if ((standardFundsCheck) || (matadorFundsCheck))
            {
                environment.Add(context);
            }

            return environment;
        }

        /// <summary>
        /// Returns the all-in-fee funds that carry annual fees as a list context, or an empty list
        /// when there are none.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds_AnnualFees(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_AnnualFees(FundSet.AllInFee, FundTypeCheck.AnnualFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Returns the all-in-fee funds that carry performance fees as a list context.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds_PerformanceFees(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_PerformanceFees(FundSet.AllInFee, FundTypeCheck.PerformanceFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }
            return environment;
        }

        /// <summary>
        /// Returns the Standard set from the single-payment agreement as a list context.
        /// </summary>
        public IList<ReportingContext> WithStandardFunds_AllSP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.Standard, FundTypeCheck.AllFunds);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Returns the Standard funds that carry annual fees as a list context.
        /// </summary>
        public IList<ReportingContext> WithStandardFunds_AnnualFees(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_AnnualFees(FundSet.Standard, FundTypeCheck.AnnualFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Returns the Standard funds that carry performance fees as a list context.
        /// </summary>
        public IList<ReportingContext> WithStandardFunds_PerformanceFees(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType_PerformanceFees(FundSet.Standard, FundTypeCheck.PerformanceFees);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }
            return environment;
        }

        /// <summary>
        /// Unlike the other AllSP filters, this one checks for a single-payment agreement first and
        /// returns an empty list when there is none.
        /// </summary>
        public IList<ReportingContext> WithFixedBonds_AllSP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            if (GalaxySinglePaymentAgreement != null)
            {

                TypedReportingContext<IList<Fund>> selectedFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.FixedBond, FundTypeCheck.AllFunds);

                if (selectedFundsCheck.Entity.Count > 0)
                {
                    environment.Add(selectedFundsCheck);
                }
            }

            return environment;
        }

        /// <summary>
        /// True when the single-payment agreement holds any all-in-fee, Standard or Elite fund.
        /// Fixed bond funds are not queried, so an agreement holding only fixed bonds yields an
        /// empty list.
        /// </summary>
        public IList<ReportingContext> WithNotOnlyFixedBonds_AllSP(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            if (GalaxySinglePaymentAgreement != null)
            {
                TypedReportingContext<IList<Fund>> selectedAllInFeeFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.AllInFee, FundTypeCheck.AllFunds);
                TypedReportingContext<IList<Fund>> selectedStandardFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.Standard, FundTypeCheck.AllFunds);
                TypedReportingContext<IList<Fund>> selectedEliteFundsCheck = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.Elite, FundTypeCheck.AllFunds);

                if ((selectedAllInFeeFundsCheck.Entity.Count > 0) || (selectedStandardFundsCheck.Entity.Count > 0) || (selectedEliteFundsCheck.Entity.Count > 0))
                {
                    // Adds exactly one context even when several sets match, taking the first
                    // non-empty one in the order all-in-fee, Standard, Elite. For example, with no
                    // all-in-fee funds, two Standard funds and one Elite fund, the Standard list
                    // is returned.
                    environment.Add(selectedAllInFeeFundsCheck.Entity.Count > 0 ? selectedAllInFeeFundsCheck : selectedStandardFundsCheck.Entity.Count > 0 ? selectedStandardFundsCheck : selectedEliteFundsCheck);
                }
            }

            return environment;
        }

        /// <summary>
        /// Tests the weighted-average fund detail collections held on the report, so the result
        /// reflects whatever has been gathered into them by the time this condition is evaluated.
        /// </summary>
        public IList<ReportingContext> WhenFundsWithTrailFees(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            if (_fundDetailsForWeightedAveragesSP.Count > 0 || _fundDetailsForWeightedAveragesRP.Count > 0)
            {
                environment.Add(context);
            }

            return environment;
        }

        /// <summary>
        /// Looks up smoothed-performance funds on both agreements. The section is shown when either
        /// list is non-empty, and is skipped only when both are null or empty.
        /// </summary>
        public IList<ReportingContext> WithSmoothedPerformanceFund(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            IList<Fund> spfundsSP = GetFundsByType(GalaxySinglePaymentAgreement, FundSet.SmoothedPerformance, FundTypeCheck.AllFunds).Entity;
            IList<Fund> spfundsRP = GetFundsByType(GalaxyRecurringPaymentAgreement, FundSet.SmoothedPerformance, FundTypeCheck.AllFunds).Entity;

            // The nested test means that an SP list with, say, one fund falls straight through to
            // the Add, while an empty SP list still lets a non-empty RP list through.
            if (spfundsSP == null || spfundsSP.Count == 0)
            {
                if (spfundsRP == null || spfundsRP.Count == 0)
                    return environment;
            }

            environment.Add(context);
            return environment;
        }

        /// <summary>
        /// Builds one child context per projected guarantee row, in the order the calculator
        /// returns them. Each row is parented to the incoming agreement context so that row fields
        /// can still reach the agreement.
        /// </summary>
        public IList<TypedReportingContext<ProjectionItem>> GuaranteeValuesList(TypedReportingContext<Agreement> context)
        {
            List<TypedReportingContext<ProjectionItem>> environment = new List<TypedReportingContext<ProjectionItem>>();

            // The projection is driven by the primary intermediary of the root work item, together
            // with the Galaxy contract and product.
            IList<ProjectionItem> guaranteeValues = CalcWrapper.ProjectGalaxySmoothFund(this.EntityRootContext.Entity.PrimaryIntermediary, GalaxyContract, GalaxyProduct);

            // A null projection is treated like an empty one, so the section renders no rows
            // instead of failing.
            if (guaranteeValues == null)
            {
                return environment;
            }

            foreach (ProjectionItem projectionItem in guaranteeValues)
            {
                TypedReportingContext<ProjectionItem> typedContext = new TypedReportingContext<ProjectionItem>(projectionItem, context);
                environment.Add(typedContext);
            }

            return environment;
        }

        /// <summary>
        /// Paired with WhenEnhancedFixedBondRate on the same flag: exactly one of the two passes
        /// the context through.
        /// </summary>
        public IList<ReportingContext> WhenNoEnhancedFixedBondRate(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            if (!_fixedBondSpecialRateForIntermediary)
            {
                environment.Add(context);
            }
            return environment;
        }

        public IList<ReportingContext> WhenEnhancedFixedBondRate(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            if (_fixedBondSpecialRateForIntermediary)
            {
                environment.Add(context);
            }
            return environment;
        }

        /// <summary>
        /// Converts the stored extra rate from a percentage into a fraction before formatting. For
        /// example, a rate of 1.5 becomes 0.015, which a percent format such as "P2" prints as 1.50
        /// % in the current culture's style. bondCodeExtraRate must already be set.
        /// </summary>
        public string BondYieldBonus(ReportingContext context, string formatStr)
        {
            return (bondCodeExtraRate.Rate / 100).ToString(formatStr);
        }

        /// <summary>
        /// Returns the code string of the same extra-rate record that BondYieldBonus formats.
        /// </summary>
        public string YieldBonusBondCode(ReportingContext context, string formatStr)
        {
            return bondCodeExtraRate.CodeString;
        }

        /// <summary>
        /// Returns the Elite fund withdrawals, not the funds, as the child context, so the section
        /// iterates withdrawal entries.
        /// </summary>
        public IList<ReportingContext> WithEliteFunds_Withdrawals(TypedReportingContext<WorkItem> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<FundWithdrawal>> selectedFundsCheck = GetFundsByType_Withdrawals(FundSet.Elite);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Returns the all-in-fee fund withdrawals as a list context, or an empty list when there
        /// are none.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds_Withdrawals(TypedReportingContext<WorkItem> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<FundWithdrawal>> selectedFundsCheck = GetFundsByType_Withdrawals(FundSet.AllInFee);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Returns the Standard fund withdrawals as a list context.
        /// </summary>
        public IList<ReportingContext> WithStandardFunds_Withdrawals(TypedReportingContext<WorkItem> context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();
            TypedReportingContext<IList<FundWithdrawal>> selectedFundsCheck = GetFundsByType_Withdrawals(FundSet.Standard);

            if (selectedFundsCheck.Entity.Count > 0)
            {
                environment.Add(selectedFundsCheck);
            }

            return environment;
        }

        /// <summary>
        /// Wraps the agreement that CheckOnFundType matched, parented to the incoming context, so
        /// the child section renders against whichever agreement holds the Elite or all-in-fee
        /// funds.
        /// </summary>
        public IList<ReportingContext> WithEliteOrAllInFeeFunds(ReportingContext context)
        {
            List<ReportingContext> environment = new List<ReportingContext>();

            Agreement selectedEliteOrAllInFundsCheck = CheckOnFundType(FundTypeCheck.EliteOrAllInFeeFunds);

            if (selectedEliteOrAllInFundsCheck != null)
            {
                environment.Add(new TypedReportingContext<Agreement>(selectedEliteOrAllInFundsCheck, context));
            }

            return environment;
        }
    }
}
