/*
 * Builds lists of reporting contexts for the Max product report, and the values behind its
 * investment illustration. Each list method walks MaxProduct's agreements or a list of funds,
 * keeps the entries that pass an agreement-type and product-type test, and wraps each one in a
 * typed context chained to the caller's context. Illustration runs the calculator twice and stores
 * the results, the age next birthday and, for one product code, annuity splits in the Parameters
 * of a single context. IllustrativeValues reads those same parameter keys back, so it must run on
 * a context that descends from Illustration's output. The private product and territory predicates
 * and the public CheckOnFundType answer yes/no questions about the contract, its intermediary and
 * its funds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using static EvvaRex.SalesGear.Reporting.Common.ReportFunctions;
using EvvaRex.SalesGear.Reporting.Core;
using Fund = EvvaRex.SalesGear.Domain.Work.Funds.Fund;
using Product = EvvaRex.SalesGear.Domain.Work.Products.Product;

namespace EvvaRex.SalesGear.Reporting.Max
{
    public partial class MaxCommonReport : FrontOfficeReport<WorkItem>
    {
        #region List functions

        /// <summary>
        /// Returns one context per included TransferAgreement on MaxProduct, in agreement order.
        /// The product-type predicates are not consulted, so transfers are listed for any product.
        /// When nothing matches, the result is an empty list rather than null.
        /// </summary>
        public IList<ReportingContext> ProductList_Transfer(ReportingContext context)
        {
            var list = new List<ReportingContext>();
            TypedReportingContext<Agreement> agrContext;
            foreach (Agreement agreement in MaxProduct.Agreements)
            {
                // Like the other lists, only included transfer agreements are listed.
                if (agreement is TransferAgreement && agreement.Included)
                {
                    agrContext = new TypedReportingContext<Agreement>(agreement, context);
                    list.Add(agrContext);
                }
            }
            return list;
        }

        /// <summary>
        /// Flexible single agreements
        /// </summary>
        /// <param name="context">Current context (should be an <typeparamref name="BaseReportingContext"/> object</param>
        /// <returns>List of <typeparamref name="BaseReportingContext"/> items</returns>
        public IList<ReportingContext> ProductList_FlexibleOnceOff(ReportingContext context)
        {
            // Keeps single agreements that are not transfers, and only when isFlexibleProduct
            // holds. A transfer agreement is left to ProductList_Transfer, so it does not appear
            // in both lists.
            var list = new List<ReportingContext>();
            TypedReportingContext<Agreement> agrContext;
            foreach (Agreement agreement in MaxProduct.Agreements)
            {
                if (agreement is SingleAgreement && !(agreement is TransferAgreement)) //Ugly, but only way to do this in Skye without changes to the libs
                {
                    // isFlexibleProduct is evaluated again for every matching agreement. Its
                    // answer does not depend on the agreement, so for a given product either every
                    // included single agreement passes or none does.
                    if (isFlexibleProduct() && agreement.Included)
                    {
                        agrContext = new TypedReportingContext<Agreement>(agreement, context);
                        list.Add(agrContext);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Flexible or select single agreements
        /// </summary>
        /// <param name="context">Current context (should be an <typeparamref name="BaseReportingContext"/> object</param>
        /// <returns>List of <typeparamref name="BaseReportingContext"/> items</returns>
        public IList<ReportingContext> ProductList_FlexibleOrSelectOnceOff(ReportingContext context)
        {
            // This is the same selection as ProductList_FlexibleOnceOff, but the product test is
            // widened to flexible or select products. Example: a product whose back-end code
            // contains SELECT but not FLEX gets its single agreements here and an empty list from
            // ProductList_FlexibleOnceOff.
            var list = new List<ReportingContext>();
            TypedReportingContext<Agreement> agrContext;
            foreach (Agreement agreement in MaxProduct.Agreements)
            {
                if (agreement is SingleAgreement && !(agreement is TransferAgreement)) //Ugly, but only way to do this in Skye without changes to the libs
                {
                    if (isFlexibleProduct() || isSelectProduct())
                    {
                        if (agreement.Included)
                        {
                            agrContext = new TypedReportingContext<Agreement>(agreement, context);
                            list.Add(agrContext);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Flexible recurring agreements
        /// </summary>
        /// <param name="context">Current context (should be an <typeparamref name="BaseReportingContext"/> object</param>
        /// <returns>List of <typeparamref name="BaseReportingContext"/> items</returns>
        public IList<ReportingContext> ProductList_FlexibleScheduled(ReportingContext context)
        {
            // Recurring agreements are listed only for flexible products. Unlike the
            // single-agreement lists, there is no transfer exclusion. The && chain stops at the
            // first false test, so isFlexibleProduct runs only for recurring agreements.
            var list = new List<ReportingContext>();
            TypedReportingContext<Agreement> agrContext;
            foreach (Agreement agreement in MaxProduct.Agreements)
            {
                if (agreement is RecurringAgreement && isFlexibleProduct() && agreement.Included)
                {
                    agrContext = new TypedReportingContext<Agreement>(agreement, context);
                    list.Add(agrContext);
                }
            }
            return list;
        }

        /// <summary>
        /// Flexible or select recurring agreements
        /// </summary>
        /// <param name="context">Current context (should be an <typeparamref name="BaseReportingContext"/> object</param>
        /// <returns>List of <typeparamref name="BaseReportingContext"/> items</returns>
        public IList<ReportingContext> ProductList_FlexibleOrSelectScheduled(ReportingContext context)
        {
            // This is the recurring counterpart of ProductList_FlexibleOrSelectOnceOff. It returns
            // the included recurring agreements of a flexible or select product, in agreement
            // order.
            var list = new List<ReportingContext>();
            TypedReportingContext<Agreement> agrContext;
            foreach (Agreement agreement in MaxProduct.Agreements)
            {
                if (agreement is RecurringAgreement)
                {
                    if (isFlexibleProduct() || isSelectProduct())
                    {
                        if (agreement.Included)
                        {
                            agrContext = new TypedReportingContext<Agreement>(agreement, context);
                            list.Add(agrContext);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Delegates to GetFundsByType with AllFunds for the agreement carried by context. The
        /// result is typed to Fund contexts, unlike the agreement lists above.
        /// </summary>
        public IList<TypedReportingContext<Fund>> FundList_All(TypedReportingContext<Agreement> context)
        {
            return GetFundsByType(context, FundTypeCheck.AllFunds);
        }

        /// <summary>
        /// Wraps each fund of the incoming list in order, without any filtering of its own. The
        /// list held by context.Entity decides which funds appear, and an empty list gives an empty
        /// result.
        /// </summary>
        public IList<ReportingContext> FundList_PerformanceFees(TypedReportingContext<IList<Fund>> context)
        {
            var list = new List<ReportingContext>();
            TypedReportingContext<Fund> typedContext;
            foreach (Fund fund in context.Entity)
            {
                typedContext = new TypedReportingContext<Fund>(fund, context);
                list.Add(typedContext);
            }
            return list;
        }

        #endregion

        #region Illustration

        /// <summary>
        /// Produces exactly one context that holds the illustration inputs for the whole product.
        /// The age is measured at the earliest entry date, for the first role of type LC.
        /// </summary>
        public IList<ReportingContext> Illustration(ReportingContext context)
        {
            var list = new List<ReportingContext>();
            // FirstOrDefault yields null when no role has type LC, and anb then falls back to 0
            // instead of reading a party.
            var primaryRole = MaxProduct.Roles.Where(role => role.Info.Type == RoleType.LC).FirstOrDefault();
            var startDate = DateTime.MaxValue;
            // Finds the earliest entry date among included agreements. A missing DateOfEntry
            // counts as DateTime.MaxValue, so it never wins. If every date is missing or no
            // agreement is included, startDate stays at DateTime.MaxValue. Example: of two
            // agreements entered a month apart, the earlier date is kept.
            foreach (Agreement agreement in MaxProduct.Agreements.Where(agr => agr.Included))
            {
                if ((agreement.DateOfEntry ?? DateTime.MaxValue) < startDate)
                    startDate = agreement.DateOfEntry ?? DateTime.MaxValue;
            }
            // The LC role's party is cast to Person, so that role must hold a Person. Age next
            // birthday is taken at startDate.
            var anb = primaryRole == null ? 0 : ((Person)primaryRole.Party).AgeNextBirthday(startDate);;
            // The calculator runs twice for the same intermediary and product, differing only in
            // the third argument, 10 and then 4. The two results are published as HighValues and
            // LowValues, which IllustrativeValues reads in blocks of 12 entries.
            IList<InvestmentAndFees> highValues = CalcWrapper.CalcIllustrativeValues(EntityRootContext.Entity.PrimaryIntermediary, MaxProduct, 10);
            IList<InvestmentAndFees> lowValues = CalcWrapper.CalcIllustrativeValues(EntityRootContext.Entity.PrimaryIntermediary, MaxProduct, 4);

            // A new context chained to the caller's context carries the results in its Parameters.
            // The key names HighValues, LowValues and ANB must match the ones IllustrativeValues
            // reads.
            var typedContext = new ReportingContext(context);
            typedContext.Parameters.Add("HighValues", highValues);
            typedContext.Parameters.Add("LowValues", lowValues);
            // Annuity splits are computed only for this one product code, from the same anb and
            // both value lists. Other products get no HighSplits or LowSplits parameters, so
            // consumers cannot assume those keys exist.
            if (MaxProduct.Info.ProductCode.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
            {
                AnnuitySplits highSplit = CalcWrapper.CalcAnnuitySplitsNamRA(anb, highValues);
                AnnuitySplits lowSplit = CalcWrapper.CalcAnnuitySplitsNamRA(anb, lowValues);
                typedContext.Parameters.Add("HighSplits", highSplit);
                typedContext.Parameters.Add("LowSplits", lowSplit);
            }
            typedContext.Parameters.Add("ANB", anb);
            list.Add(typedContext);
            return list;
        }


        /// <summary>
        /// Emits one context per illustrated year, using the HighValues, LowValues and ANB
        /// parameters that Illustration placed on the context or an ancestor of it.
        /// </summary>
        public IList<ReportingContext> IllustrativeValues(ReportingContext context)
        {
            var list = new List<ReportingContext>();
            var highValues = context.Parameters["HighValues"] as IList<InvestmentAndFees>;
            var lowValues = context.Parameters["LowValues"] as IList<InvestmentAndFees>;
            var anb = (int)context.Parameters["ANB"];
            // Entries are consumed in blocks of 12 per year and any remainder is dropped. Example:
            // 240 entries give years 1 to 20, and so do 250 entries.
            for (int i = 1; i <= highValues.Count / 12; i++)
            {
                // For every product except the two transfer RA codes, years after the fifth are
                // shown only at multiples of five. Example with 20 years: years 1 to 5, 10, 15 and
                // 20 give eight rows, while the two listed codes get all 20 rows.
                if (MaxProduct.Info.ProductCode.Id != "NAM_LIFE_SELECTINV_TRANSFER_RA" && MaxProduct.Info.ProductCode.Id != "SA_LIFE_FLEXINV_TRANSFER_RA")
                {                    
                    if (i > 5 && i % 5 != 0)
                        continue;
                }
                var typedContext = new ReportingContext(context);
                typedContext.Parameters.Add("Year", i);
                // ANB advances by one per year from the value computed at the start date, so year
                // 1 shows anb + 1.
                typedContext.Parameters.Add("ANB", anb + i);
                // Index i * 12 - 1 is the last entry of year i's block, so year 1 reads entry 11
                // and year 2 reads entry 23. The low list is read at the same index, so it needs
                // at least as many entries as the high list.
                typedContext.Parameters.Add("HighNettInvestment", highValues[i * 12 - 1].NettInvestment);
                typedContext.Parameters.Add("LowNettInvestment", lowValues[i * 12 - 1].NettInvestment);                
                list.Add(typedContext);
            }
            return list;
        }

        /// <summary>
        /// Wraps each ProjectionItem from context.ContextObject, in order. If the context object is
        /// null or is not an IList&lt;ProjectionItem&gt;, the as cast yields null and an empty list
        /// is returned.
        /// </summary>
        public IList<TypedReportingContext<ProjectionItem>> ProjectedValues(ReportingContext context)
        {
            var list = new List<TypedReportingContext<ProjectionItem>>();
            var illustration = context.ContextObject as IList<ProjectionItem>;
            if (illustration == null)
                return list;
            TypedReportingContext<ProjectionItem> typedContext;
            foreach (ProjectionItem item in illustration)
            {
                typedContext = new TypedReportingContext<ProjectionItem>(item, context);
                list.Add(typedContext);
            }
            return list;
        }

        #endregion

        #region Land locked functions

        /// <summary>
        /// True only when a primary intermediary exists and its sales office territory is South
        /// Africa. Without an intermediary the answer is false.
        /// </summary>
        private bool isSouthAfrica()
        {
            return EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica;
        }

        /// <summary>
        /// This is the Namibia counterpart of isSouthAfrica, with the same false result when there
        /// is no primary intermediary.
        /// </summary>
        private bool isNamibia()
        {
            return EntityRootContext.Entity.PrimaryIntermediary != null &&
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Territory == Territories.Namibia;
        }

        /// <summary>
        /// The loop over contract products only decides whether some product is included, because
        /// the code test reads MaxProduct's back-end code on every pass. Upper-casing makes the
        /// match case-insensitive. The result is true when at least one contract product is
        /// included and that code contains FOCUS, and false when no product is included.
        /// </summary>
        private bool isFocussedProduct()
        {
            bool matchFound = false;
            foreach (Product prod in MaxContract.Products)
            {
                if (prod.Included)
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FOCUS"))
                    {
                        matchFound = true;
                        break;
                    }
            }
            return matchFound;
        }

        /// <summary>
        /// Same shape as isFocussedProduct, with the substring FLEX. The product lists above rely
        /// on this to gate flexible-product agreements.
        /// </summary>
        private bool isFlexibleProduct()
        {
            bool matchFound = false;
            foreach (Product prod in MaxContract.Products)
            {
                if (prod.Included)
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("FLEX"))
                    {
                        matchFound = true;
                        break;
                    }
            }
            return matchFound;
        }

        /// <summary>
        /// Same test with COMMIT: true when some contract product is included and MaxProduct's
        /// upper-cased back-end code contains it.
        /// </summary>
        private bool isCommittedProduct()
        {
            bool matchFound = false;
            foreach (Product prod in MaxContract.Products)
            {
                if (prod.Included)
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("COMMIT"))
                    {
                        matchFound = true;
                        break;
                    }
            }
            return matchFound;
        }

        /// <summary>
        /// Same test with SELECT. The OrSelect list methods combine it with isFlexibleProduct.
        /// </summary>
        private bool isSelectProduct()
        {
            bool matchFound = false;
            foreach (Product prod in MaxContract.Products)
            {
                if (prod.Included)
                    if (MaxProduct.Info.ProductCode.BackEndCode.ToUpper().Contains("SELECT"))
                    {
                        matchFound = true;
                        break;
                    }
            }
            return matchFound;
        }

        /// <summary>
        /// Answers whether any fund on any included agreement of MaxProduct matches the requested
        /// category. Depending on the case, the match is on core fund codes, on marketing category
        /// or subcategory ids, or on a positive fee or rate. The first match jumps to ExitLoop,
        /// leaving both loops at once. With no included agreements, no funds, or a check value that
        /// has no case here, the result stays false.
        /// </summary>
        public bool CheckOnFundType(FundTypeCheck check)
        {
            bool checkStatus = false;
            foreach (Agreement agreement in MaxProduct.Agreements.Where(agr => agr.Included))
            {
                // The switch sits inside the fund loop, so check is tested again for each fund. A
                // break only leaves the switch and moves on to the next fund.
                foreach (Fund fund in agreement.Funds)
                {
                    switch (check)
                    {
                        case FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteSmoothGrowthPortfolio || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteSmoothGrowthPortfolio_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.AbsoluteStableGrowthPortfolioFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteStableGrowthPortfolio || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteStableGrowthPortfolio_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        // The IPF checks compare against a single code each, with no Namibian
                        // pair, unlike the smooth and stable checks above.
                        case FundTypeCheck.AbsoluteSmoothGrowthPortfolioFund_IPF:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteSmoothGrowthPortfolio_IPF)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.AbsoluteStableGrowthPortfolioFund_IPF:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_AbsoluteStableGrowthPortfolio_IPF)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.AnyUnitTrustFund:
                            // AnyUnitTrustFund matches the internal and the external unit trust
                            // categories. ExternalUnitTrustFund matches only the external one.
                            if (fund.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_InternalUnitTrusts || fund.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_ExternalUnitTrusts)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.CapitalDefenderIncomeFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_CapitalDefender)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.ExternalUnitTrustFund:
                            if (fund.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_ExternalUnitTrusts)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.FeederOrFundOfFunds:
                            // A fund matches when UnderlyingFOFFee is strictly above zero; a fee
                            // of exactly zero does not match.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0.0m)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.GrowthPreserverFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_GrowthPreserver || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_GrowthPreserver_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.GuaranteeFund:
                            // Any GuaranteeRate strictly above zero marks the fund as a guarantee
                            // fund; zero does not.
                            if (fund.Info.ContractGroupFundInfo.GuaranteeRate > 0.0m)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.LifeFund:
                            if (fund.Info.ContractGroupFundInfo.MarketingSubCategory.MarketingCategory.Id == c_LifeFunds)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.OptimisedBalancedFundWithGuarantee:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_OptimisedBalancedFundWithGuarantee || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_OptimisedBalancedFundWithGuarantee_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        // Matches three marketing subcategories or either of the two
                        // WealthDefender codes. c_MultiManagerWorld is also listed under
                        // SpecialisedFunds, so such a fund satisfies both checks.
                        case FundTypeCheck.OptiMultiWealthDefenderFunds:
                            if (fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_OptimisedFunds
                                || fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerFunds
                                || fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerWorld
                                || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderShort
                                || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderLong)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.PerformanceFees:
                            // A fund matches when its core fund carries any PerformanceData
                            // object; the contents of that object are not examined.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.SecuredMoneyMarketFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SecuredMoneyMarket || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SecuredMoneyMarket_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.SmoothedPerformanceFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SmoothedPerformance || fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_SmoothedPerformance_NAM)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.SpecialisedFunds:
                            if (fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_OptimisedWorldFunds
                                || fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_MultiManagerWorld
                                || fund.Info.ContractGroupFundInfo.MarketingSubCategory.Id == c_SpecialistFunds
                                )
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        case FundTypeCheck.StabilisedInvestmentFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_StabilisedInvestment)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                        // Only the short WealthDefender code counts here, while
                        // OptiMultiWealthDefenderFunds accepts both the short and the long code.
                        case FundTypeCheck.WealthDefenderFund:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode == c_WealthDefenderShort)
                            {
                                checkStatus = true;
                                goto ExitLoop;
                            }
                            break;
                    }
                }
            }
        // Reached either by running out of agreements and funds with checkStatus still false, or
        // by a goto from a case that matched.
        ExitLoop:
            return checkStatus;
        }

        #endregion
    }
}
