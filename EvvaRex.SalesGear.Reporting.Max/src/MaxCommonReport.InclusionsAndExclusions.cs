/*
 * These methods are condition checks for a report over work items. Each takes a reporting context
 * and returns a list that is empty when its condition fails and holds one context when it passes,
 * so a caller can show or skip the matching section by the list's count. Fund checks go through
 * CheckOnFundType, channel and Emerald checks read the primary intermediary's sales office, and
 * contract checks read MaxContract and the agreement fields. Some checks put CalcWrapper results
 * on a new context built from the incoming one: reduction-in-yield figures or a fund projection.
 * The last three methods return text for report fields.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Reporting.Max {
    public partial class MaxCommonReport : FrontOfficeReport<WorkItem> {

        #region Possible Inclusions

        #region Product Exception 1 - WhenGuaranteeRateGreaterThanZero
        /// <summary>
        /// Passes the incoming context through unchanged when CheckOnFundType reports the growth
        /// preserver type. It runs the same fund check as WhenGrowthPreserverFund, which also
        /// attaches a projection.
        /// </summary>
        public IList<ReportingContext> WhenGuaranteeRateGreaterThanZero(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool onFundType = CheckOnFundType(ReportFunctions.FundTypeCheck.GrowthPreserverFund);
            if (onFundType) {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion
        #region  Product Exception 2 - NAM Reduction in Yield
        public IList<ReportingContext> NamReductionInYield(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            //CalcReductionInYield
            ReductionInYieldResult calcHighRateResult = CalcWrapper.CalcReductionInYield(EntityRootContext.Entity.PrimaryIntermediary, MaxContract, MaxProduct, 10, false, false);
            ReductionInYieldResult calcLowRateResult = CalcWrapper.CalcReductionInYield(EntityRootContext.Entity.PrimaryIntermediary, MaxContract, MaxProduct, 4, false, false);

            // Both results go on a context built from the incoming one, under the keys HighRIY and
            // LowRIY; anything that reads them must use these exact keys.
            var riyContext = new ReportingContext(context);
            riyContext.Parameters.Add("HighRIY", calcHighRateResult);
            riyContext.Parameters.Add("LowRIY", calcLowRateResult);

            // There is no condition in this method, so the list always holds exactly one context.
            contexts.Add(riyContext);


            return contexts;
        }
        #endregion
        #region  All products - Reduction in Yield (no AUM)
        public IList<TypedReportingContext<ReductionInYieldResult>> ReductionInYield(ReportingContext context) {
            var contexts = new List<TypedReportingContext<ReductionInYieldResult>>();

            //CalcReductionInYield
            ReductionInYieldResult calcRateResult = CalcWrapper.CalcReductionInYield(EntityRootContext.Entity.PrimaryIntermediary, MaxContract, MaxProduct, 6, false, true);
            // IMCResult must be set before the next line adds it, or the sum would use whatever
            // value the calculator left there. Example: an RIY of 1.5 and an IMC charge of 0.25
            // give a stored RIY of 1.75.
            calcRateResult.IMCResult = CalcWrapper.CalcIMCCharge(MaxProduct);
            calcRateResult.RIY = calcRateResult.RIY + calcRateResult.IMCResult;

            // The result is wrapped in a typed context, so templates read it as a
            // ReductionInYieldResult rather than from a parameter key.
            contexts.Add(new TypedReportingContext<ReductionInYieldResult>(calcRateResult, context));
            return contexts;
        }
        #endregion

        #region  All products - Reduction in Yield (with AUM),
        public IList<TypedReportingContext<ReductionInYieldResult>> ReductionInYieldWithAUM(ReportingContext context) {
            var contexts = new List<TypedReportingContext<ReductionInYieldResult>>();

            // Same as ReductionInYield except that the fifth argument is true. The IMC charge is
            // then added to RIY the same way.
            ReductionInYieldResult calcRateResult = CalcWrapper.CalcReductionInYield(EntityRootContext.Entity.PrimaryIntermediary, MaxContract, MaxProduct, 6, true, true);
            calcRateResult.IMCResult = CalcWrapper.CalcIMCCharge(MaxProduct);

            calcRateResult.RIY = calcRateResult.RIY + calcRateResult.IMCResult;

            contexts.Add(new TypedReportingContext<ReductionInYieldResult>(calcRateResult, context));

            return contexts;
        }
        #endregion

        #region  Product Exception 9 - Flexible AUM
        public IList<ReportingContext> WhenFlexibleAUM(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            // Passes only when FlexibleAUM holds a value above zero and FlexibleAUMApplicable
            // compares equal to true. Example: an amount of 0 with the flag set adds nothing, and
            // 0.5 with the flag set adds the context.
            if (MaxContract.FlexibleAUM.HasValue && MaxContract.FlexibleAUMApplicable == true && MaxContract.FlexibleAUM.HasValue && MaxContract.FlexibleAUM > 0) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #region  Product Exception 10 - Flexible AUM
        public IList<ReportingContext> WhenNotFlexibleAUM(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            // Reads only the flag. A contract with the flag false passes even if a FlexibleAUM
            // amount is stored.
            if (MaxContract.FlexibleAUMApplicable == false) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #region  Product Exception 11 - MinAdmin waiver applied
        public IList<ReportingContext> WhenMinAdminApplied(ReportingContext context) {
            var contexts = new List<ReportingContext>();
            // Needs both no recurring payment agreement and a sum of exactly 20 for the two fees.
            // Example: 15 + 5 passes, while 15 + 6 or any contract with a recurring agreement
            // gives an empty list.
            if (MaxRecurringPaymentAgreement == null && (InvestmentInfoWithAUM.DistributionFee + InvestmentInfoWithAUM.OverheadsFee == 20)) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #endregion

        #region  Possible Exclusions

        #region  Once-off, Product Exception 5 - All Guaranteed funds

        /// <summary>
        /// Passes when any one of the eight fund types below is present.
        /// </summary>
        public IList<ReportingContext> WhenAnyFundWithGuarantee(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            // All eight checks run before the test, so CheckOnFundType is called eight times on
            // every call. StabilisedInvestmentFund is not among them, so a contract whose only
            // match is that type gives an empty list.
            bool absoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund);
            bool absoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund);
            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund_IPF);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund_IPF);
            bool securedMonetaryFund = CheckOnFundType(ReportFunctions.FundTypeCheck.SecuredMoneyMarketFund);
            bool smoothedPerformanceFund = CheckOnFundType(ReportFunctions.FundTypeCheck.SmoothedPerformanceFund);
            bool optimisedBalancedFund = CheckOnFundType(ReportFunctions.FundTypeCheck.OptimisedBalancedFundWithGuarantee);
            bool rollingGuaranteeFund = CheckOnFundType(ReportFunctions.FundTypeCheck.GrowthPreserverFund);


            if (absoluteSmoothedGrowthFund || absoluteStableGrowthFund || iPFAbsoluteSmoothedGrowthFund || iPFAbsoluteStableGrowthFund || securedMonetaryFund || smoothedPerformanceFund || optimisedBalancedFund || rollingGuaranteeFund) {
                contexts.Add(context);
            }

            return contexts;
        }

        #endregion

        #region  Product Exception 6 - Absolute Smoothed Growth Fund

        /// <summary>
        /// Smooth-only check on the non-IPF types, despite the iPF prefix on the local names. The
        /// _IPF variant below reads the _IPF members. Together with WhenAbsoluteStableGrowthFund
        /// and WhenAbsoluteStableGrowthAndAbsoluteSmoothGrowthFund, this splits the cases so at
        /// most one of the three passes: smooth only, stable only, or both. Neither present gives
        /// three empty lists.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteSmoothedGrowthFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund);

            // Example: smooth present and stable absent passes here. If both are present, this
            // fails and the combined check passes instead.
            if (iPFAbsoluteSmoothedGrowthFund && !iPFAbsoluteStableGrowthFund)
            {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion
        #region  Product Exception 8 - IPF Absolute Smoothed Growth Fund

        /// <summary>
        /// IPF counterpart of WhenAbsoluteSmoothedGrowthFund, with the same smooth-only rule
        /// applied to the _IPF fund types.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteSmoothedGrowthFund_IPF(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund_IPF);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund_IPF);


            if (iPFAbsoluteSmoothedGrowthFund && !iPFAbsoluteStableGrowthFund) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion
        #region  Product Exception 7 - Absolute Stable Growth Fund

        /// <summary>
        /// Stable-only check on the non-IPF types. It mirrors WhenAbsoluteSmoothedGrowthFund with
        /// the two flags swapped.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteStableGrowthFund(ReportingContext context) {

            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund);

            if (iPFAbsoluteStableGrowthFund && !iPFAbsoluteSmoothedGrowthFund) {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion
        #region  Product Exception 9 - IPF Absolute Stable Growth Fund

        /// <summary>
        /// IPF counterpart of WhenAbsoluteStableGrowthFund. It passes only when the IPF stable type
        /// is present and the IPF smooth type is absent.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteStableGrowthFund_IPF(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund_IPF);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund_IPF);

            if (iPFAbsoluteStableGrowthFund && !iPFAbsoluteSmoothedGrowthFund) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion
        #region  Product Exception 10 - Absolute Stable Growth Fund & Absolute Smoothed Growth Fund

        /// <summary>
        /// Passes only when both non-IPF types are present. This is the case the two single-fund
        /// checks above reject.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteStableGrowthAndAbsoluteSmoothGrowthFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund);

            // The nested ifs act as a single logical AND of the two flags.
            if (iPFAbsoluteStableGrowthFund) {
                if (iPFAbsoluteSmoothedGrowthFund) {
                    contexts.Add(context);
                }
            }
            return contexts;
        }
        #endregion
        #region  Product Exception 11 - IPF Absolute Stable Growth Fund & IPF Absolute Smoothed Growth Fund

        /// <summary>
        /// IPF counterpart of the combined check. It needs both _IPF types present.
        /// </summary>
        public IList<ReportingContext> WhenAbsoluteStableGrowthAndAbsoluteSmoothGrowthFund_IPF(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool iPFAbsoluteSmoothedGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund_IPF);
            bool iPFAbsoluteStableGrowthFund = CheckOnFundType(ReportFunctions.FundTypeCheck.AbsoluteStableGrowthPortfolioFund_IPF);

            if (iPFAbsoluteStableGrowthFund) {
                if (iPFAbsoluteSmoothedGrowthFund) {
                    contexts.Add(context);
                }
            }

            return contexts;
        }
        #endregion


        #region  Product Exception 12 - Secured Money Market Fund

        /// <summary>
        /// Plain presence check. The context is passed on without any attached data.
        /// </summary>
        public IList<ReportingContext> WhenSecuredMoneyMarketFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool securedMonetaryFund = CheckOnFundType(ReportFunctions.FundTypeCheck.SecuredMoneyMarketFund);

            if (securedMonetaryFund) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion
        #region  Product Exception 14 - Smoothed Performance Fund

        /// <summary>
        /// Attaches a smoothed fund projection when the fund is present, so the report can show
        /// projected figures beside the statement.
        /// </summary>
        public IList<ReportingContext> WhenSmoothedPerformanceFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool smoothedPerformanceFund = CheckOnFundType(ReportFunctions.FundTypeCheck.SmoothedPerformanceFund);

            if (smoothedPerformanceFund) {
                var contextWithFund = new ReportingContext(context);
                // The projection runs only inside this branch, so no calculation happens for
                // contracts without the fund. It reads the inputFlexibleAUM field of this class.
                contextWithFund.ContextObject = CalcWrapper.ProjectMaxSmoothFund(MaxProduct, inputFlexibleAUM);
                contexts.Add(contextWithFund);

            }
            return contexts;
        }
        #endregion
        #region  Product Exception 15 - Stabilised Investment Fund

        /// <summary>
        /// Unlike the neighbouring fund checks, this one attaches no projection and passes the
        /// context through unchanged.
        /// </summary>
        public IList<ReportingContext> WhenStabilisedInvestmentFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool stablisedInvestmentFund = CheckOnFundType(ReportFunctions.FundTypeCheck.StabilisedInvestmentFund);

            if (stablisedInvestmentFund) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion
        #region  Product Exception 16 - Optimised Balanced Fund with Guarantee

        public IList<ReportingContext> WhenOptimisedBalancedFundWithGuarantee(ReportingContext context) {

            var contexts = new List<ReportingContext>();

            bool optimisedBalancedFund = CheckOnFundType(ReportFunctions.FundTypeCheck.OptimisedBalancedFundWithGuarantee);

            if (optimisedBalancedFund) {
                var contextWithFund = new ReportingContext(context);
                // Projection for the balanced guarantee fund. It also uses inputFlexibleAUM, and
                // it sits on ContextObject of the new context rather than on the caller's.
                contextWithFund.ContextObject = CalcWrapper.ProjectBalancedGuaranteeFund(MaxProduct, inputFlexibleAUM);
                contexts.Add(contextWithFund);
            }
            return contexts;
        }
        #endregion
        #region  Product Exception 17 - Growth Preserver Fund

        /// <summary>
        /// Uses the same fund type as WhenGuaranteeRateGreaterThanZero, but attaches a rolling
        /// guarantee projection.
        /// </summary>
        public IList<ReportingContext> WhenGrowthPreserverFund(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            bool rollingGuaranteeFund = CheckOnFundType(ReportFunctions.FundTypeCheck.GrowthPreserverFund);

            if (rollingGuaranteeFund) {
                var contextWithFund = new ReportingContext(context);
                
                // This projection also takes repoRateSA, so that field must hold the rate to use
                // before this runs.
                contextWithFund.ContextObject = CalcWrapper.ProjectRollingGuaranteeFund(MaxProduct, repoRateSA, inputFlexibleAUM);
                contexts.Add(contextWithFund);
            }
            return contexts;
        }
        #endregion

        #endregion


        #region Possible Inclusions based on context
        /// <summary>
        ///  Handles the PWW statement for inclusion based on the Intermediary's Channel.
        /// </summary>
        #region Channel PFA DirectOrOMAct Or PWM

        public IList<ReportingContext> WhenChannelPFA_OMAct_PWM(ReportingContext context) {
            // With no primary intermediary the list stays empty, so the statement is left out
            // rather than shown by default.
            var contexts = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null) {
                // Accepts three channels: PFA, PFDirect and PWM. Any other channel gives an empty
                // list.
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA ||
                    EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect ||
                    EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM) {
                    contexts.Add(context);
                }
            }


            return contexts;
        }
        #endregion

        #region Channel PFAOrOMAct

        /// <summary>
        /// Narrower than WhenChannelPFA_OMAct_PWM: PFA or PFDirect only, so PWM gives an empty list
        /// here.
        /// </summary>
        public IList<ReportingContext> WhenChannelPFAOrOMAct(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null) {
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA || EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect) {
                    contexts.Add(context);
                }
            }

            return contexts;
        }
        #endregion

        #region Channel PWW - PWM

        public IList<ReportingContext> WhenChannelPWM(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            // The && stops before SalesOffice is read when there is no intermediary.
            if (EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion
        #region Channel PWW - Non OM Act
        /// <summary>
        /// Reads no channel: any context whose entity has a primary intermediary passes.
        /// </summary>
        public IList<ReportingContext> WhenChannelNotOMAct(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #region Channel PWW - OM Act

        /// <summary>
        /// Returns an empty list for every input, so whatever this check guards is never included.
        /// </summary>
        public IList<ReportingContext> WhenChannelOMAct(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            return contexts;
        }
        #endregion


        #region Intermediary is Emerald

        /// <summary>
        /// A missing intermediary gives an empty list here and in WhenNotEmerald. In that case
        /// neither the Emerald nor the non-Emerald section appears.
        /// </summary>
        public IList<ReportingContext> WhenEmerald(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald()) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #region Intermediary is not Emerald

        /// <summary>
        /// Passes only for an intermediary whose sales office reports false from IsEmerald().
        /// </summary>
        public IList<ReportingContext> WhenNotEmerald(ReportingContext context) {
            var contexts = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald() == false) {
                contexts.Add(context);
            }

            return contexts;
        }
        #endregion

        #region  

        /// <summary>
        /// The typed context is added to a list of the base type, so callers get it back as a plain
        /// ReportingContext.
        /// </summary>
        public IList<ReportingContext> WhenPremPlanChargeGreaterThanZero(TypedReportingContext<Agreement> context) {
            var contexts = new List<ReportingContext>();

            var CombinedPlanChargeAmount = GetPremiumPlanChargeAmount(context);

            // Greater-than-zero and equals-zero are split across this method and
            // WhenPremPlanChargeIsZero. A negative amount would match neither.
            if (CombinedPlanChargeAmount > 0) {
                contexts.Add(context);
            }

            return contexts;
        }


        /// <summary>
        /// Counterpart of WhenPremPlanChargeGreaterThanZero. It passes only when
        /// GetPremiumPlanChargeAmount returns exactly zero.
        /// </summary>
        public IList<ReportingContext> WhenPremPlanChargeIsZero(TypedReportingContext<Agreement> context) {
            var contexts = new List<ReportingContext>();

            var CombinedPlanChargeAmount = GetPremiumPlanChargeAmount(context);

            if (CombinedPlanChargeAmount == 0) {
                contexts.Add(context);
            }

            return contexts;
        }
        /// <summary>
        /// Same test as WhenPremPlanChargeGreaterThanZero, but the amount comes from
        /// GetRAPremiumPlanChargeAmount.
        /// </summary>
        public IList<ReportingContext> WhenRAPremPlanChargeGreaterThanZero(TypedReportingContext<Agreement> context) {
            var contexts = new List<ReportingContext>();
            var CombinedPlanChargeAmount = GetRAPremiumPlanChargeAmount(context);

            if (CombinedPlanChargeAmount > 0) {
                contexts.Add(context);
            }

            return contexts;
        }


        /// <summary>
        /// RA counterpart of WhenPremPlanChargeIsZero, with the same exact-zero test on the RA
        /// amount.
        /// </summary>
        public IList<ReportingContext> WhenRAPremPlanChargeIsZero(TypedReportingContext<Agreement> context) {
            var contexts = new List<ReportingContext>();
            var CombinedPlanChargeAmount = GetRAPremiumPlanChargeAmount(context);

            if (CombinedPlanChargeAmount == 0) {
                contexts.Add(context);
            }

            return contexts;
        }

        #endregion

        #endregion

        #region Additional FURs

        /// <summary>
        /// Picks the label text from isRATransfer: false gives the ContractingParty resource and
        /// any other value gives the Member resource. Both pass through ApplySpecialFormatting with
        /// formatStr, and the context is not read.
        /// </summary>
        public string MemberOrContractingParty(ReportingContext context, string formatStr) {

            if (isRATransfer == false)
                return CommonFunctions.ApplySpecialFormatting(formatStr, Common.ReportingResources.ContractingParty);
            else
                return CommonFunctions.ApplySpecialFormatting(formatStr, Common.ReportingResources.Member);
        }

        public string MemberName(ReportingContext context, string formatStr) {

            // With no contracting party role, an empty string is returned rather than a
            // placeholder.
            if (ContractingPartyRole != null) {
                // A Person gives its name ordered by first name, and formatStr is not applied.
                var p = ContractingPartyRole.Party as Person;
                if (p != null) {
                    return p.FullNameByFirstName;
                }
                else {
                    // Any party that is not a Person is read as an Institution and gives its
                    // FullName.
                    var i = ContractingPartyRole.Party as Institution;
                    return i.FullName;
                }

            }
            return string.Empty;
        }
        public string MemberDOB(ReportingContext context, string formatStr) {
            // Returns the Person's date of birth formatted with formatStr through the standard
            // DateTime.ToString(format). It gives an empty string when there is no role, when the
            // party is not a Person, or when the date is null.
            if (ContractingPartyRole != null) {
                var p = ContractingPartyRole.Party as Person;
                if (p != null) {
                    if (p.DateOfBirth != null)
                        return p.DateOfBirth.Value.ToString(formatStr);
                }
            }
            return string.Empty;
        }
        #endregion    
    }
}
