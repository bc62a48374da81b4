/*
 * Supplies the text for individual report fields, one public method per field, each taking a
 * reporting context over an agreement, a fund or a reduction-in-yield result plus a format string.
 * Agreement fields search the agreement's remunerations for one code id and use the first match,
 * or test the agreement's concrete type and return an empty string when it does not fit. Fund
 * fields read the fund's contract-group info and core fund, and reduction-in-yield fields divide
 * stored percentages by 100 before formatting. Shared state runs through class members:
 * FinancialPlanningFee writes _ApplyFPFToPrem, and the Life and Lisp variants read
 * TELRIVIORecurringPaymentAgreement_Life, TELRIVIOLifeTaxFreeProduct and LispAdminCharge, which
 * are assigned outside these methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        #region EldaLix Common Report

        /// <summary>
        /// Returns the fee amount of the first remuneration coded as a financial planning fee, or 0
        /// if there is none. It also sets the _ApplyFPFToPrem flag. Remunerations checked before
        /// the match set the flag to false, and the match sets it to its FPFPremiumOption. If the
        /// agreement is not recurring or has no remunerations, the flag keeps whatever value it had
        /// before.
        /// </summary>
        public string FinancialPlanningFee(TypedReportingContext<Agreement> context, string formatStr)
        {
            decimal value = 0;

            // Only recurring agreements can carry this fee here, so any other agreement type
            // formats as 0.
            if (context.Entity as RecurringAgreement != null)
            {
                if (((RecurringAgreement) context.Entity as RecurringAgreement).Remunerations.Count > 0)
                {
                    foreach(Remuneration rem in context.Entity.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id)
                        {
                            // A matching remuneration must have FPFPremiumOption and
                            // FinancialPlanningFee set, because .Value throws on a null nullable.
                            _ApplyFPFToPrem = rem.FPFPremiumOption.Value;
                            
                            value = rem.FinancialPlanningFee.Value;
                            // Stopping here keeps the flag at the value the match set, so a later
                            // non-matching remuneration cannot clear it.
                            break;
                        }
                        else
                        {
                            _ApplyFPFToPrem = false;
                        }
                    }
                }
            }
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Takes the calculated percentage of the first asset remuneration, or 0 when there is
        /// none. The value then goes through the shared percentage conversion and is formatted with
        /// formatStr.
        /// </summary>
        public string AssetCommPerc(TypedReportingContext<Agreement> context, string formatStr)
        {
            decimal value = 0;

            if (context.Entity.Remunerations.Count > 0)
            {
                foreach (Remuneration rem in context.Entity.Remunerations)
                {
                    // A matching remuneration must have CalculatedPercentage set, because .Value
                    // throws when it is null.
                    if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id)
                    {
                        value = rem.CalculatedPercentage.Value;
                        break;
                    }
                }
            }
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Works the same way as AssetCommPerc, but matches the as-and-when remuneration code, so
        /// both fields come from one agreement's list by different codes.
        /// </summary>
        public string AdviceFeePerc(TypedReportingContext<Agreement> context, string formatStr)
        {
            decimal value = 0;

            if (context.Entity.Remunerations.Count > 0)
            {
                foreach (Remuneration rem in context.Entity.Remunerations)
                {
                    if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
                    {
                        value = rem.CalculatedPercentage.Value;
                        break;
                    }
                }
            }
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }       
        
        /// <summary>
        /// When isSouthAfrica() is true it returns the literal "1"; otherwise the field is left
        /// blank.
        /// </summary>
        public string AssetMngmntCntr(ReportingContext context, string formatStr)
        {
            if (isSouthAfrica())
            {
                return "1";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Works like AssetMngmntCntr, but returns "2" when isSouthAfrica() is true and a blank
        /// otherwise.
        /// </summary>
        public string UnderlyingAssetMngmntCntr(ReportingContext context, string formatStr)
        {
            if (isSouthAfrica())
            {
                return "2";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Subtracts the as-and-when fee amount from the payment. For example, a payment of 10000
        /// with a 3 percent as-and-when remuneration gives a fee of 300 and a result of 9700. With
        /// no such remuneration, the full payment is returned.
        /// </summary>
        public string NettInvestmentAmt(TypedReportingContext<Agreement> context, string formatStr)
        {
            decimal value = 0;

            if (context.Entity.Remunerations.Count > 0)
            {
                foreach (Remuneration rem in context.Entity.Remunerations)
                {
                    if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
                    {
                        // The stored percentage is on a 0 to 100 scale, so dividing by 100 turns
                        // it into a fraction of the payment. A null payment or percentage counts
                        // as 0.
                        value = (context.Entity.Payment ?? 0) * (rem.CalculatedPercentage ?? 0) / 100;
                        break;
                    }
                }
            }

            // The payment is read again here, so a null payment gives 0 minus 0 instead of a
            // negative fee-only amount.
            value = (context.Entity.Payment ?? 0) - value;
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Returns the payment minus the first financial planning fee found on a recurring
        /// agreement. For example, a payment of 10000 and a fee of 500 give 9500. Non-recurring
        /// agreements, or those with no such fee, return the full payment, and a null payment
        /// counts as 0.
        /// </summary>
        public string InvestmentAmtLessFPF(TypedReportingContext<Agreement> context, string formatStr)
        {
            decimal value = 0;
            decimal value2 = 0;

            if (context.Entity as RecurringAgreement != null)
            {
                if (((RecurringAgreement) context.Entity as RecurringAgreement).Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in context.Entity.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id)
                        {
                            value = rem.FinancialPlanningFee ?? 0;
                            break;
                        }
                    }
                }
            }

            value2 = (context.Entity.Payment ?? 0) - value;
            return value2.ToString(formatStr);
        }

        /// <summary>
        /// The transfer fields return a blank for any agreement that is not a TransferAgreement, so
        /// the same template can be used for every agreement type.
        /// </summary>
        public string TransferProviderProduct(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as TransferAgreement != null)
            {
                return ((TransferAgreement)context.Entity).ProductName.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        public string TransferProviderName(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as TransferAgreement != null)
            {
                string providerName = ((TransferAgreement)context.Entity).ProviderName.ToString();
                // When the provider is the literal "Other", the free-text ProviderNameOther is
                // shown in place of the name picked from the list.
                if (providerName != "" && providerName == "Other")
                {
                    return ((TransferAgreement)context.Entity).ProviderNameOther.ToString();
                }
                else
                {
                    return ((TransferAgreement)context.Entity).ProviderName.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A null current-year contribution is formatted as 0, while a non-transfer agreement
        /// returns a blank, so the two cases look different in the output.
        /// </summary>
        public string TransferCurrentYearContributions(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as TransferAgreement != null)
            {
                decimal value = ((TransferAgreement)context.Entity).CurrentYearContribution ?? 0;
                return value.ToString(formatStr);
            }
            else
            {
                return string.Empty;
            }
        }

        public string TransferPolicyNumber(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as TransferAgreement != null)
            {
                return ((TransferAgreement)context.Entity).PolicyNumber.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Formats DateOfEntry with formatStr as a date pattern, and returns a blank when no date
        /// is set.
        /// </summary>
        public string CommencementDate(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity.DateOfEntry != null)
            {
                return context.Entity.DateOfEntry.Value.ToString(formatStr);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Every agreement that is not recurring is cast straight to SingleAgreement, and that cast
        /// throws for any other agreement type.
        /// </summary>
        public string PayMethod(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as RecurringAgreement != null)
            {
                return ((RecurringAgreement)context.Entity).PaymentMethod.Name.ToString();
            }
            else
            {
                return ((SingleAgreement)context.Entity).PaymentMethod.Name.ToString();
            }
        }

        /// <summary>
        /// Shows the Commencing resource text only for recurring agreements paid by debit order or
        /// stop order. Every other case returns a blank.
        /// </summary>
        public string PayMethodText(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (context.Entity as RecurringAgreement != null)
            {
                if (((RecurringAgreement)context.Entity).PaymentMethod == EvvaRex.SalesGear.Domain.Work.Agreements.Info.PaymentMethodTypes.DebitOrder || ((RecurringAgreement)context.Entity).PaymentMethod == EvvaRex.SalesGear.Domain.Work.Agreements.Info.PaymentMethodTypes.StopOrder)
                {
                    return ReportingResources.Commencing;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the frequency from the TELRIVIORecurringPaymentAgreement_Life member, not from the
        /// context entity. Ids 1 to 4 map to the month, quarter, half-yearly and yearly resource
        /// texts, and any other id, or a null member, gives a blank.
        /// </summary>
        public string FrequencyLife(TypedReportingContext<Agreement> context, string formatStr)
        {
            if (TELRIVIORecurringPaymentAgreement_Life != null)
            {
                switch (TELRIVIORecurringPaymentAgreement_Life.Frequency.Id)
                {
                    case 1:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Month;
                    case 2:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Quarter;
                    case 3:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.HalfYearly;
                    case 4:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Yearly;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same id mapping as FrequencyLife, but the value comes from the context's
        /// recurring agreement and is used only if the agreement is marked Included.
        /// </summary>
        public string FrequencyLisp(TypedReportingContext<Agreement> context, string formatStr)
        {
            RecurringAgreement ra = context.Entity as RecurringAgreement;

            if (ra != null && ra.Included)
            {
                switch (ra.Frequency.Id)
                {
                    case 1:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Month;
                    case 2:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Quarter;
                    case 3:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.HalfYearly;
                    case 4:
                        return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Yearly;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The two named increase types return fixed resource texts. Any other type shows the
        /// numeric rate divided by 100. For example, a rate of 5 becomes 0.05, which a percent
        /// format string displays as five percent. A null rate shows as 0.
        /// </summary>
        public string EscalationRate(TypedReportingContext<Agreement> context, string formatStr)
        {
            string value = string.Empty;
            if (context.Entity as RecurringAgreement != null)
            {
                // The increase type's Id is compared as a string against "EduInflation" and "CPI",
                // so these cases depend on how the id's ToString() prints.
                switch (((RecurringAgreement)context.Entity).PremiumIncrease.Id.ToString())
                {
                    case "EduInflation":
                        value = ReportingResources.EducationInflation;
                        break;
                    case "CPI":
                        value = ReportingResources.PremIncrease;
                        break;
                    default:
                        value = ((((RecurringAgreement)context.Entity).PremiumIncreaseRate ?? 0) / 100).ToString(formatStr);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// MonthNames starts at January in element zero, so the month number is lowered by one. For
        /// example, a March increase date has month 3, which reads element 2. The Life member and
        /// its PremiumIncreaseDate must be set, or the call throws.
        /// </summary>
        public string EscalationMonthLife(TypedReportingContext<Agreement> context, string formatStr)
        {
            return CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames[TELRIVIORecurringPaymentAgreement_Life.PremiumIncreaseDate.Value.Month - 1];
        }

        /// <summary>
        /// Does the Lisp version of the month lookup from the context's recurring agreement. It
        /// returns a blank unless the agreement is recurring and Included, and in that case
        /// PremiumIncreaseDate must have a value.
        /// </summary>
        public string EscalationMonthLisp(TypedReportingContext<Agreement> context, string formatStr)
        {
            string value = string.Empty;
            if (context.Entity as RecurringAgreement != null && ((RecurringAgreement)context.Entity).Included)
            {
                value = CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames[((RecurringAgreement)context.Entity).PremiumIncreaseDate.Value.Month - 1];
            }
            return value;
        }

        /// <summary>
        /// Returns the year of the Life member's increase date as plain digits, without using
        /// formatStr. As with EscalationMonthLife, it throws if the member or its date is not set.
        /// </summary>
        public string EscalationCommencementYearLife(TypedReportingContext<Agreement> context, string formatStr)
        {
            return TELRIVIORecurringPaymentAgreement_Life.PremiumIncreaseDate.Value.Year.ToString();
        }

        /// <summary>
        /// Returns a blank unless the context agreement is recurring and Included. Otherwise it
        /// prints the year of that agreement's increase date.
        /// </summary>
        public string EscalationCommencementYearLisp(TypedReportingContext<Agreement> context, string formatStr)
        {
            string value = string.Empty;
            if (context.Entity as RecurringAgreement != null && ((RecurringAgreement)context.Entity).Included)
            {
               value = ((RecurringAgreement)context.Entity).PremiumIncreaseDate.Value.Year.ToString();
            }
            return value;
        }
        #endregion

        #region Sales Presentation and Product Disclosure

        /// <summary>
        /// Funds whose core fund code is "OM_MAX_INT" get a trailing asterisk. This is the same
        /// code HasMaxIntFund looks for.
        /// </summary>
        public string FundName(TypedReportingContext<Fund> context, string formatStr)
        {
            if (context.Entity.Info.ContractGroupFundInfo.CoreFund.ILBDCode.ToString() == "OM_MAX_INT")
            {
                return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString() + "*";
            }
            else
            {
                return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString();
            }
        }

        /// <summary>
        /// Returns a list holding the given context once if any included agreement of
        /// TELRIVIOLifeTaxFreeProduct has a fund with the "OM_MAX_INT" code. Otherwise the list is
        /// empty, so a caller looping over the result gets the section either once or not at all.
        /// </summary>
        public IList<ReportingContext> HasMaxIntFund(ReportingContext context)
        {
            List<ReportingContext> reportContext = new List<ReportingContext>();
            if (TELRIVIOLifeTaxFreeProduct != null)
            {
                foreach (Agreement agreement in TELRIVIOLifeTaxFreeProduct.Agreements)
                {
                    if (agreement.Included)
                    {
                        foreach (Fund fund in agreement.Funds)
                        {
                            if (fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode.ToString() == "OM_MAX_INT")
                            {
                                reportContext.Add(context);
                                // Returning on the first hit keeps the list to one entry even when
                                // several funds or agreements match.
                                return reportContext;
                            }
                        }
                    }
                }
            }
            return reportContext;
        }

        /// <summary>
        /// Uses the fund's split, or 0 when it is null, and sends it through the shared percentage
        /// conversion before formatting.
        /// </summary>
        public string FundAllocPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Split ?? 0;
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// A guarantee rate that is zero after conversion shows the Zero resource text instead of a
        /// formatted number.
        /// </summary>
        public string CapChargePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = CommonFunctions.ConvertToCorrectPercentageFormat(context.Entity.Info.ContractGroupFundInfo.GuaranteeRate);
            if (value != 0)
            {
                return value.ToString(formatStr);
            }
            else
            {
                return EvvaRex.SalesGear.Reporting.Common.ReportingResources.Zero;   
            }

        }

        /// <summary>
        /// Every fund gets the same LispAdminCharge class value, no matter which fund is in the
        /// context.
        /// </summary>
        public string AdminChargePerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = LispAdminCharge; 
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        public string AMFPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Green funds get a reduction of 0.250 before the shared conversion, and all other funds
        /// get 0.
        /// </summary>
        public string AdminReductionPerc_Life(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = 0;
            if (context.Entity.Info.ContractGroupFundInfo.GreenFund)
            {
                value = 0.250m;
            }
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// This is the Lisp version of the admin reduction. Green funds get 0.288, and all other
        /// funds get 0.
        /// </summary>
        public string AdminReductionPerc_Lisp(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = 0;
            if (context.Entity.Info.ContractGroupFundInfo.GreenFund)
            {
                value = 0.288m;
            }
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
            return value.ToString(formatStr);
        }

        /// <summary>
        /// Starts from a fixed 0.800 admin charge and subtracts the Life green-fund reduction. For
        /// example, a green fund gives 0.800 - 0.250 = 0.550 before conversion, and any other fund
        /// keeps 0.800.
        /// </summary>
        public string NetAdminChargePerc_Life(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = 0.800m;
            decimal netValue = 0;
            decimal value2 = 0;

            if (context.Entity.Info.ContractGroupFundInfo.GreenFund)
            {
                value2 = 0.250m;
            }

            netValue = value - value2;
            netValue = CommonFunctions.ConvertToCorrectPercentageFormat(netValue);
            return netValue.ToString(formatStr);
        }

        /// <summary>
        /// Starts from LispAdminCharge and subtracts 0.288 for green funds. The net value, not the
        /// gross charge, goes to the shared conversion.
        /// </summary>
        public string NetAdminChargePerc_Lisp(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = LispAdminCharge; 
            decimal netValue = 0;
            decimal value2 = 0;
            if (context.Entity.Info.ContractGroupFundInfo.GreenFund)
            {
                value2 = 0.288m;
            }

            netValue = value - value2;
            netValue = CommonFunctions.ConvertToCorrectPercentageFormat(netValue);
            return netValue.ToString(formatStr);
        }

        /// <summary>
        /// Returns 50 for green funds and 33 for others, before the shared percentage conversion.
        /// </summary>
        public string RefundAdminPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = 0;
            if (context.Entity.Info.ContractGroupFundInfo.GreenFund)
            {
                value = 50;
            }
            else
            {
                value = 33;
            }
            value = CommonFunctions.ConvertToCorrectPercentageFormat(value);        
            return value.ToString(formatStr);
        }

        /// <summary>
        /// A zero or negative underlying fee shows the NotApplicable resource text, so only
        /// positive fees are converted and formatted.
        /// </summary>
        public string UnderlyingAMFPerc(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal value = context.Entity.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee;
            if (value > 0)
            {
                value = CommonFunctions.ConvertToCorrectPercentageFormat(value);
                return value.ToString(formatStr);
            }
            else
            {
                return EvvaRex.SalesGear.Reporting.Common.ReportingResources.NotApplicable;
            }
        }

        /// <summary>
        /// The performance-data fields return the stored strings as they are and ignore formatStr.
        /// </summary>
        public string Benchmark(TypedReportingContext<Fund> context, string formatStr)
        {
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

        /// <summary>
        /// The reduction-in-yield values are stored on a 0 to 100 scale. Dividing by 100 lets a
        /// percent format string show them correctly. For example, a growth rate of 8 becomes 0.08.
        /// </summary>
        public string AssGrossRetPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return (context.Entity.GrowthRate / 100).ToString(formatStr);
        }

        public string RiYPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return (context.Entity.RIY / 100).ToString(formatStr);
        }

        public string IMCPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return (context.Entity.IMCResult / 100).ToString(formatStr);
        }

        /// <summary>
        /// Finds the expense of the given type in the EAC result at position idx, and returns it
        /// divided by 100. An idx outside the list, or a missing expense type, gives 0. The loop
        /// runs through the whole expense list, so if the type appears more than once, the last
        /// entry wins.
        /// </summary>
        private string EACPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr, EACExpenseTypes eacExpenseType, int idx)
        {
            decimal value = 0;
            if (idx >= 0 && idx < context.Entity.EACResults.Count)
            {
                foreach (var eacExpenseList in context.Entity.EACResults[idx].EACExpenseList)
                {
                    if (eacExpenseList.Key == eacExpenseType)
                        value = (eacExpenseList.Value / 100);
                }
            }
            return value.ToString(formatStr);
        }
        
        /// <summary>
        /// The EAC wrappers pass positions 0, 1, 2 and 3 in the order their names give, so they
        /// expect EACResults to be filled in that order.
        /// </summary>
        public string EACAdvicePerc1Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Advice, 0);
        }

        public string EACAdvicePerc3Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Advice, 1);
        }

        public string EACAdvicePerc5Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Advice, 2);
        }

        public string EACAdvicePerc10Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Advice, 3);
        }

        /// <summary>
        /// The admin wrappers use the same four positions as the advice wrappers, but select the
        /// Administration expense type.
        /// </summary>
        public string EACAdminPerc1Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Administration, 0);
        }

        public string EACAdminPerc3Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Administration, 1);
        }

        public string EACAdminPerc5Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Administration, 2);
        }

        public string EACAdminPerc10Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return EACPerc(context, formatStr, EACExpenseTypes.Administration, 3);
        }
        #endregion
    }
}
