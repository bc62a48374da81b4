/*
 * Represents one fund's share of a parent withdrawal, holding an inclusion flag, a split
 * percentage and an amount, each set through SetValue. Rules keyed to those property names zero
 * the share when excluded, clamp the split to 0 to 100 and cap the amount at the withdrawal's
 * amount. The fund-info members forward to the linked Fund, so Fund must be set before they are
 * read.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Calculators.Interfaces;

	[AllowParent]
	public class FundWithdrawal : EntityCore, IFundSplit, IFund
	{
		decimal? _amount;
		Fund _fund;
		bool _included;
		decimal? _split;

		#region Properties

		public virtual bool Included
		{
			get { return _included; }
			set { base.SetValue(ref _included, value); }
		}

		public virtual decimal? Split
		{
			get { return _split; }
			set { SetValue(ref _split, value); }
		}

		public virtual decimal? Amount
		{
			get { return _amount; }
			set { SetValue(ref _amount, value); }
		}

		[SkipIsValid]
		public virtual Fund Fund
		{
			get { return _fund; }
			set { base.SetValue(ref _fund, value); }
		}


		/// <summary>
		/// Returns the domain name.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			var withdrawal = GetParent<Withdrawals.Withdrawal>();

			if (withdrawal != null)
				return withdrawal.Info.DomainName.ToString();
			else
				return base.ToString();
		}

		#region IFund Members

		IContractFundInfo IFund.ContractFundInfo
		{
			// Forwards to the linked Fund's explicit IFund member, which reads that fund's Info; a
			// null Fund throws here.
			get { return ((IFund)Fund).ContractFundInfo; }
		}

		public virtual decimal? MinimumSplit { get; set; }

		#endregion

		#region ICoreFund Members

		ICoreFundInfo ICoreFund.CoreFundInfo
		{
			get { return ((ICoreFund)Fund).CoreFundInfo; }
		}

		IFundSplit ICoreFund.FundSplit
		{
			get { return this; }
		}

		#endregion


		#endregion

		#region Rules

		[Rule("Included")]
		public virtual void RuleZeroiseFundAllocation(FundWithdrawal sender, Rule e)
		{
			// Excluding a fund zeroes both its split and its amount.
			if (!this.Included)
			{
				this.Split = 0;
				this.Amount = 0;
			}

		}

		[Rule("Split")]
		public virtual void RuleValidSplit(FundWithdrawal sender, Rule e)
		{
			// A null split compares false, so it passes with no warning.
			if (Split < 0 || Split > 100)
			{
				e.Status = Status.Warning;
				e.Message = Properties.Resources.common_Valid100Percent;

				// Example: a split of 120 becomes 100 and a split of -5 becomes 0, both with the
				// same warning.
				if (Split < 0)
					Split = 0;
				else if (Split > 100)
					Split = 100;
			}
		}

		[Rule("Amount")]
		public virtual void RuleValidAmount(FundWithdrawal sender, Rule e)
		{
			var wd = GetParent<EvvaRex.SalesGear.Domain.Work.Withdrawals.Withdrawal>();
			if (wd != null)
			{
				// The amount is always capped at the withdrawal total, but the warning is shown
				// only when the withdrawal is included.
				if (Amount > wd.Amount)
				{
					if (wd.Included)
					{
						e.Status = Status.Warning;
						e.Message = string.Format(Properties.Resources.fundWithdrawal_ValidAmount, wd.Amount);
					}

					Amount = wd.Amount;
				}
			}
		}

		#endregion
	}
}
