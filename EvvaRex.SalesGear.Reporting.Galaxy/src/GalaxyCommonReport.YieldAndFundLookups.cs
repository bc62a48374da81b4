/*
 * Supplies the text for report placeholders on the Galaxy front-office report. Each public lookup
 * takes a reporting context and a format string and returns a string built from the class's shared
 * product, contract, agreement and reduction-in-yield results. Percentage figures held as whole
 * numbers are divided by 100 before being formatted with the caller's format string. The fund
 * lookups filter funds by FundSet rules on the Elite, Matador and ExclusiveAllIn flags and the
 * guaranteed type. They pass each match to DetermineFundListContent, which uses a per-call list of
 * core fund ids to keep fee tables to one row per core fund.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Picks an indefinite-article resource from the channel of the primary intermediary's
        /// sales office on EntityRootContext. The result is placed before the intermediary wording.
        /// </summary>
        public string IntermediaryPrefix(ReportingContext context, string formatStr)
        {
            // Channel ids are plain integers, so each case casts a SalesChannel member to int for
            // the comparison.
            switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                // Of the five listed channels, only CallCentreInquirer maps to the "a" resource;
                // the other four map to "an".
                case (int)SalesChannel.InquirerDirect:
                    return ReportingResources.IndefinateArticle_an;
                case (int)SalesChannel.CallCentreInquirer:
                    return ReportingResources.IndefinateArticle_a;
                case (int)SalesChannel.ScannerDirect:
                    return ReportingResources.IndefinateArticle_an;
                case (int)SalesChannel.ScannerBPO:
                    return ReportingResources.IndefinateArticle_an;
                case (int)SalesChannel.CallCentreScanner:
                    return ReportingResources.IndefinateArticle_an;
                // Any channel not listed yields an empty string, so the prefix is simply left out
                // of the text.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the frequency noun of the first included investment withdrawal whose frequency
        /// is monthly, quarterly, half-yearly or yearly.
        /// </summary>
        public string WithdrawalFrequency(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                // The type test is false for a null element, so only non-null, included investment
                // withdrawals get past this check.
                if (withdrawal is InvestmentWithdrawal && withdrawal != null && withdrawal.Included)
                {
                    // The type test above means this cast always yields a non-null reference.
                    var investmentWithdrawal = withdrawal as InvestmentWithdrawal;

                    // The switch has no default, so a withdrawal with some other frequency is
                    // passed over and the loop moves on to the next withdrawal.
                    switch (investmentWithdrawal.WithdrawalFrequency.Id)
                    {
                        case Frequencies.id_Monthly:
                            return ReportingResources.Month;

                        case Frequencies.id_Quarterly:
                            return ReportingResources.Quarter;

                        case Frequencies.id_HalfYearly:
                            return ReportingResources.HalfYearly;

                        case Frequencies.id_Yearly:
                            return ReportingResources.Yearly;

                    }
                }
            }

            // Reached when the product has no withdrawals, none are included investment
            // withdrawals, or none has one of the four frequencies.
            return string.Empty;
        }

        /// <summary>
        /// Returns a "per period" phrase once any included investment withdrawal exists. The phrase
        /// is chosen from the class member InvestmentWithdrawalFrequency, not from the withdrawal
        /// found by the loop.
        /// </summary>
        public string PerWithdrawalFrequency(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if (withdrawal is InvestmentWithdrawal && withdrawal != null && withdrawal.Included)
                {
                    // Because every branch returns, only the first included investment withdrawal
                    // is ever reached by this switch.
                    switch (InvestmentWithdrawalFrequency.Id)
                    {
                        case Frequencies.id_Monthly:
                            return ReportingResources.perMonth;

                        case Frequencies.id_Quarterly:
                            return ReportingResources.perQuarter;

                        case Frequencies.id_HalfYearly:
                            return ReportingResources.perHalfYear;

                        case Frequencies.id_Yearly:
                            return ReportingResources.perYear;

                        // Any other frequency id falls back to the per-year phrase, unlike
                        // WithdrawalFrequency, which keeps searching instead.
                        default:
                            return ReportingResources.perYear;
                    }
                }
            }

            // Empty only when the product has no included investment withdrawal.
            return string.Empty;
        }

        /// <summary>
        /// Chooses between the investment-funds and standard-funds labels by the product code.
        /// </summary>
        public string FundTypeDesc(ReportingContext context, string formatStr)
        {
            string fundTypeName = "";
            // This is an exact, case-sensitive string comparison. Every other product code,
            // including a slightly different spelling, gets the standard-funds label.
            if (GalaxyProduct.Info.ProductCode.Id == "SA_LISP_ISP01_ANNUITY")
            {
                fundTypeName = ReportingResources.InvestmentFunds;
            }
            else
            {
                fundTypeName = ReportingResources.StandardFunds;
            }
            
            return fundTypeName.ToString();
        }

        /// <summary>
        /// Divides the stored low projection rate by 100 and formats the result with formatStr.
        /// HighProjRate does the same for the high rate.
        /// </summary>
        public string LowProjRate(ReportingContext context, string formatStr)
        {
            decimal projectionRateToFormat = (GalaxyContract.Info.LowProjectionRate / 100);
            return projectionRateToFormat.ToString(formatStr);
        }

        public string HighProjRate(ReportingContext context, string formatStr)
        {
            decimal projectionRateToFormat = (GalaxyContract.Info.HighProjectionRate / 100);
            return projectionRateToFormat.ToString(formatStr);

        }

        /// <summary>
        /// Formats the total reduction in yield from the low-rate result. A null total becomes 0.
        /// </summary>
        public string LowRIY(ReportingContext context, string formatStr)
        {
            decimal retStrVal = LowRIYResult.TotalReturnInYield ?? 0;

            // Only positive figures are divided. For example, 1.25 becomes 0.0125, which a "P2"
            // format shows as 1.25 %. Zero stays 0, and a negative figure would be formatted
            // without the division.
            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// For the high rate, this uses the total that excludes the safety fee.
        /// HighRIYIncludingSafetyFee uses the plain total instead.
        /// </summary>
        public string HighRIY(ReportingContext context, string formatStr)
        {
            decimal retStrVal = (HighRIYResult.TotalReturnInYieldExcludingSafetyFee ?? 0);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Same conversion as HighRIY, but on the high result's total including the safety fee.
        /// </summary>
        public string HighRIYIncludingSafetyFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = HighRIYResult.TotalReturnInYield ?? 0;

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Reads the administration fee's share of the low-rate reduction in yield from its
        /// per-expense list.
        /// </summary>
        public string LowRIRAdminFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            // The boolean from TryGetValue is not checked. The figure is whatever the call leaves
            // in retStrVal, which for a standard dictionary miss is 0, so a missing fee prints as
            // zero.
            LowRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AdministrationFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Same as LowRIRAdminFee, but on the high-rate result.
        /// </summary>
        public string HighRIRAdminFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            HighRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AdministrationFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Adviser fee share of the low-rate reduction in yield. Like the other per-fee lookups,
        /// only positive values are divided by 100.
        /// </summary>
        public string LowRIRAdviserFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            LowRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AdviserFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }
		

        /// <summary>
        /// Adviser fee share of the high-rate reduction in yield.
        /// </summary>
        public string HighRIRAdviserFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            HighRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AdviserFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Asset management fee share of the low-rate reduction in yield.
        /// </summary>
        public string LowRIRAssetManFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            LowRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AssetManagementFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
            
        }

        /// <summary>
        /// Asset management fee share of the high-rate reduction in yield.
        /// </summary>
        public string HighRIRAssetManFee(ReportingContext context, string formatStr)
        {
            decimal retStrVal = 0;
            HighRIYResult.ReturnInYieldList.TryGetValue(ExpenseTypes.AssetManagementFee, out retStrVal);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
            
        }



        /// <summary>
        /// Unlike the reduction in yield figures, negative values are also divided by 100, since
        /// returns after expenses can be negative.
        /// </summary>
        public string LowReturnAfterExpenses(ReportingContext context, string formatStr)
        {
            // A null return after expenses becomes 0. A value such as -0.5 becomes -0.005 before
            // formatting.
            decimal retStrVal = LowRIYResult.ReturnAfterExpenses ?? 0;

            // Skipping zero changes nothing numerically, since 0 divided by 100 is still 0.
            if (retStrVal != 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Same as LowReturnAfterExpenses, but on the high-rate result.
        /// </summary>
        public string HighReturnAfterExpenses(ReportingContext context, string formatStr)
        {
            decimal retStrVal = HighRIYResult.ReturnAfterExpenses ?? 0;

            if (retStrVal != 0)
                retStrVal = (retStrVal / 100);

            return retStrVal.ToString(formatStr);
        }

        /// <summary>
        /// Returns the bond code text as stored, without applying formatStr.
        /// </summary>
        public string BondCode(ReportingContext context, string formatStr)
        {
            return bondCode.CodeString;
        }

        /// <summary>
        /// Maps the product's redistribution choice id to a label. Only the exact ids "CMA" and
        /// "OriginatingFunds" are recognised; any other id gives an empty string.
        /// </summary>
        public string DistributionInvestmentChoice(ReportingContext context, string formatStr)
        {
            switch (GalaxyProduct.FundRedistribution.Id)
            {
                case "CMA":
                    return ReportingResources.CMA;
                case "OriginatingFunds":
                    return ReportingResources.OriginalSourceFund;
            }
            return string.Empty;
        }

        /// <summary>
        /// Takes a context typed to one ProjectionItem, so it formats a single row of a projection
        /// table. This one returns the row's term.
        /// </summary>
        public string GuarProjYearEnd(TypedReportingContext<ProjectionItem> context, string formatStr)
        {
            return context.Entity.Term.ToString(formatStr);
        }

        /// <summary>
        /// Returns the same row's projected amount, formatted with formatStr.
        /// </summary>
        public string GuarProjValue(TypedReportingContext<ProjectionItem> context, string formatStr)
        {
            return context.Entity.Amount.ToString(formatStr);
        }

        /// <summary>
        /// Adds the capital charge percentage from CalcWrapper to the high-rate yield excluding the
        /// safety fee. The charge is added without the division by 100 that is applied to the yield
        /// figure.
        /// </summary>
        public string RIYIncludingCapitalCharge(ReportingContext context, string formatStr)
        {
            decimal capitalChargePerc = CalcWrapper.CalcCapitalChargePerc(GalaxyProduct);
            decimal retStrVal = (HighRIYResult.TotalReturnInYieldExcludingSafetyFee ?? 0);

            if (retStrVal > 0)
                retStrVal = (retStrVal / 100);

            // For example, a yield of 1.5 becomes 0.015, and with a charge of 0.002 the formatted
            // sum is 0.017.
            return (retStrVal + capitalChargePerc).ToString(formatStr);
        }

        /// <summary>
        /// Returns a context wrapping a new list of the agreement's funds that belong to fundSet.
        /// The check argument decides, through DetermineFundListContent, whether duplicates and
        /// funds without performance data are kept.
        /// </summary>
        public TypedReportingContext<IList<Fund>> GetFundsByType(Agreement agreement, FundSet fundSet, FundTypeCheck check)
        {
            List<Fund> fundList = new List<Fund>();
            TypedReportingContext<IList<Fund>> retValue = new TypedReportingContext<IList<Fund>>(fundList, null);
            // A null agreement gives a context around an empty list, without the FundSet parameter
            // set.
            if (agreement == null) return retValue;

            // Records the requested set in the context's parameters under the key "FundSet".
            retValue.Parameters["FundSet"] = fundSet;

            // Holds the core fund ids already added under the AnnualFees and PerformanceFees
            // checks. It is created fresh on each call, so de-duplication covers this call only.
            var dupList = new List<int>();


            // The sets can overlap. A fund with the Fixed guaranteed type matches FixedBond and
            // can also match Elite or AllInFee, whose rules ignore the guaranteed type. A FundSet
            // value without a case adds nothing.
            foreach (Fund f in agreement.Funds)
            {
                switch (fundSet)
                {
                    // Elite takes funds flagged Elite but neither Matador nor ExclusiveAllIn.
                    case FundSet.Elite:
                        if (f.Info.ContractGroupFundInfo.Elite
                            && !f.Info.ContractGroupFundInfo.Matador
                            && !f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                        {
                            DetermineFundListContent(check, fundList, agreement, f, dupList);
                        }

                        break;
                    // AllInFee takes funds that are not Elite and are Matador, ExclusiveAllIn or
                    // both.
                    case FundSet.AllInFee:
                        if (!f.Info.ContractGroupFundInfo.Elite)
                        {
                            if (f.Info.ContractGroupFundInfo.Matador
                                || f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }
                        }

                        break;
                    case FundSet.FixedBond:
                        if (f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Fixed )
                        {
                            DetermineFundListContent(check, fundList, agreement, f, dupList);
                        }

                        break;
                    case FundSet.SmoothedPerformance:
                        if (f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Smoothed)
                        {
                            DetermineFundListContent(check, fundList, agreement, f, dupList);
                        }

                        break;
                    // Standard takes funds with none of the three flags, leaving out fixed funds,
                    // which belong to FixedBond.
                    case FundSet.Standard:
                        if (!f.Info.ContractGroupFundInfo.Elite
                            && !f.Info.ContractGroupFundInfo.ExclusiveAllIn
                            && !f.Info.ContractGroupFundInfo.Matador
                            && f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType != FundGuaranteedType.Fixed )
                        {
                            DetermineFundListContent(check, fundList, agreement, f, dupList);
                        }

                        break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Selects funds across both the single-payment and recurring-payment agreements. One
        /// shared dupList spans both, so under AnnualFees or PerformanceFees a core fund held in
        /// both agreements is listed once. Under AllFunds it appears once per agreement.
        /// </summary>
        public TypedReportingContext<IList<Fund>> GetFundsByType_AnnualFees(FundSet fundSet, FundTypeCheck check)
        {
            List<Fund> fundList = new List<Fund>();            
            TypedReportingContext<IList<Fund>> retValue = new TypedReportingContext<IList<Fund>>(fundList, null);
            retValue.Parameters["FundSet"] = fundSet;

            // Two agreements are walked only when both exist; otherwise the loop runs once.
            var iNoOfAgreements = 1;

            if (GalaxySinglePaymentAgreement != null && GalaxyRecurringPaymentAgreement != null)
            {
                iNoOfAgreements = 2;
            }


            Agreement agreement = null;
            var dupList = new List<int>();

            for (int i = 1; i <= iNoOfAgreements; i++)
            {
                // With one agreement, the single-payment one is preferred when set. At least one
                // agreement must be set: when both are null, agreement stays null and reading its
                // Funds throws.
                if (iNoOfAgreements == 1)
                {
                    if (GalaxySinglePaymentAgreement != null)
                    {
                        agreement = GalaxySinglePaymentAgreement;
                    }
                    else
                    {
                        agreement = GalaxyRecurringPaymentAgreement;
                    }
                }
                else
                {
                    // With two agreements, single-payment funds are walked first, so they take the
                    // de-duplication slot and come first in the list.
                    if (i == 1)
                    {
                        agreement = GalaxySinglePaymentAgreement;
                    }
                    else
                    {
                        agreement = GalaxyRecurringPaymentAgreement;
                    }

                }
                foreach (Fund f in agreement.Funds)
                {
                    // There is no SmoothedPerformance case here, so that set yields an empty list.
                    switch (fundSet)
                    {
                        case FundSet.Elite:
                            if (f.Info.ContractGroupFundInfo.Elite
                                && !f.Info.ContractGroupFundInfo.Matador
                                && !f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }

                            break;
                        case FundSet.AllInFee:
                            if (!f.Info.ContractGroupFundInfo.Elite)
                            {
                                if (f.Info.ContractGroupFundInfo.Matador
                                    || f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                                {
                                    DetermineFundListContent(check, fundList, agreement, f, dupList);
                                }
                            }

                            break;
                        case FundSet.FixedBond:
                            if (f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.Fixed)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }

                            break;
                        case FundSet.Standard:
                            if (!f.Info.ContractGroupFundInfo.Elite
                                && !f.Info.ContractGroupFundInfo.ExclusiveAllIn
                                && !f.Info.ContractGroupFundInfo.Matador
                                && f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType != FundGuaranteedType.Fixed)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }

                            break;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Walks the agreements in the same way as GetFundsByType_AnnualFees, but only the Elite,
        /// AllInFee and Standard sets are handled. FixedBond and SmoothedPerformance yield an empty
        /// list.
        /// </summary>
        public TypedReportingContext<IList<Fund>> GetFundsByType_PerformanceFees(FundSet fundSet, FundTypeCheck check)
        {
            List<Fund> fundList = new List<Fund>();
            TypedReportingContext<IList<Fund>> retValue = new TypedReportingContext<IList<Fund>>(fundList, null);
            retValue.Parameters["FundSet"] = fundSet;
            var iNoOfAgreements = 1;

            if (GalaxySinglePaymentAgreement != null && GalaxyRecurringPaymentAgreement != null)
            {
                iNoOfAgreements = 2;
            }


            Agreement agreement = null;
            var dupList = new List<int>();

            for (int i = 1; i <= iNoOfAgreements; i++)
            {
                if (iNoOfAgreements == 1)
                {
                    if (GalaxySinglePaymentAgreement != null)
                    {
                        agreement = GalaxySinglePaymentAgreement;
                    }
                    else
                    {
                        agreement = GalaxyRecurringPaymentAgreement;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        agreement = GalaxySinglePaymentAgreement;
                    }
                    else
                    {
                        agreement = GalaxyRecurringPaymentAgreement;
                    }

                }
                foreach (Fund f in agreement.Funds)
                {
                    switch (fundSet)
                    {
                        case FundSet.Elite:
                            if (f.Info.ContractGroupFundInfo.Elite
                                && !f.Info.ContractGroupFundInfo.Matador
                                && !f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }

                            break;
                        case FundSet.AllInFee:
                            if (!f.Info.ContractGroupFundInfo.Elite)
                            {
                                if (f.Info.ContractGroupFundInfo.Matador
                                    || f.Info.ContractGroupFundInfo.ExclusiveAllIn)
                                {
                                    DetermineFundListContent(check, fundList, agreement, f, dupList);
                                }
                            }

                            break;
                        // Unlike the annual-fee Standard rule, this one does not exclude fixed
                        // funds, so a fixed fund without the three flags is listed here.
                        case FundSet.Standard:
                            if (!f.Info.ContractGroupFundInfo.Elite
                                && !f.Info.ContractGroupFundInfo.ExclusiveAllIn
                                && !f.Info.ContractGroupFundInfo.Matador)
                            {
                                DetermineFundListContent(check, fundList, agreement, f, dupList);
                            }

                            break;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Collects the fund withdrawals of every included investment withdrawal on GalaxyProduct
        /// whose fund matches the Elite, AllInFee or Standard flag rules. No id list is kept, so
        /// the same fund can appear once per withdrawal.
        /// </summary>
        private TypedReportingContext<IList<FundWithdrawal>> GetFundsByType_Withdrawals(FundSet fundSet )
        {
            List<FundWithdrawal> fundList = new List<FundWithdrawal>();
            TypedReportingContext<IList<FundWithdrawal>> retValue = new TypedReportingContext<IList<FundWithdrawal>>(fundList, null);
            retValue.Parameters["FundSet"] = fundSet;
            InvestmentWithdrawal investmentWithdrawal;

            foreach (Withdrawal w in GalaxyProduct.Withdrawals)
            {
                if (w is InvestmentWithdrawal)
                {
                    investmentWithdrawal = w as InvestmentWithdrawal;
                    // The type test above guarantees a non-null reference before Included is read.
                    if (investmentWithdrawal != null & investmentWithdrawal.Included)
                    {
                        foreach (FundWithdrawal fw in investmentWithdrawal.FundWithdrawals)
                        {
                            switch (fundSet)
                            {
                                case FundSet.Elite:
                                    if (fw.Fund.Info.ContractGroupFundInfo.Elite
                                        && !fw.Fund.Info.ContractGroupFundInfo.Matador
                                        && !fw.Fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                                    {
                                        // Each match is also checked for its own inclusion and a
                                        // positive split or amount before it is added.
                                        DetermineFundListContentForWithdrawals(fundList, GalaxyProduct, fw);
                                    }

                                    break;
                                case FundSet.AllInFee:
                                    if (!fw.Fund.Info.ContractGroupFundInfo.Elite)
                                    {
                                        if (fw.Fund.Info.ContractGroupFundInfo.Matador
                                            || fw.Fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                                        {
                                            DetermineFundListContentForWithdrawals(fundList, GalaxyProduct, fw);
                                        }
                                    }

                                    break;
                                case FundSet.Standard:
                                    if (!fw.Fund.Info.ContractGroupFundInfo.Elite
                                        && !fw.Fund.Info.ContractGroupFundInfo.ExclusiveAllIn
                                        && !fw.Fund.Info.ContractGroupFundInfo.Matador)
                                    {
                                        DetermineFundListContentForWithdrawals(fundList, GalaxyProduct, fw);
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// AllFunds adds every fund it is given and leaves singleInstanceList untouched. AnnualFees
        /// adds a fund only if its core fund id is new. PerformanceFees also requires the core
        /// fund's PerformanceData to be set.
        /// </summary>
        private static void DetermineFundListContent(FundTypeCheck check, List<Fund> fundList, Agreement agreement, Fund fund, List<int> singleInstanceList )
        {
            // The de-duplication key is the core fund id, so two Fund objects on different
            // agreements that share a core fund count as one.
            var fundIdToCheck = fund.Info.ContractGroupFundInfo.CoreFund.Id;            
            switch (check)
            {
                case FundTypeCheck.AllFunds:
                    fundList.Add(fund);
                    break;

                case FundTypeCheck.AnnualFees:
                    if( !singleInstanceList.Contains(fundIdToCheck))
                    {
                    singleInstanceList.Add(fund.Info.ContractGroupFundInfo.CoreFund.Id);
                    fundList.Add(fund);
                    }
                    break;

                case FundTypeCheck.PerformanceFees:
                    // A fund skipped for missing performance data is not recorded. A later fund
                    // with the same core id and data present can therefore still be added.
                    if (!singleInstanceList.Contains(fundIdToCheck) && fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                    {
                        singleInstanceList.Add(fund.Info.ContractGroupFundInfo.CoreFund.Id);
                        fundList.Add(fund);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds the fund withdrawal once when the product has an included investment withdrawal.
        /// </summary>
        private static void DetermineFundListContentForWithdrawals(List<FundWithdrawal> fundList, InvestmentProduct product, FundWithdrawal fund)
        {
            // Only the first included investment withdrawal on the product triggers the check.
            // When the fund withdrawal itself is not included, the loop runs to the end without
            // adding anything.
            foreach (Withdrawal w in product.Withdrawals)
            {
                if (w is InvestmentWithdrawal && w != null && w.Included && fund.Included)
                {
                    // A positive split or a positive amount is enough. For example, a split of 0
                    // with an amount of 500 is added, while zero or missing values in both are
                    // skipped.
                    if ((fund.Split > 0 && fund.Split != null) || (fund.Amount > 0 && fund.Amount != null))                        
                    {
                        fundList.Add(fund);
                    }
                    // Leaving the loop after the first included investment withdrawal stops the
                    // same fund withdrawal being added more than once in one call.
                    break;
                }
            }
        }
    }
}
