/*
 * Supplies the value and condition callbacks a report template uses for its annual costs,
 * reduction-in-yield, intermediary-wording and product-selection sections. Value methods take a
 * context and a format string and return text, mostly by dividing a whole-number percentage by 100
 * and formatting it. Condition methods return a list holding the given context when a rule holds
 * and an empty list otherwise, so a caller that repeats a section over the result shows it once or
 * not at all. Several rules read class state kept outside these methods (product flags,
 * TELRIVIOContract, the primary intermediary), and SetProductValues must run before
 * LispProductInstance reads the instance number it stores.
 */
namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvvaRex.SalesGear.Calculators;
    using EvvaRex.SalesGear.Calculators.RIY;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Reference.Work.Contracts;
    using EvvaRex.SalesGear.Reporting.Common;
    using EvvaRex.SalesGear.Reporting.Core;
    using EvvaRex.SalesGear.Reporting.EldaLix.Properties;

    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Index 0, 3-year uses 1, 5-year 2 and 10-year 3; the same index-to-period mapping is used
        /// by the EACTotalPerc wrappers below, so new periods must keep both sets aligned.
        /// </summary>
        public string EACOtherPerc1Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACPerc(context, formatStr, EACExpenseTypes.OtherExpenses, 0);
        }

        public string EACOtherPerc3Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACPerc(context, formatStr, EACExpenseTypes.OtherExpenses, 1);
        }

        public string EACOtherPerc5Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACPerc(context, formatStr, EACExpenseTypes.OtherExpenses, 2);
        }

        public string EACOtherPerc10Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACPerc(context, formatStr, EACExpenseTypes.OtherExpenses, 3);
        }

        /// <summary>
        /// Adds the EAC total for one period to the single IMCResult and divides by 100 so a
        /// percent format string shows it as a percentage; for TotalEAC 1.2 and IMCResult 0.5 the
        /// result is 0.017, which "P2" renders as roughly 1.70%.
        /// </summary>
        private string EACTotalPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr, int idx)
        {
            decimal result = 0;
            // An index outside the EACResults list, including an empty list, yields 0 rather than
            // throwing, so a missing period prints as a zero percentage.
            if (idx >= 0 && idx < context.Entity.EACResults.Count)
            {
               	result = (context.Entity.EACResults[idx].TotalEAC + context.Entity.IMCResult)/ 100;
            }

            return result.ToString(formatStr);
        }

        public string EACTotalPerc1Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACTotalPerc(context, formatStr, 0);
        }

        public string EACTotalPerc3Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACTotalPerc(context, formatStr, 1);
        }

        public string EACTotalPerc5Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACTotalPerc(context, formatStr, 2);
        }

        public string EACTotalPerc10Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return this.EACTotalPerc(context, formatStr, 3);
        }

        /// <summary>
        /// The leading space lets the marker be appended straight after a label; with no guarantee
        /// fund the label gets nothing added.
        /// </summary>
        public string GuaranteeAsterisk(ReportingContext context, string formatStr)
        {
            bool hasGuaranteeProduct = this.CheckOnFundType(EvvaRex.SalesGear.Reporting.Common.ReportFunctions.FundTypeCheck.IsGuarantee);
            return hasGuaranteeProduct ? " *" : string.Empty;
        }

        /// <summary>
        /// Subtracts the reduction in yield from the growth rate, both held as whole percentages,
        /// and scales by 100; growth 8 and RIY 2.5 give 0.055, about 5.50% with "P2".
        /// </summary>
        public string RetAfterExpPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
        {
            return ((context.Entity.GrowthRate - context.Entity.RIY)/100).ToString(formatStr);
        }

        public string RIYWithCapitalAndGuaranteeFees(ReportingContext context, string formatStr)
        {
            return (0.9999M).ToString(formatStr);
        }

        /// <summary>
        /// Both repo-rate values come from the repoRateSA field of this class; the code string
        /// ignores formatStr.
        /// </summary>
        public string RepoRatePerc(ReportingContext context, string formatStr)
        {
            return repoRateSA.Rate.ToString(formatStr);
        }

        public string RepoRateCode(ReportingContext context, string formatStr)
        {
            return repoRateSA.CodeString;
        }

        public string PVTerm(TypedReportingContext<ProjectionItem> context, string formatStr)
        {
            return context.Entity.Term.ToString(formatStr);
        }

        public string PVAmt(TypedReportingContext<ProjectionItem> context, string formatStr)
        {
            return context.Entity.Amount.ToString(formatStr);
        }

        /// <summary>
        /// With no primary intermediary the label is empty; otherwise isSouthAfrica decides between
        /// the asset plan charge wording and the plain plan charge wording.
        /// </summary>
        public string AssetPlanChargeDescr(ReportingContext context, string formatStr)
        {
            if (EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                if (this.isSouthAfrica() == false)
                {
                    return ReportingResources.PlanCharge;
                }
                else
                {
                    return ReportingResources.AssetPlanCharge;
                }
                
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps the primary intermediary's sales-office channel id to a recipient label, comparing
        /// against ChannelTypes values cast to int; any unlisted channel returns an empty string
        /// rather than a default label.
        /// </summary>
        public string RemunerationRecipient(ReportingContext context, string formatStr)
        {
            switch (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case (int)ChannelTypes.MandatedAgents:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Agent);
                case (int)ChannelTypes.Brokers:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
                case (int)ChannelTypes.OMPF:
                case (int)ChannelTypes.OMLife:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
                case (int)ChannelTypes.PWM:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only the two channels tested here get the personal-adviser wording; every other channel
        /// falls back to the adviser label.
        /// </summary>
        public string IntermediaryType1(ReportingContext context, string formatStr)
        {
            int channelID = this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id;
            if (channelID == (int)ChannelTypes.OMPF || channelID == (int)ChannelTypes.OMLife)
            {
                return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.PersonalFinancialAdvisers);
            }
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
        }

        /// <summary>
        /// Unlike RemunerationRecipient, an unlisted channel here falls back to the adviser label
        /// instead of returning empty text.
        /// </summary>
        public string IntermediaryType2(ReportingContext context, string formatStr)
        {
            switch (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case (int)ChannelTypes.Brokers:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Broker);
                case (int)ChannelTypes.OMPF:
                case (int)ChannelTypes.OMLife:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.OMPFAdviser);
                case (int)ChannelTypes.PWM:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.PWMConsultant);
                default:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
            }
        }

        /// <summary>
        /// Same mapping as IntermediaryType2 except that mandated agents get their own label here.
        /// </summary>
        public string IntermediaryTypeLong(ReportingContext context, string formatStr)
        {
            switch (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
            {
                case (int)ChannelTypes.MandatedAgents:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.MandatedAgent);
                case (int)ChannelTypes.Brokers:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Broker);
                case (int)ChannelTypes.OMPF:
                case (int)ChannelTypes.OMLife:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.OMPFAdviser);
                case (int)ChannelTypes.PWM:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.PWMConsultant);
                default:
                    return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
            }
        }

        public string IntermediaryTypeShort(ReportingContext context, string formatStr)
        {
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.Adviser);
        }

        /// <summary>
        /// PercentageToApply is a whole-number percentage, so 1.5 becomes 0.015 for a percent
        /// format string.
        /// </summary>
        public string PlanChargePerc(TypedReportingContext<Limit<decimal>> context, string formatStr)
        {
            return (context.Entity.PercentageToApply / 100).ToString(formatStr);
        }
        
        public string InclusiveOfVAT(ReportingContext context, string formatStr)
        {
            // VAT wording appears only when there is a primary intermediary and isSouthAfrica is
            // true; otherwise the text is empty.
            if (EntityRootContext.Entity.PrimaryIntermediary != null && this.isSouthAfrica())
            {
                return ReportingResources.InclusiveOfVAT;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same SellType test as IndefinateArticlePrefix, so an Investment product pairs
        /// premium commission with "a" and any other type pairs advice fee with "an"; changing one
        /// test without the other breaks the article agreement.
        /// </summary>
        public string AdviceFeeVSPremComm(ReportingContext context, string formatStr)
        {
            if (TELRIVIOProduct.Info.ProductCode.SellType == SellType.Investment) 
            {
                return ReportingResources.PremiumCommission;
            }
            else
            {
                return ReportingResources.AdviceFee;
            }
        }

        public string IndefinateArticlePrefix(ReportingContext context, string formatStr)
        {
            if (TELRIVIOProduct.Info.ProductCode.SellType == SellType.Investment)
            {
                return ReportingResources.IndefinateArticle_a;
            }
            else
            {
                return ReportingResources.IndefinateArticle_an;
            }
        }

        /// <summary>
        /// formatStr is ignored; the instance value is returned as plain text.
        /// </summary>
        public string ProductInstance(TypedReportingContext<InvestmentProduct> context, string formatStr)
        {
            string productInstance = string.Empty;

            productInstance = context.Entity.Instance.ToString();

            return productInstance;
        }

        /// <summary>
        /// Always returns an empty list, so any section driven by it renders nothing; its work is
        /// the side effect of storing the product's plan admin charge and instance number in
        /// LispAdminCharge and LispInstanceNumber for later callbacks.
        /// </summary>
        public IList<ReportingContext> SetProductValues(TypedReportingContext<InvestmentProduct> context)
        {
            var list = new List<ReportingContext>();
                   
            LispAdminCharge = EvvaRex.SalesGear.Domain.Work.CalcWrapper.CalcPlanAdminCharge(context.Entity);
            LispInstanceNumber = context.Entity.Instance.ToString();

            return list;
        }

        /// <summary>
        /// Returns whatever SetProductValues last stored, so it must be called after
        /// SetProductValues has run for the intended product.
        /// </summary>
        public string LispProductInstance(ReportingContext context, string formatStr)
        {
            string productInstance = string.Empty;
            productInstance = LispInstanceNumber;
            return productInstance;
        }

        public string PurposeOfSavingLife(ReportingContext context, string formatStr)
        {
            return TELRIVIOLifeTaxFreeProduct.ReasonForProduct.ToString();
        }
        /// <summary>
        /// Reads the reason from the product in the context rather than the single tax-free product
        /// used by PurposeOfSavingLife.
        /// </summary>
        public string PurposeOfSavingLisp(TypedReportingContext<InvestmentProduct> context, string formatStr)
        {
            string productPurpose = string.Empty;

            productPurpose = context.Entity.ReasonForProduct.ToString();

            return productPurpose;
        }

        /// <summary>
        /// Takes the result stored under the "HighRIY" parameter and adds RIY to GrowthRate before
        /// scaling; RIY 1.5 and growth 10 give 0.115, about 11.50% with "P2".
        /// </summary>
        public string RIYHighPerc(ReportingContext context, string formatStr)
        {
            EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult redInYieldHigh = context.Parameters["HighRIY"] as EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult;
            return ((redInYieldHigh.RIY + redInYieldHigh.GrowthRate) / 100).ToString(formatStr);
        }

        public string RIYLowPerc(ReportingContext context, string formatStr)
        {
            EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult redInYieldLow = context.Parameters["LowRIY"] as EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult;
            return ((redInYieldLow.RIY + redInYieldLow.GrowthRate) / 100).ToString(formatStr);
        }

        /// <summary>
        /// Gives only the fee part of the high-scenario result, RIY divided by 100, without the
        /// growth rate added by RIYHighPerc.
        /// </summary>
        public string RIYDueToFeesHighPerc(ReportingContext context, string formatStr)
        {
            EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult redInYieldHigh = context.Parameters["HighRIY"] as EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult;
            return (redInYieldHigh.RIY / 100).ToString(formatStr);
        }

        public string RIYDueToFeesLowPerc(ReportingContext context, string formatStr)
        {
            EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult redInYieldLow = context.Parameters["LowRIY"] as EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult;
            return (redInYieldLow.RIY / 100).ToString(formatStr);
        }

        /// <summary>
        /// The amount is used only when the nullable value is present, its applicable flag is true
        /// and it is above zero; otherwise 0 is formatted, so an inapplicable 250 still prints as
        /// 0.
        /// </summary>
        public string FlexibleAUMValue(ReportingContext context, string formatStr)
        {
            decimal amount = 0;

            if (TELRIVIOContract.FlexibleAUM != null && TELRIVIOContract.FlexibleAUMApplicable == true && TELRIVIOContract.FlexibleAUM > 0)
            {
                amount = TELRIVIOContract.FlexibleAUM ?? 0;
            }

            return amount.ToString(formatStr);
        }

        /// <summary>
        /// Same rule as FlexibleAUMValue applied to the regular AUM fields.
        /// </summary>
        public string RegularAUMValue(ReportingContext context, string formatStr)
        {
            decimal amount = 0;

            if (TELRIVIOContract.RegularAUM != null && TELRIVIOContract.RegularAUMApplicable == true && TELRIVIOContract.RegularAUM > 0)
            {
                amount = TELRIVIOContract.RegularAUM ?? 0;
            }

            return amount.ToString(formatStr);
        }

        /// <summary>
        /// Holds for any sales office whose broker type is not Bank, and for a Bank broker whose
        /// bank type is Standard; the two rules that follow cover the other bank-broker types.
        /// </summary>
        public IList<ReportingContext> WhenNotBankBroker(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if ((this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType != Domain.Intermediary.Info.BrokerTypes.Bank) || this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == Domain.Intermediary.Info.BankBrokerTypes.Standard)
            {
                list.Add(context);
            }

            return list;
        }

        public IList<ReportingContext> WhenIxbezoBroker(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            // Holds only for a Bank broker whose bank-broker type is NFP.
            if (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == Domain.Intermediary.Info.BrokerTypes.Bank && this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == Domain.Intermediary.Info.BankBrokerTypes.NFP)
            {
                list.Add(context);
            }

            return list;
        }

        public IList<ReportingContext> WhenABSAorFNBBroker(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            // Holds only for a Bank broker whose bank-broker type is FNB.
            if (this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == Domain.Intermediary.Info.BrokerTypes.Bank && this.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == Domain.Intermediary.Info.BankBrokerTypes.FNB)
            {
                list.Add(context);
            }

            return list;
        }

        public IList<ReportingContext> WhenTerritoryRSA(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (this.isSouthAfrica())
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Any Stage setting other than the exact, case-sensitive text "Production", including a
        /// null setting, includes the section.
        /// </summary>
        public IList<ReportingContext> NotOfficialQuote(ReportingContext context)
        {
            var list = new List<ReportingContext>();

                string strSettingValue = Settings.Default.Stage;


                if (strSettingValue != "Production")
                {
                    list.Add(context);
                }
            
            
                return list;
        }

        /// <summary>
        /// Holds only when a contracting party role exists and its party is a Person; any other
        /// party type gives an empty list.
        /// </summary>
        public IList<ReportingContext> WhenNaturalPerson(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;

                if (person != null)
                {
                    list.Add(context);
                }
            }

            return list;
        }

        /// <summary>
        /// A null selection flag and a false flag both give an empty list; the section shows only
        /// when the flag is true and the existing contract number is not null or empty as judged by
        /// ReportUtils.IsNullOrEmpty.
        /// </summary>
        public IList<ReportingContext> WithContractNo(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            bool? checkForClubSave = TELRIVIOContract.ExistingContractNumberSelected;
            if (checkForClubSave != null)
            {
                if ((checkForClubSave ?? false) && (!EvvaRex.SalesGear.Reporting.Core.ReportUtils.IsNullOrEmpty(TELRIVIOContract.ExistingContractNumber)))
                {
                    list.Add(context);
                }
            }
            return list;
        }

        /// <summary>
        /// Same rule as WithContractNo, applied to the proposal-number flag and proposal number.
        /// </summary>
        public IList<ReportingContext> WithProposalNo(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            bool? checkForClubSave = TELRIVIOContract.ProposalNumberSelected;
            if (checkForClubSave != null)
            {
                if ((checkForClubSave ?? false) && (!EvvaRex.SalesGear.Reporting.Core.ReportUtils.IsNullOrEmpty(TELRIVIOContract.ProposalNumber)))
                {
                    list.Add(context);
                }
            }
            return list;
        }

        /// <summary>
        /// Uses the same _hasFlexibleProduct flag as WhenFlexibleInvestment, so both sections
        /// appear or disappear together.
        /// </summary>
        public IList<ReportingContext> WhenLISPLicense(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasFlexibleProduct)
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Uses the same _hasTaxFreeProduct flag as WhenTaxFreeInvestment.
        /// </summary>
        public IList<ReportingContext> WhenLIFELicense(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasTaxFreeProduct)
            {
                list.Add(context);
            }

            return list;
        }


        public IList<ReportingContext> WhenPurposeOfSavingNotNullLife(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            string txtPurposeOfSaving = TELRIVIOLifeTaxFreeProduct.ReasonForProduct;

            // A null reason and a reason made only of whitespace both count as empty, so "  "
            // hides the section.
            if (txtPurposeOfSaving != null)
            {
                if (txtPurposeOfSaving.Trim().Length!=0)
                {
                    list.Add(context);
                }
            }
            return list;
        }
        /// <summary>
        /// Applies the whitespace-aware empty check to the reason of the product in the context
        /// instead of the tax-free product.
        /// </summary>
        public IList<ReportingContext> WhenPurposeOfSavingNotNullLisp(TypedReportingContext<InvestmentProduct> context)
        {
            var list = new List<ReportingContext>();

            
            string txtPurposeOfSaving = context.Entity.ReasonForProduct;

            if (txtPurposeOfSaving != null)
            {
                if (txtPurposeOfSaving.Trim().Length != 0)
                {
                    list.Add(context);
                }
            }
            return list;
        }
        public IList<ReportingContext> WhenTaxFreeInvestment(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasTaxFreeProduct)
            {
                list.Add(context);
            }

            return list;
        }

        public IList<ReportingContext> WhenFlexibleInvestment(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasFlexibleProduct)
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Depends only on the _hasTaxFreeTransfer flag, which these methods read but never set.
        /// </summary>
        public IList<ReportingContext> WhenTransferInvestment(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasTaxFreeTransfer)
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Holds only when the product in the context has no included recurring premium agreement
        /// and the _ExistingRecurring flag is false; either one hides the section.
        /// </summary>
        public IList<ReportingContext> WhenRecurringNotPresent(TypedReportingContext<InvestmentProduct> context)
        {
            var list = new List<ReportingContext>();

            bool hasAgreement = false;
            foreach (var agreement in context.Entity.Agreements)
            {
                // Excluded agreements are skipped, and the loop stops at the first included
                // recurring premium agreement since one is enough.
                if (agreement.Included)
                {
                    if (agreement.Info.Type == Reference.Shared.AgreementType.RecurringPremiumAgreement)
                    {
                        hasAgreement = true;
                        break;
                    }
                }
            }

            if ((!hasAgreement) && !_ExistingRecurring) 
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Counts only included products, so a contract with three products of which one is
        /// included qualifies, while two included products or none do not.
        /// </summary>
        public IList<ReportingContext> WhenContractHasOneProduct(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            int includedProducts = 0;
            foreach (var product in TELRIVIOContract.Products)
            {
                if (product.Included)
                {
                    includedProducts++;
                }
            }

            if (includedProducts == 1)
            {
                list.Add(context);
            }

            return list;
        }

        /// <summary>
        /// Holds when a tax-free product is present and no flexible product is, so a contract with
        /// both types gives an empty list.
        /// </summary>
        public IList<ReportingContext> WhenContractHasOnlyTaxFree(ReportingContext context)
        {
            var list = new List<ReportingContext>();

            if (_hasTaxFreeProduct && !_hasFlexibleProduct)
            {
                list.Add(context);
            }

            return list;
        }
    }
}
