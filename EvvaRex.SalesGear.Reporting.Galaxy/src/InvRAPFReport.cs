/*
 * Supplies the value and condition callbacks that a report engine calls while it fills an
 * investment, retirement annuity and preservation plan quotation. The "When…" and "With…" methods
 * return a list that holds the given context when a product, agreement or withdrawal condition
 * holds, and an empty list otherwise. The string methods format single values with the template's
 * format string. The recurring premium fund rows share running totals and counters on the base
 * class, so the per-fund methods must run before the cash management and total methods that read
 * them. The bond methods read values that GetListOfBondGuarantees stores on each row context.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using CalcWrapper = EvvaRex.SalesGear.Domain.Work.CalcWrapper;
using FundWithdrawal = EvvaRex.SalesGear.Domain.Work.Funds.FundWithdrawal;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// Report definition for the Galaxy investment and retirement products, built on the common
    /// Galaxy report base, which supplies the product, contract and agreement properties used
    /// throughout.
    /// </summary>
    public class InvRAPFReport : GalaxyCommonReport
    {
        /// <summary>
        /// Hands the work item, contract, culture and territory to the base report, then keeps the
        /// reporting resource manager.
        /// </summary>
        public InvRAPFReport(WorkItem rootEntity, Domain.Work.Contracts.Contract contract, string culture, Territory territory)
            : base(rootEntity, contract, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
        }

        /// <summary>
        /// Set once in the constructor to ReportingResources.ResourceManager.
        /// </summary>
        private ResourceManager resMgr;

        #region Bond Specific Fields

        /// <summary>
        /// Builds one row context per weekly bond projection item of the fund, each carrying the
        /// fund as ContextObject and a "DateRequirementsMet" parameter. With items A, B and C and
        /// an entry date D, firstOnly = true yields only A dated D. firstOnly = false skips A and
        /// yields B dated D+1 and C dated D+2. So the two public wrappers split the same sequence
        /// into a first row and the rows after it, with dates that still line up.
        /// </summary>
        private IList<TypedReportingContext<FixedBondProjectionItemForWeek>> GetListOfBondGuarantees(TypedReportingContext<Domain.Work.Funds.Fund> context, bool firstOnly)
        {
            List<TypedReportingContext<FixedBondProjectionItemForWeek>> results =
                new List<TypedReportingContext<FixedBondProjectionItemForWeek>>();

            // DateOfEntry must have a value here, or reading Value throws
            // InvalidOperationException.
            DateTime dateRequirementsMet = GalaxySinglePaymentAgreement.DateOfEntry.Value;
            var counter = 0;
            foreach (var item in this.GetBondRIYWeekly(context.Entity))
            {
                TypedReportingContext<FixedBondProjectionItemForWeek> ctx = new TypedReportingContext<FixedBondProjectionItemForWeek>(item, context);
                ctx.ContextObject = context.Entity;
                ctx.Parameters["DateRequirementsMet"] = dateRequirementsMet;
                // The date moves forward one day for every item, including the skipped first one,
                // so the dates stay aligned between the two lists.
                dateRequirementsMet = dateRequirementsMet.AddDays(1);
                // The counter is tested before it is incremented, so the first item fails the
                // counter check and is added only when firstOnly is set.
                if ((counter++ > 0) || firstOnly)
                    results.Add(ctx);
                // In firstOnly mode the loop stops after the first item, so at most one row is
                // returned.
                if (firstOnly)
                    break;
            }

            return results;
        }

        /// <summary>
        /// First bond guarantee row only, dated with the single payment entry date.
        /// </summary>
        public IList<TypedReportingContext<FixedBondProjectionItemForWeek>> ListOfBondGuarantees_Row1(TypedReportingContext<Domain.Work.Funds.Fund> context)
        {
            return GetListOfBondGuarantees(context, true);
        }

        /// <summary>
        /// All bond guarantee rows after the first, each dated one day later than the row before
        /// it.
        /// </summary>
        public IList<TypedReportingContext<FixedBondProjectionItemForWeek>> ListOfBondGuarantees(TypedReportingContext<Domain.Work.Funds.Fund> context)
        {
            return GetListOfBondGuarantees(context, false);
        }

        #endregion Bond Specific Fields

        #region Report Customisation Methods

        #region Coversheet methods

        /// <summary>
        /// Shows the section once for either stand-alone investment plan product code, and hides it
        /// for all others.
        /// </summary>
        public IList<ReportingContext> WhenInvestmentPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();


            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_INV02_STANDALONE || GalaxyProduct.Info.ProductCode == ProductCodes.NAM_LISP_INV02_STANDALONE)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Shows the section only for the stand-alone wrapped life investment product.
        /// </summary>
        public IList<ReportingContext> WhenWrappedInvestmentPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LIFE_LIP01_STANDALONE)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// The exact opposite of WhenWrappedInvestmentPlan, so exactly one of the two sections is
        /// shown for any product.
        /// </summary>
        public IList<ReportingContext> WhenNotWrappedInvestmentPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            if (GalaxyProduct.Info.ProductCode != ProductCodes.SA_LIFE_LIP01_STANDALONE)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Union of the conditions in WhenInvestmentPlan and WhenWrappedInvestmentPlan.
        /// </summary>
        public IList<ReportingContext> WhenInvestmentPlanOrWrappedInvestmentPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_INV02_STANDALONE || GalaxyProduct.Info.ProductCode == ProductCodes.NAM_LISP_INV02_STANDALONE || GalaxyProduct.Info.ProductCode == ProductCodes.SA_LIFE_LIP01_STANDALONE)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Shows the section for the retirement annuity and both preservation product codes.
        /// </summary>
        public IList<ReportingContext> WhenRAOrPreservation(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();


            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA ||
                GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRP02_PRESPEN ||
                GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRV02_PRESPRO)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Shows the section for the retirement annuity or the wrapped investment product.
        /// </summary>
        public IList<ReportingContext> WhenRAOrWrappedInvestmentPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA ||
                GalaxyProduct.Info.ProductCode == ProductCodes.SA_LIFE_LIP01_STANDALONE)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Needs an investment plan product code, a single payment agreement, and Consolidation
        /// explicitly true. A null Consolidation hides the section.
        /// </summary>
        public IList<ReportingContext> WhenConsolidatedPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if ((GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_INV02_STANDALONE || GalaxyProduct.Info.ProductCode == ProductCodes.NAM_LISP_INV02_STANDALONE) && GalaxySinglePaymentAgreement != null && GalaxySinglePaymentAgreement.Consolidation == true)
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Shows the section only when Consolidation is explicitly false. A missing agreement or a
        /// null Consolidation hides both this section and the consolidated one.
        /// </summary>
        public IList<ReportingContext> WhenNotConsolidatedPlan(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            if (GalaxySinglePaymentAgreement != null)
            {
                bool? CheckConsolidation = GalaxySinglePaymentAgreement.Consolidation;
                // A nullable comparison, so null does not count as false here.
                if (CheckConsolidation == false)
                {
                    results.Add(context);
                }
            }
            return results;
        }

        /// <summary>
        /// Shows the section for the retirement annuity product code only.
        /// </summary>
        public IList<ReportingContext> WhenRA(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();


            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA)
            {
                results.Add(context);
            }

            return results;
        }

        /// <summary>
        /// Needs a RetirementProduct instance as well as either preservation product code.
        /// </summary>
        public IList<ReportingContext> WhenPreservation(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if ((GalaxyProduct is RetirementProduct) && (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRP02_PRESPEN || GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRV02_PRESPRO))
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Pension preservation only. It is the type-checked subset of WhenPreservation.
        /// </summary>
        public IList<ReportingContext> WhenPension(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            if ((GalaxyProduct is RetirementProduct) && (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRP02_PRESPEN))
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Provident preservation only. It is the type-checked subset of WhenPreservation.
        /// </summary>
        public IList<ReportingContext> WhenProvident(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            if ((GalaxyProduct is RetirementProduct) && (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_PRV02_PRESPRO))
            {
                results.Add(context);
            }
            return results;
        }

        /// <summary>
        /// Shows the transfer section for a retirement annuity only when a single payment agreement
        /// exists and it is marked as a transfer with a positive amount.
        /// </summary>
        public IList<ReportingContext> WhenTransferedFromPensionOrProvidentFund(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            // TransferAmount > 0 is false when the amount is null, so a transfer flag with no
            // amount hides the section.
            if ((GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA) && GalaxySinglePaymentAgreement != null && GalaxySinglePaymentAgreement.Transfer == true && GalaxySinglePaymentAgreement.TransferAmount > 0)
            {
                results.Add(context);
            }
            return results;
        }

        #endregion Coversheet methods

        #region Withdrawal Specific Methods

        /// <summary>
        /// Adds the context once for each included withdrawal allocated by percentage or by amount.
        /// With two such withdrawals the list holds the same context twice, and the section
        /// repeats.
        /// </summary>
        public IList<ReportingContext> WithWithdrawals(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    if ((withdrawal.AllocationType == AllocationTypes.PercentageOfFund) ||
                       (withdrawal.AllocationType == AllocationTypes.AmountPerFrequency))
                    {
                        // Null entries and withdrawals that are not included are skipped, as are
                        // other allocation types.
                        results.Add(context);
                    }
                }

            }
            return results;
        }
        
        /// <summary>
        /// Adds the context once for each included withdrawal allocated as a percentage of the
        /// fund.
        /// </summary>
        public IList<ReportingContext> WhenWithdrawalPercSpecified(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included) && (withdrawal.AllocationType == AllocationTypes.PercentageOfFund))
                {
                    results.Add(context);
                }
            }
            return results;
        }

        /// <summary>
        /// Runs a projection with the included withdrawal at the contract's low and high projection
        /// rates. It shows the section when the fund value at the last projected period is zero or
        /// below at either rate.
        /// </summary>
        public IList<ReportingContext> WhenFirstYearWithdrawalsExceedFV(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            decimal investmentAmount = GetNettInvestmentAmount(GalaxySinglePaymentAgreement);
            Frequency freq = null;
            decimal amt = 0;
            // When several withdrawals are included, the last one wins, because freq and amt are
            // overwritten on each pass. If none is included, freq stays null and amt stays 0 for
            // the projection.
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included == true))
                {
                    freq = withdrawal.WithdrawalFrequency;
                    int mul = freq.Multiplier;
                    switch (withdrawal.AllocationType.Id)  //Value, Percent
                    {
                        case "AmountPerFrequency":
                            decimal theAmount = GetTotalWithdrawalAmount() * mul;
                            // Turns a per-frequency amount into a yearly percentage of the nett
                            // investment, for example 1 000 × 12 / 100 000 × 100 = 12.00. The nett
                            // investment must be non-zero, or the decimal division throws.
                            amt = Math.Round((theAmount / investmentAmount) * 100, 2);
                            break;
                        case "PercentageOfFund":
                            amt = withdrawal.Percentage ?? 0;
                            break;
                    }
                }
            }
            decimal growthRate = GalaxyContract.Info.LowProjectionRate;
            decimal pureHolidayYears = 0;
            // The projection list is indexed at investmentPeriod − 1, so each projection must
            // return at least this many entries.
            int investmentPeriod = 13;
            IList<Projection> projectionsAt10 = CalcWrapper.CalcProjections(GalaxyContract.Info.Brand.ToString(), growthRate,
                                                                                pureHolidayYears, investmentPeriod,
                                                                                freq, amt, GalaxySinglePaymentAgreement);
            growthRate = GalaxyContract.Info.HighProjectionRate;
            IList<Projection> projectionsAt15 = CalcWrapper.CalcProjections(GalaxyContract.Info.Brand.ToString(), growthRate,
                                                                            pureHolidayYears, investmentPeriod,
                                                                            freq, amt, GalaxySinglePaymentAgreement);
            // Either the low-rate or the high-rate projection running out is enough to add the
            // context.
            if ((projectionsAt15[investmentPeriod - 1].ProjectedAmount <= 0) || (projectionsAt10[investmentPeriod - 1].ProjectedAmount <= 0))
                results.Add(context);


            return results;
        }

        /// <summary>
        /// A null escalation rate counts as 0, so only a positive rate shows this section.
        /// </summary>
        public IList<ReportingContext> WhenRecurringPremiumWithEsc(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            if ((GalaxyRecurringPaymentAgreement.PremiumIncreaseRate ?? 0) > 0)
                    {
                        results.Add(context);
                    }
            return results;
        }

        /// <summary>
        /// Complement of WhenRecurringPremiumWithEsc: a null or zero escalation rate shows this
        /// section.
        /// </summary>
        public IList<ReportingContext> WhenRecurringPremiumWithNoEsc(ReportingContext context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            if ((GalaxyRecurringPaymentAgreement.PremiumIncreaseRate ?? 0) == 0)
                    {
                        results.Add(context);
                    }
            return results;
        }

        /// <summary>
        /// Groups the Elite funds of the agreement passed in by the engine. It adds that group as a
        /// typed context only when the group has at least one fund, so its children receive the
        /// fund list.
        /// </summary>
        public IList<ReportingContext> WithEliteFunds_AllRP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            TypedReportingContext<IList<Domain.Work.Funds.Fund>> fundsByGroup = GetFundsByType(context.Entity, FundSet.Elite, FundTypeCheck.AllFunds);
            if (fundsByGroup.Entity.Count > 0)
                results.Add(fundsByGroup);

            return results;
        }

        /// <summary>
        /// Same as the Elite variant, except that the All-in-Fee group always comes from the
        /// recurring payment agreement rather than the context entity.
        /// </summary>
        public IList<ReportingContext> WithAllInFeeFunds_AllRP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            TypedReportingContext<IList<Domain.Work.Funds.Fund>> fundsByGroup = GetFundsByType(GalaxyRecurringPaymentAgreement, FundSet.AllInFee, FundTypeCheck.AllFunds);
            if (fundsByGroup.Entity.Count > 0)
                results.Add(fundsByGroup);

            return results;
        }

        /// <summary>
        /// Standard fund group of the recurring payment agreement, added only when it has at least
        /// one fund.
        /// </summary>
        public IList<ReportingContext> WithStandardFunds_AllRP(TypedReportingContext<Agreement> context)
        {
            List<ReportingContext> results = new List<ReportingContext>();

            TypedReportingContext<IList<Domain.Work.Funds.Fund>> fundsByGroup = GetFundsByType(GalaxyRecurringPaymentAgreement, FundSet.Standard, FundTypeCheck.AllFunds);
            if (fundsByGroup.Entity.Count > 0)
                results.Add(fundsByGroup);

            return results;
        }

        /// <summary>
        /// Expands a fund group produced by the With…Funds_AllRP methods into one basic-details row
        /// per fund.
        /// </summary>
        public IList<TypedReportingContext<Domain.Work.Funds.Fund>> FundListRecurring(TypedReportingContext<IList<Domain.Work.Funds.Fund>> context)
        {
            return FundListOfBasicDetails(context);
        }

        /// <summary>
        /// Cash management account condition, evaluated against the recurring payment agreement.
        /// </summary>
        public IList<ReportingContext> WithCashManagementAccountRecurring(ReportingContext context)
        {
            return WithCashManagementAccount(context, GalaxyRecurringPaymentAgreement);
        }

        #endregion Withdrawal Specific Methods

        #endregion Report Customisation Methods
        
        #region Methods

        /// <summary>
        /// Empty when the product is not a RetirementProduct or has no retirement age set.
        /// </summary>
        public string RetirementAge(ReportingContext context, string formatStr)
        {
            RetirementProduct retirementProduct = GalaxyProduct as RetirementProduct;
            if ((retirementProduct != null) && (retirementProduct.RetirementAge != null))
            {
                return retirementProduct.RetirementAge.Value.ToString(formatStr);
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps recurring payment frequency ids 1 to 4 to upper-cased localized labels. Any other
        /// id, or a missing frequency, gives an empty string. formatStr is not used.
        /// </summary>
        public string FreqRP(ReportingContext context, string formatStr)
        {

            if (GalaxyRecurringPaymentAgreement.Frequency == null)
                return string.Empty;

            switch (GalaxyRecurringPaymentAgreement.Frequency.Id)
            {
                case 1:
                    return ReportingResources.Month.ToUpper();
                case 2:
                    return ReportingResources.Quarter.ToUpper();
                case 3:
                    return ReportingResources.HalfYearly.ToUpper();
                case 4:
                    return ReportingResources.Yearly.ToUpper();
                default:
                    return string.Empty;
            }
        }

        public string EscalationRate(ReportingContext context, string formatStr)
        {
            decimal escalation;

            // Stored as a whole-number percentage and divided by 100, so 5 becomes 0.05, which a
            // percent format such as "P0" prints as 5 %.
            escalation = (GalaxyRecurringPaymentAgreement.PremiumIncreaseRate ?? 0) / 100;

            return escalation.ToString(formatStr);
        }

        /// <summary>
        /// Month name from the current UI culture, indexed by month − 1 because MonthNames is
        /// zero-based. PremiumIncreaseDate must have a value.
        /// </summary>
        public string EscalationMonth(ReportingContext context, string formatStr)
        {
            return Thread.CurrentThread.CurrentUICulture.DateTimeFormat.MonthNames[GalaxyRecurringPaymentAgreement.PremiumIncreaseDate.Value.Month - 1];
        }

        /// <summary>
        /// Empty for products other than the retirement annuity, or when no transfer amount is set.
        /// </summary>
        public string AmountTransferedFmPenProvFund(ReportingContext context, string formatStr)
        {
            if (GalaxyProduct.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA)
            {
                if (GalaxySinglePaymentAgreement.TransferAmount != null)
                {
                    return GalaxySinglePaymentAgreement.TransferAmount.Value.ToString(formatStr);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Start date of the first included withdrawal that has one. Later withdrawals are ignored.
        /// </summary>
        public string FirstWithdrawalDate(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    if (withdrawal.StartDate != null)
                    {
                        return withdrawal.StartDate.Value.ToString(formatStr);
                    }
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Percentage of the first included withdrawal, whatever its allocation type. A null
        /// percentage is shown as 0.
        /// </summary>
        public string WithdrawalPerc(ReportingContext context, string formatStr)
        {
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    decimal withdrawalPerc = withdrawal.Percentage ?? 0;
                    withdrawalPerc = ConvertToCorrectPercentageFormat(withdrawalPerc);
                    return withdrawalPerc.ToString(formatStr);
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Per-fund withdrawal percentage for one fund row. For amount allocation, it is derived
        /// from the fund's amount against the withdrawal's total amount. For percentage allocation,
        /// it is the fund's split. The last included withdrawal decides the allocation type, and 0
        /// is shown when none is included.
        /// </summary>
        public string InvestmentWithdrawalPerc(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            decimal pcsOrAmt = 0;
            decimal amtPerFreq, totalWithdrawal;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    switch (withdrawal.AllocationType.Id)  //Value, Percent
                    {
                        case "AmountPerFrequency":
                            amtPerFreq = context.Entity.Amount ?? 0;
                            totalWithdrawal = withdrawal.Amount ?? 0;
                            pcsOrAmt = CalcWrapper.CalcWithdrawalPercentagePerFund(amtPerFreq, totalWithdrawal);
                            break;
                        case "PercentageOfFund":
                            pcsOrAmt = context.Entity.Split ?? 0;
                            break;
                    }
                }
            }

            return (ConvertToCorrectPercentageFormat(pcsOrAmt)).ToString(formatStr);
            
        }   

        /// <summary>
        /// Per-fund withdrawal amount, the inverse of InvestmentWithdrawalPerc. Amount allocation
        /// uses the fund's amount directly. Percentage allocation applies the fund's split to the
        /// total withdrawal amount.
        /// </summary>
        public string InvestmentWithdrawalAmt(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            decimal amt = 0;
            decimal amtPerFreq, totalWithdrawal;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    switch (withdrawal.AllocationType.Id)  //Value, Percent
                    {
                        case "AmountPerFrequency":
                            amt = context.Entity.Amount ?? 0;
                            break;
                        case "PercentageOfFund":
                            amtPerFreq = context.Entity.Split ?? 0;
                            totalWithdrawal = GetTotalWithdrawalAmount();
                            amt = CalcWrapper.CalcWithdrawalAmountPerFund(amtPerFreq, totalWithdrawal);
                            break;
                    }
                }
            }
            return amt.ToString(formatStr);
        }

        /// <summary>
        /// Total withdrawal per frequency, as worked out by GetTotalWithdrawalAmount.
        /// </summary>
        public string TotalWithdrawalAmt(ReportingContext context, string formatStr)
        {
            return GetTotalWithdrawalAmount().ToString(formatStr);
        }

        /// <summary>
        /// For amount allocation, takes the withdrawal's stated amount. For percentage allocation,
        /// turns the percentage into a yearly amount from the single payment agreement and then
        /// into a gross amount per withdrawal frequency. With several included withdrawals the last
        /// one wins, and with none the result is 0.
        /// </summary>
        private decimal GetTotalWithdrawalAmount()
        {
            decimal amount = 0;
            decimal amtPerFreq, totalWithdrawal;
            foreach (Withdrawal withdrawal in GalaxyProduct.Withdrawals)
            {
                if ((withdrawal != null) && (withdrawal.Included))
                {
                    switch (withdrawal.AllocationType.Id)  //Value, Percent
                    {
                        case "AmountPerFrequency":
                            amount = withdrawal.Amount ?? 0;
                            break;
                        case "PercentageOfFund":
                            amtPerFreq = withdrawal.Percentage ?? 0;

                            // The root entity must be a BaseWorkItem, or the cast throws.
                            totalWithdrawal = CalcWrapper.CalcYearlyWithdrawalAmount(((BaseWorkItem)EntityRootContext.Entity).PrimaryIntermediary, GalaxyContract, GalaxyProduct, GalaxySinglePaymentAgreement, amtPerFreq, 2);
                            amount = CalcWrapper.CalcGrossFrequentialIncomeRequiredAmount(totalWithdrawal, withdrawal.WithdrawalFrequency);                                   
                            
                            break;
                    }
                }
            }
            return amount;
        }

        /// <summary>
        /// Entry date of the recurring payment agreement, or empty when it is not set.
        /// </summary>
        public string TransactionDateRP(ReportingContext context, string formatStr)
        {
            if (GalaxyRecurringPaymentAgreement.DateOfEntry != null)
                return GalaxyRecurringPaymentAgreement.DateOfEntry.Value.ToString(formatStr);
            return string.Empty;
        }

        /// <summary>
        /// formatStr is not used. PaymentMethod must be set, or the dereference throws.
        /// </summary>
        public string PayMethodRP(ReportingContext context, string formatStr)
        {
            return GalaxyRecurringPaymentAgreement.PaymentMethod.Name.ToString();
        }

        /// <summary>
        /// A missing recurring payment is shown as 0.
        /// </summary>
        public string GrossInvestAmtRP(ReportingContext context, string formatStr)
        {
            decimal investmentAmount = GalaxyRecurringPaymentAgreement.Payment ?? 0;
            return investmentAmount.ToString(formatStr);
        }

        /// <summary>
        /// Scheduled upfront admin fee for the primary intermediary of the root work item.
        /// </summary>
        public string UpfrontAdminFeeAmtRP(ReportingContext context, string formatStr)
        {
            return CalcWrapper.CalcUpfrontAdminFeeAmountScheduled(((BaseWorkItem)EntityRootContext.Entity).PrimaryIntermediary, GalaxyContract, GalaxyProduct).ToString(formatStr);
        }

        /// <summary>
        /// Recomputes the scheduled admin fee amount and expresses it as a percentage of the
        /// recurring payment agreement.
        /// </summary>
        public string UpfrontAdminFeePercRP(ReportingContext context, string formatStr)
        {
            decimal upfrontAdminFeeAmtRP = CalcWrapper.CalcUpfrontAdminFeeAmountScheduled(((BaseWorkItem)EntityRootContext.Entity).PrimaryIntermediary, GalaxyContract, GalaxyProduct);
            return CalcWrapper.CalcUpfrontAdminFeePerc(upfrontAdminFeeAmtRP, GalaxyRecurringPaymentAgreement).ToString(formatStr);
        }

        /// <summary>
        /// Upfront remuneration fee amount for the recurring payment agreement.
        /// </summary>
        public string UpfrontRemunerationAmtRP(ReportingContext context, string formatStr)
        {
            return CalcWrapper.UpfrontRemunerationFeeAmount(GalaxyRecurringPaymentAgreement, GalaxyProduct).ToString(formatStr);
        }

        /// <summary>
        /// Upfront remuneration percentage from GetUpfrontRemunerationPercentageRecurringPremium,
        /// converted to the report's percentage format.
        /// </summary>
        public string UpfrontRemunerationPercRP(ReportingContext context, string formatStr)
        {
            return ConvertToCorrectPercentageFormat(this.GetUpfrontRemunerationPercentageRecurringPremium()).ToString(formatStr);
        }

        /// <summary>
        /// Nett investment amount for the recurring payment agreement.
        /// </summary>
        public string NettInvestmentAmtRP(ReportingContext context, string formatStr)
        {
            return this.GetNettInvestmentAmount(GalaxyRecurringPaymentAgreement).ToString(formatStr);
        }

        /// <summary>
        /// Uses the first included remuneration whose code is the upfront remuneration fee. It
        /// passes 0 as the old percentage and lets Expenses adjust the new one for the product
        /// code. Returns 0 when no such remuneration exists.
        /// </summary>
        public decimal GetUpfrontRemunerationPercentageRecurringPremium()
        {
            foreach (Remuneration remuneration in GalaxyRecurringPaymentAgreement.Remunerations)
            {
                if (remuneration.Included && remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.UpfrontRemunerationFee)
                {
                    decimal oldPercentage = 0;
                    decimal newPercentage = remuneration.Percentage ?? 0;
                    return Expenses.CalcUpfrontRemunerationPercentage(oldPercentage, newPercentage, GalaxyProduct.Info.ProductCode);
                }
            }
            return 0;
        }

        /// <summary>
        /// Prints one fund's share of the recurring premium and keeps the shared running totals. On
        /// the last selected fund, the rounding difference against 1 minus the cash management
        /// share is passed to General.FixBalances. That result goes into the cash management
        /// balance fix when a cash management share exists, and otherwise into this fund's own
        /// split.
        /// </summary>
        public string FundAllocPercRP(TypedReportingContext<Domain.Work.Funds.Fund> context, string formatStr)
        {
            decimal fundSplit = GetAdjustedFundAllocPercentage(context, GalaxyRecurringPaymentAgreement);

            // Rounded to two decimals as a percentage, then divided by 100 into a fraction, so
            // 33.333 becomes 0.3333.
            fundSplit = CalcRounding.RoundToNearerTwoDecimals(fundSplit) / 100;

            // This is the only place the fund counter moves, so FundAllocAmtRP for the same fund
            // must run after this call for its last-fund check to match.
            FocusedFundRP += 1;
            CollectiveFundSplitPercentageRecurringPremium += fundSplit;
            // The last-fund test only matches if NoOfSelectedFundsRP counts exactly the rows this
            // method is called for.
            if (NoOfSelectedFundsRP == FocusedFundRP)
            {
                if (CashManagementAccountPercentageRecurringPremium > 0)
                {
                    CashManagementPercentageFundBalanceFixRecurringPremium =
                    General.FixBalances(1 - CashManagementAccountPercentageRecurringPremium, CashManagementPercentageFundBalanceFixRecurringPremium, CollectiveFundSplitPercentageRecurringPremium);
                }
                else
                {
                    // With no cash management share, the rounding difference is applied to the
                    // last fund itself.
                    fundSplit = General.FixBalances(1 - CashManagementAccountPercentageRecurringPremium, fundSplit, CollectiveFundSplitPercentageRecurringPremium);
                }
            }

            return (fundSplit * 100).ToString(formatStr);
        }

        /// <summary>
        /// Amount counterpart of FundAllocPercRP. It sums fund amounts and, on the last fund,
        /// balances against the nett recurring investment minus the cash management amount. It
        /// relies on FocusedFundRP already being advanced by FundAllocPercRP.
        /// </summary>
        public string FundAllocAmtRP(TypedReportingContext<Domain.Work.Funds.Fund> context, string formatStr)
        {
            decimal fundSplitAmt = GetFundAllocationAmount(context, GalaxyRecurringPaymentAgreement);

            CollectiveFundSplitAmountRecurringPremium += fundSplitAmt;
            // As with percentages, a positive cash management amount absorbs the difference, and
            // otherwise the last fund does.
            if (NoOfSelectedFundsRP == FocusedFundRP)
            {
                if (CashManagementAccountAmountRecurringPremium > 0)
                {
                    CashManagementAmountFundBalanceFixRecurringPremium =
                    General.FixBalances(NettInvestmentAmountRP - CashManagementAccountAmountRecurringPremium, CashManagementAmountFundBalanceFixRecurringPremium, CollectiveFundSplitAmountRecurringPremium);
                }
                else
                {
                    fundSplitAmt = General.FixBalances(NettInvestmentAmountRP - CashManagementAccountAmountRecurringPremium, fundSplitAmt, CollectiveFundSplitAmountRecurringPremium);
                }
            }
            return (fundSplitAmt).ToString(formatStr);
        }

        /// <summary>
        /// Adds each fund's upfront UT fee to TotalUTFeeAmtRP, which TotalUTFeeRP prints later.
        /// </summary>
        public string UpfrontUTFeeAmtRP(TypedReportingContext<Domain.Work.Funds.Fund> context, string formatStr)
        {
            decimal fundUpfrontUTFeeAmt = UpfrontUTFeeAmt(context, GalaxyRecurringPaymentAgreement);

            TotalUTFeeAmtRP += fundUpfrontUTFeeAmt;
            return fundUpfrontUTFeeAmt.ToString(formatStr);
        }

        /// <summary>
        /// Prints the cash management percentage, including any rounding difference moved onto it
        /// by FundAllocPercRP. It must therefore be rendered after all fund percentage rows.
        /// </summary>
        public string CashManPercRP(ReportingContext context, string formatStr)
        {
            decimal cashManagementAccountPercentage = GetCashManagementAccountPercentage(GalaxyRecurringPaymentAgreement, null, 0, false);
            // The balance fix is held as a fraction, so it is scaled by 100 to match the
            // percentage returned above.
            cashManagementAccountPercentage +=
                    CashManagementPercentageFundBalanceFixRecurringPremium * 100;
            cashManagementAccountPercentage = CalcRounding.RoundToNearerTwoDecimals(cashManagementAccountPercentage);

            return cashManagementAccountPercentage.ToString(formatStr);
        }

        /// <summary>
        /// Cash management amount plus any balance fix from FundAllocAmtRP, so it must follow all
        /// fund amount rows.
        /// </summary>
        public string CashManAmtRP(ReportingContext context, string formatStr)
        {
            decimal cashManagementAccountAmount = GetCashManagementAccountAmount(GalaxyRecurringPaymentAgreement);

            cashManagementAccountAmount +=
                CashManagementAmountFundBalanceFixRecurringPremium;
            return cashManagementAccountAmount.ToString(formatStr);
        }

        /// <summary>
        /// Only correct after UpfrontUTFeeAmtRP has run for every fund row.
        /// </summary>
        public string TotalUTFeeRP(TypedReportingContext<Agreement> context, string formatStr)
        {
            return TotalUTFeeAmtRP.ToString(formatStr);
        }		

        #endregion Methods


        #region Bond Specific Methods

        /// <summary>
        /// Reads the date stored on the row by GetListOfBondGuarantees. Row contexts built
        /// elsewhere lack this key.
        /// </summary>
        public string DateRequirementMet(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return ((DateTime) context.Parameters["DateRequirementsMet"]).ToString(formatStr);
        }

        /// <summary>
        /// ContextObject is the fund set in GetListOfBondGuarantees. Any other object makes the
        /// as-cast null, and the dereference then throws.
        /// </summary>
        public string BondSelected(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            Domain.Work.Funds.Fund fund = context.ContextObject as Domain.Work.Funds.Fund;
            return fund.Info.ContractGroupFundInfo.CoreFund.Name;
        }

        /// <summary>
        /// Nett investment taken straight from the weekly projection item.
        /// </summary>
        public string BondNetInvestmentAmt(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return context.Entity.NettInvestment.ToString(formatStr);
        }

        public string BondGuaranteeAmt(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return context.Entity.MaturityValue.ToString(formatStr);
        }

        public string BondGuaranteeDate(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return context.Entity.GuaranteedDate.ToString(formatStr);
        }

        /// <summary>
        /// Yield is stored as a whole-number percentage and divided by 100 for percent formatting,
        /// as in EscalationRate.
        /// </summary>
        public string BondEffectiveYield(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return (context.Entity.IRR / 100).ToString(formatStr);
        }

        /// <summary>
        /// Adjusted gross rate, scaled from a whole-number percentage to a fraction for percent
        /// formatting.
        /// </summary>
        public string BondGrossYield(TypedReportingContext<FixedBondProjectionItemForWeek> context, string formatStr)
        {
            return (context.Entity.AdjustedGrossRate / 100).ToString(formatStr);
        }


        #endregion Bond Specific Methods

    }
}
