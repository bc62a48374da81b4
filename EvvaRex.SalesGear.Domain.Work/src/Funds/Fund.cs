/*
 * Represents a fund under an agreement that holds a percentage split and an amount, and serves its
 * fund info through the IFund and ICoreFund interfaces. Three rules keyed on "Split" check that
 * value. RuleAllCodesValid looks up each required code once, subscribes to its property changes
 * and keeps it in _codeListeners so that a change to a code's CodeString raises a change of Split;
 * Dispose removes those subscriptions. RuleValidSplit and RuleTELRIVIOValidSplit divide products
 * by product code: the first skips the three TELRIVIO codes and the second handles only them, and
 * both can clamp Split and set a warning.
 */
namespace EvvaRex.SalesGear.Domain.Work.Funds
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Codes;
	using EvvaRex.SalesGear.Core.Data;
	using EvvaRex.SalesGear.Domain.Work.Products;
	using EvvaRex.SalesGear.Reference.Work;
	using EvvaRex.SalesGear.Reference.Shared;
	using EvvaRex.SalesGear.Calculators.Interfaces;
	using Unity;

	[AllowParent(typeof(Agreements.Agreement))]
	public class Fund : Entity<Guid>, IFundSplit, IFund
	{
		private decimal? _Split;
		private decimal? _Amount;

		#region Properties

		public virtual decimal? Split
		{
			get { return _Split; }
			set { SetValue(ref _Split, value); }
		}

		public virtual decimal? Amount
		{
			get { return _Amount; }
			set { SetValue(ref _Amount, value); }
		}

		public virtual Info.FundAgreementInfo Info { get; set; }

		/// <summary>
		/// Code objects this fund has subscribed to, created on first use in RuleAllCodesValid,
		/// found again by type name and unsubscribed in Dispose.
		/// </summary>
		private List<CodeCore> _codeListeners;

		/// <summary>
		/// Returns the payment name.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Outside an agreement the name cannot be read, so an error heading from the resources
			// is returned instead.
			var agreement = GetParent<Agreements.Agreement>();

			if (agreement != null)
				return agreement.Info.PaymentName;
			else
				return Properties.Resources.fund_ErrorHeading;
		}

		#region IFund Members

		IContractFundInfo IFund.ContractFundInfo
		{
			// This and both ICoreFund members read through Info.ContractGroupFundInfo, so Info
			// must be set before they are used.
			get { return Info.ContractGroupFundInfo; }
		}

		public virtual decimal? MinimumSplit { get; set; }

		#endregion

		#region ICoreFund Members

		ICoreFundInfo ICoreFund.CoreFundInfo
		{
			get { return Info.ContractGroupFundInfo.CoreFund; }
		}

		IFundSplit ICoreFund.FundSplit
		{
			get { return this; }
		}

		#endregion

		#endregion

		[Dependency]
		public virtual CodeHelper CodeHelper { protected get; set; }

		#region Events
		/// <summary>
		/// Turns a code's CodeString change into a Split property change, so anything watching
		/// Split sees that the code validity may have changed.
		/// </summary>
		private void CodeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CodeString")
			{
				OnPropertyChanged("Split");
			}
		}
		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			// Subscriptions exist only if RuleAllCodesValid has run, so a null list means there is
			// nothing to detach.
			if (disposing && _codeListeners != null)
			{
				foreach (CodeCore codeObject in _codeListeners)
				{
					((System.ComponentModel.INotifyPropertyChanged)codeObject).PropertyChanged -=
						new System.ComponentModel.PropertyChangedEventHandler(CodeChanged);
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Rules

		[Rule("Split")]
		public virtual void RuleAllCodesValid(Fund sender, Rule e)
		{
			e.Status = Status.OK;

			string separator = ", ";

			StringBuilder foundInvalidCodes = new StringBuilder();
			var requiredCodes = Info.ContractGroupFundInfo.RequiredCodes;
			// With no required codes the rule ends with the OK status set above.
			if (requiredCodes == null) return;

			foreach (string codeString in requiredCodes)
			{
				if (_codeListeners == null)
					_codeListeners = new List<Core.Codes.CodeCore>();

				// A cached code counts as the same code when its runtime type name equals the
				// required code string.
				CodeCore cd = _codeListeners.FirstOrDefault(cr => cr.GetType().Name == codeString);

				if (cd == null)
				{
					// CodeHelper is supplied by Unity through the Dependency attribute, so it must
					// be injected before this rule runs.
					cd = CodeHelper.FindCode(codeString);
					((System.ComponentModel.INotifyPropertyChanged)cd).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CodeChanged);
					_codeListeners.Add(cd);
				}

				//Check the code validity
				if (cd.IsApplicable && !cd.IsValid)
				{
					foundInvalidCodes.Append(cd.Description);
					foundInvalidCodes.Append(separator);
				}
			}


			if (foundInvalidCodes.Length > 0)
			{
				// Drops the trailing separator, so "A, B, " becomes "A, B".
				foundInvalidCodes.Remove(foundInvalidCodes.Length - separator.Length, separator.Length);
				e.Status = Status.Error;
				e.Title = EvvaRex.SalesGear.Domain.Work.Properties.Resources.FrontOfficeCodes;
				e.Message = string.Format(Properties.Resources.fund_ValidCodes, foundInvalidCodes.ToString(), Info.ContractGroupFundInfo.CoreFund.Name);
			}
		}

		[Rule("Split")]
		public virtual void RuleValidSplit(Fund sender, Rule e)
		{

			var prod = GetParent<Product>();

			// The TELRIVIO product codes are handled by RuleTELRIVIOValidSplit instead.
			if (prod == null || prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO
				|| prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO
				|| prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF) return;

			var agreement = GetParent<Agreements.Agreement>();
			if (agreement == null) return;

			// A null payment counts as zero, so combinationAmount is zero and any positive
			// fundMinimum fails the check below.
			Decimal paymentAmount = agreement.Payment ?? 0;
			Decimal minFundSplit = agreement.FundMinimum(Info);
			const Decimal MAXFUNDSPLIT = 100;
			Decimal fundMinimum = 0;

			if (agreement.Info.Type == AgreementType.Recurring)
				fundMinimum = Info.ContractGroupFundInfo.MinRecurringPaymentAmount;
			else
				fundMinimum = Info.ContractGroupFundInfo.MinSinglePaymentAmount;

			// A split of 25 on a payment of 1000 gives 25 / 100 * 1000 = 250, which is compared
			// with fundMinimum.
			decimal combinationAmount = ((Split ?? 0) / 100 * paymentAmount);

			// When Split is null the lifted comparisons with it are false, so only the amount test
			// can fail.
			if (Split < minFundSplit || Split > MAXFUNDSPLIT || combinationAmount < fundMinimum)
			{
				if (fundMinimum > 0)
				{
					e.Message = string.Format(Properties.Resources.agree_FundMinMaxAmount, minFundSplit, MAXFUNDSPLIT,
						Info.ContractGroupFundInfo.CoreFund.Name, fundMinimum);
				}
				else
				{
					e.Message = string.Format(Properties.Resources.agree_FundMinMaxPercent, minFundSplit, MAXFUNDSPLIT);
				}

				// Only the percentage bounds are clamped; a split inside them whose amount is too
				// small gets only the message from this rule.
				if (Split < minFundSplit)
				{
					e.Status = Status.Warning;
					Split = minFundSplit;
				}
				else if (Split > MAXFUNDSPLIT)
				{
					e.Status = Status.Warning;
					Split = MAXFUNDSPLIT;
				}
			}
		}

		[Rule("Split")]
		public virtual void RuleTELRIVIOValidSplit(Fund sender, Rule e)
		{
			var prod = GetParent<Product>();
			if (prod == null) return;

			if (prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO
				|| prod.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO
				|| prod.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
			{
				var agreement = GetParent<Work.Agreements.Agreement>();
				if (agreement == null) return;

				Decimal paymentAmount = agreement.Payment ?? 0;
				// The loop that follows raises minFundSplit one percent at a time until its share
				// of the payment is at least 100: with a payment of 2000 and a minimum of 3, 60
				// and 80 are too small, so it stops at 5. With no positive payment it is left as
				// it is.
				Decimal minFundSplit = agreement.FundMinimum(Info);

				//reset min fundsplit to base on percentage or amount
				while (paymentAmount > 0 && minFundSplit / 100 * paymentAmount < 100) minFundSplit++;

				Decimal _minFundSplit = agreement.Info.MinFundSplit;
				Decimal _minFundAmount = agreement.Info.MinFundSplit * (agreement.Payment ?? 0) / 100;
				Decimal maxFundSplit = 100;
				Decimal minFundAmount = minFundSplit * (agreement.Payment ?? 0) / 100;
				// With a payment of 2000, an agreement MinFundSplit of 10 gives 200 and the
				// adjusted 5 gives 100, so the required minimum amount is 200.
				decimal _minimum = Math.Max(_minFundAmount,minFundAmount);
				decimal telrivioPaymentAmount = (Split ?? 0) / 100 * paymentAmount;

				if (Split > maxFundSplit || telrivioPaymentAmount < _minimum)
				{
					#region Error message to user
					// The larger of the two minimum percentages is the one shown to the user and
					// the one used when the split is reset.
					decimal _minFund = minFundSplit > _minFundSplit ? minFundSplit : _minFundSplit;

					if (telrivioPaymentAmount < _minimum)
					{
						e.Message = string.Format(Properties.Resources.agree_TELRIVIO_FundMinMaxAmount, _minFund, maxFundSplit,
							_minFund, _minimum);
					}
					else
					{
						e.Message = string.Format(Properties.Resources.agree_FundMinMaxPercent, _minFund, maxFundSplit);
					}
					#endregion

					// Split is reset to _minFund when it falls below _minimum, and otherwise
					// capped at 100.
					if (Split < _minimum)
					{
						e.Status = Status.Warning;
						Split = _minFund;
					}
					else if (Split > maxFundSplit)
					{
						e.Status = Status.Warning;
						Split = maxFundSplit;
					}
				}
			}
		}
		#endregion
	}
}
