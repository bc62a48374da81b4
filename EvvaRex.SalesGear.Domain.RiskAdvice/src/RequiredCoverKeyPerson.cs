/*
 * Computes key person cover amounts for a KeyPersonNeed. Death and trauma cover use the same
 * chain: monthly income × 12 × salary multiple × company tax rate × estate duty rate, minus
 * existing cover. Future cover scales the finished death cover by FutureCoverRate. Every result is
 * rounded to whole units and floored at zero, and any other need type returns 0.
 */
#region Using Directives
using System;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Party;
#endregion Using Directives

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	public static class RequiredCoverKeyPerson
	{
		public static decimal CalcDeathCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
		{
			decimal? requiredCover = 0;

			var keyPersonNeed = need as KeyPersonNeed;
			if (keyPersonNeed != null)
			{
				var requiredCoverTimes = RequiredCover.SalaryMultiple;
				var companyTaxRate = RequiredCover.CalcCompanyTaxRate(keyPersonNeed.Conforming, keyPersonNeed.CoverStyle);
				// A rate of 1 leaves the amount unchanged when estate duty is not applied.
				var estateDutyRate = (decimal)1;

				if (applyEstateDuty)
				{
					estateDutyRate = RequiredCover.CalcEstateDutyRate(lifeCovered.EstateDuty);
				}

				var existingCover = need.GetExistingCoverAmount(contractingParty, lifeCovered);

				decimal? monthyIncome = 0;
				// A life covered that is not a Person contributes zero income, so the result can
				// only be 0 after flooring. A null MonthlyIncome makes the whole lifted chain
				// null, which GetValueOrDefault later turns into 0.
				if (lifeCovered.Party is EvvaRex.SalesGear.Domain.Party.Person)
				{
					monthyIncome = ((EvvaRex.SalesGear.Domain.Party.Person)lifeCovered.Party).MonthlyIncome;
				}
				var yearlyIncome = (monthyIncome * 12);
				var baseIncome = (yearlyIncome * requiredCoverTimes);
				var preEstateIncome = (baseIncome * companyTaxRate);
				var preExistingCoverIncome = (preEstateIncome * estateDutyRate);
				// If the monthly income is 10000, the multiple 5, both rates 1 and existing cover
				// 100000, then 120000 × 5 = 600000, minus 100000, gives 500000.
				requiredCover = (preExistingCoverIncome - existingCover);
			}

			return Math.Max(Math.Round(requiredCover.GetValueOrDefault(), 0), 0);
		}

		public static decimal CalcFutureCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
		{
			decimal? requiredCover = 0;

			// The death cover is already rounded before FutureCoverRate is applied, and the
			// product is rounded again.
			requiredCover = (CalcDeathCover(need, contractingParty, lifeCovered, applyEstateDuty) * RequiredCover.FutureCoverRate);

			return Math.Max(Math.Round(requiredCover.GetValueOrDefault(), 0), 0);
		}

		/// <summary>
		/// This repeats CalcDeathCover step for step, so it returns the same amount for the same
		/// inputs.
		/// </summary>
		public static decimal CalcTraumaCover(RiskNeed need, PartyCore contractingParty, Participant lifeCovered, bool applyEstateDuty)
		{
			decimal? requiredCover = 0;

			var keyPersonNeed = need as KeyPersonNeed;
			if (keyPersonNeed != null)
			{
				var requiredCoverTimes = RequiredCover.SalaryMultiple;
				var companyTaxRate = RequiredCover.CalcCompanyTaxRate(keyPersonNeed.Conforming, keyPersonNeed.CoverStyle);
				var estateDutyRate = (decimal)1;

				if (applyEstateDuty)
				{
					estateDutyRate = RequiredCover.CalcEstateDutyRate(lifeCovered.EstateDuty);
				}

				var existingCover = need.GetExistingCoverAmount(contractingParty, lifeCovered);

				decimal? monthyIncome = 0;
				if (lifeCovered.Party is EvvaRex.SalesGear.Domain.Party.Person)
				{
					monthyIncome = ((EvvaRex.SalesGear.Domain.Party.Person)lifeCovered.Party).MonthlyIncome;
				}
				var yearlyIncome = (monthyIncome * 12);
				var baseIncome = (yearlyIncome * requiredCoverTimes);
				var preEstateIncome = (baseIncome * companyTaxRate);
				var preExistingCoverIncome = (preEstateIncome * estateDutyRate);
				requiredCover = (preExistingCoverIncome - existingCover);
			}

			return Math.Max(Math.Round(requiredCover.GetValueOrDefault(), 0), 0);
		}
	}
}
