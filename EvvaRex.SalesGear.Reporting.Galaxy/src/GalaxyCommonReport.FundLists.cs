/*
 * Shared fund-list logic for the Galaxy reports. It probes the single and recurring payment
 * agreements for funds of a given type, and it turns a fund or fund-withdrawal list context into
 * one TypedReportingContext per item. CheckOnFundType tries the single payment agreement before
 * the recurring one and returns the first agreement with a matching fund. AnnualFeesFundList works
 * out bonus, remuneration and admin fee percentages once from one agreement, then writes them into
 * each fund context's Parameters under fixed keys, using the FundSet the caller stored in the list
 * context's Parameters. The file also holds the FundSet and FundTypeCheck enums and a read-only
 * holder of split and fee values.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// The report pack which can be inherited by all Galaxy reports.  
    /// It provides functions which works off standard Activity entity model and commonly used in many reports.
    /// </summary>
    public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Check the funds whether it contain any of defined fund type 
        /// </summary>
        /// <param name="check">The fund type defined</param>
        /// <returns>The agreement which contains the defined fund type</returns>
        public Agreement CheckOnFundType(FundTypeCheck check)
        {
            // Nothing ever assigns this, so it stays null; it is returned only when no fund
            // matches or there is no agreement at all.
            Agreement agreementToBeReturned = null;
            // Counts the agreements present: 0, 1 or 2. With 0 the loop below never runs and the
            // method returns null.
            int noOfAgreement = 0;
            if (GalaxySinglePaymentAgreement != null)
            {
                noOfAgreement++;
            }
            if (GalaxyRecurringPaymentAgreement != null)
            {
                noOfAgreement++;
            }

            Agreement targetAgreement = null;
            for (int agreementCnt = 1; agreementCnt <= noOfAgreement; agreementCnt++)
            {
                // With one agreement, whichever of the two is non-null is used. With two, pass 1
                // takes the single payment agreement and pass 2 the recurring one, so a match
                // among the single payment funds wins.
                if (noOfAgreement == 1)
                {
                    targetAgreement = GalaxySinglePaymentAgreement != null ? GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;
                }
                else
                {
                    targetAgreement = agreementCnt == 1 ? GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;
                }

                // Funds are tested in list order, and the first match returns the whole agreement,
                // not the fund; later funds and the other agreement are not looked at. AllFunds
                // and AnnualFees have no case below, so for them the method always returns null.
                foreach (Fund fund in targetAgreement.Funds)
                {
                    switch (check)
                    {
                        case FundTypeCheck.NamFundPresent:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.Territory == Territories.Namibia)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.RSAFundPresent:
                            if (fund.Info.ContractGroupFundInfo.CoreFund.Territory == Territories.SouthAfrica)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.EliteOrAllInFeeFunds:
                            // Any one of the three flags is enough here, unlike the Standard and
                            // Matador cases further down, which test exact combinations of the
                            // same flags.
                            if (fund.Info.ContractGroupFundInfo.Elite || fund.Info.ContractGroupFundInfo.Matador || fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                return targetAgreement;
                            }
                            break;

                        //fixed bond fund
                        case FundTypeCheck.CapitalCharge:
                            // Any fund with a guarantee rate above zero counts for this check.
                            if (fund.Info.ContractGroupFundInfo.GuaranteeRate > 0)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.PerformanceFees:
                            // Only the presence of performance data is tested, not its values.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.FeederOrFundOfFunds:
                            // A positive underlying fee marks the fund for this check; zero or
                            // negative does not.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.AISFunds:
                            // Only the core fund id is compared here; no other field is checked.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.Id == 9999)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.BonusFunds:
                            // The id list is rebuilt for every fund visited, and a core fund id
                            // equal to any of the five returns the agreement.
                            List<int> lstFunds = new List<int>();
                            lstFunds.AddRange(new int[]{210, 209, 614, 676, 813});
                            if (lstFunds.Contains(fund.Info.ContractGroupFundInfo.CoreFund.Id))
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.StandardEliteFunds:
                            if (fund.Info.ContractGroupFundInfo.Elite && !fund.Info.ContractGroupFundInfo.Matador && !fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.MatadorEliteFunds:
                            if (fund.Info.ContractGroupFundInfo.Elite && fund.Info.ContractGroupFundInfo.Matador && !fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.StandardAllInFeeFunds:
                            // Only ExclusiveAllIn is tested, so a fund that also has Elite or
                            // Matador set still matches.
                            if (fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.MatadorAllInFeeFunds:
                            // Needs Matador set with Elite and ExclusiveAllIn clear;
                            // MatadorEliteFunds differs only in needing Elite set.
                            if (!fund.Info.ContractGroupFundInfo.Elite && fund.Info.ContractGroupFundInfo.Matador && !fund.Info.ContractGroupFundInfo.ExclusiveAllIn)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.StandardFunds:
                            // Matches only a fund with all three flags clear.
                            if (!fund.Info.ContractGroupFundInfo.Elite && !fund.Info.ContractGroupFundInfo.ExclusiveAllIn && !fund.Info.ContractGroupFundInfo.Matador)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.GuaranteeFunds:
                            // Either of the two fixed bond guaranteed types matches.
                            if (fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.StandardFixedBond || fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.FutureFixedBond)
                            {
                                return targetAgreement;
                            }
                            break;

                        case FundTypeCheck.NotOnlyFixedBond:
                            // Matches the first fund whose guaranteed type is anything other than
                            // StandardFixedBond, so an agreement holding only standard fixed bond
                            // funds does not match.
                            if(fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType != FundGuaranteedType.StandardFixedBond)
                            {
                                return targetAgreement;
                            }
                            break;
                    }//end of switch
                }//end of for each fund
            }//end of for loop

            return agreementToBeReturned;
        }

        /// <summary>
        /// Populate the details of fund list
        /// </summary>
        /// <param name="context">The fund list</param>
        /// <returns>The fund list </returns>
        public IList<TypedReportingContext<Fund>> FundListSingle(TypedReportingContext<IList<Fund>> context)
        {
            // Delegates straight to FundListOfBasicDetails and returns its list unchanged.
            return FundListOfBasicDetails(context);
        }

        /// <summary>
        /// Populate the details of fund list
        /// </summary>
        /// <param name="context">The fund list</param>
        /// <returns>The fund list </returns>
        public IList<TypedReportingContext<Fund>> FundListOfBasicDetails(TypedReportingContext<IList<Fund>> context)
        {
            List<TypedReportingContext<Fund>> listOfFunds = new List<TypedReportingContext<Fund>>();

            TypedReportingContext<Fund> fundTypeContext;
            foreach (Fund fund in context.Entity)
            {
                // Each fund gets its own context built from the fund and the incoming list
                // context, and the output keeps the input order; no parameters are added.
                fundTypeContext = new TypedReportingContext<Fund>(fund, context);
                listOfFunds.Add(fundTypeContext);
            }

            return listOfFunds;
        }

        /// <summary>
        /// Populate the details of fund list with respect to annual fees
        /// </summary>
        /// <param name="context">The fund list</param>
        /// <returns>The fund list </returns>
        public IList<ReportingContext> AnnualFeesFundList(TypedReportingContext<IList<Fund>> context)
        {
            List<ReportingContext> listOfFunds = new List<ReportingContext>();

            decimal performanceFeeDiscountPercentage = 0;
            decimal adminFeeDiscountPercentage = 0;

            // Prefers the single payment agreement and falls back to the recurring one; every
            // figure below comes from this one agreement.
            Agreement targetAgreement = GalaxySinglePaymentAgreement != null ? GalaxySinglePaymentAgreement : (Agreement)GalaxyRecurringPaymentAgreement;

            // The net amount available to funds is the input to the size bonus calculation on the
            // next line.
            decimal commencementValue = this.GetNettInvestmentAvailableToFundsAmount(targetAgreement);

            // The size bonus is negated so that it shows as a discount, then rounded to 2 places
            // with Math.Round's default banker's rounding: a result of 0.125 becomes -0.125, then
            // -0.12.
            performanceFeeDiscountPercentage = CalcWrapper.CalcTrailSizeBonusForFundsPerc(this.GalaxyContract, this.GalaxyProduct, targetAgreement, commencementValue) * -1;
            performanceFeeDiscountPercentage = Math.Round(performanceFeeDiscountPercentage, 2);

            int yearNo = 1;
            // The duration bonus is always taken for year 1, negated like the size bonus but not
            // rounded.
            adminFeeDiscountPercentage = CalcWrapper.CalcTrailDurationBonusPerc(this.GalaxyContract, this.GalaxyProduct, yearNo) * -1;

            decimal trailRemunerationPercentage = this.GetTrailRemunerationPercentage(targetAgreement);
            decimal maxTrailRemunerationPercentage = this.GetMaxTrailRemunerationPercentage(targetAgreement);
            // Total trail remuneration combines the primary intermediary with the agreement's
            // standard and maximum trail percentages.
            decimal remunPerc = CalcWrapper.CalcTotalTrailRemunerationFeePerc(this.EntityRootContext.Entity.PrimaryIntermediary, this.GalaxyContract, this.GalaxyProduct, targetAgreement, trailRemunerationPercentage, maxTrailRemunerationPercentage);

            // The admin fee is first worked out as an amount, and that amount is then turned into
            // the percentage placed on each fund.
            decimal trailAdminFeeAmount = CalcWrapper.CalcTrailAdminFeeAmount(this.GalaxyContract, this.GalaxyProduct, targetAgreement);
            decimal trailAdminFeePercentage = CalcWrapper.CalcTrailAdminFeePerc(targetAgreement, trailAdminFeeAmount, this.GalaxyContract);

            TypedReportingContext<Fund> fundContext;
            foreach (Fund fund in context.Entity)
            {
                fundContext = new TypedReportingContext<Fund>(fund, context);

                // These two values are the same for every fund in the list; only the bonus and
                // adjustment keys below depend on the fund set.
                fundContext.Parameters["TrailAdminFeePercentage"] = trailAdminFeePercentage;
                fundContext.Parameters["TrailRemunerationFeePercentage"] = remunPerc;

                // Only included remunerations count. The list context must carry a FundSet under
                // the "FundSet" key, because it is read and cast on each included remuneration.
                foreach (Remuneration rem in targetAgreement.Remunerations)
                {
                    if (rem.Included)
                    {
                        FundSet fundset = (FundSet)context.Parameters["FundSet"];
                        switch (fundset)
                        {
                            // Additional codes store their percentage as is, and discount codes
                            // store it negated, with null treated as 0. If several codes match,
                            // the last matching remuneration sets AdviserFeeAdjustment. With no
                            // matching code the key is not set.
                            case FundSet.Elite:
                                fundContext.Parameters["SizeBonus"] = performanceFeeDiscountPercentage;
                                fundContext.Parameters["DurationBonus"] = adminFeeDiscountPercentage;
                                if (rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Additional)
                                {
                                    decimal adjustAmt = rem.Percentage ?? 0;
                                    fundContext.Parameters["AdviserFeeAdjustment"] = adjustAmt;
                                }
                                else if (rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_Discount)
                                {
                                    decimal adjustAmt = rem.Percentage ?? 0;
                                    fundContext.Parameters["AdviserFeeAdjustment"] = adjustAmt * -1;
                                }
                                else if (rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Additional)
                                {
                                    decimal adjustAmt = rem.Percentage ?? 0;
                                    fundContext.Parameters["AdviserFeeAdjustment"] = adjustAmt;
                                }
                                else if (rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ELITE_MATADOR_Discount)
                                {
                                    decimal adjustAmt = rem.Percentage ?? 0;
                                    fundContext.Parameters["AdviserFeeAdjustment"] = adjustAmt * -1;
                                }
                                break;

                            // For the all-in set both bonuses are forced to zero, and only the
                            // additional code sets an adjustment. The other FundSet values set no
                            // keys at all, and the bonus keys are set only when at least one
                            // included remuneration exists.
                            case FundSet.AllInFee:
                                fundContext.Parameters["SizeBonus"] = 0M;
                                fundContext.Parameters["DurationBonus"] = 0M;
                                if (rem.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_ALL_IN_Additional)
                                {
                                    decimal adjustAmt = rem.Percentage ?? 0;
                                    fundContext.Parameters["AdviserFeeAdjustment"] = adjustAmt;
                                }
                                break;
                        }//end of switch
                    }
                }//end of each remuneration

                // Each context is added whether or not any parameters were set on it.
                listOfFunds.Add(fundContext);
            }//end of each fund
            // The list has one context per input fund, in input order.
            return listOfFunds;
        }//end of method

        /// <summary>
        /// Populate the details of fund list with respect to performance fees
        /// </summary>
        /// <param name="context">The fund list</param>
        /// <returns>The fund list </returns>
        public IList<ReportingContext> PerformanceFeesFundList(TypedReportingContext<IList<Fund>> context)
        {

            // Builds the same plain per-fund contexts as FundListOfBasicDetails, but typed as
            // ReportingContext, with no fee parameters attached.
            List<ReportingContext> listOfFunds = new List<ReportingContext>();

            TypedReportingContext<Fund> fundContext;
            foreach (Fund fund in context.Entity)
            {
                fundContext = new TypedReportingContext<Fund>(fund, context);

                listOfFunds.Add(fundContext);
            }
            return listOfFunds;
        }

        /// <summary>
        /// Populate the details of fund list with respect to withdrawal
        /// </summary>
        /// <param name="context">The fund withdrawal list</param>
        /// <returns>The fund list </returns>
        public IList<ReportingContext> WithdrawalFundList(TypedReportingContext<IList<FundWithdrawal>> context)
        {
            // Wraps each withdrawal in its own context, keeping the input order; nothing else is
            // computed.
            List<ReportingContext> listOfFundWithdrawal = new List<ReportingContext>();

            TypedReportingContext<FundWithdrawal> fundWithdrawalContext;
            foreach (FundWithdrawal fundWithdrawal in context.Entity)
            {
                fundWithdrawalContext = new TypedReportingContext<FundWithdrawal>(fundWithdrawal, context);

                listOfFundWithdrawal.Add(fundWithdrawalContext);
            }
            return listOfFundWithdrawal;
        }

        #region Supporting classes and structure
        /// <summary>
        /// The structure holding the detail of fund to be used in weighted average formula
        /// </summary>
        public class FundDetailsForWeightedAverages
        {
            /// <summary>
            /// The values are fixed at construction and exposed only through getters; the
            /// parameterless constructor leaves all three at zero.
            /// </summary>
            private decimal _fundSplit;
            private decimal _safetyFee;
            private decimal _totalFee;

            public FundDetailsForWeightedAverages()
            { }

            public FundDetailsForWeightedAverages(decimal fundSplit, decimal safetyFee, decimal totalFee)
            {
                _fundSplit = fundSplit;
                _safetyFee = safetyFee;
                _totalFee = totalFee;
            }

            public decimal FundSplit
            {
                get { return _fundSplit; }
            }

            public decimal SafetyFee
            {
                get { return _safetyFee; }
            }

            public decimal TotalFee
            {
                get { return _totalFee; }
            }
        }

        /// <summary>
        /// The fund set defined in report
        /// </summary>
        public enum FundSet
        {
            /// <summary>
            /// Only Elite and AllInFee have handling in AnnualFeesFundList; the other values set no
            /// fund parameters there.
            /// </summary>
            Elite,
            AllInFee,
            FixedBond,
            SmoothedPerformance,
            Standard
        }

        /// <summary>
        /// The fund type check defined in report
        /// </summary>
        public enum FundTypeCheck
        {
            /// <summary>
            /// AllFunds and AnnualFees have no case in CheckOnFundType, so passing either of them
            /// always yields null.
            /// </summary>
            AllFunds,
            AnnualFees,
            PerformanceFees,
            CapitalCharge,
            FeederOrFundOfFunds,
            AISFunds,
            BonusFunds,
            EliteOrAllInFeeFunds,
            NamFundPresent,
            RSAFundPresent,
            StandardEliteFunds,
            MatadorEliteFunds,
            StandardAllInFeeFunds,
            MatadorAllInFeeFunds,
            StandardFunds,
            GuaranteeFunds,
            NotOnlyFixedBond
        }

        #endregion
    }
}
