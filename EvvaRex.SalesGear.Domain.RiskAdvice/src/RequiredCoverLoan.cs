/*
 * Builds the required cover matrix for a business contingency need. For each loan and each surety
 * with a non-zero percentage, a death or joint recommendation is tried first. Only if it yields
 * positive cover are disability accelerator, dread disease and trauma accelerator recommendations
 * added for that surety, with the accelerators parented to the death recommendation. Loan amounts
 * come from (loan amount - total existing cover) × surety percentage × estate duty rate × company
 * tax rate. Recommendations with no positive cover are removed from the need, and the matrix item
 * is added only when it holds at least one life covered entry.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
#endregion Using Directives

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	public static class RequiredCoverLoan
	{
		/// <summary>
		/// The recommendation is registered on the need before its cover is known. It is kept and
		/// returned only when the cover is positive, otherwise it is removed and null is returned
		/// so callers can skip dependants.
		/// </summary>
		private static Recommendation AddRecommendation(Need need, SelectedRecommendation selectedRec, Recommendation parentRecommendation, Surety surety, Loan loan, LifeCoveredRecommendation lifeCoveredRec)
		{
			var businessContingencyNeed = need as BusinessContingencyNeed;

			var recommendation = need.AddRecommendation(selectedRec.Info) as RiskRecommendation;
			var acceleratorRec = recommendation as AcceleratorRecommendation;
			// Only accelerator recommendations get a parent. Dread disease is passed null by the
			// caller.
			if (acceleratorRec != null)
				acceleratorRec.ParentRecommendation = parentRecommendation;

			recommendation.LifeCovered = surety.Party as Party.Person;
			recommendation.AllowReset = true;
			recommendation.Description = loan.Description;

			switch (selectedRec.Info.RecommendationType)
			{
				case RecommendationType.DeathCover:
				case RecommendationType.Joint:
					// Estate duty is applied for death, joint and dread disease cover but not for
					// the two accelerators. Only death and joint take the loan term.
					recommendation.RequiredCover = CalcLoanDeathCover(businessContingencyNeed, loan, surety, true);
					recommendation.Term = loan.Term;
					break;
				case RecommendationType.DisabilityAccelerator:
					recommendation.RequiredCover = CalcLoanDisabilityAcceleratorCover(businessContingencyNeed, loan, surety, false);
					break;
				case RecommendationType.DreadDiseaseCover:
					recommendation.RequiredCover = CalcLoanFutureCover(businessContingencyNeed, loan, surety, true);
					break;
				case RecommendationType.TraumaAccelerator:
					recommendation.RequiredCover = CalcLoanTraumaAcceleratorCover(businessContingencyNeed, loan, surety, false);
					break;
				default:
					recommendation.RequiredCover = 0;
					break;
			}

			if (recommendation.RequiredCover > 0)
			{
				lifeCoveredRec.Recommendations.Add(recommendation);
				return recommendation;
			}

			// Removal undoes the registration made by need.AddRecommendation, so zero-cover
			// recommendations do not stay on the need.
			need.Recommendations.Remove(recommendation);

			return null;
		}

		public static void CreateMatrix(RiskNeed need, IUnityContainer iocContainer)
		{
			var businessContingencyNeed = need as BusinessContingencyNeed;

			// Roles[0] assumes the parent advice item has at least one role.
			var contractingParty = need.GetParent<AdviceItem>().Roles[0].Party;

			if ((businessContingencyNeed != null) && (contractingParty != null))
			{
				var requiredCoverItem = iocContainer.Resolve<RequiredCoverItem>();

				var contractingPartyItem = iocContainer.Resolve<ContractingPartyItem>();
				contractingPartyItem.Party = contractingParty;
				contractingPartyItem.DeathCoverPercentage = 0;
				requiredCoverItem.ContractingPartyItems.Add(contractingPartyItem);

				foreach (var loan in businessContingencyNeed.Loans)
				{
					foreach (var surety in loan.Sureties)
					{
						// Sureties at exactly 0% are skipped, while negative percentages are still
						// processed.
						if (surety.Percentage != 0)
						{
							var lifeCoveredRecommendation = iocContainer.Resolve<LifeCoveredRecommendation>();
							lifeCoveredRecommendation.LifeCovered = surety.Party;
							lifeCoveredRecommendation.Loan = loan;

							var selectedDeathCoverRec = need.SelectedRecommendations.Where(
								selectedRec => (selectedRec.Info.RecommendationType == RecommendationType.DeathCover) || (selectedRec.Info.RecommendationType == RecommendationType.Joint)).FirstOrDefault();
							// The first death or joint selection is used. Without one, or with
							// zero death cover, no other recommendations are created for this
							// surety and its life covered entry is dropped.
							var coverRecommendation = (selectedDeathCoverRec != null) ? AddRecommendation(need, selectedDeathCoverRec, null, surety, loan, lifeCoveredRecommendation) : null;
							if (coverRecommendation != null)
							{
								var selectedRecs = need.SelectedRecommendations.Where(
									selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DisabilityAccelerator);
								foreach (var selectedRec in selectedRecs)
								{
									AddRecommendation(need, selectedRec, coverRecommendation, surety, loan, lifeCoveredRecommendation);
								}

								selectedRecs = need.SelectedRecommendations.Where(
									selectedRec => selectedRec.Info.RecommendationType == RecommendationType.DreadDiseaseCover);
								foreach (var selectedRec in selectedRecs)
								{
									AddRecommendation(need, selectedRec, null, surety, loan, lifeCoveredRecommendation);
								}

								selectedRecs = need.SelectedRecommendations.Where(
									selectedRec => selectedRec.Info.RecommendationType == RecommendationType.TraumaAccelerator);
								foreach (var selectedRec in selectedRecs)
								{
									AddRecommendation(need, selectedRec, coverRecommendation, surety, loan, lifeCoveredRecommendation);
								}

								requiredCoverItem.LifeCoveredRecommendations.Add(lifeCoveredRecommendation);
							}
						}
					}
				}

				// An item holding only the contracting party entry is discarded.
				if (requiredCoverItem.LifeCoveredRecommendations.Count > 0)
				{
					need.RequiredCoverMatrix.Add(requiredCoverItem);
				}
			}
		}

		public static decimal CalcLoanDeathCover(BusinessContingencyNeed need, Loan loan, Surety lifeCovered, bool applyEstateDuty)
		{
			decimal estateDutyRate = 1;
			// The participant is matched by party. With no match, the estate duty rate stays 1.
			var participant = need.Participants.FirstOrDefault(itm => itm.Party == lifeCovered.Party);
			if (participant != null)
			{
				if (applyEstateDuty)
				{
					estateDutyRate = RequiredCover.CalcEstateDutyRate(participant.EstateDuty);
				}
			}

			decimal companyTaxRate = RequiredCover.CalcCompanyTaxRate(need.Conforming, need.CoverStyle);

			// The existing cover of all counting sureties is subtracted before this surety's share
			// is taken. An amount of 1000000, existing cover of 200000, a share of 50 and rates of
			// 1 give 800000 × 0.5 = 400000. A null amount gives a negative result, which is
			// floored to 0.
			decimal requiredCover = ((loan.Amount.GetValueOrDefault() - loan.TotalExistingCover()) * (lifeCovered.Percentage / 100) * estateDutyRate * companyTaxRate);
			return Math.Max(Math.Round(requiredCover, 0), 0);
		}

		public static decimal CalcLoanDisabilityAcceleratorCover(BusinessContingencyNeed need, Loan loan, Surety lifeCovered, bool applyEstateDuty)
		{
			// Disability accelerator cover equals the loan death cover for the same inputs.
			return CalcLoanDeathCover(need, loan, lifeCovered, applyEstateDuty);
		}

		public static decimal CalcLoanFutureCover(BusinessContingencyNeed need, Loan loan, Surety lifeCovered, bool applyEstateDuty)
		{
			// The rounded death cover is scaled by FutureCoverRate and rounded again.
			decimal requiredCover = (CalcLoanDeathCover(need, loan, lifeCovered, applyEstateDuty) * RequiredCover.FutureCoverRate);

			return Math.Max(Math.Round(requiredCover, 0), 0);
		}

		public static decimal CalcLoanTraumaAcceleratorCover(BusinessContingencyNeed need, Loan loan, Surety lifeCovered, bool applyEstateDuty)
		{
			// Trauma accelerator cover also equals the loan death cover.
			return CalcLoanDeathCover(need, loan, lifeCovered, applyEstateDuty);
		}
	}
}
