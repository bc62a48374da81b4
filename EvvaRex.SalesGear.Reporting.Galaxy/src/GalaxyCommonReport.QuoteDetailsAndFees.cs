/*
 * Supplies the field values for a quote document: each public method takes a reporting context and
 * a format string and returns display text read from the contract, product, single payment
 * agreement, contracting party and primary intermediary held on the class. Fee, nett and money
 * market figures are passed on to CalcWrapper, General and Expenses. Percentages held as whole
 * numbers are divided by 100 before formatting. PhaseInAmtSplit and FundAllocPercSP run once per
 * fund row and share the FocusedFundSP counter and running totals. When that counter equals
 * NoOfSelectedFundsSP, the last row's value goes through General.FixBalances against the total, so
 * their output depends on how many fund rows came before.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Domain.Work;

namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// Class to handle common data between UL Investment and Protection. 
    /// </summary>
    public partial class GalaxyCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        ///  Sets Admin Fee percentage Sec1
        ///  LIS-485 UL - 006 - Admin Fee percentage display
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<ReportingContext> WithAdminFee(ReportingContext context)
        {
                // Returns a list holding the given context only when GalaxyDiscount is above zero;
                // a discount of zero or less gives an empty list.
                List<ReportingContext> reportingContexts = new List<ReportingContext>();
                       
                if (this.GalaxyDiscount > 0)
                {
                    reportingContexts.Add(context);
                }
                return reportingContexts;
        }

        /// <summary>
        /// Evaluate Brand Name
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string BrandName(ReportingContext context, string formatStr)
        {
            // The brand comes from the contract info and the context is not used; formatStr only
            // reaches ApplySpecialFormatting.
            string Value = GalaxyContract.Info.Brand.Name;

            return CommonFunctions.ApplySpecialFormatting(formatStr, Value);
        }

        /// <summary>
        /// Evaluate Brand Name for ULA
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string ULABrandName(ReportingContext context, string formatStr)
        {
            // Needs a primary intermediary with a sales office. Only the SouthAfrica territory
            // gets the RSA text, and every other territory gets the NAM text.
            string Value = this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica ? ReportingResources.BrandNameRSA : ReportingResources.BrandNameNAM;

            return CommonFunctions.ApplySpecialFormatting(formatStr, Value);
        }

        public string MemberName(ReportingContext context, string formatStr)
        {
            // A natural person gives the name with the first name first. Any other party is cast
            // with "as" to Institution and its full name is read, so the party is expected to be
            // an Institution here. Without a contracting party role the result is empty.
            if (this.ContractingPartyRole != null)
            {
                if (NaturalContractingParty != null)
                {
                    return NaturalContractingParty.FullNameByFirstName;
                }
                else
                {
                    var contractingParty = this.ContractingPartyRole.Party as Institution;
                    return contractingParty.FullName;
                }
            }
            return string.Empty;
        }

        public string MemberDOB(ReportingContext context, string formatStr)
        {
            // An empty string comes back when there is no natural contracting party or no date of
            // birth; otherwise the date is formatted with formatStr.
            if (this.NaturalContractingParty != null)
            {

                if (this.NaturalContractingParty.DateOfBirth != null)
                {
                    return this.NaturalContractingParty.DateOfBirth.Value.ToString(formatStr);
                }

            }

            return string.Empty;
        }

        public string MemberGender(ReportingContext context, string formatStr)
        {
            // The gender text is read from cpGender rather than from the party, and only the
            // presence of NaturalContractingParty is checked first.
            if (this.NaturalContractingParty != null)
            {
                return this.cpGender.Name;
            }

            return string.Empty;
        }

        public string TaxStatus(ReportingContext context, string formatStr)
        {
            // Natural persons always show the Individual resource; institutions show their
            // InstitutionType name; no contracting party role gives an empty string.
            if (this.ContractingPartyRole != null)
            {
                if (NaturalContractingParty != null)
                {
                    return ReportingResources.Individual;
                }
                else
                {
                    var contractingParty = this.ContractingPartyRole.Party as Institution;
                    return contractingParty.InstitutionType.Name;
                }
            }
            return string.Empty;
        }
     

        public string PreparerName(ReportingContext context, string formatStr)
        {

            // The preparer is the person behind the primary intermediary; formatStr is ignored.
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                return this.EntityRootContext.Entity.PrimaryIntermediary.Person.FullNameByFirstName;
            }
            return string.Empty;
        }

        public string PreparerContactNumber(ReportingContext context, string formatStr)
        {

            // Only the first contact number is shown; an empty string comes back when there is no
            // intermediary or the list is empty.
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null && this.EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers.Count > 0)
            {
                return this.EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers[0].Number;
            }
            return string.Empty;
        }

        public string PreparerEmail(ReportingContext context, string formatStr)
        {

            // Same rule as the contact number: the first email address, or empty when there is no
            // intermediary or no address.
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null && this.EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses.Count > 0)
            {
                return this.EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses[0].Address;
            }

            return string.Empty;
        }

        public string PreparerCode(ReportingContext context, string formatStr)
        {
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                return this.EntityRootContext.Entity.PrimaryIntermediary.Code;
            }

            return string.Empty;
        }

        public string ChannelName(ReportingContext context, string formatStr)
        {
            // For example, a PFA channel named "Advice" on an Emerald sales office gives "EvvaRex
            // Advice (Emerald)". A channel outside the three listed on a non-Emerald office is
            // shown unchanged.
            if (this.EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                string channelName = this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Name;

                // Only the PFA, PFDirect and PWM channels get the EvvaRex prefix. The Emerald
                // suffix is added after the prefix.
                if (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA || this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect || this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM)


                {
                    channelName = "EvvaRex " + channelName;
                }

                if (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
                {
                    channelName += " (Emerald)";
                }

                   return channelName;

            }
            return string.Empty;
        }

        /// <summary>
        ///  Gets the Quote Version No. Also adds (Admin) label where the quote has been created through the Admin System.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string QuoteVersionNo(ReportingContext context, string formatStr)
        {
            // The " (Admin)" suffix is added after whatever FrontOfficeVersionNo returns for
            // formatStr, and only when _isAdminSystem is set.
            string adminLabel = string.Empty;

            if (_isAdminSystem)
            {
                adminLabel = " (Admin)";
            }

            return CommonFunctions.FrontOfficeVersionNo(formatStr) + adminLabel;
        }

        /// <summary>
        ///  Gets the Quote Ref No. Overrides Quote text when no number has yet been generated because of the quote not having been saved yet.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string QuoteRefNo(ReportingContext context, string formatStr)
        {
            // A WorkNumber of zero is read as "no number yet"; any non-zero number is shown
            // unformatted, since formatStr is not used.
            if (this.EntityRootContext.Entity.WorkNumber != 0)
            {
                return EntityRootContext.Entity.WorkNumber.ToString();
            }
            else
            {
                return ReportingResources.UnsavedQuote;
            }
        }

        public string ContractNumValue(ReportingContext context, string formatStr)
        {
            // Shown with the default ToString, so formatStr has no effect.
            return this.GalaxyContract.ExistingContractNumber.ToString();
        }

        public string ProposalNumValue(ReportingContext context, string formatStr)
        {
            return this.GalaxyContract.ProposalNumber.ToString();
        }

        public string QuoteDate(ReportingContext context, string formatStr)
        {
            // The current local date at the moment the report is built, not a date stored on the
            // quote.
            return DateTime.Today.ToString(formatStr);
        }

        public string ProductDescription(ReportingContext context, string formatStr)
        {
            // formatStr selects the casing: "uc" gives upper case, "n" as stored, "lc" lower case.
            // Any other value, null included, falls to the default branch and returns the fixed
            // text.
            switch (formatStr)
            {
                case "uc":
                    return this.GalaxyProduct.Info.Name.ToString().ToUpper();
                case "n":
                    return this.GalaxyProduct.Info.Name.ToString();
                case "lc":
                    return this.GalaxyProduct.Info.Name.ToString().ToLower();
                default:
                    return "Investment Product";
            }
        }

        public string ProductName(ReportingContext context, string formatStr)
        {
            string productName;

            // Maps the product code id to a display resource. Both the Namibian and the SA
            // standalone investment codes share the same resource. An unlisted code gives an empty
            // string, which still goes through ApplySpecialFormatting.
            switch (this.GalaxyProduct.Info.ProductCode.Id)
            {
                // Namibia
                case "NAM_LISP_INV02_STANDALONE":
                    productName = ReportingResources.ProductInvestmentPlan;
                    break;
                case "NAM_LISP_ULN01_ANNUITY":
                    productName = ReportingResources.ProductRetirementIncomePlanNAM;
                    break;
                // SA                   
                case "SA_LISP_INV02_STANDALONE":
                    productName = ReportingResources.ProductInvestmentPlan;
                    break;
                case "SA_LISP_PRP02_PRESPEN":
                    productName = ReportingResources.ProductPreservationPensionPlan;
                    break;
                case "SA_LISP_PRV02_PRESPRO":
                    productName = ReportingResources.ProductPreservationProvidentPlan;
                    break;
                case "SA_LISP_RAP02_RA":
                    productName = ReportingResources.ProductRetirementAnnuityPlan;
                    break;
                case "SA_LISP_ULA01_ANNUITY":
                    productName = ReportingResources.ProductRetirementIncomePlanRSA;
                    break;
                //Linked Plan
                case "SA_LIFE_LIP01_STANDALONE":
                    productName = ReportingResources.ProductLifeWrappedInvestmentPlan;
                    break;
                // Flexible Cash
                case "SA_LISP_ICA01_STANDALONE":
                    productName = ReportingResources.FCashMoneyMarketAccount;
                    break;
                case "SA_LISP_ISP01_ANNUITY":
                    productName = ReportingResources.ProductRetirementIncomeSafetyPlan;
                    break;
                default:
                    productName = string.Empty;
                    break;
            }

            return CommonFunctions.ApplySpecialFormatting(formatStr, productName);
        }

        public string TransactionDateSP(ReportingContext context, string formatStr)
        {
            // A null DateOfEntry gives an empty string rather than a formatted date.
            if (this.GalaxySinglePaymentAgreement.DateOfEntry != null)
            {
                return this.GalaxySinglePaymentAgreement.DateOfEntry.Value.ToString(formatStr);
            }

            return string.Empty;
        }


        public string PortfolioValue(ReportingContext context, string formatStr)
        {
            // A null existing fund value is shown as zero.
            return (GalaxyContract.ExistingFundValue ?? 0M).ToString(formatStr);
        }

        public string UpfrontAdminDiscPerc(ReportingContext context, string formatStr)
        {
            // GalaxyDiscount is held as a whole percentage: 1.5 becomes 0.015, so a .NET percent
            // format such as "P2" renders it as 1.50 %.
            return ConvertToCorrectPercentageFormat(this.GalaxyDiscount).ToString(formatStr);
        }

        public string PayMethodSP(ReportingContext context, string formatStr)
        {
            // Only the payment method name is returned; formatStr is not used.
            return this.GalaxySinglePaymentAgreement.PaymentMethod.Name.ToString();
        }

        public string FlagWhenSingleDOLimitExceeded(ReportingContext context, string formatStr)
        {
            // Flags only a once-off debit order single payment. A null payment counts as 0 and
            // never flags. Exactly 500000 gives no flag, while 500000.01 returns " *".
            if (this.GalaxySinglePaymentAgreement != null && this.GalaxySinglePaymentAgreement.PaymentMethod.Id == "OnceOffDebitOrder")
            {
                if ((this.GalaxySinglePaymentAgreement.Payment ?? 0M) > 500000M && this.GalaxySinglePaymentAgreement.Payment.HasValue)
                {
                    return " *";
                }
            }
            return string.Empty;
        }

        public string GrossInvestAmt(TypedReportingContext<Agreement> context, string formatStr)
        {
            // Reads the agreement carried by the typed context, so it gives the gross amount for
            // whichever agreement row is being rendered; null shows as 0.
            return (context.Entity.Payment ?? 0M).ToString(formatStr);
        }

        public string UpfrontAdminFeeAmtSP(ReportingContext context, string formatStr)
        {
            // The single-premium admin fee amount is worked out from the intermediary, the
            // contract and the product.
            return CalcWrapper.CalcUpfrontAdminFeeAmountSingle(this.EntityRootContext.Entity.PrimaryIntermediary, this.GalaxyContract, this.GalaxyProduct).ToString(formatStr);
        }

        public string UpfrontAdminFeePercSP(ReportingContext context, string formatStr)
        {
            // The percentage is derived from the same fee amount that UpfrontAdminFeeAmtSP shows,
            // measured against the single payment agreement, so the two fields stay consistent.
            decimal upfrontadminfeeamt = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(this.EntityRootContext.Entity.PrimaryIntermediary, this.GalaxyContract, this.GalaxyProduct);
            decimal upfrontadminfeepercentage = CalcWrapper.CalcUpfrontAdminFeePerc(upfrontadminfeeamt, GalaxySinglePaymentAgreement);

            return upfrontadminfeepercentage.ToString(formatStr);
        }

        public decimal GetUpfrontRemunerationPercentageSinglePremium()
        {
            // The first included remuneration with the upfront code wins and later matches are
            // ignored. Its percentage (null as 0) is passed with 0 and the product code to
            // Expenses.CalcUpfrontRemunerationPercentage. With no match the result is 0.
            foreach (Remuneration r in this.GalaxySinglePaymentAgreement.Remunerations)
            {
                if (r.Included && r.RemunerationAgreementInfo.Info.Code == RemunerationCodes.UpfrontRemunerationFee)
                {
                    return Expenses.CalcUpfrontRemunerationPercentage(0M, r.Percentage ?? 0M, this.GalaxyProduct.Info.ProductCode);
                }
            }

            return 0M;
        }

        public decimal GetTrailRemunerationPercentage(Agreement agreement)
        {
            // Returns the chosen percentage of the first included standard trail remuneration;
            // excluded entries are skipped, and no match gives 0.
            foreach (Remuneration r in agreement.Remunerations)
            {
                if (r.Included && r.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_STANDARD)
                {
                    return r.Percentage ?? 0M;
                }
            }

            return 0M;
        }

        public decimal GetMaxTrailRemunerationPercentage(Agreement agreement)
        {
            // Same search as GetTrailRemunerationPercentage, but returns the remuneration's
            // MaximumPercent cap instead of the chosen percentage.
            foreach (Remuneration r in agreement.Remunerations)
            {
                if (r.Included && r.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_STANDARD)
                {
                    return r.MaximumPercent;
                }
            }

            return 0M;
        }

        public string UpfrontRemunerationAmtSP(ReportingContext context, string formatStr)
        {
            // The amount is worked out from the single payment agreement's remunerations and the
            // product.
            return CalcWrapper.UpfrontRemunerationFeeAmount(this.GalaxySinglePaymentAgreement, this.GalaxyProduct).ToString(formatStr);
        }

        public decimal ConvertToCorrectPercentageFormat(decimal valToConvert)
        {
            // Turns a whole-number percentage into a fraction, e.g. 25 becomes 0.25. The admin
            // discount, upfront remuneration and phase-in split fields use it before formatting.
            return valToConvert / 100M;
        }

        public string UpfrontRemunerationPercSP(ReportingContext context, string formatStr)
        {
            // The upfront percentage found on the single payment agreement is turned into a
            // fraction before formatting.
            return ConvertToCorrectPercentageFormat(GetUpfrontRemunerationPercentageSinglePremium()).ToString(formatStr);
        }

        public string NettInvestmentAmtSP(ReportingContext context, string formatStr)
        {
            return GetNettInvestmentAmount(this.GalaxySinglePaymentAgreement).ToString(formatStr);
        }

        public decimal GetNettInvestmentAmount(Agreement agreement)
        {
            decimal UpfrontAdminFeeAmt = 0M;
            // The agreement is compared with == to the single payment agreement. That one gets the
            // single-premium admin fee, and any other agreement gets the scheduled admin fee.
            UpfrontAdminFeeAmt = agreement == GalaxySinglePaymentAgreement
                ? CalcWrapper.CalcUpfrontAdminFeeAmountSingle(this.EntityRootContext.Entity.PrimaryIntermediary, GalaxyContract, this.GalaxyProduct)
                : CalcWrapper.CalcUpfrontAdminFeeAmountScheduled(this.EntityRootContext.Entity.PrimaryIntermediary, GalaxyContract, this.GalaxyProduct);

            // The remuneration fee is taken from the agreement passed in, so the single and
            // scheduled paths each use their own remunerations.
            decimal RemunerationFeeAmt = CalcWrapper.UpfrontRemunerationFeeAmount(agreement, this.GalaxyProduct);

            // A null payment is treated as 0 before the two fees are passed to
            // General.CalcNettInvestmentAmount.
            return General.CalcNettInvestmentAmount(agreement.Payment ?? 0M, UpfrontAdminFeeAmt, RemunerationFeeAmt);
        }


        public string MoneyMarketAmt(ReportingContext context, string formatStr)
        {
            return GetMoneyMarketAmount().ToString(formatStr);
        }

        private decimal GetMoneyMarketAmount()
        {
            // The money market amount combines the cash management income percentage, the standard
            // trail percentage of the single payment agreement and the cmaDetailsApplicable flag,
            // all handed to CalcWrapper.
            decimal CashManagementPercentage = GetCashManagementAccountIncomePercentage();

            decimal trailPercentClientAlloc = GetTrailRemunerationPercentage(this.GalaxySinglePaymentAgreement);

            return CalcWrapper.GetMoneyMarketAmount(this.EntityRootContext.Entity.PrimaryIntermediary, this.GalaxyContract, this.GalaxyProduct,
                this.GalaxySinglePaymentAgreement, CashManagementPercentage, trailPercentClientAlloc,
                cmaDetailsApplicable);
        }


        public string PhaseInPeriod(ReportingContext context, string formatStr)
        {
            // Maps the phase-in id to its month-count text; any other id gives an empty string.
            switch (this.GalaxySinglePaymentAgreement.PhaseIn.Id)
            {
                case "12Months":
                    return ReportingResources.Twelve;
                case "3Months":
                    return ReportingResources.Three;
                case "6Months":
                    return ReportingResources.Six;
                case "9Months":
                    return ReportingResources.Nine;
                default:
                    return string.Empty;
            }
        }

        public string MonthlyPhaseInAmt(ReportingContext context, string formatStr)
        {
            // The money market amount is spread over the phase-in's NumberOfMonths by
            // General.CalcMonthlyPhaseInAmount.
            decimal MoneyMarketAmt = GetMoneyMarketAmount();

            return General.CalcMonthlyPhaseInAmount(MoneyMarketAmt, this.GalaxySinglePaymentAgreement.PhaseIn.NumberOfMonths).ToString(formatStr);
        }

        public string FundNames(TypedReportingContext<Fund> context, string formatStr)
        {
            // The fund name is read from the core fund behind the contract group fund info;
            // formatStr is not used.
            return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString();
        }

        public string IndicatedFundNames(TypedReportingContext<Fund> context, string formatStr)
        {
            // Performance data adds " *" and a positive underlying FOF fee adds " **"; a fund with
            // both shows "Name * **".
            string afterString = string.Empty;
            string afterString1 = string.Empty;

            if (context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                afterString = " *";

            if (context.Entity.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee > 0)
                afterString1 = " **";

            return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString() + afterString + afterString1;
        }

        public string WithdrawalFundNames(TypedReportingContext<FundWithdrawal> context, string formatStr)
        {
            // A withdrawal row shows the name of the core fund it draws from.
            return context.Entity.Fund.Info.ContractGroupFundInfo.CoreFund.Name;
        }

        public string PhaseInPercSplit(TypedReportingContext<Fund> context, string formatStr)
        {
            // The split relative to the non-fixed funds is turned into a fraction before
            // formatting.
            decimal phaseInPercSplit = GetPhaseInPercSplit(context);

            return ConvertToCorrectPercentageFormat(phaseInPercSplit).ToString(formatStr);
        }

        private decimal GetPhaseInPercSplit(TypedReportingContext<Fund> context)
        {
            // Adds up the splits of the fixed guaranteed funds on the single payment agreement,
            // counting a null split as 0.
            decimal totalFixedAlloc = 0M;
            decimal phaseInPercSplit = 0M;
            foreach (Fund f in this.GalaxySinglePaymentAgreement.Funds)
            {
                if (f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == FundGuaranteedType.FixedGuaranteed)
                {
                    totalFixedAlloc += (f.Split ?? 0M);
                }
            }

            // Rescales this fund's split against the share left after the fixed guaranteed funds.
            // For example, fixed funds totalling 40 and a split of 30 give 30 / 60 * 100 = 50.
            // When the fixed funds total exactly 100, the division is skipped and 0 is returned.
            if (totalFixedAlloc != 100M)
            {
                phaseInPercSplit = ((context.Entity.Split ?? 0M) / (100M - totalFixedAlloc)) * 100M;
            }
            return phaseInPercSplit;
        }

        public string PhaseInAmtSplit(TypedReportingContext<Fund> context, string formatStr)
        {
            decimal phaseInPercSplit = GetPhaseInPercSplit(context);
            decimal MoneyMarketAmt = GetMoneyMarketAmount();

            PhaseIn phaseIn = this.GalaxySinglePaymentAgreement.PhaseIn;

            // The fund's share of the money market amount is worked out by CalcWrapper from the
            // rescaled percentage and the phase-in.
            decimal phaseInAmtSplit = CalcWrapper.CalcPhaseInAmountAllocationPerFund(phaseInPercSplit, MoneyMarketAmt, phaseIn);


            // FocusedFundSP is also advanced by FundAllocPercSP, so both fields count against the
            // same NoOfSelectedFundsSP.
            this.FocusedFundSP++;

            // The running total feeds the balancing step on the last fund.
            CollectivePhaseInAmountSplit += phaseInAmtSplit;

            // On the last fund, FixBalances gets the monthly phase-in amount as the target, along
            // with this fund's amount and the running total, so the rows can be brought to that
            // monthly figure.
            if (this.NoOfSelectedFundsSP == this.FocusedFundSP)
            {
                decimal MonthlyPhaseInAmt = General.CalcMonthlyPhaseInAmount(MoneyMarketAmt, this.GalaxySinglePaymentAgreement.PhaseIn.NumberOfMonths);

                phaseInAmtSplit = General.FixBalances(MonthlyPhaseInAmt, phaseInAmtSplit, CollectivePhaseInAmountSplit);
            }

            return phaseInAmtSplit.ToString(formatStr);
        }

        public string FundClass(TypedReportingContext<Fund> context, string formatStr)
        {
            // A class of "0" is shown as blank; any other value is shown unchanged.
            string FundClass = context.Entity.Info.ContractGroupFundInfo.CoreFund.Class;

            if (FundClass == "0")
            {
                FundClass = String.Empty;
            }

            return FundClass;
        }

        public string FundAllocPercGross(TypedReportingContext<Fund> context, string formatStr)
        {
            // The gross split percentage as stored, with null shown as 0.
            return (context.Entity.Split ?? 0M).ToString(formatStr);
        }

        public string FundAllocAmtGross(TypedReportingContext<Fund> context, string formatStr)
        {
            // The gross allocated amount as stored, with null shown as 0.
            return (context.Entity.Amount ?? 0M).ToString(formatStr);
        }

        /// <summary>
        /// This is for the fund
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string FundAllocPercSP(TypedReportingContext<Fund> context, string formatStr)
        {
            // The adjusted percentage is rounded to two decimals and then divided by 100, so the
            // running total is kept as a fraction where 1 means the whole premium.
            decimal FundAllocPercSP = GetAdjustedFundAllocPercentage(context, this.GalaxySinglePaymentAgreement);
            FundAllocPercSP = CalcRounding.RoundToNearerTwoDecimals(FundAllocPercSP) / 100;

            this.FocusedFundSP++;

            // Each fund's fraction is added so the last call can balance the set.
            CollectiveFundSplitPercentageSinglePremium += FundAllocPercSP;

            if (this.NoOfSelectedFundsSP == this.FocusedFundSP)
            {
                // When a cash management account share exists, the balancing result goes into
                // _cashManagementPercentageFundBalanceFixSinglePremium, and this fund's value is
                // left as it is. Otherwise the last fund itself absorbs the difference. In both
                // cases the target is 1 minus the cash management share.
                if (CashManagementAccountPercentageSinglePremium > 0)
                {
                    this._cashManagementPercentageFundBalanceFixSinglePremium = General.FixBalances(1 - this.CashManagementAccountPercentageSinglePremium, this._cashManagementPercentageFundBalanceFixSinglePremium, this.CollectiveFundSplitPercentageSinglePremium);
                }
                else
                {
                    FundAllocPercSP = General.FixBalances(1 - this.CashManagementAccountPercentageSinglePremium, FundAllocPercSP, this.CollectiveFundSplitPercentageSinglePremium);
                }
            }


            // Converted back to a whole-number percentage, e.g. 0.3333 becomes 33.33, before
            // formatting.
            return (FundAllocPercSP * 100).ToString(formatStr);
        }
    }


}
