using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Party;
using System;
using System.Linq;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Calculators.RIY;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Core;
using System.Threading;
using EvvaRex.SalesGear.Domain.Work.Funds;

namespace EvvaRex.SalesGear.Reporting.Max
{
  public partial class MaxCommonReport : FrontOfficeReport<WorkItem>
  {
    #region Member details

    public string MemberGender(ReportingContext context, string formatStr)
    {
        // An empty string is returned when there is no contracting party or the party is not a
        // person.
        if (ContractingPartyRole != null)
        {
            var person = ContractingPartyRole.Party as Person;

            if (person != null)
            {
                return person.Gender.Name;
            }
        }
        return string.Empty;
    }

    #endregion

    #region Quote level performance fields

    public string QuoteDate(ReportingContext context, string formatStr)
    {
      // The quote date is the date the document is generated, not a date stored on the quote.
      return DateTime.Today.ToString(formatStr);
    }
    #endregion

    #region Header fields

    /// <summary>
    /// Preparers the name.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string PreparerName(ReportingContext context, string formatStr)
    {
      if (EntityRootContext.Entity.PrimaryIntermediary != null)
      {
          return EntityRootContext.Entity.PrimaryIntermediary.Person.FullNameByFirstName;
      }

      return string.Empty;
    }

    /// <summary>
    /// Preparers the contact number.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string PreparerContactNumber(ReportingContext context, string formatStr)
    {
      // Only the first contact number is used, and the Count check keeps an empty list from
      // throwing.
      if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers.Count > 0)
      {
        return EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers[0].Number;
      }

      return string.Empty;
    }

    /// <summary>
    /// Preparers the email.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string PreparerEmail(ReportingContext context, string formatStr)
    {
      // Only the first email address is used, with the same empty-list guard.
      if (EntityRootContext.Entity.PrimaryIntermediary != null && EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses.Count > 0)
      {
        return EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses[0].Address;
      }

      return string.Empty;
    }

    /// <summary>
    /// Quotes the ref no.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string QuoteRefNo(ReportingContext context, string formatStr)
    {
			// A work number of 0 means the quote has not been saved, so the unsaved-quote text is
			// shown instead of a number.
			if (EntityRootContext.Entity.WorkNumber != 0)
			{
				return EntityRootContext.Entity.WorkNumber.ToString();
			}

			return Common.ReportingResources.UnsavedQuote;
    }

    /// <summary>
    /// Preparers the code.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string PreparerCode(ReportingContext context, string formatStr)
    {
      if (EntityRootContext.Entity.PrimaryIntermediary != null)
      {
        return EntityRootContext.Entity.PrimaryIntermediary.Code;
      }

      return string.Empty;
    }

    /// <summary>
    /// Channels the name.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>A String</returns>
    public string ChannelName(ReportingContext context, string formatStr)
    {
        string channame;
        if (EntityRootContext.Entity.PrimaryIntermediary != null)
        {
            channame = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Name;
            // Only these three channels get the "EvvaRex " prefix. The Emerald suffix below is
            // added independently, so both can apply.
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA ||
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect ||
                EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM)
            {
                channame = "EvvaRex " + channame;
            }
            if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald())
            {
                channame = channame + " (Emerald)";
            }
            
        }
        else
        {
            channame = string.Empty;
        }
        return channame;
    }

    /// <summary>
    /// Gets the quote version number
    /// </summary>
    /// <param name="contect">The context.</param>
    /// <param name="formatStr">The format.</param>
    /// <returns>A string representing the current version no.</returns>
    public string QuoteVersionNo(ReportingContext contect, string formatStr)
    {
      string strSuper = string.Empty;
      // The " (Admin)" suffix marks documents produced from the admin system.
      if (_isAdminSystem)
      {
        strSuper = " (Admin)";
      }

      return CommonFunctions.FrontOfficeVersionNo(formatStr) + strSuper;
    }
    #endregion

    #region Max Contract Values 

    /// <summary>
    /// Returns the Max contract number if one exists, otherwise it returns an empty string
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value (not used)</param>
    /// <returns>The Max contract number</returns>
    public string ContractNumValue(ReportingContext context, string formatStr)
    {
      return MaxContract.ExistingContractNumber.ToString();
    }

    /// <summary>
    /// Returns the Max proposal number if one exists, otherwise it returns an empty string
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value (not used)</param>
    /// <returns>The Max proposal number</returns>
    public string ProposalNumValue(ReportingContext context, string formatStr)
    {
      return MaxContract.ProposalNumber.ToString();
    }

    /// <summary>
    /// Transfers the number.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string TransferNumber(ReportingContext context, string formatStr)
    {
      string policynumber = MaxTransferAgreement.PolicyNumber;
      // The check digit is appended after " - " only when it is not null. An empty check digit
      // still adds the separator.
      string policyCheckDigit = MaxTransferAgreement.PolicyNumberCheckDigit != null ? " - " + MaxTransferAgreement.PolicyNumberCheckDigit : string.Empty;
      return policynumber + policyCheckDigit;
    }
    #endregion

    #region Product Name

    /// <summary>
    /// Gets the licence text of the Max product.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR (not used).</param>
    /// <returns>The licence text</returns>
    public string License(ReportingContext context, string formatStr)
    {
      // Any licence type other than Life is labelled LISP. LISPIndicator below instead checks for
      // Lisp exactly.
      if (MaxProduct.Info.ProductCode.License != LicenseType.LIFE)
      {
        return ReportingResources.LicenseIsLISP;
      }

      return ReportingResources.LicenseIsLIFE;
    }

    /// <summary>
    /// Gets the investment type marker.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR (not used).</param>
    /// <returns>The investment type marker</returns>
    public string InvestmentType(ReportingContext context, string formatStr)
    {
      // The retirement annuity marker is used unless the transfer is GCF or maturity.
      if (!isGCFTransfer && !isMaturityTransfer)
      {
        return ReportingResources.LicenseMarkerRetirementAnnuity;
      }

      return ReportingResources.LicenseMarkerGCForMaturity;
    }

    /// <summary>
    /// Gets the LISP indicator.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR (not used).</param>
    /// <returns>An asterisk for a LISP product, otherwise an empty string</returns>
    public string LISPIndicator(ReportingContext context, string formatStr)
    {
      if (MaxProduct.Info.ProductCode.License == LicenseType.LISP)
      {
        return " *";
      }

      return string.Empty;
    }

    /// <summary>
    /// Returns the Max ProductName - this is used by the "Appendix E - Applicable fees incurred" table
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value</param>
    /// <returns>The Max product name</returns>
    public string ProductName(ReportingContext context, string formatStr)
    {
      string productName = string.Empty;

      // Checked in this order, so the first match wins. If none match, the name is formatted from
      // an empty string.
      if (isFocussedProduct())
      {
        productName = ReportingResources.FocussedProductName;
      }
      else if (isFlexibleProduct())
      {
        productName = ReportingResources.FlexibleProductName;
      }
      else if (isCommittedProduct())
      {
        productName = ReportingResources.CommittedProductName;
      }
      else if (isSelectProduct())
      {
        productName = ReportingResources.SelectProductName;
      }

      return CommonFunctions.ApplySpecialFormatting(formatStr, productName);
    }

    /// <summary>
    /// Returns the agreement type.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The agreement type.</returns>
    public string AgreementType(TypedReportingContext<Agreement> context, string formatStr)
    {
      string agreementType = string.Empty;
      // Transfer is tested first, so it takes precedence if an agreement type matched more than
      // one check.
      if ((context.Entity as TransferAgreement) != null)
      {
        agreementType = ReportingResources.AgreementTypeTransfer;
      }
      else if ((context.Entity as SingleAgreement) != null)
      {
        agreementType = ReportingResources.AgreementTypeOnceOff;
      }
      else if ((context.Entity as RecurringAgreement) != null)
      {
        agreementType = ReportingResources.AgreementTypeScheduled;
      }

      return CommonFunctions.ApplySpecialFormatting(formatStr, agreementType);
    }

    /// <summary>
    /// Gets The investment amount.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format to use when generating the value</param>
    /// <returns>The Investment amount.</returns>
    public string InvestmentAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      // A null payment shows as 0.
      return (context.Entity.Payment ?? 0).ToString(formatStr);
    }

    /// <summary>
    /// Gets The advice fee amount.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format to use when generating the value</param>
    /// <returns>The advice fee amount.</returns>
    public string AdviceFeeAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      return ((decimal)AgreementInvestmentInfo[context.Entity].UpfrontCommission).ToString(formatStr);
    }

    /// <summary>
    /// Gets The asset commission value.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format to use when generating the value</param>
    /// <returns>The asset commission value.</returns>
    public string AssetCommPerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Only the first trail remuneration counts; a missing one or a null percentage shows as 0.
      var remuneration = context.Entity.Remunerations.FirstOrDefault(rem => rem.IsTrail);
      decimal percentage = remuneration != null ? remuneration.CalculatedPercentage ?? 0 : 0;

      percentage = CommonFunctions.ConvertToCorrectPercentageFormat(percentage);

      return percentage.ToString(formatStr);
    }

    /// <summary>
    /// Gets the advice fee percentage.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format to use when generating the value</param>
    /// <returns>The advice fee percentage.</returns>
    public string AdviceFeePerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Takes the first non-trail remuneration, which is the counterpart of the trail lookup used
      // by AssetCommPerc and InvReviewFeePerc.
      var remuneration = context.Entity.Remunerations.FirstOrDefault(rem => !rem.IsTrail);
      decimal percentage = remuneration != null ? remuneration.CalculatedPercentage ?? 0 : 0;

      percentage = CommonFunctions.ConvertToCorrectPercentageFormat(percentage);

      return percentage.ToString(formatStr);
    }

    /// <summary>
    /// Gets the investment review fee percentage.
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format to use when generating the value</param>
    /// <returns>The investment review fee percentage.</returns>
    public string InvReviewFeePerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Same lookup as AssetCommPerc, so both fields always show the same value.
      var remuneration = context.Entity.Remunerations.FirstOrDefault(rem => rem.IsTrail);
      decimal percentage = remuneration != null ? remuneration.CalculatedPercentage ?? 0 : 0;

      percentage = CommonFunctions.ConvertToCorrectPercentageFormat(percentage);

      return percentage.ToString(formatStr);
    }

    /// <summary>
    /// Returns the Max AssetManagementCharge counter - this is used by the "Appendix E - Applicable fees incurred" table
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value (not used)</param>
    /// <returns>The counter, or an empty string</returns>
    public string AssetMngmntCntr(ReportingContext context, string formatStr)
    {
        // The counter is "1" for South Africa and empty elsewhere. UnderlyingAssetMngmntCntr uses
        // "2" for the next row.
        if (isSouthAfrica())
            return "1";
        return string.Empty;
    }

    /// <summary>
    /// Returns the Max underlying AssetManagement counter
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value (not used)</param>
    /// <returns>The counter, or an empty string</returns>
    public string UnderlyingAssetMngmntCntr(ReportingContext context, string formatStr)
    {
        if (isSouthAfrica())
            return "2";
        return string.Empty;
    }

    /// <summary>
    /// Gets the premium plan charge amount.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string PremPlanChargeAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      return GetPremiumPlanChargeAmount(context).ToString(formatStr);
    }

    private decimal GetPremiumPlanChargeAmount(TypedReportingContext<Agreement> context)
    {
      // The upfront distribution fee and the unit trust fee are summed per agreement. The
      // agreement is assumed to be present in AgreementInvestmentInfo; the indexer is not guarded.
      var premiumPlanChargeAmt = (decimal)AgreementInvestmentInfo[context.Entity].UpfrontDistributionFee +
          (decimal)AgreementInvestmentInfo[context.Entity].UnitTrustFee;
      return premiumPlanChargeAmt;
    }

    /// <summary>
    /// Gets the retirement annuity premium plan charge amount.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string RAPremPlanChargeAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      return GetRAPremiumPlanChargeAmount(context).ToString(formatStr);
    }

    private decimal GetRAPremiumPlanChargeAmount(TypedReportingContext<Agreement> context)
    {
      // The RA plan charge is the premium plan charge plus UpfrontCommission. Example: 50 + 20 +
      // 30 = 100, whereas PremPlanChargeAmt would give 70.
      var premiumPlanChargeAmt = (decimal)AgreementInvestmentInfo[context.Entity].UpfrontDistributionFee + 
          (decimal)AgreementInvestmentInfo[context.Entity].UnitTrustFee + (decimal)AgreementInvestmentInfo[context.Entity].UpfrontCommission;
      return premiumPlanChargeAmt;
    }

    /// <summary>
    /// Gets the premium plan charge percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string PremPlanChargePerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      return (AgreementInvestmentInfo[context.Entity].UnitTrustPercentage).ToString(formatStr);
    }

    /// <summary>
    /// Gets the premium allocation percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string PremAllocPerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      // A fixed 0.01, which shows as 1% under a percent format.
      return ((decimal)0.01).ToString(formatStr);
    }

    #endregion

    #region Investment Details

    /// <summary>
    /// Stop-Order fee
    /// </summary>
    /// <param name="context">The context</param>
    /// <param name="formatStr">The format</param>
    /// <returns>The value, or the not applicable text</returns>
    public string StopOrderFeeAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      var recurringAgreement = context.Entity as RecurringAgreement;

      // The fee applies only to recurring agreements paid by stop order. The payment method is
      // matched by its Id text, so the comparison is case-sensitive.
      if ((recurringAgreement != null) && ((Agreement)recurringAgreement).PaymentMethod.Id == "StopOrder")
      {
        return ((decimal)AgreementInvestmentInfo[context.Entity].StopOrderFee).ToString(formatStr);
      }

      return Common.ReportingResources.NotApplicable;
    }

    public string NettInvestmentAmt(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Rounded to 2 decimals before formatting, so a format string with more decimal places still
      // shows cents precision.
      return ((decimal)Math.Round(AgreementInvestmentInfo[context.Entity].InvestmentPlusGrowth, 2)).ToString(formatStr);
    }

    public string TotalNetInvestmentAmt(ReportingContext context, string formatStr)
    {
      return Math.Round(InvestmentInfo.InvestmentPlusGrowth, 2).ToString(formatStr);
    }

    public string AssetPlanChargePerc(TypedReportingContext<Agreement> context, string formatStr)
    {
      // The four fee components are doubles, so the sum stays double until the final cast to
      // decimal.
      double total = AgreementInvestmentInfo[context.Entity].OpenArchitectureFee + AgreementInvestmentInfo[context.Entity].OverheadsFee + AgreementInvestmentInfo[context.Entity].DistributionFee + AgreementInvestmentInfo[context.Entity].TrailCommission;

      // Monthly charges summed, divided by the amount invested before charges, then multiplied by
      // 12 to give an annual rate. Example: charges of 10 on 12000 give 10 / 12000 * 12 = 0.01. If
      // InvestmentBeforeCharges is zero, the double division yields infinity or NaN, and the
      // decimal cast then throws OverflowException.
      return ((decimal)(total / (double)AgreementInvestmentInfo[context.Entity].InvestmentBeforeCharges) * 12).ToString(formatStr);
    }

    public string TotalAssetPlanChargePerc(ReportingContext context, string formatStr)
    {
      double total = InvestmentInfo.OpenArchitectureFee + InvestmentInfo.OverheadsFee + InvestmentInfo.DistributionFee + InvestmentInfo.TrailCommission;

      // Same annualised ratio as AssetPlanChargePerc, taken over the whole quote rather than one
      // agreement. A zero InvestmentBeforeCharges makes the cast to decimal throw.
      return ((decimal)(total / (double)InvestmentInfo.InvestmentBeforeCharges) * 12).ToString(formatStr);
    }

    public string TotalAssetPlanChargePercWithAUM(ReportingContext context, string formatStr)
    {
      double total = InvestmentInfoWithAUM.OpenArchitectureFee + InvestmentInfoWithAUM.OverheadsFee + 
          InvestmentInfoWithAUM.DistributionFee + InvestmentInfoWithAUM.TrailCommission;

      // Same annualised ratio again, but built from InvestmentInfoWithAUM, so this field can
      // differ from TotalAssetPlanChargePerc on the same document.
      return ((decimal)(total / (double)InvestmentInfoWithAUM.InvestmentBeforeCharges) * 12).ToString(formatStr);
    }

    /// <summary>
    /// Gets the asset plan charge amount.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string AssetPlanChargeAmt(TypedReportingContext<WorkItem> context, string formatStr)
    {
      // Always zero regardless of the quote.
      return (0.0m).ToString(formatStr);
    }

    /// <summary>
    /// Gets the administration charge amount.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string AdminChargeAmt(ReportingContext context, string formatStr)
    {
      // This field can sit inside an agreement block or at quote level. The entity type decides
      // whether the per-agreement or the total admin charge is shown.
      Agreement agm = context.Entity as Agreement;
      decimal adch = 0;
      if (agm != null)
      {
            adch = (decimal)AgreementInvestmentInfo[agm].RandAdminCharge;
      }
      else
      {
            adch = (decimal)InvestmentInfo.RandAdminCharge;
      }
      return adch.ToString(formatStr);
    }

    /// <summary>
    /// Gets the admin charge percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string AdminChargePerc(ReportingContext context, string formatStr)
    {
      return ((decimal)0.01).ToString(formatStr);
    }

    /// <summary>
    /// Gets the commencement date from the date of entry
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format of the value to generate</param>
    /// <returns>The expected commencement date</returns>
    public string CommencementDate(TypedReportingContext<Agreement> context, string formatStr)
    {
      // A null entry date gives an empty field rather than a date.
      if (context.Entity.DateOfEntry != null)
      {
        return context.Entity.DateOfEntry.Value.ToString(formatStr);
      }
      else
      {
        return string.Empty;
      }
    }

    #endregion

    #region Transaction Reporting

    /// <summary>
    /// Gets the pay method.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string PayMethod(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Anything that is not recurring is treated as a single agreement. A transfer agreement that
      // is neither would throw on the null cast.
      if (context.Entity as RecurringAgreement != null)
      {
        return (context.Entity as RecurringAgreement).PaymentMethod.Name.ToString();
      }
      else
      {
        return (context.Entity as SingleAgreement).PaymentMethod.Name.ToString();
      }
    }

    /// <summary>
    /// Gets the freq rp short.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string FreqRPShort(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Only a recurring agreement reaches this method; any other agreement type makes the as-cast
      // null and throws.
      if ((context.Entity as RecurringAgreement).Frequency == null)
      {
        return string.Empty;
      }

      // Frequency ids 1 to 4 map to the monthly, quarterly, half-yearly and yearly abbreviations.
      // Any other id gives an empty string.
      switch ((context.Entity as RecurringAgreement).Frequency.Id)
      {
        case 1:
          return Common.ReportingResources.abrMonthly;
        case 2:
          return Common.ReportingResources.abrQuaterly;
        case 3:
          return Common.ReportingResources.abrHalfYearly;
        case 4:
          return Common.ReportingResources.abrYearly;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Gets the escalation rate.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string EscalationRate(TypedReportingContext<Agreement> context, string formatStr)
    {
      // A missing escalation rate is shown as 0. The as-cast assumes the agreement is recurring;
      // any other agreement type gives a null and throws here.
      return (((context.Entity as RecurringAgreement).PremiumIncreaseRate ?? 0) / 100).ToString(formatStr);
    }

    /// <summary>
    /// Gets the escalation month.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns></returns>
    public string EscalationMonth(TypedReportingContext<Agreement> context, string formatStr)
    {
      // MonthNames is zero-based, so month 1 maps to index 0. The month name follows the current
      // thread's UI culture. A null PremiumIncreaseDate throws on Value.
      return Thread.CurrentThread.CurrentUICulture.DateTimeFormat.MonthNames[(context.Entity as RecurringAgreement).PremiumIncreaseDate.Value.Month - 1];
    }

    /// <summary>
    /// Gets the Commencement Year of the Escalation
    /// </summary>
    public string EscalationCommencementYear(TypedReportingContext<Agreement> context, string formatStr)
    {
      // Like EscalationMonth, this requires a recurring agreement with PremiumIncreaseDate set.
      return (context.Entity as RecurringAgreement).PremiumIncreaseDate.Value.Year.ToString();
    }

    /// <summary>
    /// Stop-Order fee percentage
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format of the value to generate</param>
    /// <returns>The value</returns>
    public string StopOrderFeePerc(ReportingContext context, string formatStr)
    {
      // The levy is held as a whole-number percentage and is divided by 100 for percent
      // formatting. It is read from MaxRecurringPaymentAgreement, not from the agreement in
      // context.
      return ((decimal)MaxRecurringPaymentAgreement.StopOrderCompany.Levy / 100).ToString(formatStr);
    }

    /// <summary>
    /// Stop-Order company
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format of the value to generate (not used)</param>
    /// <returns>The value</returns>
    public string StopOrderCompany(ReportingContext context, string formatStr)
    {
      return MaxRecurringPaymentAgreement.StopOrderCompany.Name.ToString();
    }

    #endregion

    #region Chosen Funds Section

    /// <summary>
    /// Gets the name of the fund.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>The Fund's name</returns>
    public string FundName(TypedReportingContext<Fund> context, string formatStr)
    {
      return context.Entity.Info.ContractGroupFundInfo.CoreFund.Name.ToString();
    }

    /// <summary>
    /// Gets the allocation percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>The allocation perfentage</returns>
    public string FundAllocPerc(TypedReportingContext<Fund> context, string formatStr)
    {
      // A null split shows as 0.
      decimal percentage = context.Entity.Split ?? 0;

      percentage = CommonFunctions.ConvertToCorrectPercentageFormat(percentage);

      return percentage.ToString(formatStr);
    }

    /// <summary>
    /// Gets the cap charge percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The cap charge percentage</returns>
    public string CapChargePerc(TypedReportingContext<Fund> context, string formatStr)
    {
      // A zero guarantee rate shows the Zero resource text instead of the formatted number.
      decimal percentage = CommonFunctions.ConvertToCorrectPercentageFormat(context.Entity.Info.ContractGroupFundInfo.GuaranteeRate);

      if (percentage != 0)
      {
        return percentage.ToString(formatStr);
      }

      return Common.ReportingResources.Zero;
    }

    /// <summary>
    /// Gets the AMF %.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The AMF percentage</returns>
    public string AMFPerc(TypedReportingContext<Fund> context, string formatStr)
    {
      decimal percentage = context.Entity.Info.ContractGroupFundInfo.CoreFund.AssetManagementFee;

      return CommonFunctions.ConvertToCorrectPercentageFormat(percentage).ToString(formatStr);
    }

    /// <summary>
    /// Gets the underlying AMF %.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The underlying AMF percentage</returns>
    public string UnderlyingAMFPerc(TypedReportingContext<Fund> context, string formatStr)
    {
      decimal percentage = context.Entity.Info.ContractGroupFundInfo.CoreFund.UnderlyingFOFFee;

      // A zero or negative underlying fee is shown as not applicable rather than as 0.
      if (percentage > 0)
      {
        return CommonFunctions.ConvertToCorrectPercentageFormat(percentage).ToString(formatStr);
      }
      return Common.ReportingResources.NotApplicable;
    }

    /// <summary>
    /// Gets the Benchmark value
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The benchmark</returns>
    public string Benchmark(TypedReportingContext<Fund> context, string formatStr)
    {
      return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.Benchmark;
    }

    /// <summary>
    /// Get's the performance fee at benchmark.
    /// </summary>
    /// <param name="formatStr">the format STR.</param>
    /// <returns>Performance fee at benchmark from the performance data object in fund specification</returns>
    public string PerfFeeAtBenchmk(TypedReportingContext<Fund> context, string formatStr)
    {
      return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.PerformanceAtBenchmark;
    }

    /// <summary>
    /// Get's the minimum performance fee.
    /// </summary>
    /// <param name="formatStr">the format STR.</param>
    /// <returns>Minimum performance fee from the performance data object in fund specification</returns>
    public string MinPerfFee(TypedReportingContext<Fund> context, string formatStr)
    {
      return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MinPerformanceFee;
    }

    /// <summary>
    /// Get's the maximum performance fee.
    /// </summary>
    /// <param name="formatStr">the format STR.</param>
    /// <returns>Maximum performance fee from the performance data object in fund specification</returns>
    public string MaxPerfFee(TypedReportingContext<Fund> context, string formatStr)
    {
      return context.Entity.Info.ContractGroupFundInfo.CoreFund.PerformanceData.MaxPerformanceFee;
    }
    #endregion

    #region Reduction in Yield Values 

    /// <summary>
    /// Gets the gross return percentage.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="formatStr">The format STR.</param>
    /// <returns>The gross return percentage</returns>
    public string AssGrossRetPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
    {
      // The growth rate is held as a whole number, for example 10, and becomes 0.10 so a percent
      // format renders it as 10%.
      return (context.Entity.GrowthRate / 100).ToString(formatStr);
    }

    /// <summary>
    /// Returns the Max RIY - this is used by the "Appendix E - Applicable fees incurred" table
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value</param>
    /// <returns>The reduction in yield percentage</returns>
    public string RiYPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
    {
        // The RIY is divided by 100 for the same reason: the format string applies the percent
        // scaling.
        return (context.Entity.RIY / 100).ToString(formatStr);
    } 

    /// <summary>
    /// Returns the Max expense of the given type - this is used by the "Appendix E - Applicable fees incurred" table
    /// </summary>
    /// <param name="context">The context</param>
    /// <param name="formatStr">The format</param>
    /// <param name="eacExpenseType">The Max eac expense type</param>
    /// <param name="idx">Index indicating the row for first, second, etc.</param>
    /// <returns>The expense percentage</returns>
    string EACPerc(TypedReportingContext<ReductionInYieldResult> context, string formatStr, EACExpenseTypes eacExpenseType, int idx)
    {
      decimal feeData = 0;

      // An index outside EACResults gives 0 rather than throwing, so a template can ask for a year
      // row that was not calculated.
      if (idx >= 0 && idx < context.Entity.EACResults.Count)
      {
        // Every entry is scanned with no break, so if the same expense type appears twice, the
        // last value found wins.
        foreach (var item in context.Entity.EACResults[idx].EACExpenseList)
        {
          if (item.Key == eacExpenseType)
          {
            // The stored value is a whole-number percentage, for example 1.5, and dividing by 100
            // gives 0.015, so a percent format string shows 1.5%.
            feeData = item.Value / 100; // I need it to be a percentage
          }
        }
      }

      return feeData.ToString(formatStr);
    }

    /// <summary>
    /// Returns the Max Advice Expense for the first year - this is used by the "Appendix E - Applicable fees incurred" table
    /// </summary>
    /// <param name="context">The context to use when generating the value</param>
    /// <param name="formatStr">The format string to use when generating the value</param>
    /// <returns>The advice expense percentage</returns>
    public string EACAdvicePerc1Yr(TypedReportingContext<ReductionInYieldResult> context, string formatStr)
    {
      // Index 0 selects the first EACResults row, which this field treats as the first year.
      return EACPerc(context, formatStr, EACExpenseTypes.AdviceCharges, 0);
    }     
    #endregion
  }
}
