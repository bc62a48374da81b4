/*
 * Loan entity for a risk need: a description, name, optional amount, term and a collection of
 * sureties, plus attribute-tagged state and rule methods. The rules read the parent RiskNeed for a
 * title and for participant and recommendation status, and some write corrections back through the
 * setters. TotalExistingCover feeds the loan cover formulas in RequiredCoverLoan. Surety
 * percentages decide both which sureties count toward existing cover and whether the loan passes
 * validation.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;
using Unity;
#endregion Using Directives

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
	[AllowParent]
	public class Loan : Entity<Guid>
	{
		private string _Description;
		private string _Name;
		private decimal? _Amount;
		private int _Term;
		private IEntityCollection<Surety> _Sureties;

		public virtual string Description
		{
			get { return _Description; }
			set { this.SetValue(ref _Description, value); }
		}

		public virtual string Name
		{
			get { return _Name; }
			set { this.SetValue(ref _Name, value); }
		}

		public virtual decimal? Amount
		{
			get { return _Amount; }
			set { this.SetValue(ref _Amount, value); }
		}

		public virtual int Term
		{
			get { return _Term; }
			set { this.SetValue(ref _Term, value); }
		}

		public virtual IEntityCollection<Surety> Sureties
		{
			get { return this.GetValue(ref _Sureties); }
			set { this.SetValue(ref _Sureties, value); }
		}

		public virtual void AddSurety(EvvaRex.SalesGear.Domain.Party.PartyCore party)
		{
			// The new surety starts at 0% with no existing cover. It is added to the collection
			// before its Party is assigned.
			var surety = IocContainer.Resolve<Surety>();
			surety.Percentage = 0;
			surety.ExistingCover = 0;
			Sureties.Add(surety);
			surety.Party = party;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Sureties are cleared only on explicit disposal, not on finalizer disposal.
				Sureties.Clear();
			}
			base.Dispose(disposing);
		}

		public override string ToString()
		{
			if (!string.IsNullOrEmpty(this.Description))
				return this.Description;
			// Without a description the loan shows a fixed placeholder rather than its Name.
			return "<New loan>";
		}

		public virtual decimal TotalExistingCover()
		{
			decimal result = 0;
			foreach (var surety in Sureties)
			{
				// Only sureties with a positive percentage count. For example, sureties at 50%
				// with cover 1000 and at 0% with cover 500 give 1000.
				if (surety.Percentage > 0)
				{
					result += surety.ExistingCover;
				}
			}
			return result;
		}

		#region Rule Methods
		[SalesGear.Core.State("Sureties")]
		public virtual void StateSureties(object sender, PropertyState e)
		{
			// The state stays Info unless the parent need has at least one participant and has
			// already created recommendations, in which case it becomes Warning.
			e.State = State.Info;
			var riskAnalyzer = this.GetParent<RiskNeed>();
			if (riskAnalyzer != null)
			{
				e.Title = riskAnalyzer.Info.Description;
				e.Description = "";
				if (riskAnalyzer.Participants.Count == 0)
					return;

				if (riskAnalyzer.RecommendationCreated)
				{
					e.State = State.Warning;
				}
			}
		}

		[SalesGear.Core.Rule("Amount")]
		public virtual void RuleLoanAmountRequired(Loan sender, Rule e)
		{
			e.Status = SalesGear.Core.Status.Valid;
			// A null amount passes. Only a non-null amount of zero or less fails, so 0 or -10 are
			// invalid while an unset amount is valid.
			if (this.Amount.GetValueOrDefault() <= 0 && this.Amount != null)
			{
				var need = this.GetParent<RiskNeed>();
				if (need != null)
				{
					e.Title = need.Info.Description;
				}
				e.Message = string.Format(Resources.advice_LoanAmountRequired, this.Name);
				e.Status = Status.Invalid;
			}
		}

		[SalesGear.Core.Rule("Description")]
		public virtual void RuleDescriptionRequired(Loan sender, Rule e)
		{
			e.Status = SalesGear.Core.Status.Valid;
			if (string.IsNullOrEmpty(this.Description))
			{
				var need = this.GetParent<RiskNeed>();
				if (need != null)
				{
					e.Title = need.Info.Description;
				}
				e.Message = string.Format(Resources.advice_LoanDescriptionRequired, this.Name);
				e.Status = Status.Invalid;
			}
		}

		[SalesGear.Core.Rule("Term")]
		public virtual void RuleLoanTerm(Loan sender, Rule e)
		{
			// The term is clamped into 1..999 through the setter rather than reported: 1200
			// becomes 999, while 0 or -5 become 1. No status is set on e.
			if (this.Term > 999)
			{
				this.Term = 999;
				return;
			}
			if (this.Term <= 0)
				this.Term = 1;
		}

		[SalesGear.Core.CollectionRuleAttribute("Sureties", "Percentage")]
		public virtual void RuleMaxSuretyPercentage(object sender, Rule e)
		{
			e.Status = SalesGear.Core.Status.Valid;
			// A loan with no sureties is valid. Otherwise the percentages must sum above zero, so
			// two sureties at 0% are invalid.
			if (this.Sureties.Count == 0)
				return;

			var percentage = this.Sureties.Sum(surety => surety.Percentage);
			if (percentage <= 0)
			{
				var need = this.GetParent<RiskNeed>();
				if (need != null)
				{
					e.Title = need.Info.Description;
				}
				// Without a parent need, the participant percentage description passed to the
				// message is null.
				e.Message = string.Format(Resources.advice_LoanSuretyMinPerc, this.Name, need != null ? need.Info.ParticipantPercentageDescription : null);
				e.Status = Status.Invalid;
			}
		}
		#endregion
	}
}
