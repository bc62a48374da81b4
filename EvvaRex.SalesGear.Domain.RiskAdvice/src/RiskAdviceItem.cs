/*
 * Holds the risk advice for a work item and keeps it consistent with its parties. A date-of-entry
 * rule defaults, validates and clamps DateOfEntry. It then removes participants whose age no
 * longer fits each risk need and reports their names. Once attached to a parent, the item listens
 * to the work item's party collection, so removing a party clears buy-and-sell replacement
 * references to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	public class RiskAdviceItem : Work.Advice.AdviceItem
	{

		[Rule("DateOfEntry")]
		public virtual void RuleDateOfEntry(RiskAdviceItem sender, Rule e)
		{
			DateTime datTodaysDate = DateTimeService.CurrentDate;

			DateTime datMaxDate = DateRoutines.FirstOfCurrentMonthPlus3Months(DateTimeService.CurrentDate);

			// An unset date gets the DateRoutines default before the range check, so it is
			// validated like any other value.
			if (!DateOfEntry.HasValue)
			{
				DateOfEntry = DateRoutines.FirstOfFollowingMonth(DateTimeService.CurrentDate);
			}

			if (DateOfEntry < datTodaysDate || DateOfEntry > datMaxDate)
			{
				e.Status = Status.Error;
				e.Message = string.Format(Properties.Resources.advice_ValidDateOfEntry, datTodaysDate, datMaxDate);
				// The error is reported and the date is clamped to the nearer bound; returning
				// here skips the participant age check for this pass.
				DateOfEntry = DateOfEntry < datTodaysDate ? datTodaysDate : datMaxDate;
				return;
			}

			
			IEnumerable<PartyCore> removed = new List<PartyCore>();
			foreach (RiskNeed rNeed in Needs.OfType<RiskNeed>())
			{
				// Materialized before removal so that changing Participants does not disturb this
				// query.
				List<PartyCore> invalidParticipants = rNeed.Participants.Where(part => !rNeed.ParticipantValidAge(part.Party)).Select(part => part.Party).ToList();
				// Union drops repeats, so a party removed from several needs is named once.
				removed = removed.Union(invalidParticipants).ToList();
				foreach (PartyCore party in invalidParticipants.ToList())
				{
					rNeed.RemoveParticipant(party);
				}
			}

			StringBuilder res = new StringBuilder();
			foreach (PartyCore par in removed)
			{
				res.Append(par.FullNameByFirstName);
				res.Append(", ");
			}

			if (res.Length > 0)
			{
				// Drops the trailing separator left by the loop.
				res.Remove(res.Length - 2, 2);
				string strRes = res.ToString();

				e.Status = Status.Error;
				e.Message = string.Format(Properties.Resources.advice_ValidParticipants, strRes);
			}
		}

		protected override void OnParentInitialized()
		{
			base.OnParentInitialized();

			if (Parent != null)
			{
				GetParent<BaseWorkItem>().Parties.CollectionChanged += Parties_CollectionChanged;
			}
		}

		private void Parties_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
		{
			// Only removals matter; additions and other changes leave the needs untouched.
			if (e.ChangeType != EntityCollectionChangeType.Removed)
				return;

			PartyCore party = e.ChangedItem as PartyCore;
			if (party == null)
				return;

			foreach (Need need in Needs)
			{
				if (need is BuySellNeed)
				{
					BuySellNeed bsNeed = need as BuySellNeed;
					if (bsNeed.Info.StateReplaceCP == State.Processing)
					{
						//If party was the replacment cp of some other party.
						//Need to set the ReplacementCP of the affected parties.
						foreach (Participant part in bsNeed.Participants)
						{
							if (part.ReplacementCP == party)
							{
								part.ReplacementCP = null;
							}

							// Checked after the clear above, so CanReplaceCP sees the updated
							// ReplacementCP.
							if ((part.ReplaceCP == true) && (part.CanReplaceCP() == false))
							{
								part.ReplaceCP = false;
							}
						}
					}
				}
			}
		}
	}
}
