/*
 * Produces the text values for fields on a quote report: cover-page details about the primary
 * intermediary and the quote, contract and product labels, and agreement fee figures. Cover-page
 * and contract methods read the work item through EntityRootContext or the TELRIVIOContract and
 * TELRIVIOProduct members and ignore their context argument. Agreement methods read the agreement
 * or investment product carried in their typed context. Each method only reads state and writes
 * none. A missing intermediary or matching agreement gives an empty string or zero.
 */
using System.Linq;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        #region Cover Page

        /// <summary>
        /// Returns the primary intermediary's full name, or an empty string when the work item has
        /// none; neither parameter is used.
        /// </summary>
        public string PreparerName(ReportingContext context, string formatStr)
        {
			if (EntityRootContext.Entity.PrimaryIntermediary != null)
				return EntityRootContext.Entity.PrimaryIntermediary.Person.FullNameByFirstName;
				
			return string.Empty;
        }

        public string PreparerContactNumber(ReportingContext context, string formatStr)
        {
            // Only the first contact number is reported, so the order of the list decides which
            // one appears; the count check keeps the index 0 read in range.
            if (EntityRootContext.Entity.PrimaryIntermediary != null 
                && EntityRootContext.Entity.PrimaryIntermediary.
                Person.ContactNumbers.Count > 0)
                return EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers[0].Number;

            return string.Empty;
        }

        public string PreparerEmail(ReportingContext context, string formatStr)
        {
            // As with the contact number, only the first email address is used, and an empty list
            // gives an empty string.
            if (EntityRootContext.Entity.PrimaryIntermediary != null && 
                EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses.Count > 0)
                return EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses[0].Address;

            return string.Empty;
        }

		public string QuoteRefNo(ReportingContext context, string formatStr)
		{
			// A work number of 0 means the quote has no number yet, so the resource text for an
			// unsaved quote is shown instead; for example, 1234 gives "1234".
			if (EntityRootContext.Entity.WorkNumber != 0)
				return EntityRootContext.Entity.WorkNumber.ToString();
		
			return ReportingResources.UnsavedQuote;
		}

        public string PreparerCode(ReportingContext context, string formatStr)
        {
			// Reports the intermediary's own code, or an empty string when there is no primary
			// intermediary.
			if (EntityRootContext.Entity.PrimaryIntermediary != null)
				return EntityRootContext.Entity.PrimaryIntermediary.Code;
				
			return string.Empty;
        }

		public string ChannelName(ReportingContext context, string formatStr)
		{
			string channelName;
			
			if (EntityRootContext.Entity.PrimaryIntermediary != null)
			{
				channelName = EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Name;

				// The "EvvaRex " prefix is added only for the PFA and PWM channels, and comes
				// before the Emerald suffix. Example: an Emerald PFA office gives "EvvaRex <name>
				// (Emerald)".
				if (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA
					|| EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM)
				{
					channelName = "EvvaRex " + channelName;
				}

				// The Emerald suffix applies to every channel, not just PFA and PWM; an Emerald
				// office in another channel gives "<name> (Emerald)" with no prefix.
				if ( EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.IsEmerald() )
				{
					channelName = channelName + " (Emerald)";
				}

			}
			else
			{
				// Without a primary intermediary there is no sales office to read, so the channel
				// is left blank.
				channelName = string.Empty;
			}

			return channelName;
		}

		public string QuoteVersionNo(ReportingContext context, string formatStr)
		{
			var versionNoString = string.Empty;

			// Admin systems get " (Admin)" appended to the version number taken from the format
			// string.
			if (_isAdminSystem)
			{
				versionNoString = " (Admin)";
			}

			var versionNumber = CommonFunctions.FrontOfficeVersionNo(formatStr) + versionNoString;

			// Trim strips the leading space when the front-office version text is empty, so that
			// case yields "(Admin)" rather than " (Admin)".
			return versionNumber.Trim();
		}

        #endregion Cover Page

        #region EldaLix Details

        public string ContractNumValue(ReportingContext context, string formatStr)
        {
            // Shows the existing contract number through plain ToString; the format string is
            // ignored.
            return TELRIVIOContract.ExistingContractNumber.ToString();
        }

        public string ProposalNumValue(ReportingContext context, string formatStr)
        {
            // A non-empty check digit is appended after " - ", so proposal 5678 with digit "9"
            // gives "5678 - 9"; otherwise the proposal number appears alone.
            if (!string.IsNullOrEmpty(TELRIVIOContract.ProposalNumberCheckDigit))
                return TELRIVIOContract.ProposalNumber + " - " + TELRIVIOContract.ProposalNumberCheckDigit;

            return TELRIVIOContract.ProposalNumber.ToString();
        }

		public string LISPIndicator(ReportingContext context, string formatStr)
		{
			// The marker starts with a space so it can sit directly after the product name for
			// LISP-licensed products; other licence types give an empty string.
			if (TELRIVIOProduct.Info.ProductCode.License == LicenseType.Lisp)
			{
				return " *";
			}

			return string.Empty;
		}

		public string ProductNameLife(ReportingContext context, string formatStr)
        {
            // Both product-name methods return a fixed resource name passed through
            // ApplySpecialFormatting with the field's format string.
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.TaxFreeProductName);
        }

		public string ProductNameLisp(ReportingContext context, string formatStr)
		{
			return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.FlexibleProductName);
		}

        #region Agreement Section

        public string AgreementType(TypedReportingContext<Agreement> context, string formatStr)
        {
            string agreementType = string.Empty;

            // The runtime type is tested as transfer, then single, then recurring; any other
            // agreement subtype leaves the empty string, which still goes through the formatting
            // call.
            if (context.Entity as TransferAgreement != null)
                agreementType = ReportingResources.AgreementTypeTransfer;
            else if (context.Entity as SingleAgreement != null)
                agreementType = ReportingResources.AgreementTypeOnceOff;
            else if (context.Entity as RecurringAgreement != null)
                agreementType = ReportingResources.AgreementTypeScheduled;

            return CommonFunctions.ApplySpecialFormatting(formatStr, agreementType);
        }

        /// <summary>
        /// These combined labels take the investment product but return a fixed agreement-type name
        /// whether or not such an agreement exists.
        /// </summary>
        public string AgreementType_Transfer_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
        {
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.AgreementTypeTransfer);
        }

        public string AgreementType_Single_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
        {
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.AgreementTypeOnceOff);
        }

        public string AgreementType_Recurring_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
        {
            return CommonFunctions.ApplySpecialFormatting(formatStr, ReportingResources.AgreementTypeScheduled);
        }

		public string FinancialPlanningFee_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal financialPlanFee = 0;

			// Picks the first included agreement by runtime type, unlike the fee methods below,
			// which match on Info.Type and then cast.
			var agreement = context.Entity.Agreements.FirstOrDefault(n => n is RecurringAgreement && n.Included) as RecurringAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					// The first remuneration carrying the financial planning fee code wins; with
					// none, the fee stays 0.
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id)
					{
						financialPlanFee = remuneration.FinancialPlanningFee.Value;
						break;
					}
				}

			}

			// The decimal is formatted with the field's format string, so 0 prints in that format
			// rather than as a blank.
			return financialPlanFee.ToString(formatStr);
		}

		public string AdviceFeeAmt_Transfer_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeeAmt = 0;

			// The first included agreement of type Transfer is cast with as; if that agreement is
			// not a TransferAgreement, the result is null and the amount stays 0.
			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					// Only the as-and-when remuneration counts toward the advice fee, and the
					// first one found is used.
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						// The percentage is a whole-number percent of the payment, and a null
						// value on either side counts as 0; for example, a payment of 10000 at 1.5
						// gives 150.
						adviceFeeAmt = (agreement.Payment ?? 0) * (remuneration.CalculatedPercentage ?? 0) / 100;
						break;
					}
				}

			}

			return adviceFeeAmt.ToString(formatStr);
		}

		public string AdviceFeeAmt_Single_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeeAmt = 0;

			// Same lookup and calculation as the transfer version, limited to the first included
			// single agreement.
			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						adviceFeeAmt = (agreement.Payment ?? 0) * (remuneration.CalculatedPercentage ?? 0) / 100;
						break;
					}
				}

			}

			return adviceFeeAmt.ToString(formatStr);
		}

		public string AdviceFeeAmt_Recurring_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeeAmt = 0;

			// Same lookup and calculation, limited to the first included recurring agreement.
			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						adviceFeeAmt = (agreement.Payment ?? 0) * (remuneration.CalculatedPercentage ?? 0) / 100;
						break;
					}
				}

			}

			return adviceFeeAmt.ToString(formatStr);
		}

		public string AdviceFeePerc_Transfer_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeePerc = 0;

			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Transfer && n.Included) as TransferAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						// Keeps the raw calculated percentage; it is converted only after the
						// loop.
						adviceFeePerc = remuneration.CalculatedPercentage.Value;
						break;
					}
				}

			}

			// The default of 0 also goes through the conversion when no agreement or remuneration
			// matched, so every path is formatted the same way.
			adviceFeePerc = CommonFunctions.ConvertToCorrectPercentageFormat(adviceFeePerc);

			return adviceFeePerc.ToString(formatStr);
		}

		public string AdviceFeePerc_Single_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeePerc = 0;

			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						// Same percentage lookup as the transfer version, for the single
						// agreement.
						adviceFeePerc = remuneration.CalculatedPercentage.Value;
						break;
					}
				}

			}

			adviceFeePerc = CommonFunctions.ConvertToCorrectPercentageFormat(adviceFeePerc);

			return adviceFeePerc.ToString(formatStr);
		}

		public string AdviceFeePerc_Recurring_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal adviceFeePerc = 0;

			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Recurring && n.Included) as RecurringAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
					{
						// Same percentage lookup, for the recurring agreement.
						adviceFeePerc = remuneration.CalculatedPercentage.Value;
						break;
					}
				}

			}

			adviceFeePerc = CommonFunctions.ConvertToCorrectPercentageFormat(adviceFeePerc);

			return adviceFeePerc.ToString(formatStr);
		}
		
		public string AssetCommPerc_Combined(TypedReportingContext<InvestmentProduct> context, string formatStr)
		{
			decimal assetCommPerc = 0;

			// Asset commission is read only from the included single agreement, using the asset
			// remuneration code instead of the as-and-when code.
			var agreement = context.Entity.Agreements.FirstOrDefault(n => n.Info.Type == EvvaRex.SalesGear.Reference.Shared.AgreementType.Single && n.Included) as SingleAgreement;

			if (agreement != null && agreement.Remunerations.Count > 0)
			{

				foreach (var remuneration in agreement.Remunerations)
				{
					if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id)
					{
						assetCommPerc = remuneration.CalculatedPercentage.Value;
						break;
					}
				}

			}

			assetCommPerc = CommonFunctions.ConvertToCorrectPercentageFormat(assetCommPerc);

			return assetCommPerc.ToString(formatStr);
		}

		public string InvestmentAmt(TypedReportingContext<Agreement> context, string formatStr)
		{
			// A null payment is shown as 0 in the given format.
			decimal amount = context.Entity.Payment ?? 0;

			return amount.ToString(formatStr);
		}

        /// <summary>
        /// Works on the agreement in the context directly, with no Included or type filter, and
        /// uses the same payment times percent over 100 rule as the combined amount methods.
        /// </summary>
        public string AdviceFeeAmt(TypedReportingContext<Agreement> context, string formatStr)
        {
           decimal adviceFeeAmt = 0;

            if (context.Entity.Remunerations.Count > 0)
            {

                foreach (var remuneration in context.Entity.Remunerations)
                {
                    // The first as-and-when remuneration decides the amount; if none exists, or
                    // the list is empty, 0 is returned.
                    if (remuneration.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
                    {
                        adviceFeeAmt = (context.Entity.Payment ?? 0) * (remuneration.CalculatedPercentage ?? 0) / 100;
                        break;
                    }
                }

            }

            return adviceFeeAmt.ToString(formatStr);
        }
        #endregion Agreement Section

        #endregion EldaLix Details
    }
}
