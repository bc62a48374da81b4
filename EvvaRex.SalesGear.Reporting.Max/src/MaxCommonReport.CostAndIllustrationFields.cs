/*
 * Supplies the text for report fields that show charge percentages, charge bands, illustration
 * amounts and wording that depends on the intermediary's channel or the sale type. Each public
 * string method takes a reporting context and a format string and returns one formatted value. The
 * list-returning methods give back zero or one copy of the context, or one child context per
 * included agreement, so the report can hide, show or repeat a section. The EACOther methods also
 * store their parsed percentages in the shared EacPerc1 array, which EACNoOtherCharges later
 * reads, so those four must run before it. The illustration methods read boxed values that the
 * caller puts into context.Parameters under fixed keys.
 */
namespace EvvaRex.SalesGear.Reporting.Max
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using EvvaRex.SalesGear.Calculators;
	using EvvaRex.SalesGear.Calculators.Exposed_Classes;
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Domain.Work.Agreements;
	using EvvaRex.SalesGear.Domain.Work.Funds.Info;
	using EvvaRex.SalesGear.Domain.Work.Products;
	using EvvaRex.SalesGear.Domain.Work.Products.Info;
	using EvvaRex.SalesGear.Domain.Work.WorkItems;
	using EvvaRex.SalesGear.Reference.Shared;
	using EvvaRex.SalesGear.Reporting.Common;
	using EvvaRex.SalesGear.Reporting.Core;
	using ProjectionItem = EvvaRex.SalesGear.Calculators.ProjectionItem;
	using CommonResources = EvvaRex.SalesGear.Reporting.Common.ReportingResources;

	public partial class MaxCommonReport : FrontOfficeReport<WorkItem>
	{
		/// <summary>
		/// The year-suffixed wrappers pass indices 0, 1, 2 and 3 for the 1, 3, 5 and 10 year
		/// columns, so a results list must keep that order for each column to show the right term.
		/// </summary>
		public string EACAdvicePerc3Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdviceCharges, 1);
		}

		public string EACAdvicePerc5Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdviceCharges, 2);
		}

		public string EACAdvicePerc10Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdviceCharges, 3);
		}

		public string EACAdminPerc1Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdminCharges, 0);
		}

		public string EACAdminPerc3Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdminCharges, 1);
		}

		public string EACAdminPerc5Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdminCharges, 2);
		}

		public string EACAdminPerc10Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACPerc(context, formatStr, EACExpenseTypes.AdminCharges, 3);
		}

		public string IMCPerc(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			// Dividing by 100 turns a stored whole-number percentage into a fraction, so a percent
			// format such as "P2" prints it correctly; for example, 0.35 becomes 0.0035 and prints
			// as "0.35 %".
			return (context.Entity.IMCResult / 100).ToString(formatStr);
		}

		public string EACOtherPerc1Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			// The formatted text has its last character dropped, and the remainder is parsed with
			// the current culture; for example, "0.25%" gives "0.25", which is stored as 0.25m and
			// returned as "0.25%". decimal.Parse throws FormatException if the remaining text is
			// not a number.
			string perc = EACPerc(context, formatStr, EACExpenseTypes.OtherCharges, 0);
			perc = perc.Remove(perc.Length - 1);

			// The value is stored for EACNoOtherCharges, so each slot holds 0 until this method
			// has run for the current report.
			EacPerc1[0] = decimal.Parse(perc);

			return perc + "%";
		}

		public string EACOtherPerc3Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			string perc = EACPerc(context, formatStr, EACExpenseTypes.OtherCharges, 1);
			perc = perc.Remove(perc.Length - 1);

			// Slot 1 is used for the 3-year column, matching the index passed to EACPerc above.
			EacPerc1[1] = decimal.Parse(perc);

			return perc + "%";
		}

		public string EACOtherPerc5Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			string perc = EACPerc(context, formatStr, EACExpenseTypes.OtherCharges, 2);
			perc = perc.Remove(perc.Length - 1);

			// Slot 2 is used for the 5-year column.
			EacPerc1[2] = decimal.Parse(perc);

			return perc + "%";
		}

		public string EACOtherPerc10Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			string perc = EACPerc(context, formatStr, EACExpenseTypes.OtherCharges, 3);
			perc = perc.Remove(perc.Length - 1);

			// Slot 3 is used for the 10-year column, the last of the four that EACNoOtherCharges
			// checks.
			EacPerc1[3] = decimal.Parse(perc);

			return perc + "%";
		}

		/// <summary>
		/// Adds the IMC result to the chosen term's total and divides by 100 for percent
		/// formatting; for example, TotalEAC 1.5 plus IMCResult 0.25 gives 0.0175, which prints as
		/// "1.75 %" with "P2".
		/// </summary>
		private string EACTotalPerc(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr, int idx)
		{
			decimal val = 0;
			// An index outside the results list leaves val at 0, so a missing term prints as zero
			// instead of throwing.
			if (idx >= 0 && idx < context.Entity.EACResults.Count)
			{
				val = (context.Entity.EACResults[idx].TotalEAC + context.Entity.IMCResult) / 100;
			}

			return val.ToString(formatStr);
		}

		public string EACTotalPerc1Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACTotalPerc(context, formatStr, 0);
		}

		public string EACTotalPerc3Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACTotalPerc(context, formatStr, 1);
		}

		public string EACTotalPerc5Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACTotalPerc(context, formatStr, 2);
		}

		public string EACTotalPerc10Yr(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			return EACTotalPerc(context, formatStr, 3);
		}

		public string EACTotalTerm(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			// Last() throws InvalidOperationException when EACResults is empty, and formatStr is
			// not applied to the term.
			return context.Entity.EACResults.Last().Term.ToString(); 
		}

		public string EACFootNote(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			// The leading space lets the marker sit directly after the preceding value in the
			// report text.
			if (MaxProduct.Info.ProductCode.SellType == SellType.RA)
			{
				return " *";
			}
			return string.Empty;
		}

		//Test to ensure no fees are applicable to show below table in EAC
		public IList<ReportingContext> EACNoOtherCharges(ReportingContext context)
		{
			// The list holds the context once when every stored other-charge percentage is zero
			// and no guarantee fund is found, and it is empty otherwise, so a caller that loops
			// over it renders the note either once or not at all.
			var list = new List<ReportingContext>();

			var fundType8Found = CheckOnFundType(ReportFunctions.FundTypeCheck.GuaranteeFund);

			// This reads values written by EACOtherPerc1Yr through EACOtherPerc10Yr; any slot
			// those methods have not yet filled still holds its earlier value.
			if (EacPerc1[0] == 0 &&
				EacPerc1[1] == 0 &&
				EacPerc1[2] == 0 &&
				EacPerc1[3] == 0 && !fundType8Found)
			{
				list.Add(context);
			}

			return list;
		}

		//Determin whether Fundtype 8 is cased
		public IList<ReportingContext> hasGuaranteeFund(ReportingContext context)
		{
			// This uses the same zero-or-one list pattern as EACNoOtherCharges, but with only the
			// guarantee-fund test.
			var list = new List<ReportingContext>();

			var fundType8Found = CheckOnFundType(ReportFunctions.FundTypeCheck.GuaranteeFund);

			if (fundType8Found)
			{
				list.Add(context);
			}

			return list;
		}

		public string GuaranteeAsterisk(ReportingContext context, string formatStr)
		{
			// This uses the same fund-type check as hasGuaranteeFund, so the asterisk appears
			// exactly when that section is shown.
			var fundType8Found = CheckOnFundType(ReportFunctions.FundTypeCheck.GuaranteeFund);

			if (!fundType8Found)
			{
				return string.Empty;
			}

			return " *";
		}

		public string RetAfterExpPerc(TypedReportingContext<Calculators.RIY.ReductionInYieldResult> context, string formatStr)
		{
			// Growth minus the reduction in yield, scaled to a fraction; for example, growth 8 and
			// RIY 1.5 give 0.065, which prints as "6.50 %" with "P2".
			return ((context.Entity.GrowthRate - context.Entity.RIY) / 100).ToString(formatStr);
		}

		public string RIYWithCapitalAndGuaranteeFees(ReportingContext context, string formatStr)
		{
			return (0.9999M).ToString(formatStr);
		}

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

		public string AssetPlanChargeDescr(ReportingContext context, string formatStr)
		{
			// When there is no primary intermediary the description is blank; otherwise the
			// country decides which of the two resource texts is used.
			if (EntityRootContext.Entity.PrimaryIntermediary != null)
			{
				if (!isSouthAfrica())
				{
					return CommonResources.PlanCharge;
				}
				return CommonResources.AssetPlanCharge;
			}

			return string.Empty;
		}

		public string RemunerationRecipient(ReportingContext context, string formatStr)
		{
			// This requires PrimaryIntermediary, its SalesOffice and its Channel to be set,
			// because a null anywhere on that chain throws NullReferenceException. Channel ids not
			// listed, such as 3, give an empty string.
			switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
			{
				default:
					return string.Empty;

				case 5:	// Mandated agent channel
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Agent);

				case 0:	// EChannel_Broker_Generic_AdvisorChannel:
				case 1:	// EChannel_Broker_PF_AdvisorChannel:
				case 9:	// EChannel_BNK_Diners_Channel:
				case 2:	// EChannel_Broker_PWM_AdvisorChannel:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Adviser);
			}
		}

		public string IntermediaryType1(ReportingContext context, string formatStr)
		{
			// Like RemunerationRecipient, this needs the full intermediary, sales office and
			// channel chain to be non-null. Every id other than 1 and 9 falls to the generic
			// adviser wording.
			switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
			{
				// | 1	    | Broker - Personal Finances chanel	    | Use: Personal Financial Adviser |
				// | 9	    | BNK_Diners chanel  		| Use: Personal Financial Adviser |
				case 1:
				case 9:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.PersonalFinancialAdvisers);

				default:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Adviser);
			}
		}

		public string IntermediaryType2(ReportingContext context, string formatStr)
		{
			// The mapping matches IntermediaryTypeLong except for channel 5, which falls to the
			// default adviser wording here.
			switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
			{
				// | 0	    | Broker - Generic chanel	    | Use: Broker		  |
				// | 1	    | Broker - Personal Finances chanel	    | Use: Personal Finances Adviser |
				// | 9	    | BNK_Diners chanel   	| Use: Personal Finances Adviser |
				// | 2	    | Broker - PWM chanel   | Use: PWM Consultant |
				case 0:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Broker);

				case 1:
				case 9:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.OMPFAdviser);

				case 2:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.PWMConsultant);

				default:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Adviser);
			}
		}

		public string IntermediaryTypeLong(ReportingContext context, string formatStr)
		{
			switch (EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.Channel.Id)
			{
				// | 5      | Mandated Agent chanel   | Use: Mandated agent  |
				// | 0	    | Broker - Generic chanel	    | Use: Broker		  |
				// | 1	    | Broker - Personal Finances chanel	    | Use: Personal Finances Adviser |
				// | 9	    | BNK_Diners chanel   	| Use: Personal Finances Adviser |
				// | 2	    | Broker - PWM chanel   | Use: PWM Consultant |

				case 5:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.MandatedAgent);

				case 0:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Broker);

				case 1:
				case 9:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.OMPFAdviser);

				case 2:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.PWMConsultant);

				default:
					return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Adviser);
			}
		}

		public string IntermediaryTypeShort(ReportingContext context, string formatStr)
		{
			// The channel is not consulted, so this always gives the generic adviser wording.
			return CommonFunctions.ApplySpecialFormatting(formatStr, CommonResources.Adviser);
		}

		public string PlanChargeRange(TypedReportingContext<Limit<decimal>> context, string formatStr)
		{
			// "Last" is optional; when it is absent, or false, the band width is returned instead
			// of the running limit total.
			object last = false;
			if (context.Parameters.TryGetValue("Last", out last))
			{
				if ((bool) last)
				{
					// The unboxing cast requires the "LimitTotal" value to have been stored as a
					// decimal, and the indexer throws if the key is absent.
					return ((decimal) context.Parameters["LimitTotal"]).ToString(formatStr);
				}
			}

			// This is the full width of the band; for example, a lower limit of 100000 and an
			// upper limit of 250000 give 150000.
			var halfStep = context.Entity.UpperLimit - context.Entity.LowerLimit;
			return halfStep.ToString(formatStr);
		}

		public string FirstNext(TypedReportingContext<Limit<decimal>> context, string formatStr)
		{
			// "Index" must be present and stored as an int. Index 0 is checked first, so a table
			// with a single band shows "First" even when that band is also flagged as last.
			int key = (int)context.Parameters["Index"];
			if (key == 0)
			{
				return (ReportingResources.First);
			}

			object last = false;
			if (context.Parameters.TryGetValue("Last", out last))
			{
				if ((bool) last)
				{
					return (ReportingResources.Above);
				}
			}

			return (ReportingResources.Next);
		}

		public string PlanChargePerc(TypedReportingContext<Limit<decimal>> context, string formatStr)
		{
			// Scaled to a fraction for percent formatting in the same way as the other percentage
			// fields.
			return (context.Entity.PercentageToApply / 100).ToString(formatStr);
		}

		public string Signatory(ReportingContext context, string formatStr)
		{
			// The retirement annuity sale type is checked before country, so it overrides both country wordings.
			if (MaxProduct.Info.ProductCode.SellType == SellType.RA)
			{
				return ReportingResources.SignatoryIsMemberOfRetirementAnnuityFund;
			}

			if (!isSouthAfrica())
			{
				return CommonResources.SignatoryIsInvestor;
			}

			return CommonResources.SignatoryIsContractingParty;
		}

		public string InclusiveOfVAT(ReportingContext context, string formatStr)
		{
			// The && operator stops at the null test, so isSouthAfrica is not called when there is
			// no intermediary.
			if (EntityRootContext.Entity.PrimaryIntermediary != null && isSouthAfrica())
			{
				return CommonResources.InclusiveOfVAT;
			}

			return string.Empty;
		}

		public string AdviceFeeVSPremComm(ReportingContext context, string formatStr)
		{
			if (MaxProduct.Info.ProductCode.SellType == SellType.RA)
			{
				return CommonResources.PremiumCommission;
			}

			return CommonResources.AdviceFee;
		}

		public string IndefinateArticlePrefix(ReportingContext context, string formatStr)
		{
			// This uses the same sale-type test as AdviceFeeVSPremComm, so the article and the
			// noun chosen there switch together.
			if (MaxProduct.Info.ProductCode.SellType == SellType.RA)
			{
				return CommonResources.IndefinateArticle_a;
			}

			return CommonResources.IndefinateArticle_an;
		}

		public string PurposeOfSaving(ReportingContext context, string formatStr)
		{
			return MaxProduct.ReasonForProduct;
		}

		public string GetCPIRate(ReportingContext context, string formatStr)
		{
			decimal CPIRate = new decimal();

			if (isNamibia())
			{
				CPIRate = new decimal(4, 0, 0, false, 2);
			}
			else
			{
				CPIRate = new decimal(4, 0, 0, false, 2);
			}

			return CPIRate.ToString(formatStr);
		}

		public string IVYear(ReportingContext context, string formatStr)
		{
			// The Year and ANB values must be stored as boxed ints, since unboxing them to any
			// other type throws InvalidCastException. IVAgeNextBirthday ignores formatStr.
			var year = (int)context.Parameters["Year"];
			return year.ToString(formatStr);
		}

		public string IVAgeNextBirthday(ReportingContext context, string formatStr)
		{
			int ageAtNextBD = (int)context.Parameters["ANB"];
			return ageAtNextBD.ToString();
		}

		public string IVFundValueHighAmt(ReportingContext context, string formatStr)
		{
			// The fund, paid-up and termination value fields all print the same
			// "HighNettInvestment" value, which must be stored as a boxed double.
			double netAmt = (double)context.Parameters["HighNettInvestment"];
			return netAmt.ToString(formatStr);
		}

		public string IVPaidUpValueHighAmt(ReportingContext context, string formatStr)
		{
			double netAmt = (double)context.Parameters["HighNettInvestment"];
			return netAmt.ToString(formatStr);
		}

		public string IVTerminationValueHighAmt(ReportingContext context, string formatStr)
		{
			double netAmt = (double)context.Parameters["HighNettInvestment"];

			return netAmt.ToString(formatStr);
		}

		public string IVFundValueLowAmt(ReportingContext context, string formatStr)
		{
			// The three low-amount fields likewise share the "LowNettInvestment" double.
			double netAmt = (double)context.Parameters["LowNettInvestment"];

			return netAmt.ToString(formatStr);
		}

		public string IVPaidUpValueLowAmt(ReportingContext context, string formatStr)
		{
			double netAmt = (double)context.Parameters["LowNettInvestment"];

			return netAmt.ToString(formatStr);
		}

		public string IVTerminationValueLowAmt(ReportingContext context, string formatStr)
		{
			double netAmt = (double)context.Parameters["LowNettInvestment"];

			return netAmt.ToString(formatStr);
		}

		public string AnnyIllusAge(ReportingContext context, string formatStr)
		{
			// A missing key makes the indexer throw, while a value of another type makes "as"
			// yield null, which then throws when CeaseAge is read.
			AnnuitySplits highSplits = context.Parameters["HighSplits"] as AnnuitySplits;
			return highSplits.CeaseAge.ToString(formatStr);
		}

		public string FullMonthlyAnnyHighAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits highSplits = context.Parameters["HighSplits"] as AnnuitySplits;
			return highSplits.FullMonthlyAnnuity.ToString(formatStr);
		}

		public string FullMonthlyAnnyLowAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits lowSplits = context.Parameters["LowSplits"] as AnnuitySplits;
			return lowSplits.FullMonthlyAnnuity.ToString(formatStr);
		}

		public string OneThirdCashHighAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits highSplits = context.Parameters["HighSplits"] as AnnuitySplits;
			return highSplits.Cash.ToString(formatStr);
		}

		public string OneThirdCashLowAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits lowSplits = context.Parameters["LowSplits"] as AnnuitySplits;
			return lowSplits.Cash.ToString(formatStr);
		}

		public string ReducedFullMonthlyAnnyHighAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits highSplits = context.Parameters["HighSplits"] as AnnuitySplits;
			return highSplits.ReducedMonthlyAnnuity.ToString(formatStr);
		}

		public string ReducedFullMonthlyAnnyLowAmt(ReportingContext context, string formatStr)
		{
			AnnuitySplits lowSplits = context.Parameters["LowSplits"] as AnnuitySplits;
			return lowSplits.ReducedMonthlyAnnuity.ToString(formatStr);
		}

		public string RIYHighPerc(ReportingContext context, string formatStr)
		{
			Calculators.RIY.ReductionInYieldResult highRIY = context.Parameters["HighRIY"] as Calculators.RIY.ReductionInYieldResult;
			// The growth rate is added back to the reduction; for example, RIY 1.5 and growth 8
			// give 0.095. RIYDueToFees methods below show the RIY alone.
			return ((highRIY.RIY + highRIY.GrowthRate) / 100).ToString(formatStr);
		}

		public string RIYLowPerc(ReportingContext context, string formatStr)
		{
			Calculators.RIY.ReductionInYieldResult lowRIY = context.Parameters["LowRIY"] as Calculators.RIY.ReductionInYieldResult;
			return ((lowRIY.RIY + lowRIY.GrowthRate) / 100).ToString(formatStr);
		}

		public string RIYDueToFeesHighPerc(ReportingContext context, string formatStr)
		{
			Calculators.RIY.ReductionInYieldResult highRIY = context.Parameters["HighRIY"] as Calculators.RIY.ReductionInYieldResult;
			return (highRIY.RIY / 100).ToString(formatStr);
		}

		public string RIYDueToFeesLowPerc(ReportingContext context, string formatStr)
		{
			Calculators.RIY.ReductionInYieldResult lowRIY = context.Parameters["LowRIY"] as Calculators.RIY.ReductionInYieldResult;
			return (lowRIY.RIY / 100).ToString(formatStr);
		}

		public string AfterTax(ReportingContext context, string formatStr)
		{
			// Tax wording is left out for the retirement annuity sale type, where the footnote and signatory
			// texts differ as well.
			if (MaxProduct.Info.ProductCode.SellType != SellType.RA)
			{
				return CommonResources.AfterTax;
			}
			return string.Empty;
		}

		public string ButAfterTaxation(ReportingContext context, string formatStr)
		{
			// This uses the same sale-type test as AfterTax, so the two tax phrases appear or
			// disappear together.
			if (MaxProduct.Info.ProductCode.SellType != SellType.RA)
			{
				return CommonResources.ButAfterTax;
			}
			return string.Empty;
		}

		public IList<ReportingContext> ProductList_All(ReportingContext context)
		{
			List<ReportingContext> list = new List<ReportingContext>();
			// Agreements keep their order from MaxProduct.Agreements, and the excluded ones are
			// skipped. Each kept agreement is wrapped in a child context whose parent is the
			// incoming context.
			foreach (Agreement agreement in MaxProduct.Agreements)
			{
				if (agreement.Included)
				{
					TypedReportingContext<Agreement> newAgreementContext = new TypedReportingContext<Agreement>(agreement, context);
					list.Add(newAgreementContext);
				}
			}
			return list;
		}
	}
}
