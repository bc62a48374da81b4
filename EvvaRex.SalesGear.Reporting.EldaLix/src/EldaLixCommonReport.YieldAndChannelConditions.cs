/*
 * Supplies the report's condition and data-source methods for financial planning fees, reduction
 * in yield, flexible and regular AUM settings, sales channel and fund types. The When... condition
 * methods share one convention: they return a new list that holds the incoming context when the
 * condition holds and is empty otherwise, so callers treat a non-empty list as true. Most of them
 * ignore their argument and read shared report state instead: the root entity's primary
 * intermediary, TELRIVIOContract, TELRIVIOProduct and the _hasTaxFreeProduct, _hasFlexibleProduct
 * and _LispProductCount fields, which must already be set when they run. The reduction-in-yield
 * and fund methods instead return child contexts that wrap computed results or funds.
 */
namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    using System.Collections.Generic;
    using System.Linq;
    using EvvaRex.SalesGear.Calculators.RIY;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Remunerations;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Reporting.Common;
    using EvvaRex.SalesGear.Reporting.Core;

    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Holds for a RecurringAgreement with a remuneration whose code Id matches the financial
        /// planning fee code and whose fee is exactly zero. A null fee never matches, because a
        /// lifted comparison with null is false. Any other agreement type gives an empty list. The
        /// context is added once per matching remuneration, so two such remunerations give a
        /// two-entry list.
        /// </summary>
        public IList<ReportingContext> WhenFPFEqualsZero(TypedReportingContext<Agreement> context)
        {
            var ret = new List<ReportingContext>();

            if (context.Entity as RecurringAgreement != null && ((Agreement)context.Entity as RecurringAgreement).Remunerations.Count > 0)
            {
                foreach (Remuneration r in context.Entity.Remunerations)
                {
                    if (r.FinancialPlanningFee == 0 && r.FinancialPlanningFee != null
                        && (r.RemunerationAgreementInfo.Info.Code).Id == RemunerationCodes.FinancialPlanningFee.Id)
                    {
                        ret.Add(context);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same scan as WhenFPFEqualsZero, but the fee must be above zero and FPFPremiumOption must
        /// be exactly true. For example, a fee of 0.5 with the option true adds the context; with
        /// the option false or null, the remuneration counts for WhenFPFAppliesToFundValue instead.
        /// </summary>
        public IList<ReportingContext> WhenFPFAppliesToPremium(TypedReportingContext<Agreement> context)
        {
            var ret = new List<ReportingContext>();

            if (context.Entity as RecurringAgreement != null && ((Agreement)context.Entity as RecurringAgreement).Remunerations.Count > 0)
            {
                foreach (Remuneration r in context.Entity.Remunerations)
                {
                    if (r.FinancialPlanningFee > 0 && r.FinancialPlanningFee != null
                        && (r.RemunerationAgreementInfo.Info.Code).Id == RemunerationCodes.FinancialPlanningFee.Id
                        && r.FPFPremiumOption == true)
                    {
                        ret.Add(context);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counterpart of WhenFPFAppliesToPremium: a positive fee whose FPFPremiumOption is false
        /// or null. For any one positive-fee remuneration with the matching code, exactly one of
        /// the two methods adds the context. A zero fee matches neither of them and falls to
        /// WhenFPFEqualsZero.
        /// </summary>
        public IList<ReportingContext> WhenFPFAppliesToFundValue(TypedReportingContext<Agreement> context)
        {
            var ret = new List<ReportingContext>();

            if (context.Entity as RecurringAgreement != null && ((Agreement)context.Entity as RecurringAgreement).Remunerations.Count > 0)
            {
                foreach (Remuneration r in context.Entity.Remunerations)
                {
                    if (r.FinancialPlanningFee > 0 && r.FinancialPlanningFee != null
                        && (r.RemunerationAgreementInfo.Info.Code).Id == RemunerationCodes.FinancialPlanningFee.Id
                        && r.FPFPremiumOption != true)
                    {
                        ret.Add(context);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the single reduction-in-yield result for one investment product and returns it as
        /// a one-element list of child contexts. The calculation receives the root entity's primary
        /// intermediary, TELRIVIOContract, the product, the fixed argument 6 and the withAUM flag.
        /// The two public wrappers differ only in that flag.
        /// </summary>
        private IList<TypedReportingContext<ReductionInYieldResult>> CalcReductionInYield(TypedReportingContext<InvestmentProduct> context, bool withAUM)
        {
            List<TypedReportingContext<ReductionInYieldResult>> ret = new List<TypedReportingContext<ReductionInYieldResult>>();

            ReductionInYieldResult result;
            result = EvvaRex.SalesGear.Domain.Work.CalcWrapper.CalcReductionInYield(EntityRootContext.Entity.PrimaryIntermediary, TELRIVIOContract, context.Entity, 6, withAUM, true);
            // The IMC charge is stored on the result and then folded into the total, so RIY
            // already includes it afterwards. A calculated RIY of 1.2 with an IMC charge of 0.3
            // leaves RIY at 1.5 and IMCResult at 0.3. Adding the charge a second time would count
            // it twice.
            result.IMCResult = EvvaRex.SalesGear.Domain.Work.CalcWrapper.CalcIMCCharge(context.Entity);
            result.RIY += result.IMCResult;
            
            ret.Add(new TypedReportingContext<ReductionInYieldResult>(result, context));

            return ret;
        }

        public IList<TypedReportingContext<ReductionInYieldResult>> ReductionInYield(TypedReportingContext<InvestmentProduct> context)
        {
            return CalcReductionInYield(context, false);
        }
        /// <summary>
        /// Same calculation as ReductionInYield with withAUM set to true; each call recalculates
        /// from scratch and reuses no earlier result.
        /// </summary>
        public IList<TypedReportingContext<ReductionInYieldResult>> ReductionInYieldWithAUM(TypedReportingContext<InvestmentProduct> context)
        {
            return CalcReductionInYield(context, true);
        }

        /// <summary>
        /// Holds when the report spans several plans or when the contract has flexible AUM switched
        /// on. Because &amp;&amp; binds tighter than ||, the first test reads as (tax-free and
        /// flexible products both present) or _LispProductCount above 1. With a count of 2, the
        /// context is added whatever the contract says. Otherwise FlexibleAUM must be non-null and
        /// above zero, and FlexibleAUMApplicable must be exactly true.
        /// </summary>
        public IList<ReportingContext> WhenFlexibleAUM(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (_hasTaxFreeProduct && _hasFlexibleProduct || _LispProductCount > 1)
            {
                ret.Add(context);
            }
            else
            {
                if (TELRIVIOContract.FlexibleAUM != null && TELRIVIOContract.FlexibleAUMApplicable == true && TELRIVIOContract.FlexibleAUM > 0)
                {
                    ret.Add(context);
                }
            }

            return ret;
        }

        /// <summary>
        /// Exact complement of WhenFlexibleAUM: its two tests negate that method's two branches, so
        /// for any state exactly one of the pair returns the context. A null FlexibleAUM or a null
        /// FlexibleAUMApplicable counts as not flexible.
        /// </summary>
        public IList<ReportingContext> WhenNotFlexibleAUM(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (!(_hasTaxFreeProduct && _hasFlexibleProduct || _LispProductCount > 1))
            {
                if (TELRIVIOContract.FlexibleAUM == null || TELRIVIOContract.FlexibleAUMApplicable != true || TELRIVIOContract.FlexibleAUM <= 0)
                {
                    ret.Add(context);
                }
            }

            return ret;
        }

        /// <summary>
        /// Unlike WhenFlexibleAUM, this ignores the multi-plan fields and looks only at the
        /// contract. Flexible AUM must be on (non-null, applicable exactly true, above zero), and
        /// RegularAUMApplicable must be exactly true.
        /// </summary>
        public IList<ReportingContext> WhenFlexibleAndRegularAUM(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (TELRIVIOContract.FlexibleAUM != null && TELRIVIOContract.FlexibleAUMApplicable == true && TELRIVIOContract.FlexibleAUM > 0
                && TELRIVIOContract.RegularAUMApplicable == true)
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// Splits the same flexible-AUM case on RegularAUMApplicable not being true, null included.
        /// With flexible AUM on, exactly one of this method and WhenFlexibleAndRegularAUM holds;
        /// with it off, neither does.
        /// </summary>
        public IList<ReportingContext> WhenFlexibleAUMOnly(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (TELRIVIOContract.FlexibleAUM != null && TELRIVIOContract.FlexibleAUMApplicable == true && TELRIVIOContract.FlexibleAUM > 0
                && TELRIVIOContract.RegularAUMApplicable != true)
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// Uses the same multi-plan test as the first branch of WhenFlexibleAUM, so whenever this
        /// holds, WhenFlexibleAUM holds too.
        /// </summary>
        public IList<ReportingContext> WhenMoreThanOnePlan(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (_hasTaxFreeProduct && _hasFlexibleProduct || _LispProductCount > 1)
            {
                ret.Add(context); 
            }

            return ret;                      
        }

        /// <summary>
        /// Matches the PFA and PWM channels only, reading the channel from the root entity's
        /// primary intermediary rather than from the argument. A missing intermediary gives an
        /// empty list. When an intermediary is present, its SalesOffice must be set, because it is
        /// read directly.
        /// </summary>
        public IList<ReportingContext> WhenChannelPFA_OMAct_PWM(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA || EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM)
                {
                    ret.Add(context);
                }
            }

            return ret;
        }

        /// <summary>
        /// Compares only against Channels.PFA, so a PWM intermediary matches
        /// WhenChannelPFA_OMAct_PWM and WhenChannelPWM but not this method.
        /// </summary>
        public IList<ReportingContext> WhenChannelPFAOrOMAct(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA)
                {
                    ret.Add(context);
                }
            }

            return ret;
        }

        /// <summary>
        /// Holds only for the PWM channel; together with WhenChannelPFAOrOMAct it covers exactly
        /// the cases of WhenChannelPFA_OMAct_PWM.
        /// </summary>
        public IList<ReportingContext> WhenChannelPWM(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {                
                if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM)
                {
                    ret.Add(context);
                }
            }

            return ret;
        }

        /// <summary>
        /// Holds whenever the root entity has a primary intermediary, whatever its channel; no
        /// sales office is read.
        /// </summary>
        public IList<ReportingContext> WhenChannelNotOMAct(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {  
                ret.Add(context);                
            }
            return ret;
        }

        public IList<ReportingContext> WhenChannelOMAct(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            return ret;
        }

        /// <summary>
        /// Leaves the test to the sales office's IsEmerald. WhenNotEmerald negates only that call,
        /// so with no primary intermediary neither method adds the context.
        /// </summary>
        public IList<ReportingContext> WhenEmerald(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
            {
                ret.Add(context);
            }

            return ret;
        }

        public IList<ReportingContext> WhenNotEmerald(ReportingContext context)
        {
            var ret = new List<ReportingContext>();

            if (EntityRootContext.Entity.PrimaryIntermediary != null && !EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
            {
                ret.Add(context);
            }

            return ret;
        }

        /// <summary>
        /// False when there is no primary intermediary; otherwise compares the sales office's
        /// territory with Territories.SouthAfrica.
        /// </summary>
        private bool isSouthAfrica()
        {
            return EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica;
        }

        /// <summary>
        /// Reports whether any fund of any included agreement on TELRIVIOProduct meets the chosen
        /// check; agreements whose Included is false are skipped by the Where filter. The switch
        /// runs per fund and returns true at the first match, which ends both loops. ret is never
        /// changed, so false means no fund matched, there is no included agreement, or the check
        /// has no case here, as with All.
        /// </summary>
        public bool CheckOnFundType(ReportFunctions.FundTypeCheck check)
        {
            bool ret = false;
            foreach (Agreement a in TELRIVIOProduct.Agreements.Where(agr => agr.Included))
            {
                foreach (Fund f in a.Funds)
                {
                    switch (check)
                    {
                        // The ILBDCode cases compare the core fund's code with one named constant.
                        // The MarketingCategory cases compare the category Id reached through the
                        // marketing sub-category. The MarketingSubCategory case compares the
                        // sub-category's own Id.
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMC09401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteSmoothGrowthPortfolio)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMP01401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteStableGrowthPortfolio)
                            {
                                return true;
                            }
                            break;
                        // Matches when the category Id equals either c_InternalUnitTrusts or
                        // c_ExternalUnitTrusts; MarketingCategory_15 below accepts only the
                        // second.
                        case ReportFunctions.FundTypeCheck.MarketingCategory_10and15:
                            if (f.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_InternalUnitTrusts ||
                                f.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_ExternalUnitTrusts)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMP05401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_CapitalDefender)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.MarketingCategory_15:
                            if (f.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_ExternalUnitTrusts)
                            {
                                return true;
                            }
                            break;
                        // A value test rather than a code match: any core fund with an
                        // UnderlyingFOFFee above zero qualifies.
                        case ReportFunctions.FundTypeCheck.UnderlyingFOFFee:
                            if (f.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMP03401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_GrowthPreserver)
                            {
                                return true;
                            }
                            break;
                        // GuaranteeRate is read from ContractGroupFundInfo itself rather than from
                        // the core fund; any rate above zero qualifies.
                        case ReportFunctions.FundTypeCheck.GuaranteeRate:
                            if (f.Info.ContractGroupFundInfo.GuaranteeRate > 0)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.MarketingCategory_6:
                            if (f.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_LifeFunds)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMP04401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_OptimisedBalancedFundWithGuarantee)
                            {
                                return true;
                            }
                            break;
                        // Mixes two kinds of test: three sub-category Ids or two core-fund ILBD
                        // codes. c_WealthDefenderShort also drives the ILBDCode_OMC12401 case, so
                        // a fund with that code satisfies both checks.
                        case ReportFunctions.FundTypeCheck.MarketingSubCategory_20_21_30_WDS_WDL:
                            if (f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_OptimisedFunds ||
                                f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerFunds ||
                                f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerWorld ||
                                f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderShort ||
                                f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderLong)
                            {
                                return true;
                            }
                            break;
                        // Matches any core fund that carries performance data at all, whatever
                        // that data contains.
                        case ReportFunctions.FundTypeCheck.PerformanceData:
                            if (f.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMC03401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SecuredMoneyMarket)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMF09401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SmoothedPerformance)
                            {
                                return true;
                            }
                            break;
                        // Compares marketing sub-category Ids, not category Ids.
                        // c_MultiManagerWorld is shared with the
                        // MarketingSubCategory_20_21_30_WDS_WDL case, so such a fund satisfies
                        // both.
                        case ReportFunctions.FundTypeCheck.MarketingCategory_21_30:
                            if (f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_OptimisedWorldFunds ||
                                f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerWorld ||
                                f.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_SpecialistFunds)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMC10401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_StabilisedInvestment)
                            {
                                return true;
                            }
                            break;
                        case ReportFunctions.FundTypeCheck.ILBDCode_OMC12401:
                            if (f.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderShort)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Wraps each fund of the given agreement in a child context of the incoming one, keeping
        /// the funds' order. Only FundTypeCheck.All has a case, so every other check returns an
        /// empty list even when the agreement has funds. The check is tested again for each fund,
        /// but the outcome is the same for all of them.
        /// </summary>
        public IList<TypedReportingContext<Fund>> GetFundsByType(TypedReportingContext<Agreement> context, ReportFunctions.FundTypeCheck check)
        {
            List<TypedReportingContext<Fund>> ret = new List<TypedReportingContext<Fund>>();
            foreach (Fund f in context.Entity.Funds)
            {
                switch (check)
                {
                    case ReportFunctions.FundTypeCheck.All:
                        var redirectedFund = new TypedReportingContext<Fund>(f, context);
                        ret.Add(redirectedFund);
                        break;
                }
            }
            return ret;
        }
    }
}
